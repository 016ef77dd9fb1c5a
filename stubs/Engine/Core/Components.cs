// Stand-in for the Unity engine API: assets (Sprite, AudioClip, TextAsset) and built-in components.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes) { data = bytes; }
        /// <summary>UTF-8 text without a byte-order mark.</summary>
        public string text => new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF');
        public override string ToString() => text;
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute, loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        /// <summary>
        /// The body is empty, so this plays nothing, while Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale = 1f) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1f;
        public void SetFloat(string name, float value) => parameters[name] = value;
    }

    public class Animation : Behaviour
    {
        bool playing;
        public bool isPlaying => playing && isActiveAndEnabled;
        public bool Play() { playing = isActiveAndEnabled; return playing; }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Rigidbody : Component
    {
        public void WakeUp() { }
    }

    public class Collider : Behaviour { public bool isTrigger; }
    public class SphereCollider : Collider { public Vector3 center; public float radius = 0.5f; }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal Vector2 Center => transform.TransformPoint(offset);
        internal Vector2 Scale { get { var s = transform.lossyScale; return new Vector2(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }

        /// <summary>Circles use radius*scale; boxes are axis-aligned size*scale.</summary>
        internal static bool Overlap(Collider2D a, Collider2D b)
        {
            // Boxes ignore the transform's rotation and stay axis-aligned, unlike Unity, whose box
            // colliders turn with the object.
            if (a is CircleCollider2D ca && b is CircleCollider2D cb) { float r = ca.WorldRadius + cb.WorldRadius; return (ca.Center - cb.Center).sqrMagnitude <= r * r; }
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
            {
                Vector2 d = ba.Center - bb.Center, h = ba.Half + bb.Half;
                return Mathf.Abs(d.x) <= h.x && Mathf.Abs(d.y) <= h.y;
            }
            var c = a as CircleCollider2D ?? b as CircleCollider2D; var box = a as BoxCollider2D ?? b as BoxCollider2D;
            if (c == null || box == null) return false;
            Vector2 cc = c.Center, bc = box.Center, bh = box.Half;
            var p = new Vector2(Mathf.Clamp(cc.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(cc.y, bc.y - bh.y, bc.y + bh.y));
            return (p - cc).sqrMagnitude <= c.WorldRadius * c.WorldRadius;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius => radius * Mathf.Max(Scale.x, Scale.y);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal Vector2 Half => new Vector2(size.x * Scale.x / 2, size.y * Scale.y / 2);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>The first enabled active camera tagged MainCamera, else named "Main Camera", else the only one.</summary>
        public static Camera main
        {
            get
            {
                var cams = (Camera[])FindObjectsOfType<Camera>();
                var list = System.Array.FindAll(cams, c => c.enabledFlag);
                return System.Array.Find(list, c => c.CompareTag("MainCamera")) ?? System.Array.Find(list, c => c.name == "Main Camera") ?? (list.Length == 1 ? list[0] : null);
            }
        }

        /// <summary>
        /// The camera is always treated as orthographic with no rotation, and s.z is added to the
        /// camera's z; Unity uses the camera's projection and rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var p = transform.position; float h = orthographicSize * 2, w = h * aspect;
            return new Vector3(p.x + (s.x / Screen.width - 0.5f) * w, p.y + (s.y / Screen.height - 0.5f) * h, p.z + s.z);
        }
    }
}
