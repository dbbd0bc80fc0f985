// Stand-in for the Unity engine (not Unity's code): the values, time and the plain components that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;

    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";

    public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
    {
        float distance = Distance(current, target);
        return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
    }

    /// <summary>
    /// Ignores currentVelocity and moves a fixed 2·deltaTime/smoothTime share of the gap, capped at
    /// all of it; Unity's uses a damped spring and updates the velocity.
    /// </summary>
    public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        => current + (target - current) * Math.Min(1, 2 * Time.deltaTime / smoothTime);
}

public struct Vector4(float x, float y, float z, float w)
{
    public float x = x, y = y, z = z, w = w;
    public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
}

public struct Color(float r, float g, float b, float a = 1)
{
    public float r = r, g = g, b = b, a = a;
    public static Color white => new Color(1, 1, 1);
    public static Color grey => new Color(0.5f, 0.5f, 0.5f);
    public static Color yellow => new Color(1, 0.92f, 0.016f);
    public static Color operator *(Color a, Color b) => new Color(a.r * b.r, a.g * b.g, a.b * b.b, a.a * b.a);
}

public static class Mathf
{
    public static float Max(float a, float b) => Math.Max(a, b);
}

public static class Random
{
    static readonly System.Random random = new System.Random();
    public static int Range(int min, int max) => random.Next(min, max);
    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
}

public static class Time
{
    public static float deltaTime { get; internal set; }
    public static float unscaledDeltaTime { get; internal set; }
    public static float fixedDeltaTime = 0.02f;
    public static float timeScale = 1;
}

public static class Debug
{
    public static void Log(object message) => Console.Error.WriteLine(message);
    public static void LogWarning(object message) => Console.Error.WriteLine(message);
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
    /// <summary>
    /// Values live only in memory for this run; Unity's PlayerPrefs persist between runs.
    /// </summary>
    public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
    public static void SetInt(string key, int value) => ints[key] = value;
}

public static class Gizmos
{
    public static Color color;
    public static void DrawWireCube(Vector3 center, Vector3 size) { }
}

public class HideInInspector : Attribute { }

public class RequireComponent(Type type) : Attribute { }

public class WaitForSeconds(float seconds)
{
    internal float seconds = seconds;
}

public class Sprite : Object { }

public class SpriteRenderer : Behaviour
{
    public Sprite sprite;
    public Color color = Color.white;
}

public class Collider2D : Behaviour { }

public class Animator : Behaviour
{
    readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
    public void SetBool(string name, bool value) => bools[name] = value;
    public bool GetBool(string name) => bools.GetValueOrDefault(name);
}

public class Animation : Behaviour
{
    string playing;
    /// <summary>
    /// IsPlaying stays true until another Play; Unity's turns false when the clip ends.
    /// </summary>
    public void Play(string animation) => playing = animation;
    public bool IsPlaying(string animation) => playing == animation;
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public bool isPlaying { get; private set; }
    /// <summary>
    /// isPlaying never goes back to false; Unity's turns false when a non-looping clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class ParticleSystem : Component
{
    public CollisionModule collision;

    public struct CollisionModule
    {
        public void SetPlane(int index, Transform transform) { }
    }
}
