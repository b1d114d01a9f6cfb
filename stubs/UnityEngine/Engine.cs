// A plain stand-in for the Unity engine: objects, components, messages, coroutines and the frame
// loop that the scripts rely on. Host holds what the host program (example/, tests) drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object goes at the end of the frame, with its children.
        public static void Destroy(Object obj)
        {
            // Only GameObjects are queued; destroying a component does nothing in this stub,
            // unlike Unity, which removes that component.
            if (obj is GameObject g) Host.doomed.Add(g);
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Step here, unlike Unity, which calls it inside AddComponent
            // when the object is active.
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return null;
        }

        public static GameObject Find(string name)
        {
            return Host.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        // Inactive objects get no messages.
        public void SendMessage(string methodName)
        {
            if (activeInHierarchy && !Host.Send(this, methodName))
                Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }

        public void Invoke(string methodName, float time) { Host.Resume(this, Later(methodName, time)); }

        private IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Host.Call(this, methodName);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        private Vector3 local;
        private Quaternion localRotation = Quaternion.identity;
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } }

        // For the host: keeps the local position and rotation, now under the new parent.
        public void SetParent(Transform p)
        {
            // Unity's one-argument SetParent keeps the world position instead, so an object
            // positioned before parenting lands elsewhere in this stub.
            parentTransform?.children.Remove(this);
            parentTransform = p;
            p?.children.Add(this);
        }

        public Vector3 position
        {
            get { return parent == null ? local : parent.rotation * local + parent.position; }
            set { local = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 localEulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Transform GetChild(int index) { return children[index]; }
        public int GetChildCount() { return children.Count; }
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
    }

    // The host's side of the engine: the scene's objects, one frame at a time, input, and what the
    // scripts asked of the host (LoadLevel, OpenURL, Quit) with the objects destroyed, as events.
    public static class Host
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> events = new List<string>();
        public static string level;
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        private static readonly List<(MonoBehaviour owner, IEnumerator body, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Reset()
        {
            ClearScene();
            events.Clear();
            level = null;
            Time.time = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.up.Clear();
            Input.gyro = new Gyroscope();
            PlayerPrefs.values.Clear();
            GUI.tap = null;
            Screen.width = 1280;
            Screen.height = 800;
            Screen.sleepTimeout = -2;
        }

        // The old scene's objects go; timeScale and the rest carry over, as between Unity scenes.
        public static void ClearScene()
        {
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            touching.Clear();
        }

        public static void Press(KeyCode key) { Input.held.Add(key); }
        public static void Release(KeyCode key) { if (Input.held.Remove(key)) Input.up.Add(key); }

        // A tap at screen pixels, y down from the top, seen by GUI.Button in the next frame.
        public static void Tap(float x, float y) { GUI.tap = new Vector3(x, y, 0); }

        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Each("Awake", m => !m.awoken && (m.awoken = true));
            Each("Start", m => m.enabled && !m.started && (m.started = true));
            Each("Update", m => m.enabled && m.started);
            foreach (var r in routines.ToArray())
                if (r.at <= Time.time && routines.Remove(r) && r.owner.gameObject.activeInHierarchy)
                    Resume(r.owner, r.body);
            Triggers();
            GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));
            Each("OnGUI", m => m.enabled);
            GUI.tap = null;
            foreach (GameObject g in doomed)
            {
                objects.RemoveAll(o => Under(o, g));
                g.transform.SetParent(null);
                events.Add("Destroy " + g.name);
            }
            if (doomed.Count > 0) routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
            doomed.Clear();
            Input.up.Clear();
        }

        private static bool Under(GameObject o, GameObject g)
        {
            for (Transform t = o.transform; t != null; t = t.parent)
                if (t.gameObject == g) return true;
            return false;
        }

        private static void Each(string method, Func<MonoBehaviour, bool> due)
        {
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m && g.activeInHierarchy && due(m)) Call(m, method);
        }

        private static void Triggers()
        {
            var colliders = objects.FindAll(o => o.activeInHierarchy).ConvertAll(o => o.GetComponent<Collider>()).FindAll(c => c != null);
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // A pair that stops overlapping is only forgotten and gets no OnTriggerExit,
                    // unlike Unity, which sends one. No Rigidbody is needed here for trigger
                    // messages, unlike Unity.
                    if (!(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                }
        }

        // Calls the method on every script of the object, disabled ones too.
        internal static bool Send(GameObject g, string method, params object[] args)
        {
            bool found = false;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour m && Call(m, method, args)) found = true;
            return found;
        }

        // A method of any access; one that returns IEnumerator runs as a coroutine.
        internal static bool Call(MonoBehaviour m, string method, params object[] args)
        {
            MethodInfo info = m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null);
            if (info == null) return false;
            if (info.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine) Resume(m, routine);
            return true;
        }

        // Runs the coroutine to its next yield; WaitForSeconds counts scaled time, anything else
        // waits for the next frame.
        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
                routines.Add((owner, body, Time.time + (body.Current is WaitForSeconds w ? w.seconds : 0)));
        }
    }
}
