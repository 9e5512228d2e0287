// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement): scenes asked for are only recorded.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // every scene asked for, by name; a build index is recorded as its number ("1")
        public static List<string> Requests { get; } = new List<string>();

        public static AsyncOperation LoadSceneAsync(string sceneName) { Requests.Add(sceneName); return new AsyncOperation(); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { Requests.Add(sceneBuildIndex.ToString()); return new AsyncOperation(); }
    }
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction { }
}
