// Stand-in for Unity's engine: Animator, audio, SpriteRenderer, the UI toggle and slider and the
// inspector attributes. Not Unity: nothing is drawn or heard; a one-shot sound is printed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;

        internal override Component Clone()
        {
            Animator copy = (Animator)base.Clone();
            copy.bools = new Dictionary<string, bool>(bools);
            copy.floats = new Dictionary<string, float>(floats);
            return copy;
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Sound: " + clip);
    }

    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute { }
}

namespace UnityEngine.UI
{
    public class Toggle : Behaviour
    {
        /// <summary>
        /// Setting isOn raises no event in this stub; Unity's Toggle fires onValueChanged.
        /// </summary>
        public bool isOn;
        public bool interactable = true;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// This is a plain field: a value past maxValue stays as set, while Unity's Slider clamps
        /// it into its range.
        /// </summary>
        public float value;
        public float maxValue = 1f;
    }
}
