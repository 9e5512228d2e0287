using UnityEngine;

/// <summary>
/// The skill bar. Skills look up their button here; the buttons are set in the inspector, so a hidden
/// button is found too.
/// </summary>
public class 技能列表 : MonoBehaviour
{
    //按 技能按键类型 的顺序排列的按钮
    [SerializeField]
    private Transform[] 技能按键;

    private static 技能列表 实例;

    void Awake()
    {
        实例 = this;
    }

    /// <summary>
    /// 获取技能按键
    /// </summary>
    public static Transform 获取技能按键(技能按键类型 类型)
    {
        return 实例.技能按键[(int)类型];
    }
}
