// Stand-in for the Unity engine: UI components, events, the event system and scene loading, only
// as far as the game's scripts in src/ call them.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        internal void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        internal void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public float fillAmount { get; set; } = 1f;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; private set; } = new UnityEvent();

        /// <summary>
        /// A clone's button starts with no listeners.
        /// </summary>
        internal override Component Copy()
        {
            Button copy = (Button)base.Copy();
            copy.onClick = new UnityEvent();
            return copy;
        }
    }

    public class InputField : MonoBehaviour
    {
        string value = "";

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();

        /// <summary>
        /// Setting a different value invokes onValueChanged.
        /// </summary>
        public string text
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        public GameObject currentSelectedGameObject { get; private set; }

        public void SetSelectedGameObject(GameObject selected)
        {
            currentSelectedGameObject = selected;
        }

        void Awake()
        {
            current = this;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.sceneToLoad = sceneBuildIndex;
        }

        public static void LoadScene(string sceneName)
        {
            // An unknown name stores -1 here, while Unity reports an error and loads no scene.
            EngineHost.sceneToLoad = EngineHost.scenes.FindIndex(s => s.name == sceneName);
        }
    }
}
