// Stand-in for the Unity engine, which can't run here: the components and services the scripts
// use. Contacts are delivered by the host; OpenURL prints the address; PlayerPrefs is in memory.
using System;
using System.Collections.Generic;

namespace UnityEngine {

    public class Rigidbody : Component {
        public Vector3 velocity;
        /// <summary>A force over one physics step, on a mass of 1.</summary>
        public void AddForce(Vector3 force) { velocity = velocity + force * Time.deltaTime; }
    }

    public class Collider : Component { }

    public class Collision {
        public GameObject gameObject;
    }

    public class Camera : Component {
        public Color backgroundColor;
    }

    public class Light : Component {
        public float intensity;
    }

    public class AudioSource : Component {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public static class RenderSettings {
        public static Color fogColor, ambientSkyColor;
    }

    public static class PlayerPrefs {
        static Dictionary<string, int> saved = new Dictionary<string, int>();
        public static int GetInt(string key) => saved.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) { saved[key] = value; }
    }

    public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, Android, IPhonePlayer, OSXWebPlayer }

    public static class Application {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static void OpenURL(string url) { Console.WriteLine(url); }
    }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI {

    public class Text : Component {
        public string text;
    }
}
