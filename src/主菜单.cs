using UnityEngine.SceneManagement;

/// <summary>
/// Main menu calls.
/// </summary>
public static class 主菜单
{
    /// <summary>
    /// Asks the engine for the scene with this build index.
    /// </summary>
    public static void 载入场景(int 场景)
    {
        SceneManager.LoadSceneAsync(场景);
    }
}
