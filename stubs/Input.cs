// Stand-in for the Unity engine's Input, Camera and 2D point physics: the host's pointer, a flat screen-to-world mapping, circle colliders.
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition => EngineHost.pointer;
        public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.pointerDown;
        public static bool GetMouseButton(int button) => button == 0 && (EngineHost.pointerHeld || EngineHost.pointerDown);
        public static bool GetMouseButtonUp(int button) => button == 0 && EngineHost.pointerUp;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public class Camera : Behaviour
    {
        static Camera fallback;
        public float depth;

        public static Camera main
        {
            get
            {
                var cam = Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c != fallback);
                if (cam != null) return cam;
                if (fallback == null)
                {
                    var go = new GameObject("Main Camera");
                    DontDestroyOnLoad(go);
                    fallback = go.AddComponent<Camera>();
                }
                return fallback;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = new Vector3(position.x, position.y, 0) };
    }

    public abstract class Collider2D : Behaviour
    {
        public abstract bool OverlapPoint(Vector2 point);
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public override bool OverlapPoint(Vector2 point) => Vector2.Distance(transform.position, point) <= radius;
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) => Object.FindObjectsOfType<Collider2D>()
            .FirstOrDefault(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(point));
    }
}
