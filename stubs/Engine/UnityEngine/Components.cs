// Stand-in for Unity's built-in components and services that the project uses: colliders (box-shaped,
// axis-aligned in world space), Rigidbody, Renderer and MeshRenderer, Camera, AudioSource (plays a clip on
// the simulated clock; no sound is made), AudioClip, Texture2D and Sprite (blank), CanvasGroup, Debug and
// Application (the log), and the attributes. Not Unity: a small working replacement.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        [field: SerializeField] public bool isTrigger { get; set; }

        internal virtual (Vector3 min, Vector3 max)? WorldBox => null;
    }

    public class BoxCollider : Collider
    {
        [field: SerializeField] public Vector3 center { get; set; }
        [field: SerializeField] public Vector3 size { get; set; } = Vector3.one;

        internal override (Vector3 min, Vector3 max)? WorldBox
        {
            get
            {
                var middle = transform.TransformPoint(center);
                var scaled = Vector3.Scale(size, transform.lossyScale);
                var extents = new Vector3(Mathf.Abs(scaled.x), Mathf.Abs(scaled.y), Mathf.Abs(scaled.z)) / 2f;
                return (middle - extents, middle + extents);
            }
        }
    }

    public class Rigidbody : Component
    {
        [field: SerializeField] public bool isKinematic { get; set; }

        /// <summary>
        /// Sets the position at once, whereas Unity's Rigidbody.MovePosition moves the body during
        /// the next physics update.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        public void MoveRotation(Quaternion rotation) => transform.rotation = rotation;
    }

    public abstract class Renderer : Behaviour
    {
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public enum StereoscopicEye
        {
            Left,
            Right
        }

        /// <summary>The first enabled camera on an active object.</summary>
        public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(x => x.enabled);

        [field: SerializeField] public float fieldOfView { get; set; } = 60f;
        [field: SerializeField] public float aspect { get; set; } = 16f / 9f;

        /// <summary>Set by the host when a headset renders the view.</summary>
        public bool stereoEnabled { get; set; }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                // Near and far are fixed at Unity's default clip planes, whereas Unity takes them
                // from the camera's nearClipPlane and farClipPlane.
                const float near = 0.3f, far = 1000f;
                var cotangent = 1f / Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
                var matrix = new Matrix4x4();
                matrix[0, 0] = cotangent / aspect;
                matrix[1, 1] = cotangent;
                matrix[2, 2] = -(far + near) / (far - near);
                matrix[2, 3] = -2f * far * near / (far - near);
                matrix[3, 2] = -1f;
                return matrix;
            }
        }

        /// <summary>Both eyes see through the camera's own frustum here.</summary>
        public Matrix4x4 GetStereoProjectionMatrix(StereoscopicEye eye) => projectionMatrix;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        /// <summary>A silent clip of lengthSamples / frequency seconds: the placeholder for missing sound.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        private bool _playing;
        private bool _paused;
        private double _oneShotEnd;

        [field: SerializeField] public AudioClip clip { get; set; }
        [field: SerializeField] public float volume { get; set; } = 1f;
        [field: SerializeField] public float pitch { get; set; } = 1f;
        [field: SerializeField] public bool loop { get; set; }
        [field: SerializeField] public bool mute { get; set; }

        /// <summary>The playback position in seconds.</summary>
        public float time { get; set; }

        public bool isPlaying => (_playing && !_paused) || Simulation.Clock < _oneShotEnd;

        public void Play()
        {
            _playing = true;
            _paused = false;
        }

        public void Pause() => _paused = _playing;

        public void UnPause() => _paused = false;

        public void Stop()
        {
            _playing = _paused = false;
            time = 0f;
        }

        /// <summary>
        /// The one-shot lasts exactly the clip's length and ignores pitch, whereas Unity plays it
        /// at the source's pitch.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) => _oneShotEnd = Simulation.Clock + oneShot.length;

        private void Update()
        {
            if (!_playing || _paused)
            {
                return;
            }

            time += Time.deltaTime * pitch;
            if (time < clip.length)
            {
                return;
            }

            if (loop)
            {
                time %= clip.length;
            }
            else
            {
                Stop();
            }
        }
    }

    public class Texture2D : Object
    {
        /// <summary>A blank texture: the placeholder for missing art.</summary>
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
        private Sprite(Rect rect) => textureRect = rect;

        /// <summary>A sprite of the texture's rect.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite(rect);

        public Rect textureRect { get; }
    }

    public class CanvasGroup : Behaviour
    {
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Write(message, null, LogType.Log);
        public static void LogWarning(object message) => Application.Write(message, null, LogType.Warning);
        public static void LogError(object message) => Application.Write(message, null, LogType.Error);
        public static void LogException(Exception exception) => Application.Write($"{exception.GetType().Name}: {exception.Message}", exception.StackTrace, LogType.Exception);
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>Every line of the log; without a subscriber the log goes to the console.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Always false here, as in a player build, whereas Unity returns true inside the editor.
        /// </summary>
        public static bool isEditor => false;

        internal static void Write(object message, string stackTrace, LogType type)
        {
            var text = message?.ToString() ?? "Null";
            if (logMessageReceived == null)
            {
                Console.WriteLine(type == LogType.Log ? text : $"{type}: {text}");
                return;
            }

            logMessageReceived(text, stackTrace ?? string.Empty, type);
        }
    }

    public enum SystemLanguage
    {
        English,
        Russian
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) => this.header = header;

        public string header { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type type0, Type type1 = null, Type type2 = null) => Types = new[] { type0, type1, type2 };

        public Type[] Types { get; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) => menuItem = itemName;

        public string menuItem { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        /// <summary>
        /// The order argument is dropped, whereas Unity keeps it as componentOrder.
        /// </summary>
        public AddComponentMenu(string menuName, int order = 0) => componentMenu = menuName;

        public string componentMenu { get; }
    }
}
