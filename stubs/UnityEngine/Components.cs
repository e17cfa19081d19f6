// Stand-in for the engine's components: plain state, nothing moves or renders by itself.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Mass 1: a force adds to velocity, a torque to angularVelocity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        /// <summary>
        /// Velocity changes at once by the whole force, unlike Unity, where a Force-mode force acts
        /// over the next physics step, scaled by mass and the time step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force;
        public void AddTorque(float torque) => angularVelocity += torque;
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public int GetInteger(string name) => Get<int>(name);
        public bool GetBool(string name) => Get<bool>(name);
        public float GetFloat(string name) => Get<float>(name);
        T Get<T>(string name) => parameters.TryGetValue(name, out var v) ? (T)v : default;

        internal override Component Clone()
        {
            var clone = (Animator)base.Clone();
            clone.parameters = new Dictionary<string, object>(parameters);
            return clone;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public bool flipX, flipY;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying never turns false here, unlike Unity, where it clears when the clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        /// <summary>The scene's camera.</summary>
        public static Camera main => Engine.scene.SelectMany(o => o.components).OfType<Camera>().FirstOrDefault();
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Text : Behaviour
    {
    }
}
