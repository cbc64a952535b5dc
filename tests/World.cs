using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty world with the scenes in build order and the shared Save_score.
public abstract class World : IDisposable
{
    protected readonly Save_score saves;
    protected readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

    protected World()
    {
        Host.Reset();
        Analytics.gua.hits.Clear();
        VungleAd.Instance().interstitialsPlayed = 0;
        foreach (string name in new[] { "menu", "levels", "level_selection", "car_selection" })
        {
            Host.AddScene(name, () => { if (scenes.TryGetValue(name, out Action build)) build(); });
        }
        saves = Add<Save_score>("saves");
        saves.gameObject.AddComponent<AudioSource>();
        UnityEngine.Object.DontDestroyOnLoad(saves);
    }

    public void Dispose() => Assert.Empty(Host.Errors);

    protected static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    // Adds T on a new object and wires its saves.
    protected T Add<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        T c = Make(name, x, y, z).AddComponent<T>();
        typeof(T).GetField("saves")?.SetValue(c, saves);
        return c;
    }

    // Sets each named GameObject or Transform field to a new object of that name.
    protected static void Wire(object script, params string[] fields)
    {
        foreach (string f in fields)
        {
            var field = script.GetType().GetField(f);
            GameObject o = Make(f);
            field.SetValue(script, field.FieldType == typeof(Transform) ? o.transform : o);
        }
    }

    protected static string[] Numbered(string prefix, int count) =>
        Enumerable.Range(1, count).Select(i => prefix + i).ToArray();

    protected static string Sprite(string name) => GameObject.Find(name).GetComponent<UISprite>().spriteName;

    protected static string Label(string name) => GameObject.Find(name).GetComponent<UILabel>().text;

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    float uiHeight;

    // A camera at (0, height, 0) looking along z; a click at (x, 0) hits the button at x.
    protected void UICamera(string name, float height = 0)
    {
        uiHeight = height;
        Make(name, 0, height).AddComponent<Camera>();
    }

    protected GameObject Button(string name, float x)
    {
        GameObject b = Make(name, x, uiHeight, 5);
        b.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        return b;
    }

    protected static void Click(GameObject button)
    {
        Host.Press(button.transform.position.x, 0);
        Host.Run();
        Host.Release();
    }

    protected static string Loaded()
    {
        Host.Run();
        return Application.loadedLevelName;
    }
}
