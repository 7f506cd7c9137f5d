// Stand-in for the Unity engine's assets: Texture, Texture2D, TextAsset, Shader, Material (holds the values set on it), Font with its material and Resources (text files from Assets/Resources as TextAsset, anything else a blank Texture2D placeholder).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public bool LoadImage(byte[] data)
        {
            // Only the width and height are read from a PNG header here, unlike Unity, which
            // decodes the pixels and also takes JPEG data.
            if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P')
            {
                return false;
            }
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }

    public class Shader : Object
    {
        public static int globalMaximumLOD { get; set; }

        public static void WarmupAllShaders()
        {
        }

        public static Shader Find(string name)
        {
            // Any name gives a shader in this stub, unlike Unity, which gives null for a shader it
            // cannot find.
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
        private readonly Dictionary<string, Vector4> mVectors = new Dictionary<string, Vector4>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public void SetFloat(string name, float value)
        {
            mFloats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            mFloats.TryGetValue(name, out value);
            return value;
        }

        public void SetVector(string name, Vector4 value)
        {
            mVectors[name] = value;
        }

        public Vector4 GetVector(string name)
        {
            Vector4 value;
            mVectors.TryGetValue(name, out value);
            return value;
        }
    }

    public class Font : Object
    {
        public Material material = new Material(null);
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets()
        {
        }

        public static Object Load(string path)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path);
            string dir = Path.GetDirectoryName(file);
            string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(file) + ".*") : new string[0];
            Object asset;
            if (found.Length > 0)
            {
                asset = new TextAsset(File.ReadAllText(found[0]));
            }
            else
            {
                // A path with no matching file gives a blank 1x1 texture here, unlike Unity, which
                // gives null.
                asset = new Texture2D(1, 1);
            }
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
