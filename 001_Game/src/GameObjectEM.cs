using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Extension helpers on GameObjects for Lua: child and component lookups, colour and gray.
/// Gray turns every graphic's colour to its gray value and keeps the colour to restore.
/// </summary>
public static class GameObjectEM
{
    private static ConditionalWeakTable<Graphic, object> _grayOriginals = new ConditionalWeakTable<Graphic, object>();

    /// <summary>
    /// Child by name or path "a/b" below go; null when there is none.
    /// </summary>
    public static GameObject ExFindChild(this GameObject go, string name)
    {
        Transform t = go.transform.Find(name);
        return t == null ? null : t.gameObject;
    }

    /// <summary>
    /// First descendant with the name at any depth, inactive ones too; null when there is none.
    /// </summary>
    public static GameObject ExFindChildInAll(this GameObject go, string name)
    {
        foreach (Transform child in go.transform)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = child.gameObject.ExFindChildInAll(name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public static Array ExGetComponentsInChild(this GameObject go, Type type)
    {
        return go.ExGetComponentsInChild(type, false);
    }

    /// <summary>
    /// The components of the type on go and its children, as an array of that type.
    /// </summary>
    public static Array ExGetComponentsInChild(this GameObject go, Type type, bool includeInactive)
    {
        List<Component> found = new List<Component>();
        foreach (Component c in go.GetComponentsInChildren<Component>(includeInactive))
        {
            if (type.IsInstanceOfType(c))
            {
                found.Add(c);
            }
        }
        Array result = Array.CreateInstance(type, found.Count);
        for (int i = 0; i < found.Count; i++)
        {
            result.SetValue(found[i], i);
        }
        return result;
    }

    /// <summary>
    /// The type is given by its full name ("UnityEngine.UI.Image") or its short one ("Image").
    /// </summary>
    public static Array ExGetComponentsInChild(this GameObject go, string typeName, bool includeInactive)
    {
        foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            foreach (Type t in assembly.GetTypes())
            {
                if ((t.FullName == typeName || t.Name == typeName) && typeof(Component).IsAssignableFrom(t))
                {
                    return go.ExGetComponentsInChild(t, includeInactive);
                }
            }
        }
        return new Component[0];
    }

    public static GameObject ExGetGameObject(this Transform transform)
    {
        return transform.gameObject;
    }

    public static void ExEnableComponent(this MonoBehaviour component, bool enable)
    {
        component.enabled = enable;
    }

    /// <summary>
    /// Sets the colour of every graphic on go and its children.
    /// </summary>
    public static void ExApplyColor(this GameObject go, Color color)
    {
        foreach (Graphic graphic in go.GetComponentsInChildren<Graphic>(true))
        {
            graphic.color = color;
        }
    }

    public static void ExSetGray(this GameObject go, bool gray)
    {
        if (gray)
        {
            go.ExApplyGray();
        }
        else
        {
            go.ExClearGray();
        }
    }

    public static void ExSetGray(this GameObject go, string childName, bool gray)
    {
        go.ExFindChildInAll(childName).ExSetGray(gray);
    }

    public static void ExApplyGray(this GameObject go)
    {
        foreach (Graphic graphic in go.GetComponentsInChildren<Graphic>(true))
        {
            object original;
            if (_grayOriginals.TryGetValue(graphic, out original))
            {
                continue;
            }
            Color c = graphic.color;
            _grayOriginals.Add(graphic, c);
            float v = 0.299f * c.r + 0.587f * c.g + 0.114f * c.b;
            graphic.color = new Color(v, v, v, c.a);
        }
    }

    public static void ExApplyGray(this GameObject go, string childName)
    {
        go.ExFindChildInAll(childName).ExApplyGray();
    }

    /// <summary>
    /// Gives the grayed graphics back their colours.
    /// </summary>
    public static void ExClearGray(this GameObject go)
    {
        foreach (Graphic graphic in go.GetComponentsInChildren<Graphic>(true))
        {
            object original;
            if (_grayOriginals.TryGetValue(graphic, out original))
            {
                graphic.color = (Color)original;
                _grayOriginals.Remove(graphic);
            }
        }
    }

    public static void ExClearGray(this GameObject go, string childName)
    {
        go.ExFindChildInAll(childName).ExClearGray();
    }
}
