using UnityEngine;

/// <summary>
/// Base of the framework's managers (GameManager).
/// </summary>
public class Manager : MonoBehaviour
{
}
