// The start's scene-building helpers: each creates one object as a scene would hold it, with the
// components the code reads, and wires its UI event the way a scene's persistent listener would.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Make
{
    /// <summary>An empty object under parent (a root object when parent is null).</summary>
    public static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>A new object under parent carrying a component T.</summary>
    public static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    public static TextMeshProUGUI Text(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI t = Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, GameObject parent, Sprite sprite = null)
    {
        Image image = Add<Image>(name, parent);
        image.sprite = sprite;
        return image;
    }

    public static Button Button(string name, GameObject parent, Action onClick = null, string label = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Button button = go.AddComponent<Button>();
        if (onClick != null)
        {
            button.onClick.AddListener(() => onClick());
        }
        if (label != null)
        {
            Text("Text", go, label);
        }
        return button;
    }

    public static Toggle Toggle(string name, GameObject parent, Action<bool> onChange = null, bool isOn = false)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        Toggle toggle = go.AddComponent<Toggle>();
        toggle.isOn = isOn;
        if (onChange != null)
        {
            toggle.onValueChanged.AddListener(v => onChange(v));
        }
        return toggle;
    }

    /// <summary>An input field; its listeners are wired by the caller (onEndEdit, onSelect, ...).</summary>
    public static TMP_InputField Input(string name, GameObject parent, string text = "")
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        TMP_InputField field = go.AddComponent<TMP_InputField>();
        field.text = text;
        return field;
    }

    public static TMP_Dropdown Dropdown(string name, GameObject parent, IEnumerable<string> options, Action<int> onChange = null)
    {
        GameObject go = Obj(name, parent);
        go.AddComponent<Image>();
        TMP_Dropdown dropdown = go.AddComponent<TMP_Dropdown>();
        foreach (string option in options)
        {
            dropdown.options.Add(new TMP_Dropdown.OptionData(option));
        }
        if (onChange != null)
        {
            dropdown.onValueChanged.AddListener(v => onChange(v));
        }
        return dropdown;
    }

    /// <summary>Blank placeholder art with a name.</summary>
    public static Sprite Sprite(string name)
    {
        Sprite sprite = UnityEngine.Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f), 100f);
        sprite.name = name;
        return sprite;
    }

    public static Sprite[] Sprites(string prefix, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = Sprite(prefix + i);
        }
        return sprites;
    }

    /// <summary>An inactive holder for prefabs: objects under it are copied by Instantiate.</summary>
    public static GameObject Prefabs(string name = "prefabs")
    {
        return Obj(name, null, false);
    }

    public static TextMeshProUGUI[] Texts(string prefix, GameObject parent, int count)
    {
        TextMeshProUGUI[] texts = new TextMeshProUGUI[count];
        for (int i = 0; i < count; i++)
        {
            texts[i] = Text(prefix + i, parent);
        }
        return texts;
    }

    /// <summary>The 52 draw rows of an advance panel: a toggle named by its index with a time text.</summary>
    public static timeToggleClass[] TimeToggles(GameObject parent)
    {
        timeToggleClass[] rows = new timeToggleClass[52];
        for (int i = 0; i < rows.Length; i++)
        {
            Toggle toggle = Toggle(i.ToString(), parent);
            rows[i] = toggle.gameObject.AddComponent<timeToggleClass>();
            rows[i].thisToggle = toggle;
            rows[i].time = Text("time", toggle.gameObject);
        }
        return rows;
    }
}
