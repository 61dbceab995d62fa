using UnityEngine;

namespace Client.UIScript
{
    public static class ResourcesMgr
    {
        /// <summary>
        /// An empty object under parent, e.g. a window's root.
        /// </summary>
        public static GameObject CreateEmptyGameObject(GameObject parent, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = parent.transform;
            go.transform.localPosition = Vector3.zero;
            go.transform.localScale = Vector3.one;
            return go;
        }
    }
}
