using UnityEngine;

/// <summary>
/// Transform helpers for the 2D plane (XY, facing along up, turning about Z).
/// </summary>
public static class 物体相关处理
{
    /// <summary>
    /// Puts the object back on the plane: z = 0 and no tilt about X or Y.
    /// </summary>
    public static void 强制2D(Transform 自身)
    {
        自身.position = new Vector3(自身.position.x, 自身.position.y, 0);
        自身.eulerAngles = new Vector3(0, 0, 自身.eulerAngles.z);
    }

    /// <summary>
    /// Euler angles (0..360 about Z) that turn 自身.up toward 目标坐标.
    /// </summary>
    public static Vector3 计算两物角度(Transform 自身, Vector3 目标坐标)
    {
        Vector3 方向 = 目标坐标 - 自身.position;
        float 角度 = Mathf.Atan2(方向.y, 方向.x) * Mathf.Rad2Deg - 90;
        if (角度 < 0) 角度 += 360;
        return new Vector3(0, 0, 角度);
    }

    /// <summary>
    /// Turns 自身 插值 of the way toward 目标坐标 per frame at the standard frame rate.
    /// </summary>
    public static void 转向目标_插值(Transform 自身, Vector3 目标坐标, float 插值)
    {
        Quaternion 目标角度 = Quaternion.Euler(计算两物角度(自身, 目标坐标));
        自身.rotation = Quaternion.Lerp(自身.rotation, 目标角度, 插值 * Time.deltaTime * 游戏设置.标准帧率);
    }

    /// <summary>
    /// Eases 速度 toward 最大速度 (written back through ref) and moves 自身 along 方向 at that speed.
    /// </summary>
    public static void 移动_插值加速(Transform 自身, Vector3 方向, ref float 速度, float 最大速度, float 插值)
    {
        速度 = Mathf.Lerp(速度, 最大速度, 插值 * Time.deltaTime * 游戏设置.标准帧率);
        自身.position += 方向 * 速度 * Time.deltaTime;
    }
}
