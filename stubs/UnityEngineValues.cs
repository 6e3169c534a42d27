// Stand-in for the Unity engine's value types and static services (namespace UnityEngine):
// vectors, rotations about z, colours, rects, matrices, Mathf, Random, Time, Input, Screen,
// Application, PlayerPrefs and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y); }
        }

        public Vector2 normalized
        {
            get
            {
                float length = magnitude;
                return length > 1e-5f ? new Vector2(x / length, y / length) : zero;
            }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", x, y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public Vector3 normalized
        {
            get
            {
                float length = magnitude;
                return length > 1e-5f ? new Vector3(x / length, y / length, z / length) : zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
        }
    }

    /// <summary>
    /// A rotation kept as Euler angles in 0..360; products add the angles, which is exact for the
    /// turns about z that a 2D game makes.
    /// </summary>
    public struct Quaternion
    {
        Vector3 _euler;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        public Vector3 eulerAngles
        {
            get { return _euler; }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion q = new Quaternion();
            q._euler = new Vector3(Wrap(x), Wrap(y), Wrap(z));
            return q;
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return Euler(-q._euler);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return Euler(a._euler + b._euler);
        }

        static float Wrap(float angle)
        {
            float wrapped = angle % 360f;
            if (wrapped < 0f)
            {
                wrapped += 360f;
            }
            return wrapped >= 360f ? 0f : wrapped;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1f, 1f, 1f, 1f); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
        }
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Matrix4x4
    {
        float[] _m;

        public float this[int row, int column]
        {
            // A default matrix reads as identity here, unlike Unity, where a default Matrix4x4 is
            // all zeros.
            get { return _m == null ? (row == column ? 1f : 0f) : _m[row * 4 + column]; }
            set
            {
                if (_m == null)
                {
                    _m = Identity();
                }
                _m[row * 4 + column] = value;
            }
        }

        public static Matrix4x4 identity
        {
            get { return new Matrix4x4(); }
        }

        public static Matrix4x4 Scale(Vector3 scale)
        {
            Matrix4x4 m = new Matrix4x4();
            m[0, 0] = scale.x;
            m[1, 1] = scale.y;
            m[2, 2] = scale.z;
            return m;
        }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            Matrix4x4 m = new Matrix4x4();
            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    float sum = 0f;
                    for (int k = 0; k < 4; k++)
                    {
                        sum += a[row, k] * b[k, column];
                    }
                    m[row, column] = sum;
                }
            }
            return m;
        }

        static float[] Identity()
        {
            return new float[] { 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f, 0f, 0f, 0f, 0f, 1f };
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static int Min(int a, int b) { return Math.Min(a, b); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static float Round(float f) { return (float)Math.Round(f); }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>
        /// Excludes max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : _random.Next(min, max);
        }

        /// <summary>
        /// Includes max.
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)_random.NextDouble() * (max - min);
        }

        public static float RandomRange(float min, float max)
        {
            return Range(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// These values change only when the host sets them, unlike Unity, where the engine
        /// advances them each frame.
        /// </summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Return
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// The host sets the input of one frame; EngineHost.Step clears it after that frame.
    /// </summary>
    public static class Input
    {
        static readonly List<Touch> _touches = new List<Touch>();
        static readonly HashSet<int> _mouseDown = new HashSet<int>();
        static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

        public static int touchCount
        {
            get { return _touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return _touches[index];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return _mouseDown.Contains(button);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }

        /// <summary>
        /// AddTouch, PressMouseButton and PressKey are not part of Unity; the host feeds a frame's
        /// input through them.
        /// </summary>
        public static void AddTouch(Vector2 position, TouchPhase phase)
        {
            Touch touch = new Touch();
            touch.position = position;
            touch.phase = phase;
            _touches.Add(touch);
        }

        public static void PressMouseButton(int button)
        {
            _mouseDown.Add(button);
        }

        public static void PressKey(KeyCode key)
        {
            _keysDown.Add(key);
        }

        internal static void Clear()
        {
            _touches.Clear();
            _mouseDown.Clear();
            _keysDown.Clear();
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 2048x1536, unlike Unity, which reports the real screen size.
            get { return 2048; }
        }

        public static int height
        {
            get { return 1536; }
        }
    }

    public static class Application
    {
        public static int targetFrameRate;

        /// <summary>
        /// Set by Quit; the host reads it and ends.
        /// </summary>
        public static bool QuitRequested;

        public static void OpenURL(string url)
        {
            // Only prints the URL, unlike Unity, which opens it.
            EngineHost.Print("URL opened: " + url);
        }

        public static void Quit()
        {
            // Only sets a flag, unlike Unity, which closes the player.
            QuitRequested = true;
        }

        public static AsyncOperation LoadLevelAdditiveAsync(int index)
        {
            return EngineHost.Load(index);
        }
    }

    /// <summary>
    /// Kept in a plain text file, one "type key value" line each, whose path the host sets; setting
    /// the path reads the file back.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        static string _filePath;

        /// <summary>
        /// Not part of Unity: assigning a path drops every current value and reloads from that
        /// file.
        /// </summary>
        public static string FilePath
        {
            get { return _filePath; }
            set
            {
                _filePath = value;
                _values.Clear();
                if (_filePath != null && File.Exists(_filePath))
                {
                    foreach (string line in File.ReadAllLines(_filePath))
                    {
                        string[] parts = line.Split('\t');
                        if (parts.Length == 3)
                        {
                            _values[parts[1]] = Parse(parts[0], parts[2]);
                        }
                    }
                }
            }
        }

        public static bool HasKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return _values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            _values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
        }

        public static void Save()
        {
            // Nothing is stored without a path, unlike Unity, which always persists to its own
            // storage.
            if (_filePath == null)
            {
                return;
            }
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in _values)
            {
                string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
                lines.Add(type + "\t" + pair.Key + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(_filePath, lines);
        }

        static object Parse(string type, string text)
        {
            switch (type)
            {
                case "int":
                    return int.Parse(text, CultureInfo.InvariantCulture);
                case "float":
                    return float.Parse(text, CultureInfo.InvariantCulture);
                default:
                    return text;
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Prints through the host, unlike Unity, which writes to its console and log.
            EngineHost.Print(Convert.ToString(message, CultureInfo.InvariantCulture));
        }

        public static void LogError(object message)
        {
            EngineHost.Print("ERROR " + Convert.ToString(message, CultureInfo.InvariantCulture));
        }
    }
}
