// Stand-in for the Unity engine: UI text and images, the event system and the scene manager.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        /// <summary>The scene's event system, set when it wakes.</summary>
        public static EventSystem current;
        public GameObject currentSelectedGameObject;

        void Awake() => current = this;

        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>A scene of the build list; build creates its objects, as the editor's scene file would.</summary>
    public class Scene
    {
        public string name;
        public int buildIndex;
        public Action build;
    }

    public static class SceneManager
    {
        /// <summary>The scenes in build order, handed in by the host.</summary>
        public static readonly List<Scene> scenes = new List<Scene>();
        static Scene active, pending;

        public static Scene GetActiveScene() => active;

        /// <summary>The scene is cleared and built again at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = scenes[sceneBuildIndex];

        internal static bool LoadPending()
        {
            if (pending == null) return false;
            active = pending;
            pending = null;
            return true;
        }
    }
}
