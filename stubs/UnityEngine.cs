// Stand-in for the Unity engine: only what is called; no rendering or physics.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class HideInInspector : Attribute { }
public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }
public static class Application { public static RuntimePlatform platform; }
public static class AudioListener { public static float volume = 1; }
/// <summary>
/// deltaTime is set directly and is not scaled by timeScale, unlike Unity, where a timeScale of 0
/// gives a deltaTime of 0.
/// </summary>
public static class Time { public static float deltaTime, timeScale = 1; }
public static class Random { }
public record struct Vector3(float x, float y, float z);
public record struct Quaternion(float x, float y, float z, float w);
public record struct Color(float r, float g, float b, float a) { public static Color red => new(1, 0, 0, 1); }

public static class PlayerPrefs
{
    static readonly Dictionary<string, object> prefs = new();
    static T Get<T>(string key, T empty) => (T)prefs.GetValueOrDefault(key, empty);
    public static int GetInt(string key) => Get(key, 0);
    public static float GetFloat(string key) => Get(key, 0f);
    public static string GetString(string key) => Get(key, "");
    public static void SetInt(string key, int value) => prefs[key] = value;
    public static void SetFloat(string key, float value) => prefs[key] = value;
    public static void SetString(string key, string value) => prefs[key] = value;
}

public class Object
{
    public static T FindObjectOfType<T>() => SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
}

public class GameObject : Object
{
    public string tag;
    public bool activeSelf { get; private set; } = true;
    public readonly Transform transform;
    internal readonly List<Component> components = new();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        SceneManager.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Components without the method are skipped silently, whereas Unity by default logs an error
    /// when no component receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.ToList())
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(component, value == null ? null : new[] { value }); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class MonoBehaviour : Component { }
public class Collider : Component { }
public class Collision { public Collider collider; }

public class Transform : Component
{
    public Vector3 position, localScale = new(1, 1, 1);
    public Quaternion rotation;
    readonly List<Transform> children = new();
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    /// <summary>
    /// Does not remove the child from an earlier parent, unlike Unity, which moves it.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);
}
