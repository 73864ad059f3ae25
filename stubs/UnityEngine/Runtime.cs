// Stand-in for the Unity engine: logging, time, input, coroutine waits, camera, animator and 2D
// physics components, only as far as the game's scripts in src/ call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Writes to standard error.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Game time and real time in seconds since the host started.
        /// </summary>
        internal static double time, realtime;

        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        Return, Escape, Space, A, D, E, J, Q, S, W, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// True only in the frame in which the key was pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>
        /// -1, 0 or 1 from the arrow keys or WASD held.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            bool vertical = axisName == "Vertical";
            int value = 0;
            if (held.Contains(vertical ? KeyCode.UpArrow : KeyCode.RightArrow) || held.Contains(vertical ? KeyCode.W : KeyCode.D))
            {
                value++;
            }
            if (held.Contains(vertical ? KeyCode.DownArrow : KeyCode.LeftArrow) || held.Contains(vertical ? KeyCode.S : KeyCode.A))
            {
                value--;
            }
            return value;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Ends the host's loop.
        /// </summary>
        public static void Quit()
        {
            EngineHost.QuitRequested = true;
        }
    }

    /// <summary>
    /// A running routine: a stack of enumerators, the innermost on top, and what it waits for.
    /// </summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> routines = new Stack<System.Collections.IEnumerator>();
        internal object waitFor;
        internal double resumeAt;
        internal bool done;
    }

    /// <summary>
    /// Waits in scaled game time.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Waits in real time, also while Time.timeScale is 0.
    /// </summary>
    public sealed class WaitForSecondsRealtime
    {
        internal float seconds;

        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    /// <summary>
    /// Tested each frame after Update.
    /// </summary>
    public sealed class WaitUntil
    {
        internal Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }

    public class Camera : MonoBehaviour
    {
        /// <summary>
        /// The camera on the active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    /// <summary>
    /// Keeps the parameters the scripts set; there is nothing to animate here.
    /// </summary>
    public class Animator : MonoBehaviour
    {
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetTrigger(string name)
        {
            parameters[name] = true;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }
    }

    /// <summary>
    /// Moved by its velocity each frame.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }

    public class Collider2D : MonoBehaviour
    {
    }

    /// <summary>
    /// An axis-aligned box around its object's position.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        internal Vector2 size = new Vector2(1, 1);
        internal bool isTrigger;
    }
}
