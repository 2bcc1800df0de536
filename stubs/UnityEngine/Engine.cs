// Stand-in for UnityEngine's services and plain holders: Time, Input, Screen, Cursor, GUI, Debug, Application, SystemInfo, Physics, Camera, colliders, renderers, lights, particles, audio and assets.
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { None, Space, Escape, A, C, D, F, L, T, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, LeftAlt, RightAlt, LeftShift, RightShift }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Host.up.Contains(key); }
        public static bool GetMouseButton(int button) { return Host.mouseHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return Host.mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return Host.mouseUp[button]; }
        public static float GetAxis(string axis) { return Host.axes.TryGetValue(axis, out float v) ? v : 0f; }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
        public static bool anyKey { get { return Host.held.Count > 0 || Host.mouseHeld.Any(b => b); } }
        public static bool anyKeyDown { get { return Host.down.Count > 0 || Host.mouseDown.Any(b => b); } }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public enum CursorMode { Auto }

    public static class Cursor
    {
        public static bool visible = true;
        /// <summary>
        /// Only the texture is recorded for the host to read; the hotspot and mode are ignored and
        /// no cursor changes. Unity swaps the system cursor image.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode mode) { Host.cursor = texture; }
    }

    public enum TextAnchor { UpperCenter }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>
        /// The text is only collected in the host's list, which the frame clears before each OnGUI
        /// pass; position and style are ignored. Unity draws the label on screen.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Host.guiLabels.Add(text); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static void Quit() { Host.quit = true; }
    }

    /// <summary>What .NET knows of this machine; there is no graphics device.</summary>
    public static class SystemInfo
    {
        public static string deviceModel { get { return RuntimeInformation.OSArchitecture.ToString(); } }
        public static string deviceType { get { return "Desktop"; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string operatingSystemFamily { get { return Environment.OSVersion.Platform.ToString(); } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        /// <summary>
        /// A fixed 0, where Unity reports the processor's frequency in MHz.
        /// </summary>
        public static int processorFrequency { get { return 0; } }
        /// <summary>
        /// This is the memory the .NET garbage collector may use, in MB, which can be less than the
        /// machine's RAM that Unity reports.
        /// </summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        public static string graphicsDeviceName { get { return "none"; } }
        public static string graphicsDeviceVendor { get { return "none"; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static string graphicsDeviceType { get { return "none"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static bool graphicsMultiThreaded { get { return false; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int maxTextureSize { get { return 0; } }
        public static string npotSupport { get { return "none"; } }
        public static string copyTextureSupport { get { return "none"; } }
        public static int supportedRenderTargetCount { get { return 0; } }
        public static bool supports2DArrayTextures { get { return false; } }
        public static bool supports3DTextures { get { return false; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsAudio { get { return true; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsCubemapArrayTextures { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsMotionVectors { get { return false; } }
        public static bool supportsRawShadowDepthSampling { get { return false; } }
        public static bool supportsRenderToCubemap { get { return false; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsSparseTextures { get { return false; } }
        public static bool supportsVibration { get { return false; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>Hits the object the host put under the pointer, while it is active and has an enabled collider.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            if (!Host.pointed || !Host.pointed.activeInHierarchy) return false;
            // The ray and maxDistance are ignored, so hits do not depend on direction or range.
            // Unity casts the ray through the scene's colliders.
            hit.collider = Host.pointed.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
            return hit.collider != null;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).FirstOrDefault(c => c.enabled); }
        }

        /// <summary>
        /// The screen position is ignored: the ray always starts at the camera and points along its
        /// forward axis. Unity's ray passes through the given pixel.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) { return new Ray(transform.position, transform.forward); }
    }

    public class Collider : Component { public bool enabled = true; }
    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class MeshCollider : Collider { public Mesh sharedMesh; }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material[] materials = new Material[0];

        /// <summary>Copied in and out, as the engine keeps its own list: callers may reuse their array.</summary>
        public Material[] sharedMaterials
        {
            get { return (Material[])materials.Clone(); }
            set { materials = (Material[])value.Clone(); }
        }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshFilter : Component { public Mesh mesh; }

    public enum LightShadows { None, Soft }

    public class Light : Behaviour { public LightShadows shadows; }

    public class ParticleSystem : Component
    {
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
        }

        public class EmissionModule { public MinMaxCurve rateOverTime; }
        public class MainModule { public MinMaxGradient startColor; }

        public EmissionModule emission { get; } = new EmissionModule();
        public MainModule main { get; } = new MainModule();
    }

    public class Animator : Behaviour
    {
        public string state;
        /// <summary>
        /// Only the state name is recorded; no animation plays and nothing on the object changes,
        /// unlike Unity.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
    }

    public class Mesh : Object { }
    public class Material : Object
    {
        public Texture mainTexture;
        public readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();
        public void SetFloat(string property, float value) { floats[property] = value; }
    }
    public class Texture : Object
    {
        public int width = 1, height = 1;
    }

    /// <summary>A blank texture: every pixel is opaque white unless set.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Color GetPixel(int x, int y)
        {
            if (pixels == null) return Color.white;
            // Out-of-range coordinates are always clamped to the edge here. Unity clamps or
            // repeats them by the texture's wrap mode, and that mode repeats by default.
            return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        }
        public void SetPixel(int x, int y, Color c)
        {
            if (pixels == null) pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
            pixels[y * width + x] = c;
        }
    }

    public class Sprite : Object { public Texture2D texture = new Texture2D(); }

    public class TextAsset : Object
    {
        public TextAsset() { text = ""; }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class AudioClip : Object { public float length = 1f; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool loop;
        float startedAt = -1f;

        public void Play() { startedAt = isActiveAndEnabled && clip != null ? Time.time : -1f; }
        public void Stop() { startedAt = -1f; }
        public bool isPlaying
        {
            get { return startedAt >= 0f && isActiveAndEnabled && (loop || Time.time - startedAt < clip.length); }
        }
    }
}
