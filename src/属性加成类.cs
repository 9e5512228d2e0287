/*
 * Holds a unit's fixed base stats plus public modifier fields that other code adjusts, and turns
 * them into the final values written into the static 玩家状态. Most 计算 methods add flat bonuses to the
 * base and multiply by percentage factors, and some clamp the result. 计算玩家属性 runs all of them in
 * one pass and stores each result.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class 属性加成类
{
    public int 生命_基础 { get; private set; }
    public int 护盾_基础 { get; private set; }
    public float 移动速度_基础 { get; private set; }
    public int 最大能量_基础 { get; private set; }
    public int 能量生成_基础 { get; private set; }

    //加成(固定 >百分百 > 总%)

    /// <summary>
    /// 生命_加成_固定
    /// </summary>
    public int 生命_加成_固定;
    /// <summary>
    /// 生命_加成_百分百
    /// </summary>
    public int 生命_加成_百分百;
    /// <summary>
    /// 生命_减少_百分百 [50] (50%)
    /// </summary>
    public int 生命_减少_百分百;

    public int 护盾_加成_固定;
    public int 护盾_加成_百分百;
    public int 护盾_减少_百分百;

    public int 移动速度_加成_百分百;
    public int 移动速度_减少_百分百;
    public int 移动速度_最大_百分比;

    public int 生命回复_固定;
    public int 生命回复_最大生命百分百;
    public int 护盾回复_固定;
    public int 护盾回复_最大护盾百分百;

    /// <summary>
    /// Unlike the other bases, this one is a public field, so it can be changed after construction.
    /// </summary>
    public float 攻击力_基础;
    public int 攻击力_加成_百分百;
    public int 攻击力_减少_百分百;

    public int 最大能量_固定值;
    public int 最大能量_百分百;
    public int 最大能量_总百分百;

    public int 能量生成_固定值;
    public int 能量生成_百分百;
    public int 能量生成_总百分百;

    public int 生命回复率_百分百;
    public int 生命回复率_总百分百;
    public int 伤害免疫;
    public int 攻速_百分百;                //攻速=(1+攻速_百分百*0.01);
    public int 攻速_总百分百;               //攻速=(1+攻速_百分百*0.01)*(1+攻速_总百分百*0.01);

    public 属性加成类(
        int 生命_基础,
        int 护盾_基础,
        float 移动速度_基础,
        float 攻击力_基础,
        int 基础最大能量,
        int 基础能量生成
        )
    {
        this.生命_基础 = 生命_基础;
        this.护盾_基础 = 护盾_基础;
        this.移动速度_基础 = 移动速度_基础;
        this.攻击力_基础 = 攻击力_基础;
        this.最大能量_基础 = 基础最大能量;
        this.能量生成_基础 = 基础能量生成;
    }

    /// <summary>
    /// 更新属性
    /// </summary>
    public void 计算玩家属性()
    {
        // Max life and shield are assigned first because the regeneration calculations below read
        // 玩家状态.最大生命 and 最大护盾; reordering would make regen use the previous values.
        玩家状态.最大生命 = 计算生命();
        玩家状态.最大护盾 = 计算护盾();
        玩家状态.移动速度 = 计算移动速度();
        玩家状态.生命回复 = 计算生命回复();
        玩家状态.护盾回复 = 计算护盾回复();
        玩家状态.攻击力加成 = 计算攻击力加成();
        玩家状态.伤害免疫 = 计算伤害免疫();
        玩家状态.最大能量 = 计算最大能量();
        玩家状态.能量生成 = 计算能量生成();
        玩家状态.生命回复率 = 计算生命回复率();
        玩家状态.攻击速度 = 计算攻击速度();
    }

    int 计算生命()
    {
        // A reduction of 100% or more pins life at 1 rather than 0.
        if (生命_减少_百分百 >= 100)
        {
            return 1;
        }
        // Flat bonus is added before the percentages: base 100, flat 20, +50%, -20% gives 120 ×
        // 1.5 × 0.8 = 144, and the int cast truncates toward zero.
        return (int)((生命_基础 + 生命_加成_固定) * (1 + 生命_加成_百分百 * 0.01f) * (1 - 生命_减少_百分百 * 0.01f));
    }

    int 计算护盾()
    {
        // Shield, unlike life, may drop to 0.
        if (护盾_减少_百分百 >= 100)
        {
            return 0;
        }
        return (int)((护盾_基础 + 护盾_加成_固定) * (1 + 护盾_加成_百分百 * 0.01f) * (1 - 护盾_减少_百分百 * 0.01f));
    }

    float 计算移动速度()
    {
        // Three factors multiply with no clamp: base 6, +50%, max 0, -50% gives 6 × 1.5 × 1 × 0.5
        // = 4.5.
        return (移动速度_基础) * (1 + 移动速度_加成_百分百 * 0.01f) * (1 + 移动速度_最大_百分比 * 0.01f) * (1 - 移动速度_减少_百分百 * 0.01f);
    }

    int 计算生命回复()
    {
        // Flat regen plus a percentage of the max life already stored this pass, e.g. 5 + 1000 ×
        // 2% = 25.
        return 生命回复_固定 + (int)(玩家状态.最大生命 * 生命回复_最大生命百分百 * 0.01f);
    }

    int 计算护盾回复()
    {
        return 护盾回复_固定 + (int)(玩家状态.最大护盾 * 护盾回复_最大护盾百分百 * 0.01f);
    }

    float 计算攻击力加成()
    {
        float x = 攻击力_基础 * (1 + 攻击力_加成_百分百 * 0.01f) * (1 - 攻击力_减少_百分百 * 0.01f);
        // Attack is floored at 0.1, so heavy reductions never drive it to zero or below.
        if (x < 0.1f)
        {
            return 0.1f;
        }
        return x;
    }

    float 计算伤害免疫()
    {
        int x = 伤害免疫;
        // Clamped to 0..100 and then returned as a fraction: 150 gives 1.0, and -10 gives 0.
        if (伤害免疫 >= 100) { x = 100; }
        if (伤害免疫 <= 0) { x = 0; }
        return x * 0.01f;
    }

    int 计算最大能量()
    {
        return (int)((最大能量_基础 + 最大能量_固定值) * (1 + 最大能量_百分百 * 0.01f) * (1 + 最大能量_总百分百 * 0.01f));
    }

    int 计算能量生成()
    {
        int x = (int)((能量生成_基础 + 能量生成_固定值) * (1 + 能量生成_百分百 * 0.01f) * (1 + 能量生成_总百分百 * 0.01f));
        // Negative generation is clamped to 0.
        if (x < 0) { x = 0; }
        return x;
    }

    float 计算生命回复率()
    {
        // Returns a multiplier that is 1 when both modifiers are 0; 20 and 10 give 1.2 × 1.1 =
        // 1.32.
        return (1 + 生命回复率_百分百 * 0.01f) * (1 + 生命回复率_总百分百 * 0.01f);
    }

    float 计算攻击速度()
    {
        return (1 + 攻速_百分百 * 0.01f) * (1 + 攻速_总百分百 * 0.01f);
    }
}
