// Stand-in for the Unity engine's scenes and UI text.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; public Color color; }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex, string name);

    public static class SceneManager
    {
        public static readonly List<GameObject> objects = new();
        static Scene active;
        public static Action<Scene> sceneLoaded;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// Loads and calls sceneLoaded at once, whereas Unity's LoadScene completes the load in the
        /// next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => Load(new(sceneBuildIndex, null));
        public static void LoadSceneAsync(string sceneName) => Load(new(-1, sceneName));

        static void Load(Scene scene)
        {
            objects.Clear();
            active = scene;
            sceneLoaded?.Invoke(scene);
        }
    }
}
