using System.Reflection;
using Client.UIScript;
using UnityEngine;

/// <summary>
/// What the panels do to their views: bind UIInfo fields to children by name, listen to clicks
/// and empty lists.
/// </summary>
public static class GameObjectExtend
{
    /// <summary>
    /// Sets each public field of info to the child of view named as the field, at any depth: a
    /// GameObject field to the child, a UIItem to an item over it, a component field to its
    /// component.
    /// </summary>
    public static void AssignAssetsInChildren<T>(this GameObject view, T info)
    {
        foreach (FieldInfo field in info.GetType().GetFields())
        {
            Transform child = GameUtility.UItool.FindDeepChild(view, field.Name);
            if (child == null)
            {
                continue;
            }
            if (field.FieldType == typeof(GameObject))
                field.SetValue(info, child.gameObject);
            else if (field.FieldType == typeof(Transform))
                field.SetValue(info, child);
            else if (typeof(UIItem).IsAssignableFrom(field.FieldType))
                field.SetValue(info, System.Activator.CreateInstance(field.FieldType, new object[] { child.gameObject }));
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(info, child.GetComponent(field.FieldType));
        }
    }

    /// <summary>
    /// A click on view or any object below it calls onClick with that object.
    /// </summary>
    public static void SetOnClickListener(this GameObject view, UIEventListener.VoidDelegate onClick)
    {
        foreach (Transform t in view.GetComponentsInChildren<Transform>(true))
        {
            UIEventListener.Get(t.gameObject).onClick = onClick;
        }
    }

    /// <summary>
    /// Like a click listener on go, but clicks within delay seconds of the last one are ignored.
    /// </summary>
    public static void SetOnClickListenerDely(GameObject go, UIEventListener.VoidDelegate onClick, float delay)
    {
        float last = float.MinValue;
        UIEventListener.Get(go).onClick = btn =>
        {
            if (Time.time - last < delay)
            {
                return;
            }
            last = Time.time;
            onClick(btn);
        };
    }

    public static void ClearAllChild(GameObject go)
    {
        foreach (Transform child in go.transform)
        {
            Object.Destroy(child.gameObject);
        }
    }
}
