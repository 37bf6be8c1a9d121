// A plain stand-in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public record struct Vector2(float x, float y)
{
    public static Vector2 up => new(0, 1);
    public static Vector2 down => new(0, -1);
    public static Vector2 right => new(1, 0);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion
{
    public static Quaternion identity;
}

public record struct Bounds(Vector3 center, Vector3 size);

public record struct LayerMask(int value);

public record struct RaycastHit2D(Collider2D collider);

public record Collision2D(GameObject gameObject);

public class SerializeField : Attribute;

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Time
{
    public static float timeScale = 1;
    /// <summary>
    /// The frame time is fixed here at timeScale/60 seconds, unlike Unity, which measures real
    /// frame time.
    /// </summary>
    public static float deltaTime => timeScale / 60;
}

public static class Input
{
    public static string pressed;
    public static bool GetButtonDown(string buttonName) => pressed == buttonName;
}

public static class Application
{
    public static bool quit;
    public static void Quit() => quit = true;

    public static void Frame()
    {
        SceneManagement.SceneManager.Load();
        Object.SendToAll("Update");
        Physics2D.Step();
        Object.SendToAll("LateUpdate");
        Input.pressed = null;
    }
}

public class Object
{
    public static List<GameObject> scene = new();

    /// <summary>
    /// Neither Awake nor Start is sent to the copy, and its components are copied shallowly, unlike
    /// Unity, which calls Awake on an active copy.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        return copy;
    }

    /// <summary>
    /// The object is removed at once, unlike Unity, which destroys it after the current frame's
    /// update.
    /// </summary>
    public static void Destroy(GameObject obj) => scene.Remove(obj);
    internal static void SendToAll(string message) => scene.ToList().ForEach(o => o.Send(message));
}

public class GameObject : Object
{
    public string name, tag;
    public int layer;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        AddComponent<Transform>();
    }

    public Transform transform => GetComponent<Transform>();
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void Send(string message, params object[] args)
    {
        if (activeSelf)
            foreach (var behaviour in components.OfType<MonoBehaviour>())
                behaviour.GetType().GetRuntimeMethods().FirstOrDefault(m => m.Name == message)?.Invoke(behaviour, args);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public void Translate(Vector2 move) => position = new(position.x + move.x, position.y + move.y, position.z);
}

public class MonoBehaviour : Component;

public class AudioSource : Component
{
    /// <summary>
    /// The object's name is printed instead of playing a clip.
    /// </summary>
    public void Play() => Console.WriteLine("sound: " + gameObject.name);
}

public class SpriteRenderer : Component
{
    public Bounds bounds;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public float gravityScale = 1;
}

public class Collider2D : Component
{
    public Vector2 size = new(1, 1);
    public bool isTrigger;
    public Bounds bounds => new(transform.position, new(size.x, size.y, 0));
}

public class BoxCollider2D : Collider2D;

public static class Physics2D
{
    static List<Collider2D> OverlapBox(Vector3 center, Vector2 size) => Object.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider2D>())
        .Where(c => MathF.Abs(center.x - c.transform.position.x) * 2 < size.x + c.size.x && MathF.Abs(center.y - c.transform.position.y) * 2 < size.y + c.size.y).ToList();

    /// <summary>
    /// Only the box at the end of the cast is tested, not the swept path that Unity checks.
    /// </summary>
    public static RaycastHit2D BoxCast(Vector3 origin, Vector2 size, float angle, Vector2 direction, float distance, LayerMask layerMask) =>
        new(OverlapBox(new(origin.x + direction.x * distance, origin.y + direction.y * distance, 0), size).Find(c => (layerMask.value >> c.gameObject.layer & 1) == 1));

    internal static void Step()
    {
        if (Time.deltaTime == 0)
            return;
        var boxes = OverlapBox(default, new(float.PositiveInfinity, float.PositiveInfinity));
        foreach (var box in boxes.Where(b => b.GetComponent<Rigidbody2D>() != null))
        {
            var body = box.GetComponent<Rigidbody2D>();
            var from = box.transform.position;
            body.velocity = new(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * Time.deltaTime);
            box.transform.Translate(body.velocity * Time.deltaTime);
            var floor = OverlapBox(box.transform.position, box.size).Find(b => b != box && !b.isTrigger && from.y > b.transform.position.y);
            if (floor != null)
            {
                box.transform.position = box.transform.position with { y = floor.transform.position.y + (floor.size.y + box.size.y) / 2 };
                body.velocity = new(body.velocity.x, 0);
            }
        }
        // These messages go out on every frame while boxes overlap, unlike Unity, which sends the
        // Enter messages only on first contact.
        foreach (var a in boxes)
            foreach (var b in OverlapBox(a.transform.position, a.size).Where(b => b != a))
                a.gameObject.Send(a.isTrigger || b.isTrigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", a.isTrigger || b.isTrigger ? b : new Collision2D(b.gameObject));
    }
}
