// Stand-in for the engine's host: the world, the frame loop, input, picking, scenes and placeholders, driven by the start and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly bool[] mouseHeld = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static string sceneToLoad;

        /// <summary>The object under the pointer for Physics.Raycast.</summary>
        public static GameObject pointed;
        /// <summary>The UI object the pointer is over.</summary>
        public static GameObject hovered;
        public static Vector3 mousePosition;
        public static bool quit;
        /// <summary>The scene loaded last.</summary>
        public static string scene;
        public static Texture2D cursor;
        public static readonly List<string> guiLabels = new List<string>();

        /// <summary>An empty world at time zero, its random numbers drawn from the seed.</summary>
        public static void Reset(int seed = 0)
        {
            Random.Seed(seed);
            foreach (GameObject o in objects) { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; }
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
            held.Clear(); down.Clear(); up.Clear(); axes.Clear(); scenes.Clear(); loads.Clear(); guiLabels.Clear();
            Array.Clear(mouseHeld); Array.Clear(mouseDown); Array.Clear(mouseUp);
            sceneToLoad = null; scene = null; pointed = null; hovered = null; quit = false; cursor = null;
            mousePosition = new Vector3(0f, 0f, 0f);
            Time.time = 0f; Time.deltaTime = 0f;
            Screen.width = 1920; Screen.height = 1080;
            LeanTween.Reset();
            GameJolt.API.Core.Service.Reset();
        }

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

        /// <summary>One frame: Start, Update, coroutines, tweens, OnGUI, destroys, scene loads.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.destroyed && b.isActiveAndEnabled && !b.started) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.destroyed && b.isActiveAndEnabled && b.started) b.Call("Update");
            foreach (Coroutine c in coroutines.ToList()) c.Step();
            coroutines.RemoveAll(c => c.done);
            LeanTween.Update(deltaTime);
            guiLabels.Clear();
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.destroyed && b.isActiveAndEnabled) b.Call("OnGUI");
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c && !c.destroyed) c.gameObject.RemoveComponent(c);
            }
            behaviours.RemoveAll(b => b.destroyed);
            down.Clear(); up.Clear(); Array.Clear(mouseDown); Array.Clear(mouseUp);
            foreach (AsyncOperation op in loads.ToList()) op.Advance();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadNow(name);
            }
        }

        public static void Frames(int count, float deltaTime = 1f / 60f) { for (int i = 0; i < count; i++) Frame(deltaTime); }

        /// <summary>Runs frames for the given time of the game's clock.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            float end = Time.time + seconds;
            while (Time.time < end && !quit) Frame(deltaTime);
        }

        /// <summary>Runs frames until the condition holds; false when it did not within the time.</summary>
        public static bool RunUntil(Func<bool> condition, float seconds = 60f, float deltaTime = 1f / 60f)
        {
            float end = Time.time + seconds;
            while (!condition())
            {
                if (Time.time >= end || quit) return false;
                Frame(deltaTime);
            }
            return true;
        }

        /// <summary>The live components of a type, those on active objects first.</summary>
        public static IEnumerable<Component> Components(Type type)
        {
            return objects.Where(o => !o.destroyed).OrderBy(o => !o.activeInHierarchy).SelectMany(o => o.components).Where(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            go.transform.parent = null;
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>A scene with no builder is not in the build: one line is logged and the current scene stays.</summary>
        internal static void LoadNow(string name)
        {
            if (!scenes.TryGetValue(name, out Action builder))
            {
                Debug.Log("Scene '" + name + "' is not in the build.");
                return;
            }
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) DestroyNow(go);
            behaviours.RemoveAll(b => b.destroyed);
            scene = name;
            builder();
        }

        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
        public static void MouseDown(int button) { mouseHeld[button] = true; mouseDown[button] = true; }
        public static void MouseUp(int button) { mouseHeld[button] = false; mouseUp[button] = true; }
        public static void SetAxis(string axis, float value) { axes[axis] = value; }

        /// <summary>Presses a key for one frame, then releases it the next.</summary>
        public static void Tap(KeyCode key) { Press(key); Frame(); Release(key); Frame(); }

        /// <summary>A left click on the object under the pointer, over two frames.</summary>
        public static void Click(GameObject target)
        {
            pointed = target;
            MouseDown(0); Frame();
            MouseUp(0); Frame();
        }

        /// <summary>Moves the pointer onto a UI object (null: off every one), calling the exit and enter handlers.</summary>
        public static void PointAt(GameObject target)
        {
            if (hovered) foreach (IPointerExitHandler h in hovered.GetComponents<IPointerExitHandler>()) h.OnPointerExit(new PointerEventData());
            hovered = null;
            if (!target || target.GetComponents<UI.ICanvasRaycastFilter>().Any(f => !f.IsRaycastLocationValid(new Vector2(mousePosition.x, mousePosition.y), null))) return;
            hovered = target;
            foreach (IPointerEnterHandler h in target.GetComponents<IPointerEnterHandler>()) h.OnPointerEnter(new PointerEventData());
        }

        /// <summary>Fills a component's unassigned serialized engine references with blank placeholders named after the field.</summary>
        public static T Fill<T>(T component) where T : Component
        {
            foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(component) != null || f.FieldType.Assembly != typeof(Host).Assembly && !f.FieldType.IsArray) continue;
                if (f.FieldType.IsArray) f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(GameObject)) f.SetValue(component, Placeholder(component, f.Name));
                else if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(component, Placeholder(component, f.Name).AddComponent(f.FieldType));
                else if (typeof(Object).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract)
                {
                    Object asset = (Object)Activator.CreateInstance(f.FieldType);
                    asset.name = f.Name;
                    f.SetValue(component, asset);
                }
            }
            return component;
        }

        /// <summary>Placeholders belong to the component's scene root, so they stay or go with it.</summary>
        static GameObject Placeholder(Component owner, string name)
        {
            GameObject go = new GameObject(name);
            go.transform.parent = owner.transform.root;
            return go;
        }
    }
}
