// Stand-in for Unity's assets (textures, sprites, materials, clips), Resources and RenderSettings: blank placeholders, as no art is in the repo.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

        public Texture mainTexture
        {
            get
            {
                Texture texture;
                m_textures.TryGetValue("_MainTex", out texture);
                return texture;
            }
            set { m_textures["_MainTex"] = value; }
        }

        public Color color { get; set; } = Color.white;

        public void SetTexture(string name, Texture value)
        {
            m_textures[name] = value;
        }
    }

    public class AudioClip : Object
    {
        public float length
        {
            // Every clip lasts 1 s here; Unity gives the clip's real length.
            get { return 1f; }
        }
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> s_loaded = new Dictionary<(Type, string), Object>();

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (s_loaded.TryGetValue((typeof(T), path), out asset) && asset != null)
            {
                return (T)asset;
            }
            // Any path yields a blank asset; Unity's Load gives null when nothing is at that path.
            T created = Activator.CreateInstance<T>();
            created.name = path;
            s_loaded[(typeof(T), path)] = created;
            return created;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }

        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
    }
}
