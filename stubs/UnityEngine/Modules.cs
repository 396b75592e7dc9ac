// Stand-in for the Unity engine: not Unity. The UI, events, pointer events and scene management
// that the scripts use; no scene files exist, so loading a scene builds nothing.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; }
    }

    public class Image : Behaviour
    {
        public Color color { get; set; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void RemoveListener(UnityAction call) => calls -= call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Load(new Scene { name = sceneName, buildIndex = -1 });

        public static void LoadScene(int sceneBuildIndex) => Load(new Scene { buildIndex = sceneBuildIndex });

        private static void Load(Scene scene)
        {
            active = scene;
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        // A new scene from the host: no load event, and the old scene's handlers are gone.
        internal static void Start(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded = null;
        }
    }
}
