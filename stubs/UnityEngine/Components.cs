// Stand-in for the Unity engine: cameras, audio, meshes, materials, textures and the uGUI parts.
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return Host.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); }
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }

        /// <summary>
        /// Play only sets the flag, and with no clip to finish isPlaying stays true until the
        /// source is disabled; Unity clears isPlaying once a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        // A disabled source, or one on a deactivated object, stops playing.
        void OnDisable() { isPlaying = false; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume = 1;
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
        public Mesh sharedMesh { get { return mesh; } set { mesh = value; } }
    }

    public class Shader : Object { }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;

        public Material(Shader shader) { this.shader = shader; }

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            name = source.name;
        }
    }

    public class Renderer : Behaviour
    {
        public Material[] sharedMaterials = new Material[0];
        Material[] instances;

        /// <summary>This renderer's own copies, made on first use, so shared materials keep their look.</summary>
        public Material[] materials
        {
            get
            {
                if (instances == null) instances = sharedMaterials.Select(m => new Material(m)).ToArray();
                return instances;
            }
        }

        public Material material
        {
            get { return materials[0]; }
            set { instances = new[] { value }; sharedMaterials = new[] { value }; }
        }

        internal override void Fresh()
        {
            base.Fresh();
            instances = null;
        }
    }

    public class MeshRenderer : Renderer { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }
}
