/*
 * Plays a one-shot sprite animation at a slot position. play places it in one of three rows,
 * chosen by level, and restarts it. Update hides it once it stops playing.
 */
using UnityEngine;

public class BrickAnim : MonoBehaviour {

	public static BrickAnim inst;
	
	[SerializeField]
	private UISpriteAnimation anim;
	[SerializeField]
	private float xL = 130;
	[SerializeField]
	private float yL = 160;
	[SerializeField]
	private float ayL = -26.071428f;
	[SerializeField]
	private float xR = -156;
	[SerializeField]
	private float yR = 160;
	[SerializeField]
	private float ayR = -26.071428f;
	[SerializeField]
	private float xB = 143;
	[SerializeField]
	private float axB = -22.142857f;
	[SerializeField]
	private float yB = -231;

	// Use this for initialization
	void Start () {
		inst = this;
		anim.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Each row steps from a serialized origin by a fixed offset per order. Example: level 2, order
	/// 2 gives x = 143 + 2 × -22.142857 ≈ 98.71 and y = -231. Any other level keeps the previous
	/// position.
	/// </summary>
	public void play(int level, int order) {
		if(level == 0) {
			anim.transform.localPosition = new Vector3(xL, yL + ayL * order);
		} else if(level == 1) {
			anim.transform.localPosition = new Vector3(xR, yR + ayR * order);
		} else if(level == 2) {
			anim.transform.localPosition = new Vector3(xB + axB * order, yB);
		}
		anim.gameObject.SetActive(true);
		anim.ResetToBeginning();
	}
	
	void Update () {
		if(anim.gameObject.activeSelf && !anim.isPlaying) {
			anim.gameObject.SetActive(false);
		}
	}
}
