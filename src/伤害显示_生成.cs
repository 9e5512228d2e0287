using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Floating damage numbers, shown only while 游戏设置.伤害显示 is on.
/// </summary>
public static class 伤害显示_生成
{
    //数字显示时间
    private const float 显示时间 = 1f;

    /// <summary>
    /// Shows 数值 at 位置 for a short time; a negative 数值 is healing and shows as "+N".
    /// </summary>
    public static void 生成(int 数值, 伤害参数类型 类型, Vector3 位置)
    {
        if (!游戏设置.伤害显示) return;

        GameObject 显示 = new GameObject("伤害显示");
        显示.transform.position = 位置;
        Text 文字 = 显示.AddComponent<Text>();
        文字.text = 数值 < 0 ? "+" + (-数值) : 数值.ToString();
        Object.Destroy(显示, 显示时间);
    }
}
