/*
 * Animation object that hides on start, registers with sGame by IsWin, and reports the result to
 * sGame.gameOver when over runs.
 */
using UnityEngine;

public class sGameAnim : MonoBehaviour {
    public sGame Sgame;
    public bool IsWin;
    void Start()
    {
        gameObject.SetActive(false);
        if (IsWin)
            Sgame.animWin = this;
        else
            Sgame.animFail = this;
    }

    public void over()
    {
        Sgame.gameOver(IsWin);
        gameObject.SetActive(false);
    }

}
