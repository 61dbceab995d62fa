/*
 * Holds one method, ControllerBy102, whose body is empty.
 */
using UnityEngine;

public class BetController : MonoBehaviour {

	void ControllerBy102 (string str) {
	}
	
}
