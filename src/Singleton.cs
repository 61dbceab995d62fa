using UnityEngine;

/// <summary>
/// One component of type T for the whole run, made on first use on an object of its own that
/// survives scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<T>();
            }
            return _instance;
        }
    }

    public static bool HaveInstance()
    {
        return _instance != null;
    }
}
