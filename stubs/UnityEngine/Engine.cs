// A plain stand-in for the Unity engine, not the engine itself: no physics, no rendering.
// This file is the host's part: the loaded scene, the frame loop, scene builders, held keys and
// the fields that a scene file would set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
        internal static string pending, active = "";
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(float due, Action action, object key)> timers = new List<(float, Action, object)>();
        static float time;

        /// <summary>Set by Application.Quit: the host stops.</summary>
        public static bool QuitCalled;

        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        /// <summary>Unloads every object of the scene and runs the builder registered for the name.</summary>
        public static void Load(string sceneName)
        {
            scene.Clear();
            timers.Clear();
            pending = null;
            active = sceneName;
            if (builders.TryGetValue(sceneName, out var build)) build();
        }

        /// <summary>One frame of dt seconds: Start, Update, due timers, then a pending scene load.</summary>
        public static void Step(float dt)
        {
            Time.deltaTime = dt;
            time += dt;
            var behaviours = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Message("Start");
            }
            foreach (var b in behaviours)
                if (b.started && b.enabled && scene.Contains(b.gameObject) && b.gameObject.components.Contains(b)) b.Message("Update");
            foreach (var t in timers.Where(t => t.due <= time).ToList())
            {
                timers.Remove(t);
                t.action();
            }
            pressed.Clear();
            if (pending != null) Load(pending);
        }

        internal static void After(float seconds, Action action, object key = null) => timers.Add((time + seconds, action, key));

        internal static bool Pending(object key) => timers.Any(t => Equals(t.key, key));

        public static void Hold(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }

        /// <summary>The key goes down for the next frame only.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>An object that stays out of the scene until Instantiate clones it.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        /// <summary>Sets a field, private [SerializeField] ones too, as a scene file does.</summary>
        public static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
