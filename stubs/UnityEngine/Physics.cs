// Stand-in for the Unity engine: an orthographic camera looking along +z, box colliders and
// ray casts. Own code written from the game's calls; there is no renderer.
using System;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera looks along +z, and ray casts test box colliders only, with no
    /// rotation. Unlike Unity, a ray whose origin is inside a box hits it at distance 0.
    /// Camera.main takes the last tagged camera found, enabled or not, where Unity wants an enabled
    /// one.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        // The nearest active box collider on the ray.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (Behaviour b in Engine.behaviours)
            {
                BoxCollider box = b as BoxCollider;
                if (box == null || !box.enabled || !box.gameObject.activeInHierarchy) continue;
                Vector3 scale = box.transform.localScale;
                Vector3 center = box.transform.position + Vector3.Scale(box.center, scale);
                Vector3 half = Vector3.Scale(box.size, scale) * 0.5f;
                float tMin = 0f, tMax = float.MaxValue;
                for (int i = 0; i < 3 && tMin <= tMax; i++)
                {
                    float lo = center[i] - Math.Abs(half[i]), hi = center[i] + Math.Abs(half[i]);
                    float o = ray.origin[i], d = ray.direction[i];
                    if (d == 0f)
                    {
                        if (o < lo || o > hi) tMin = float.MaxValue;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tMin = Math.Max(tMin, Math.Min(t1, t2));
                    tMax = Math.Min(tMax, Math.Max(t1, t2));
                }
                if (tMin <= tMax && tMin < nearest)
                {
                    nearest = tMin;
                    hit.collider = box;
                }
            }
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        internal static Camera mainCamera;
        public float orthographicSize = 5f;
        public int pixelWidth = 1080;
        public int pixelHeight = 1920;

        // The camera tagged MainCamera.
        public static Camera main
        {
            get
            {
                if (mainCamera == null)
                {
                    foreach (GameObject go in Engine.objects)
                    {
                        if (go.tag == "MainCamera" && go.GetComponent<Camera>() != null) mainCamera = go.GetComponent<Camera>();
                    }
                }
                return mainCamera;
            }
        }

        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 p = transform.position;
            float x = p.x + (position.x / pixelWidth * 2f - 1f) * orthographicSize * aspect;
            float y = p.y + (position.y / pixelHeight * 2f - 1f) * orthographicSize;
            return new Ray(new Vector3(x, y, p.z), Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = transform.position;
            float x = ((position.x - p.x) / (orthographicSize * aspect) + 1f) / 2f * pixelWidth;
            float y = ((position.y - p.y) / orthographicSize + 1f) / 2f * pixelHeight;
            return new Vector3(x, y, position.z - p.z);
        }
    }
}
