// Piece: a jewel or the digger on the 3_BSFB board (and the spinning jewels of 4_LZTB); it falls to its target row when told.
using UnityEngine;

public class Piece : MonoBehaviour
{
    public bool isRotate = true;
    public string targetX;
    public string targetY;
    public string currentY;
    public int type;
    public bool isSuppliment;
    public bool initFall;
    public bool supplimentFall;

    private bool isFalling;
    private float fallDelay;

    // 延时后显示并落到目标行
    void BeginToFall(float delay)
    {
        fallDelay = delay;
        isFalling = true;
    }

    // 下方的宝石被消除，目标行下移一行
    void UpdateTargetY()
    {
        targetY = (int.Parse(targetY) - 1) + "";
    }

    void StartRotate()
    {
        isRotate = true;
    }

    void Update()
    {
        if (isRotate) transform.localEulerAngles += new Vector3(0, PieceSpeed.Speed.RotateSpeed * Time.deltaTime, 0);
        if (!isFalling || (fallDelay -= Time.deltaTime) > 0) return;
        GetComponent<Renderer>().enabled = true;
        Vector3 pos = transform.position;
        Vector3 target = new Vector3(pos.x, -2.2f + int.Parse(targetY) * 0.7f, pos.z);
        transform.position = Vector3.MoveTowards(pos, target, PieceSpeed.Speed.FallSpeed * Time.deltaTime);
        if (transform.position == target)
        {
            isFalling = false;
            currentY = targetY;
        }
    }
}
