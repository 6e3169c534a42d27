// Stand-in for the Unity engine's built-in components (namespaces UnityEngine, UnityEngine.UI and
// UnityEngine.SocialPlatforms): data holders that the scripts set and the host reads. They draw,
// play and simulate nothing; Social is a local player that is always signed in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped: AddComponent here adds no required component, while Unity adds it.
        /// </summary>
        public RequireComponent(Type type)
        {
        }
    }

    public enum TextAnchor
    {
        UpperLeft,
        UpperCenter,
        UpperRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        LowerLeft,
        LowerCenter,
        LowerRight
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public enum MeshTopology
    {
        Triangles
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// The camera whose object is tagged MainCamera is Camera.main. Screen pixel (x, y) is world
    /// (x - 1024, y - 768).
    /// </summary>
    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0f, 0f, 1f, 1f);
        public Matrix4x4 projectionMatrix = Matrix4x4.identity;

        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in EngineHost.Objects)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    // enabled isn't checked here; Unity's Camera.main only returns an enabled
                    // camera.
                    if (camera != null && gameObject.tag == "MainCamera" && gameObject.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Ignores the camera's position and projectionMatrix; Unity's conversion uses both.
            return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0f);
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public float time;
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
        public Color32[] colors32;
        public Vector2[] uv;
        public Vector3[] normals;
        public int[] indices;

        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            // topology and submesh are ignored; Unity uses them to set how the indices are read
            // and which submesh they fill.
            this.indices = indices;
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class AudioSource : Behaviour
    {
        float _volume = 1f;

        public float pitch = 1f;
        public int playCount;

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public float volume
        {
            get { return _volume; }
            set { _volume = Math.Clamp(value, 0f, 1f); }
        }

        public void Play()
        {
            playCount++;
        }
    }

    public class CanvasRenderer : Component
    {
        Color _color = Color.white;

        public void SetColor(Color color)
        {
            _color = color;
        }

        public Color GetColor()
        {
            return _color;
        }
    }

    /// <summary>
    /// Nothing moves by itself: velocity is only held, and an impulse acts at once on a mass of 1.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector2 position)
        {
            this.position = position;
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // Force mode adds force times deltaTime at once, on a mass of 1; Unity applies it over
            // the next physics step, divided by the body's mass.
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public ContactPoint2D[] contacts;

        public Collision2D(Collider2D collider, Vector2 point)
        {
            this.collider = collider;
            contacts = new ContactPoint2D[1];
            contacts[0].point = point;
        }
    }

    public static class Gizmos
    {
        public static Color color;

        public static void DrawSphere(Vector3 center, float radius)
        {
        }

        public static void DrawCube(Vector3 center, Vector3 size)
        {
        }
    }

    /// <summary>
    /// A local player that is always signed in. It keeps the scores reported in this process, and
    /// the two UI calls print them.
    /// </summary>
    public static class Social
    {
        public static readonly List<string> ReportedScores = new List<string>();

        public static SocialPlatforms.ILocalUser localUser = new SocialPlatforms.LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            ReportedScores.Add(board + " " + score);
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            EngineHost.Print("Leaderboard UI: " + string.Join(", ", ReportedScores));
        }

        public static void ShowAchievementsUI()
        {
            EngineHost.Print("Achievements UI: " + string.Join(", ", ReportedScores));
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    class LocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Prints each change of its text, behind the object's name.
    /// </summary>
    public class Text : Graphic
    {
        string _text = string.Empty;

        public TextAnchor alignment;
        public int fontSize = 14;

        public string text
        {
            get { return _text; }
            set
            {
                if (value != _text)
                {
                    EngineHost.Print(name + ": " + value);
                }
                _text = value;
            }
        }
    }
}
