/*
 * Gathers one tick's attack, speed and attack-speed bonuses, with the formulas that apply them to
 * base values. Example speed: base 2, 移动加成_百分百 20 and 移速加成_总百分比 -0.3 give 2*1.2*0.7 = 1.68.
 */
using UnityEngine;

public class 敌人属性加成类//回合重置
{
    public float 计算_攻击力(float 基础攻击力)
    {
        return 基础攻击力 * (1 + 攻击力加成 / 100);
    }
    public float 计算_移速(float 基础移速)
    {
        return 基础移速 * (1 + 移动加成_百分百 / 100) * (1 + 移速加成_总百分比);
    }
    public float 计算_攻击速度(float 基础攻击速度)
    {
        return 基础攻击速度 * (1 + 攻击速度加成 / 100);
    }
    public bool 是否自由移动 = true;
    public float 攻击力加成 = 0;
    public float 移动加成_百分百 = 0;
    public float 移速加成_总百分比 = 0;
    public float 攻击速度加成 = 0;
}
