// Builds the objects a scene would hold, as the tests' host. Every test class derives from
// EngineTest, which starts it from Engine.Reset; tests run one at a time (the engine is static).
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[Xunit.Collection("engine")]
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        Root = Inactive("Scene");
    }

    /// <summary>The inactive root under which a test builds its scene; Activate wakes it.</summary>
    protected readonly GameObject Root;

    protected static GameObject Inactive(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    protected void Activate() { Root.SetActive(true); }

    protected static string Scene() { return SceneManager.GetActiveScene().name; }

    /// <summary>No message threw and no error was logged (the engine logs both and goes on).</summary>
    protected static void NoErrors() { Xunit.Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Exception") || l.StartsWith("Error")); }

    /// <summary>A child object, with an optional tag and active state.</summary>
    protected static GameObject Obj(string name, GameObject parent, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    protected GameObject Obj(string name, string tag = null, bool active = true) { return Obj(name, Root, tag, active); }

    /// <summary>A child that carries a Text, Image or Button (the three UI parts the scripts read).</summary>
    protected static Text Label(string name, GameObject parent) { return Obj(name, parent).AddComponent<Text>(); }
    protected static Button Btn(string name, GameObject parent) { return Obj(name, parent).AddComponent<Button>(); }

    /// <summary>count children under parent, each with a Button (level and item pages).</summary>
    protected static GameObject Buttons(string name, GameObject parent, int count)
    {
        GameObject page = Obj(name, parent);
        for (int i = 0; i < count; i++) Btn(name + i, page);
        return page;
    }

    /// <summary>A button press: the button becomes the selection, then its handler runs.</summary>
    protected static void Press(GameObject button, Action handler)
    {
        EventSystem.current.SetSelectedGameObject(button);
        handler();
    }

    protected static void Press(Action handler) { handler(); }

    /// <summary>Places the object and gives it a box collider, a trigger or not, and a Rigidbody if asked.</summary>
    protected static GameObject Body(GameObject go, Vector3 at, bool trigger = false, bool rigidbody = false)
    {
        go.transform.position = at;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        if (rigidbody) go.AddComponent<Rigidbody>();
        return go;
    }

    protected static AudioClip Clip(float seconds) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false); }
}
