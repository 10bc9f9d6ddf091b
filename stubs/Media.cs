// Stand-in for the Unity engine's drawing and sound parts (Sprite, SpriteRenderer, Animator, AudioSource, AudioClip): state only.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class RuntimeAnimatorController : Object { }

    public enum AudioType { MPEG }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        public void SetTrigger(string name) { }
        public void Play(string stateName) { }
        public void Play(string stateName, int layer, float normalizedTime = 0f) { }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { }
}
