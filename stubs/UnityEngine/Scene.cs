// Stand-in for the Unity engine, which can't run here: the scene, its objects and components,
// and the frame loop that runs them. Only what the scripts call, and what the host needs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

    public class Object {
        /// <summary>An active copy of the object and its components, in the scene.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components.Skip(1)) {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(GameObject obj) {
            // Takes effect at once, where Unity waits until the end of the frame; the destroyed
            // flag keeps Run and Step from calling the object's behaviours afterwards.
            obj.destroyed = true;
            Host.objects.Remove(obj);
        }
    }

    public class GameObject : Object {
        public string name;
        public string tag = "Untagged";
        public bool active = true;
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new() {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Host.objects.Find(o => o.active && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that no object carries gives an empty array here, where Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.active && o.tag == tag).ToArray();

        /// <summary>Calls the method on every behaviour of the object that has it.</summary>
        public void SendMessage(string methodName, object value) {
            // A message that no behaviour handles is silently dropped here, where Unity's default
            // logs an error.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName, value);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        List<Transform> children = new List<Transform>();

        public Vector3 forward => rotation * Vector3.forward;
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z); }
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only lists the child under the parent; unlike Unity, it neither leaves an old parent nor
        /// ties the child's position to the parent's.
        /// </summary>
        public void SetParent(Transform parent) { parent.children.Add(this); }
    }

    public class MonoBehaviour : Component {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Host.Step(this, routine); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Call(methodName, null)); }

        internal object Call(string methodName, object value) {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class WaitForSeconds {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time {
        /// <summary>
        /// Fixed at 0.02, where Unity's value varies from frame to frame outside FixedUpdate.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    /// <summary>
    /// The host's part: runs the scene frame by frame, one 0.02 s physics step a frame, and empties
    /// it. The clock is a frame count.
    /// </summary>
    public static class Host {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, int due)> routines = new List<(MonoBehaviour, IEnumerator, int)>();
        public static int frame;
        public static float seconds => frame * Time.deltaTime;

        public static void Run(float seconds) {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--, frame++) {
                var live = objects.Where(o => o.active).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
                foreach (var behaviour in live.Where(b => !b.started)) {
                    behaviour.started = true;
                    behaviour.Call("Start", null);
                }
                foreach (var name in new[] { "FixedUpdate", "Update" }) {
                    foreach (var behaviour in live.Where(b => !b.gameObject.destroyed)) behaviour.Call(name, null);
                }
                foreach (var due in routines.Where(r => r.due <= frame).ToList()) {
                    routines.Remove(due);
                    Step(due.owner, due.routine);
                }
            }
        }

        public static void Clear() {
            objects.Clear();
            routines.Clear();
            frame = 0;
        }

        // Runs the routine up to its next yield and books it for the frame it waits for.
        internal static void Step(MonoBehaviour owner, IEnumerator routine) {
            if (owner.gameObject.destroyed || !routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            routines.Add((owner, routine, frame + Math.Max(1, (int)Math.Round(wait / Time.deltaTime))));
        }
    }
}
