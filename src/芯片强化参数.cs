/*
 * Upgrade values for a turret chip, with a static merge that adds a modifier into a total and a
 * field-by-field copy. 计算属性 changes 自身 in place and returns that same object.
 */
using UnityEngine;

[System.Serializable]
public class 芯片强化参数 //属性加成
{
    public bool 自动寻敌 = false;
    public float 自动寻敌半径 = 10; //最大为20，最小为3
    public float 攻击间隔百分百 = 100; //最低只能为10
    public float 攻击力百分百 = 100;
    public int 攻击力固定值 = 0;

    public static 芯片强化参数 计算属性(芯片强化参数 自身, 芯片强化参数 修改值)
    {
        if (修改值.自动寻敌)
        {
            自身.自动寻敌 = true;
        }
        // The modifier's interval is subtracted, with a floor of 10. Example: two default sets
        // give 100-100 = 0, which is raised to 10.
        自身.攻击间隔百分百 -= 修改值.攻击间隔百分百;
        if (自身.攻击间隔百分百 < 10)
        {
            自身.攻击间隔百分百 = 10;
        }
        // The radius is kept between 3 and 20: 10+10 gives 20, and 10+15 is cut to 20.
        自身.自动寻敌半径 += 修改值.自动寻敌半径;
        if (自身.自动寻敌半径 < 3)
        {
            自身.自动寻敌半径 = 3;
        }
        if (自身.自动寻敌半径 > 20)
        {
            自身.自动寻敌半径 = 20;
        }
        自身.攻击力固定值 += 修改值.攻击力固定值;
        自身.攻击力百分百 += 修改值.攻击力百分百;
        return 自身;
    }
    /// <summary>
    /// Copies 目标's values into 自身.
    /// </summary>
    public static void 克隆(芯片强化参数 自身, 芯片强化参数 目标)
    {
        自身.自动寻敌 = 目标.自动寻敌;
        自身.自动寻敌半径 = 目标.自动寻敌半径;
        自身.攻击间隔百分百 = 目标.攻击间隔百分百;
        自身.攻击力固定值 = 目标.攻击力固定值;
        自身.攻击力百分百 = 目标.攻击力百分百;
    }
}
