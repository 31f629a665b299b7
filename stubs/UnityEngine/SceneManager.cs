// Stand-in for the Unity engine (UnityEngine.SceneManagement). Scenes are assets, so the
// example registers the code that makes each scene's objects. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        // what each scene holds, by name
        public static readonly Dictionary<string, Action> scenes = new();

        // the loaded scenes with their objects, in load order
        public static readonly List<(string name, List<GameObject> objects)> loaded = new();

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (!scenes.TryGetValue(sceneName, out var make))
            {
                Debug.LogError($"Scene '{sceneName}' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            if (mode == LoadSceneMode.Single)
                loaded.Clear();
            loaded.Add((sceneName, new List<GameObject>()));
            // Made at once here; Unity finishes a load next frame.
            make();
        }
    }
}
