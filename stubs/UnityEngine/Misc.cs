// Stand-in for the Unity engine: Time, Input, Debug, Application, PlayerPrefs, JsonUtility, art (Sprite, Texture2D) and small components.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    /// <summary>Simulated time: every frame is 0.05 s.</summary>
    public static class Time
    {
        internal const float Step = 0.05f;
        /// <summary>
        /// This is fixed at 0.05 whatever the frame took, unlike Unity, where deltaTime is measured
        /// each frame. Time.time is frameCount times this step, so after 20 frames it reads 1.0.
        /// </summary>
        public static float deltaTime => Step;
        public static float time => Engine.time;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        PageUp = 280, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    }

    public static class Input
    {
        /// <summary>True during the one frame after the runner pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message?.ToString() ?? "Null");
    }

    public static class Application
    {
        /// <summary>UNITY_DATA_PATH, or "Data" under the current directory.</summary>
        public static string dataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("UNITY_DATA_PATH");
                path = string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "Data") : Path.GetFullPath(path);
                return path.TrimEnd('/');
            }
        }

        /// <summary>dataPath + "/persistent" (created when asked for).</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = dataPath + "/persistent";
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>The viewer is a host program: the runner prints "OpenURL url".</summary>
        public static void OpenURL(string url) => Runner.Out.WriteLine("OpenURL " + url);

        /// <summary>Ends the runner.</summary>
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>Strings kept in persistentDataPath/playerprefs.json.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Values()
        {
            var path = Application.persistentDataPath + "/playerprefs.json";
            if (values == null || file != path)
            {
                file = path;
                values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
            }
            return values;
        }

        /// <summary>
        /// Every SetString, and every DeleteKey that removes a key, rewrites the whole file at
        /// once. Unity holds changes in memory until PlayerPrefs.Save or quitting.
        /// </summary>
        static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));

        public static void SetString(string key, string value)
        {
            Values()[key] = value ?? "";
            Save();
        }

        /// <summary>"" when the key is absent.</summary>
        public static string GetString(string key) => Values().TryGetValue(key, out var value) ? value : "";

        public static void DeleteKey(string key)
        {
            if (Values().Remove(key)) Save();
        }

        internal static void Reset()
        {
            values = null;
            file = null;
        }
    }

    public static class JsonUtility
    {
        /// <summary>
        /// System.Text.Json also fills public properties with setters, while Unity's JsonUtility
        /// fills only serialized fields and ignores properties.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Converters = { new LenientString(), new LenientNumbers() },
        };

        /// <summary>Public fields by exact name; keys that are missing (or null, for numbers) keep the field's default.
        /// Numbers may come as strings and strings as numbers.</summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

        static string Raw(ref Utf8JsonReader reader) => Encoding.UTF8.GetString(reader.ValueSpan);

        sealed class LenientString : JsonConverter<string>
        {
            public override string Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
                reader.TokenType switch
                {
                    JsonTokenType.String => reader.GetString(),
                    JsonTokenType.Number => Raw(ref reader),
                    JsonTokenType.True => "true",
                    JsonTokenType.False => "false",
                    JsonTokenType.Null => null,
                    _ => throw new JsonException("Expected a string, got " + reader.TokenType),
                };

            public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options) => writer.WriteStringValue(value);
        }

        sealed class LenientNumbers : JsonConverterFactory
        {
            public override bool CanConvert(Type t) => t.IsPrimitive && t != typeof(char) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);
            public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o) =>
                (JsonConverter)Activator.CreateInstance(typeof(Number<>).MakeGenericType(t));
        }

        sealed class Number<T> : JsonConverter<T> where T : struct
        {
            public override bool HandleNull => true;

            public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
            {
                string text = reader.TokenType switch
                {
                    JsonTokenType.Number => Raw(ref reader),
                    JsonTokenType.String => reader.GetString().Trim(),
                    JsonTokenType.True => "true",
                    JsonTokenType.False => "false",
                    JsonTokenType.Null => "",
                    _ => throw new JsonException("Expected a " + typeof(T).Name + ", got " + reader.TokenType),
                };
                if (text.Length == 0) return default;
                if (typeof(T) == typeof(bool)) return (T)(object)bool.Parse(text);
                if (typeof(T) == typeof(float) || typeof(T) == typeof(double))
                    return (T)System.Convert.ChangeType(double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), typeof(T));
                return (T)System.Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), typeof(T), CultureInfo.InvariantCulture);
            }

            public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options) =>
                writer.WriteRawValue(value is bool b ? (b ? "true" : "false") : System.Convert.ToString(value, CultureInfo.InvariantCulture));
        }
    }

    public static class SystemInfo
    {
        /// <summary>Fixed per machine (derived from its name).</summary>
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }

    public static class Screen
    {
        internal static ScreenOrientation current = ScreenOrientation.LandscapeLeft;
        public static ScreenOrientation orientation { get => current; set => current = value; }
    }

    /// <summary>Art is a blank placeholder with a name.</summary>
    public class Texture : Object
    {
        public virtual int width { get; }
        public virtual int height { get; }
    }

    public sealed class Texture2D : Texture
    {
        readonly int w, h;
        public Texture2D(int width, int height) { w = width; h = height; }
        public override int width => w;
        public override int height => h;
    }

    public sealed class Sprite : Object
    {
        Sprite() { }
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// <summary>
        /// The pivot and pixelsPerUnit arguments are dropped here, whereas Unity's Sprite keeps
        /// both.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture, rect = rect };
    }

    public class Camera : Behaviour { }

    public class Animator : Behaviour
    {
        /// <summary>The state last passed to Play (null before any).</summary>
        public string state { get; private set; }
        public void Play(string stateName) => state = stateName;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
