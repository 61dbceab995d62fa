using UnityEngine;

namespace Client.GameWorld
{
    public static class GameWorldExtend
    {
        /// <summary>
        /// Loads the prefab at path from Resources and puts an instance of it, named as the prefab,
        /// under parent at the local position.
        /// </summary>
        public static GameObject CreateLocalChildLoad(this GameObject parent, string path, Vector3 localPosition)
        {
            GameObject prefab = (GameObject)Resources.Load(path);
            GameObject go = (GameObject)Object.Instantiate(prefab);
            go.name = prefab.name;
            go.transform.parent = parent.transform;
            go.transform.localPosition = localPosition;
            go.transform.localScale = Vector3.one;
            return go;
        }
    }
}
