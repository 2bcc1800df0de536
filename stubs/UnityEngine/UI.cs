// Stand-in for UnityEngine.UI, UnityEngine.EventSystems and UnityEngine.SceneManagement: graphics, buttons, pointer handlers and scene loading.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        readonly string scene;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation = true;

        internal AsyncOperation(string scene) { this.scene = scene; }

        /// <summary>Each frame: progress climbs to 0.9, then the scene loads once activation is allowed.</summary>
        internal void Advance()
        {
            progress = Math.Min(0.9f, progress + 0.3f);
            if (progress < 0.9f || !allowSceneActivation) return;
            Host.loads.Remove(this);
            Host.LoadNow(scene);
            progress = 1f;
            isDone = true;
        }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 p = rect.position;
            // Only the world position is subtracted, with camera, rotation and scale ignored, and
            // true is returned every time, while Unity returns false when the point's ray misses
            // the rectangle's plane.
            localPoint = new Vector2(screenPoint.x - p.x, screenPoint.y - p.y);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame: everything not kept is destroyed, then the scene's builder runs.</summary>
        public static void LoadScene(string sceneName) { Host.sceneToLoad = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation(sceneName);
            Host.loads.Add(op);
            return op;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public interface ICanvasRaycastFilter { bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera); }

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic { public Sprite sprite; }

    public class Button : Behaviour { public bool interactable = true; }
}
