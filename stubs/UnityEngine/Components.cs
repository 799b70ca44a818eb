// Stand-in for Unity's engine API (UnityEngine), not Unity itself: plain .NET components written
// from the game's own calls. They hold the state the scripts set and read; nothing is drawn,
// animated, simulated or loaded.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        /// <summary>Screen pixels to 0..1 across the whole screen; z is kept.</summary>
        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
    }

    /// <summary>Keeps the integer parameters it is given; no animation runs.</summary>
    public class Animator : Behaviour
    {
        private Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value) => integers[name] = value;

        /// <summary>The last value set for the parameter, 0 if none.</summary>
        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }

        internal override void AfterClone() => integers = new Dictionary<string, int>(integers);
    }

    /// <summary>Remembers whether it plays and at what speed; no particles.</summary>
    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public float playbackSpeed { get; set; } = 1f;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    /// <summary>No physics runs; a host reports a hit by SendMessage("OnTriggerEnter", collider).</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>An empty bundle; nothing is loaded from it.</summary>
    public class AssetBundle : Object
    {
    }
}
