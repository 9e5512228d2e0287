using UnityEngine;

/// <summary>
/// Screen proportions for placing things around the view.
/// </summary>
public static class 自适应分辨率
{
    /// <summary>
    /// Width over height, and 1: times the camera's orthographicSize it is the half-size of the view.
    /// </summary>
    public static Vector2 摄像机比例
    {
        get { return new Vector2((float)Screen.width / Screen.height, 1); }
    }
}
