/*
 * Registers this chip's parameters with the parent's 武器槽 at once and then every 游戏设置.属性刷新频率
 * seconds, after 初始化 is called.
 */
using UnityEngine;

public class 炮台升级芯片_基础 : MonoBehaviour
{
    [SerializeField]
    protected 芯片强化参数 参数;
    protected 武器槽 槽;
    public void 初始化()
    {
        槽 = transform.parent.GetComponent<武器槽>();
        InvokeRepeating("属性提升", 0, 游戏设置.属性刷新频率);
    }
    private void 属性提升()
    {
        槽.芯片注册(transform, 参数);
    }

    protected void 事件()
    {

    }
}
