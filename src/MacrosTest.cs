/*
 * Attaches a MonoBehaviour whose Awake hook does nothing at all.
 */
using UnityEngine;

public class MacrosTest : MonoBehaviour
{
	void Awake()
	{
	}

}
