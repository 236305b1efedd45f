// Stand-in for the Unity engine (UnityEngine): the legacy Animation component, its states and clips (timing only, no poses).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2,
        ClampForever = 8
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
        public float time;
        public float weight;
        public bool enabled;
        public WrapMode wrapMode;
        public int layer;

        public float length
        {
            get { return clip != null && clip.length > 0f ? clip.length : 1f; }
        }

        public float normalizedTime
        {
            get { return time / length; }
            set { time = value * length; }
        }

        internal AnimationState Copy()
        {
            return (AnimationState)MemberwiseClone();
        }

        internal void Start()
        {
            enabled = true;
            weight = 1f;
        }

        internal void Stop()
        {
            enabled = false;
            weight = 0f;
            time = 0f;
        }

        internal void Advance(float dt)
        {
            time += dt * speed;
            float len = length;
            if (wrapMode == WrapMode.Loop)
            {
                time -= len * Mathf.Floor(time / len);
            }
            else if (time < 0f)
            {
                Stop();
            }
            else if (time >= len)
            {
                if (wrapMode == WrapMode.ClampForever)
                {
                    time = len;
                }
                else
                {
                    Stop();
                }
            }
        }
    }

    /// <summary>
    /// States are made on first use of a name; a clip given by AddClip (or clip) supplies its
    /// length and wrap mode, else the state lasts 1 s.
    /// </summary>
    public sealed class Animation : Behaviour, IEnumerable
    {
        private List<AnimationState> states = new List<AnimationState>();
        private Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public AnimationClip clip { get; set; }
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states)
                {
                    if (s.name == name)
                    {
                        return s;
                    }
                }
                // An unknown name gets a fresh state here, lasting 1 s when no clip matches, while
                // Unity's indexer returns null for a name with no state.
                AnimationClip c = GetClip(name);
                AnimationState state = new AnimationState { name = name, clip = c };
                state.wrapMode = c != null && c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
                states.Add(state);
                return state;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            clips[newName] = clip;
        }

        public AnimationClip GetClip(string name)
        {
            AnimationClip c;
            if (clips.TryGetValue(name, out c))
            {
                return c;
            }
            return clip != null && clip.name == name ? clip : null;
        }

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            AnimationState s = this[animation];
            foreach (AnimationState o in states)
            {
                if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer))
                {
                    o.Stop();
                }
            }
            s.Start();
            // This always returns true here; Unity returns false and plays nothing when no clip
            // has that name.
            return true;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            // fadeLength is ignored, so the new state starts at full weight and the others stop at
            // once; Unity blends their weights over fadeLength.
            Play(animation, mode);
        }

        public void Stop(string name)
        {
            this[name].Stop();
        }

        public bool IsPlaying(string name)
        {
            return this[name].enabled;
        }

        public IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }

        internal override void OnCloned()
        {
            states = states.ConvertAll(s => s.Copy());
            clips = new Dictionary<string, AnimationClip>(clips);
        }

        /// <summary>Advances the playing states of every enabled Animation in the scene by dt (scaled time).</summary>
        internal static void AdvanceAll(float dt)
        {
            foreach (Animation a in FindObjectsOfType<Animation>())
            {
                if (a.enabled)
                {
                    foreach (AnimationState s in a.states)
                    {
                        if (s.enabled)
                        {
                            s.Advance(dt);
                        }
                    }
                }
            }
        }
    }
}
