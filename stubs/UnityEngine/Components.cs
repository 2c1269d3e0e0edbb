// Stand-in for the game engine's built-in components and assets (lights, flares, sound, renderers
// and materials, bodies): they hold the state the scripts set and show it in ToString; nothing is
// rendered, lit, played or simulated.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public override string ToString() => "Light " + (enabled ? "on" : "off");
    }

    public class LensFlare : Behaviour
    {
        public float brightness { get; set; }

        public override string ToString() => "LensFlare brightness " + brightness;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public override string ToString() => "AudioSource clip " + (clip?.name ?? "none");
    }

    public class Shader : Object
    {
        /// <summary>
        /// This stub always returns a new Shader carrying the name, even for a name no shader has;
        /// Unity returns null when no shader matches.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24,
    }

    public class Texture2D : Texture
    {
        public Texture2D()
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
        }

        /// <summary>
        /// This does nothing here, and Apply does nothing either. In Unity, ReadPixels copies
        /// pixels from the screen into the texture, and Apply uploads them.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void Apply()
        {
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

        public Shader shader { get; set; }

        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.GetValueOrDefault(name);
        public void SetTexture(string name, Texture value) => textures[name] = value;
        public Texture GetTexture(string name) => textures.GetValueOrDefault(name);
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.GetValueOrDefault(name);
        public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
        public Vector2 GetTextureScale(string name) => scales.GetValueOrDefault(name, new Vector2(1, 1));

        public override string ToString()
        {
            return "Material shader " + (shader?.name ?? "none")
                + string.Concat(colors.Select(pair => "\n      " + pair.Key + " " + pair.Value))
                + string.Concat(textures.Select(pair => "\n      " + pair.Key + " texture " + (pair.Value?.name ?? "none")
                    + " offset " + GetTextureOffset(pair.Key) + " scale " + GetTextureScale(pair.Key)));
        }
    }

    public class Renderer : Component
    {
        private Material ownMaterial;

        /// <summary>The renderer's own material, made on first use.</summary>
        public Material material => ownMaterial ??= new Material { name = gameObject.name };

        public override string ToString() => "Renderer " + material;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public override string ToString() => "Rigidbody velocity " + velocity;
    }

    public class Collider : Component
    {
    }

    public class WaitForEndOfFrame
    {
    }
}

namespace UnityEngine.UI
{
    internal class Namespace
    {
    }
}
