// Stand-in for the Unity engine's player loop (UnityEngine.Time, Input, Camera, Debug, coroutines), with
// Engine: the part the host (the example, the tests) drives. It runs the frames, hands on the player's
// clicks, drags and keys as the EventSystem and Input would, and quits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<Routine> running = new List<Routine>();

        // A development build, as the player built with that option; Debug.isDebugBuild reads it.
        public static bool DevelopmentBuild;

        internal class Routine
        {
            internal readonly MonoBehaviour owner;
            readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            object wait;
            int frame;

            internal Routine(MonoBehaviour owner, IEnumerator routine)
            {
                this.owner = owner;
                stack.Push(routine);
                running.Add(this);
                Step();
            }

            // Every yield waits at least to the next frame.
            internal bool Ready => frame < Time.frameCount &&
                (wait is WaitForSeconds seconds ? Time.time >= seconds.until : !(wait is WaitUntil until) || until.predicate());

            internal void Step()
            {
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext())
                        stack.Pop();
                    else if (top.Current is IEnumerator inner)
                        stack.Push(inner);
                    else
                    {
                        // A yielded WaitForEndOfFrame resumes only in a later frame here, whereas
                        // Unity resumes it at the end of the current frame.
                        wait = top.Current;
                        frame = Time.frameCount;
                        return;
                    }
                }
                running.Remove(this);
            }
        }

        static IEnumerable<Component> Enabled() =>
            GameObject.all.ToArray().SelectMany(go => go.components.ToArray()).Where(c => c.isEnabled);

        /// <summary>
        /// Each frame advances a fixed deltaTime, 1/30 s by default, not real elapsed time as in
        /// Unity.
        /// </summary>
        public static void Frame(float deltaTime = 1 / 30f)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.frameCount++;
            foreach (var c in Enabled())
                if (!c.started)
                {
                    c.started = true;
                    c.Send("Start");
                }
            foreach (var c in Enabled())
                if (c.started)
                    c.Send("Update");
            foreach (var routine in running.ToArray())
                if (running.Contains(routine) && routine.Ready)
                    routine.Step();
            DG.Tweening.Tweener.UpdateAll(deltaTime);
            Input.wasHeld = Input.mouseHeld;
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds * 30); frames > 0; frames--)
                Frame();
        }

        public static void Press(KeyCode key)
        {
            Input.key = key;
            Frame();
            Input.key = KeyCode.None;
        }

        // What the EventSystem's raycast lets through: an active raycast target under no CanvasGroup that lets rays pass.
        public static bool Hit(GameObject go)
        {
            // An object with no Graphic still counts as hit here, unlike Unity's GraphicRaycaster,
            // which only hits Graphics; the pointer position is never checked.
            if (!go.activeInHierarchy || go.GetComponent<UI.Graphic>()?.raycastTarget == false)
                return false;
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.GetComponent<CanvasGroup>()?.blocksRaycasts == false)
                    return false;
            return true;
        }

        static T[] Handlers<T>(GameObject go) => go.components.Where(c => c.isEnabled).OfType<T>().ToArray();

        public static void Click(GameObject go)
        {
            if (!Hit(go))
                return;
            var data = new PointerEventData { button = PointerEventData.InputButton.Left };
            // Only handlers on the object itself get the click; Unity passes it up to the nearest
            // parent that has a handler.
            foreach (var handler in Handlers<IPointerClickHandler>(go))
                handler.OnPointerClick(data);
        }

        public static void Drag(GameObject go, Vector3 from, Vector3 to)
        {
            if (!Hit(go))
                return;
            // The drag has no threshold, no pointer position or delta in its data and no
            // OnEndDrag, unlike Unity's EventSystem.
            var data = new PointerEventData();
            Input.mousePosition = from;
            foreach (var handler in Handlers<IBeginDragHandler>(go))
                handler.OnBeginDrag(data);
            Input.mousePosition = to;
            foreach (var handler in Handlers<IDragHandler>(go))
                handler.OnDrag(data);
        }

        public static void Quit()
        {
            foreach (var c in Enabled())
                c.Send("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        // Forgets every object, coroutine and tween, as a new start of the program would.
        public static void Clear()
        {
            GameObject.all.Clear();
            running.Clear();
            DG.Tweening.Tweener.running.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static float time;
        internal static int frameCount;
    }

    /// <summary>
    /// Only these keys exist here; Unity's KeyCode has many more, with other numeric values.
    /// </summary>
    public enum KeyCode { None, K, Z }

    public static class Input
    {
        // Set by the host for the frames it runs.
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool wasHeld;
        internal static KeyCode key;

        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && wasHeld && !mouseHeld;
    }

    public class Camera
    {
        public static Camera main { get; } = new Camera();
        // Screen and world coincide: there is no projection.
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static bool isDebugBuild => Engine.DevelopmentBuild;
    }

    public class WaitForSeconds
    {
        internal readonly float until;
        /// <summary>
        /// The end time is fixed when the object is made, whereas Unity counts from the yield, so a
        /// reused instance here does not wait again.
        /// </summary>
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public class WaitForEndOfFrame { }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
