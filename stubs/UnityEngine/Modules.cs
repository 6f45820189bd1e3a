// Stand-in for the Unity engine's SceneManagement, UI and EventSystems modules and the Bloom image
// effect: only what the game's scripts call. Scenes are built by the host's builders
// (Engine.Scenes); Bloom draws nothing.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene at once.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            if (!Engine.Scenes.TryGetValue(sceneBuildIndex, out var build))
            {
                Debug.Log("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build");
                return;
            }
            foreach (var old in GameObject.all.Where(o => !o.kept).ToList())
                Object.Destroy(old);
            active = new Scene { buildIndex = sceneBuildIndex };
            build();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityStandardAssets.CinematicEffects
{
    public class Bloom : UnityEngine.MonoBehaviour { }
}
