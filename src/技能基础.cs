/*
 * Base for skills: each one supplies its button and its use effect.
 */
using UnityEngine;

public abstract class 技能基础 : MonoBehaviour, I技能基础
{
    [HideInInspector]
    public 技能按钮 技能脚本;
    
    public Sprite 技能图片;

    public abstract 技能按钮 get技能脚本();
    public abstract void 使用技能();
}
