using UnityEngine;

/// <summary>
/// The personal record. Made at a run's end it takes the run from 玩家状态; 保存_个人战绩 keeps the best values
/// so far in PlayerPrefs.
/// </summary>
public class 个人战绩类
{
    private float 游戏时间;
    private int 困难等级;
    private int 等级;

    public 个人战绩类()
    {
        游戏时间 = 玩家状态.游戏时间;
        困难等级 = 玩家状态.困难等级;
        等级 = 玩家状态.等级;
    }

    public void 保存_个人战绩()
    {
        // Only a better value replaces the kept one.
        if (游戏时间 > PlayerPrefs.GetFloat("最长游戏时间"))
        {
            PlayerPrefs.SetFloat("最长游戏时间", 游戏时间);
        }
        if (困难等级 > PlayerPrefs.GetInt("最高困难等级"))
        {
            PlayerPrefs.SetInt("最高困难等级", 困难等级);
        }
        if (等级 > PlayerPrefs.GetInt("最高等级"))
        {
            PlayerPrefs.SetInt("最高等级", 等级);
        }
        PlayerPrefs.Save();
    }
}
