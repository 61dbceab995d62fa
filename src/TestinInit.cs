/*
 * MonoBehaviour whose Awake is empty, so adding it to a GameObject does nothing at startup.
 */
using UnityEngine;

public class TestinInit : MonoBehaviour {
	
	void Awake()
	{
	}
}
