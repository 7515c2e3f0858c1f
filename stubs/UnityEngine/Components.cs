// A plain stand-in for the game engine's built-in components (the engine can't be had on these
// machines): they keep the state that the scripts set, for the host's screen and for tests.
using System;

namespace UnityEngine
{
    public class Sprite : Object { public Vector2 size = new Vector2(1, 1); }

    public class Material : Object
    {
        public Color color = Color.white;
        public Material() { }
        public Material(Material source) { name = source.name; color = source.color; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingLayerID;
        public Material sharedMaterial = new Material();
        [NonSerialized] bool own;
        // The getter hands out this renderer's own copy; the setter shares the given one.
        public Material material
        {
            get { if (!own) { sharedMaterial = new Material(sharedMaterial); own = true; } return sharedMaterial; }
            set { sharedMaterial = value; own = false; }
        }
        protected virtual Vector3 LocalSize => Vector3.one;
        public Bounds bounds
        {
            get
            {
                var s = Vector3.Scale(LocalSize, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        protected override Vector3 LocalSize => sprite == null ? Vector3.zero : new Vector3(sprite.size.x, sprite.size.y, 0);
    }

    public class MeshRenderer : Renderer { }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        public readonly System.Collections.Generic.Dictionary<string, int> integers = new System.Collections.Generic.Dictionary<string, int>();
        public void SetInteger(string name, int value) => integers[name] = value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;
        public bool isPaused;
        public float rate = 10;
        public int clears;
        public void Play() { isPlaying = true; isPaused = false; }
        public void Pause() { isPaused = true; }
        public void Stop() { isPlaying = false; isPaused = false; }
        public void Clear() { clears++; }
        public EmissionModule emission => new EmissionModule(this);
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public float rateOverTime { get => ps.rate; set => ps.rate = value; }
        }
    }

    public class Rigidbody2D : Component { public Vector2 velocity; }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        // Half extents of the box (x, y) or the circle's radius (x), in world units.
        internal virtual Vector2 Half => Vector2.zero;
        internal virtual bool Circle => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Half
        {
            get { var s = transform.lossyScale; return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2); }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override bool Circle => true;
        internal override Vector2 Half
        {
            get { var s = transform.lossyScale; return new Vector2(radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)), 0); }
        }
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 1f / 60f;
    }

    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Return, Space, LeftShift, RightShift, LeftControl, RightControl
    }

    public static class Input
    {
        public static bool GetKey(KeyCode k) => Host.held.Contains(k);
        public static bool GetKeyDown(KeyCode k) => Host.held.Contains(k) && !Host.before.Contains(k);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0f, 1f); }
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component { }
}
