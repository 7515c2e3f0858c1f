// The pieces both scene builders make: named objects, blank sprites and UI texts.
using UnityEngine;
using UnityEngine.UI;

public static class Parts
{
    /// <summary>
    /// Without a position the object stands at the world origin, since default(Vector3) is (0, 0,
    /// 0). It has no parent.
    /// </summary>
    public static GameObject Obj(string name, Vector3 position = default)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        return go;
    }

    public static GameObject Obj(string name, GameObject parent, Vector3 localPosition)
    {
        var go = new GameObject(name);
        // A null parent leaves the object at the scene root, where the local position it gets next
        // is also its world position.
        if (parent != null)
            go.transform.SetParent(parent.transform);
        go.transform.localPosition = localPosition;
        return go;
    }

    public static GameObject Sprite(string name, Vector3 position)
    {
        var go = Obj(name, position);
        // Each call makes its own blank Sprite named like the object, so no two objects share one
        // sprite instance.
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    public static GameObject Sprite(string name, GameObject parent, Vector3 localPosition)
    {
        var go = Obj(name, parent, localPosition);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
        return go;
    }

    public static Text UiText(string name, string text, Vector3 position)
    {
        var t = Obj(name, position).AddComponent<Text>();
        t.text = text;
        return t;
    }
}
