// Stand-in for the Unity engine (not Unity's code): objects, components and the frame; nothing drawn, no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        GameObject copy = Copy(original, parent);
        copy.name += "(Clone)";
        if (copy.activeInHierarchy)
            foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>())
                Engine.Wake(b);
        return copy;
    }

    static GameObject Copy(GameObject original, Transform parent)
    {
        GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
        copy.transform.parent = parent;
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localScale = original.transform.localScale;
        foreach (Component c in original.components.Skip(1))
            copy.Attach(c.Clone());
        foreach (Transform child in original.transform.children)
            Copy(child.gameObject, copy.transform);
        return copy;
    }

    public static void Destroy(Object obj, float t = 0)
    {
        // Only GameObjects are accepted, and with no delay removal happens at once; Unity also
        // destroys components and defers destruction to the end of the frame.
        GameObject go = (GameObject)obj;
        if (t > 0)
            Engine.doomed.Add((go, Engine.time + t));
        if (t > 0 || go.destroyed)
            return;
        foreach (Transform child in go.transform.children.ToArray())
            Destroy(child.gameObject);
        go.destroyed = true;
        foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken))
            b.Send("OnDestroy");
        go.transform.parent = null;
        Engine.objects.Remove(go);
    }

    public static T FindObjectOfType<T>() where T : Object
        => Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf = true;
    internal bool destroyed;
    internal List<Component> components = new List<Component>();

    public GameObject(string name, params Type[] components)
    {
        this.name = name;
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        Attach(transform);
        foreach (Type type in components.Where(t => t != typeof(RectTransform)))
            Attach((Component)Activator.CreateInstance(type));
        Engine.objects.Add(this);
    }

    internal void Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
    }

    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
    /// <summary>
    /// Only sets the flag: there is no OnEnable or OnDisable, and Awake waits for the next frame;
    /// Unity calls them during SetActive.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
    public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();
    public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    /// <summary>
    /// An undefined tag just finds nothing here; Unity throws for it.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            b.Send(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool CompareTag(string tag) => gameObject.tag == tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() => Tree(transform).SelectMany(o => o.components.OfType<T>()).ToArray();

    static IEnumerable<GameObject> Tree(Transform t)
        => t.gameObject.activeInHierarchy ? t.children.SelectMany(Tree).Prepend(t.gameObject) : Enumerable.Empty<GameObject>();

    public T GetComponentInParent<T>()
        => GetComponent<T>() != null || transform.parent == null ? GetComponent<T>() : transform.parent.GetComponentInParent<T>();

    internal virtual Component Clone() => (Component)MemberwiseClone();
}

public class Transform : Component
{
    Transform _parent;
    internal List<Transform> children = new List<Transform>();
    Vector3 _up = new Vector3(0, 1, 0);
    public Vector3 localPosition;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Transform Find(string n) => children.Find(c => c.gameObject.name == n);

    public Transform parent
    {
        get => _parent;
        set
        {
            _parent?.children.Remove(this);
            _parent = value;
            _parent?.children.Add(this);
        }
    }

    public Vector3 position
    {
        // Adds parent positions only and ignores their rotation and scale, which Unity applies.
        get => _parent == null ? localPosition : _parent.position + localPosition;
        set => localPosition = _parent == null ? value : value - _parent.position;
    }

    public Vector3 up
    {
        get => _up;
        set => _up = value.magnitude > 0 ? value.normalized : _up;
    }
}

public class RectTransform : Transform { }

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;
    List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

    internal override Component Clone()
    {
        MonoBehaviour copy = (MonoBehaviour)base.Clone();
        copy.awoken = copy.started = false;
        copy.routines = new List<(IEnumerator, float)>();
        return copy;
    }

    internal object Send(string methodName, object value = null)
    {
        MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
    }

    public void StartCoroutine(string methodName, object value = null) => StartCoroutine((IEnumerator)Send(methodName, value));

    public void StartCoroutine(IEnumerator routine)
    {
        // Only WaitForSeconds delays. Any other first yield from a routine started in Start or
        // Update resumes in that same frame's Resume pass, whereas Unity waits for the next frame.
        if (routine.MoveNext())
            routines.Add((routine, Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
    }

    internal void Resume()
    {
        foreach (var r in routines.Where(r => Engine.time >= r.until).ToList())
        {
            routines.Remove(r);
            StartCoroutine(r.routine);
        }
    }
}

// The stand-in's player loop: the example and the tests run frames and see the scene through it.
public static class Engine
{
    public static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<(GameObject go, float at)> doomed = new List<(GameObject, float)>();
    internal static float time;

    static bool Live(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

    internal static void Wake(MonoBehaviour b)
    {
        if (!b.awoken && Live(b))
        {
            b.awoken = true;
            b.Send("Awake");
        }
    }

    public static void Frame(float seconds)
    {
        Time.unscaledDeltaTime = seconds;
        Time.deltaTime = seconds * Time.timeScale;
        time += Time.deltaTime;
        List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        all.ForEach(Wake);
        foreach (MonoBehaviour b in all.Where(b => !b.started))
        {
            if (Live(b) && b.enabled)
            {
                b.started = true;
                b.Send("Start");
            }
        }
        foreach (MonoBehaviour b in all.Where(b => Live(b) && b.enabled && b.started))
            b.Send("Update");
        foreach (MonoBehaviour b in all.Where(Live))
            b.Resume();
        foreach (var d in doomed.Where(d => time >= d.at).ToList())
        {
            doomed.Remove(d);
            Object.Destroy(d.go);
        }
    }

    public static void Clear()
    {
        foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList())
            Object.Destroy(o);
    }
}
