// Stand-in for Unity's UI, events, event system and scene management: only the members that the
// scripts, the example and the tests call.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void RemoveListener(UnityAction call) => calls -= call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public bool enabled = true;
        public GameObject firstSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace but call nothing in it.
    public static class SceneManager
    {
    }
}
