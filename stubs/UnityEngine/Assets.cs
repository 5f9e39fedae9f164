// Stand-in for the Unity engine: the assets read from Resources folders, JsonUtility, and where saves are kept.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    public static class Resources
    {
        // NAME.json, NAME.png or NAME.wav from any folder named Resources under Assets/, read afresh at each call.
        public static T Load<T>(string path) where T : Object
        {
            // The type picks the extension, so an AudioClip loads only from a .wav, unlike Unity,
            // which also imports other audio formats.
            string extension = typeof(T) == typeof(TextAsset) ? ".json" : typeof(T) == typeof(Sprite) ? ".png" : ".wav";
            string file = Directory.Exists("Assets")
                ? Directory.EnumerateFiles("Assets", path + extension, SearchOption.AllDirectories)
                    .FirstOrDefault(f => Path.GetFileName(Path.GetDirectoryName(f)) == "Resources")
                : null;
            if (file == null) return null;
            Object asset = extension == ".json" ? new TextAsset { text = File.ReadAllText(file) }
                : extension == ".png" ? new Sprite()
                : new AudioClip { length = WavLength(File.ReadAllBytes(file)) };
            asset.name = path;
            return (T)asset;
        }

        static float WavLength(byte[] wav)
        {
            int bytesPerSecond = BitConverter.ToInt32(wav, 28);
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
                if (Encoding.ASCII.GetString(wav, at, 4) == "data")
                    return BitConverter.ToInt32(wav, at + 4) / (float)bytesPerSecond;
            return 0;
        }
    }

    public static class Application
    {
        // The folder Saves in the current directory, beside Assets/, made when first asked for.
        public static string persistentDataPath => Directory.CreateDirectory("Saves").FullName;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions fields = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, fields);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), fields);
    }
}
