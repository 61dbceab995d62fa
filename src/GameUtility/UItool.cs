/*
 * Finds a Transform below a parent by exact object name. The GameObject and typed overloads all
 * lead into one search, and a null result means nothing matched.
 */
using UnityEngine;

namespace GameUtility
{
    /// <summary>
    /// Finds a child by name at any depth below an object, nearest levels first.
    /// </summary>
    public static class UItool
    {
        public static Transform FindDeepChild(Transform parent, string name)
        {
            // Transform.Find is asked only when Search fails, so a slash path such as "A/B" still
            // resolves, since Search compares single names.
            return Search(parent, name) ?? parent.Find(name);
        }

        /// <summary>
        /// Checks every direct child first, then recurses into each child in order, so a deep match
        /// under an earlier child wins over a shallower one under a later child.
        /// </summary>
        private static Transform Search(Transform parent, string name)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                if (parent.GetChild(i).name == name)
                {
                    return parent.GetChild(i);
                }
            }
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = Search(parent.GetChild(i), name);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        public static Transform FindDeepChild(GameObject parent, string name)
        {
            return FindDeepChild(parent.transform, name);
        }

        public static T FindDeepChild<T>(Transform parent, string name) where T : Component
        {
            Transform child = FindDeepChild(parent, name);
            // Also null when the matched child has no T.
            return child == null ? null : child.GetComponent<T>();
        }

        public static T FindDeepChild<T>(GameObject parent, string name) where T : Component
        {
            return FindDeepChild<T>(parent.transform, name);
        }
    }
}
