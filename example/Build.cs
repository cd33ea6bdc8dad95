/*
 * Creates GameObjects the way the editor would lay them out, so scene builders can describe a
 * scene as nested calls. Obj is the base: it names, tags, parents and places an object and sets it
 * active. Picture, Label, Button and Collider each call it or take an object and add one
 * component, with Add setting that component's enabled flag. Translated and Many are shortcuts
 * built on top of those.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Small helpers the scene builders use to lay out objects as the editor would.</summary>
public static class Build
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
    {
        var g = new GameObject(name);
        if (tag != null) g.tag = tag;
        // Parenting comes before setting localPosition, so x and y are offsets from the parent;
        // without a parent they are world coordinates.
        if (parent != null) g.transform.SetParent(parent.transform, false);
        g.transform.localPosition = new Vector3(x, y, 0);
        g.SetActive(active);
        return g;
    }

    public static T Add<T>(GameObject g, bool enabled = true) where T : Behaviour
    {
        var c = g.AddComponent<T>();
        c.enabled = enabled;
        return c;
    }

    public static Sprite Sprite(string name) { return Resources.Load<Sprite>(name); }

    public static GameObject Picture(string name, GameObject parent, float x = 0, float y = 0, string sprite = null, bool active = true, string tag = null)
    {
        var g = Obj(name, parent, x, y, tag, active);
        // With no sprite argument the name doubles as the Resources path, so Picture("Egg", food)
        // loads the sprite "Egg".
        Add<Image>(g).sprite = Sprite(sprite ?? name);
        return g;
    }

    /// <summary>A button whose click calls a method of a component, as set in the editor.</summary>
    public static GameObject Button(string name, GameObject parent, float x = 0, float y = 0, Component target = null, string method = null)
    {
        var g = Picture(name, parent, x, y);
        var b = Add<Button>(g);
        if (target != null) b.onClick.AddPersistentListener(target, method);
        return g;
    }

    public static Text Label(string name, GameObject parent, string text = "", float x = 0, float y = 0, string tag = null)
    {
        var t = Add<Text>(Obj(name, parent, x, y, tag));
        t.text = text;
        return t;
    }

    /// <summary>A label translated by Languages after its parent's name.</summary>
    public static Text Translated(GameObject parent, string text)
    {
        var t = Label("Text", parent, text);
        Add<Languages>(t.gameObject);
        return t;
    }

    public static BoxCollider2D Collider(GameObject g, float w = 100, float h = 100, bool enabled = true)
    {
        var c = Add<BoxCollider2D>(g, enabled);
        c.size = new Vector2(w, h);
        return c;
    }

    /// <summary>
    /// Every entry is the same reference, not a copy: Many(customer, 14) yields 14 entries that all
    /// hold one object.
    /// </summary>
    public static GameObject[] Many(GameObject g, int count) { return Enumerable.Repeat(g, count).ToArray(); }
}
