// Stand-in for the Unity engine: not Unity. It draws, plays and simulates nothing: these components
// only keep the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }

    public class Light : Behaviour
    {
        public Color color { get; set; }
    }

    public class Material : Object
    {
    }

    public class MeshRenderer : Component
    {
        public Material material { get; set; }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }
    }

    public class AudioSource : Behaviour
    {
        private bool playing;
        private bool paused;

        /// <summary>
        /// Stays true after Play until Stop is called; in Unity a clip that does not loop stops
        /// playing at its end and isPlaying turns false.
        /// </summary>
        public bool isPlaying => playing && !paused;

        public void Play()
        {
            playing = true;
            paused = false;
        }

        public void PlayOneShot(AudioClip clip) => Play();
        public void PlayOneShot(AudioClip clip, float volumeScale) => Play();

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause() => paused = true;
        public void UnPause() => paused = false;
    }

    public class AnimationState
    {
        internal bool playing;

        public float speed { get; set; } = 1f;
        public float time { get; set; }
        public float length { get; internal set; }
    }

    // The host gives each Animation its named clips (Engine.AddClip); no pose is moved.
    public class Animation : Behaviour
    {
        internal readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string name] => states.TryGetValue(name, out AnimationState state) ? state : null;

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState state in states.Values)
                    if (state.playing)
                        return true;
                return false;
            }
        }

        /// <summary>
        /// Leaves every other state playing; Unity's Play with its default mode stops the other
        /// animations on the same layer.
        /// </summary>
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state != null)
                state.playing = true;
            return state != null;
        }

        public void Stop()
        {
            foreach (AnimationState state in states.Values)
                state.playing = false;
        }

        // A state that runs off either end stops and is rewound, as a clip that does not loop.
        internal void Advance(float deltaTime)
        {
            foreach (AnimationState state in states.Values)
            {
                if (!state.playing)
                    continue;
                state.time += deltaTime * state.speed;
                if (state.time < 0 || state.time > state.length)
                {
                    state.playing = false;
                    state.time = 0;
                }
            }
        }
    }
}
