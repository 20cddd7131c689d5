// Stand-in for the Unity engine: meshes, materials, sprites and sound. Nothing is drawn or heard:
// a sound that plays writes one line to standard output. Own code written from the game's calls.
using System;

namespace UnityEngine
{
    public class Mesh : Object
    {
        public Vector3[] vertices;
        public int[] triangles;
        public Vector3[] normals;
        public Vector2[] uv;
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
        }
    }

    public class MeshRenderer : Component
    {
        public Material sharedMaterial = new Material();
        bool ownMaterial;

        // Each renderer gets its own copy of its material on first use, as in Unity.
        public Material material
        {
            get
            {
                if (!ownMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    ownMaterial = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;

        public void Play()
        {
            if (!mute) Console.WriteLine("Sound: " + (clip != null ? clip.name : gameObject.name));
        }
    }
}
