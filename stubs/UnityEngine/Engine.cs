// Stand-in for the Unity engine: the player's own part, which builds the registered scenes and
// runs frames over the live scene; the host says which buttons are held and what is clicked.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Time.deltaTime in every call.</summary>
        public const float FixedStep = 0.02f;

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static ICollection<string> held = new string[0];
        internal static string click;
        internal static int? loadRequest;

        /// <summary>Buttons, labels and textures drawn by OnGUI in the last frame.</summary>
        public static readonly List<(Rect position, string text, Texture image)> Drawn = new List<(Rect, string, Texture)>();
        public static bool QuitRequested { get; internal set; }
        public static int Scene { get; private set; }
        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(int sceneBuildIndex, Action build) => scenes[sceneBuildIndex] = build;

        /// <summary>Empties the scene and builds the one registered under the index.</summary>
        public static void Load(int sceneBuildIndex)
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            Physics2D.Clear();
            Drawn.Clear();
            loadRequest = null;
            QuitRequested = false;
            Scene = sceneBuildIndex;
            scenes[sceneBuildIndex]();
        }

        /// <summary>Keeps a GameObject built by the host out of the scene, as a prefab asset.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            asset.Remove(false);
            return asset;
        }

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.SelectMany(o => o.components.OfType<T>());

        /// <summary>
        /// Runs one frame: Start where due, FixedUpdate, the physics step, Update and OnGUI, then the
        /// scene load that the frame asked for. Returns the index of the scene loaded, if any.
        /// </summary>
        public static int? Frame(ICollection<string> heldButtons = null, string clicked = null)
        {
            held = heldButtons ?? new string[0];
            click = clicked;
            Drawn.Clear();
            var behaviours = Live<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            Send(behaviours, "FixedUpdate");
            Physics2D.Step(FixedStep);
            Send(behaviours, "Update");
            Send(behaviours, "OnGUI");
            var loaded = loadRequest;
            if (loaded.HasValue) Load(loaded.Value);
            return loaded;
        }

        static void Send(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var behaviour in behaviours)
            {
                if (behaviour && behaviour.gameObject) behaviour.Send(message);
            }
        }
    }
}
