using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill-bar button. A skill sets it up in one of three modes; 按下 (the button's click) pays
/// 玩家状态.能量 and calls the skill's 使用技能. Short energy refuses the press.
/// </summary>
public class 技能按钮 : MonoBehaviour
{
    private enum 模式 { 冷却, 持续, 充能 }

    private 模式 当前模式;
    private 技能基础 技能;
    private float 冷却;
    private int 消耗;
    //持续模式每秒消耗
    private int 持续消耗;
    private int 最大充能;
    private float 充能时间;

    private float 剩余冷却;
    private bool 开启;
    private float 持续计时;
    private int 充能;
    private float 充能计时;

    /// <summary>
    /// Pay 消耗, use the skill, then wait 冷却.
    /// </summary>
    public void 设置技能初始化_冷却模式(Transform 技能, Sprite 图片, float 冷却, int 消耗)
    {
        初始化(模式.冷却, 技能, 图片, 冷却, 消耗);
    }

    /// <summary>
    /// A press toggles the skill: on pays 消耗, then 持续消耗 each second; off (or out of energy) uses
    /// the skill again and starts 冷却.
    /// </summary>
    public void 设置技能初始化_持续模式模式(Transform 技能, Sprite 图片, float 冷却, int 消耗, int 持续消耗)
    {
        初始化(模式.持续, 技能, 图片, 冷却, 消耗);
        this.持续消耗 = 持续消耗;
    }

    /// <summary>
    /// Up to 最大充能 charges, one regained every 充能时间; each use pays 消耗, uses are 冷却 apart.
    /// </summary>
    public void 设置技能初始化_充能模式(Transform 技能, Sprite 图片, float 冷却, int 最大充能, float 充能时间, int 消耗)
    {
        初始化(模式.充能, 技能, 图片, 冷却, 消耗);
        this.最大充能 = 最大充能;
        this.充能时间 = 充能时间;
        充能 = 最大充能;
    }

    private void 初始化(模式 模式, Transform 技能, Sprite 图片, float 冷却, int 消耗)
    {
        当前模式 = 模式;
        this.技能 = 技能.GetComponent<技能基础>();
        this.冷却 = 冷却;
        this.消耗 = 消耗;
        剩余冷却 = 0;
        开启 = false;
        充能计时 = 0;
        GetComponent<Image>().sprite = 图片;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 按下技能按钮
    /// </summary>
    public void 按下()
    {
        if (开启) { 关闭(); return; }
        if (剩余冷却 > 0 || 玩家状态.能量 < 消耗) return;
        if (当前模式 == 模式.充能)
        {
            if (充能 <= 0) return;
            充能--;
        }
        玩家状态.能量变化(-消耗);
        技能.使用技能();
        if (当前模式 == 模式.持续)
        {
            开启 = true;
            持续计时 = 0;
        }
        else
        {
            剩余冷却 = 冷却;
        }
    }

    private void 关闭()
    {
        开启 = false;
        技能.使用技能();
        剩余冷却 = 冷却;
    }

    void Update()
    {
        if (剩余冷却 > 0) 剩余冷却 -= Time.deltaTime;

        if (开启)
        {
            持续计时 += Time.deltaTime;
            if (持续计时 >= 1)
            {
                持续计时 -= 1;
                if (玩家状态.能量 < 持续消耗) 关闭();
                else 玩家状态.能量变化(-持续消耗);
            }
        }

        if (当前模式 == 模式.充能 && 充能 < 最大充能)
        {
            充能计时 += Time.deltaTime;
            if (充能计时 >= 充能时间)
            {
                充能计时 = 0;
                充能++;
            }
        }
    }
}
