/*
 * Global game settings kept in static fields, with helpers for scene loading, quality, resolution
 * and volume. Awake copies the inspector values for version, platform and debug mode into the
 * statics, so those statics keep their defaults until an instance has woken up. 开始游戏 picks the
 * scene by the current 游戏模式. Each volume setter clamps its input to the range 0 to 1 before
 * storing it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class 游戏设置 : MonoBehaviour
{
    public static 游戏模式 游戏模式;//动态变量
    public static float 属性刷新频率 = 1;//读取变量
    public static 发布平台 平台 = 发布平台.PC; //静态变量

    public static float 标准帧率 = 60; //静态变量
    public static float 主音量 = 0.6f;
    public static float 音效音量 = 1;
    public static float 音乐音量 = 1;

    [SerializeField]
    private string 版本 = "0.4.0.4";
    public static int 解锁区块价格 = 300;
    public static int 区块大小 = 16;//动态变量
    public static string 当前版本 = "0.4.0.4";//动态变量
    public static bool 打开调试模式 = false;//动态变量
    [SerializeField]
    private 发布平台 发布平台; //静态变量
    [SerializeField]
    private bool 调试模式; //静态变量
    public static bool 连接状态 = false;
    public static string 公告 = "";
    public static string 最新版本 = "";
    public static bool 黑名单 = false;
    public static bool 伤害显示 = true;

    /// <summary>
    /// Each object with this component writes over the statics again when it wakes.
    /// </summary>
    void Awake()
    {
        平台 = 发布平台;
        当前版本 = 版本;
        打开调试模式 = 调试模式;
    }
    public static void 返回主菜单()
    {
        SceneManager.LoadSceneAsync(1);
    }
    public static void 退出游戏()
    {
        Application.Quit();
    }
    public static void 重新开始()
    {
        // Closes the UI and then reloads the scene for the current mode.
        UI管理.关闭UI界面();
        开始游戏();
    }
    public static void 切换画质(int 等级)
    {
        QualitySettings.SetQualityLevel(等级);
    }
    public static void 修改分辨率(int w, int h, bool 全屏 = true)
    {
        Screen.SetResolution(w, h, 全屏);
    }
    public static void 设置音乐大小(float val)
    {
        // Example: 1.5 is stored as 1 and -0.2 as 0.
        if (val > 1)
        {
            val = 1;
        }
        if (val < 0)
        {
            val = 0;
        }
        音乐音量 = val;
    }
    public static void 设置音效大小(float val)
    {
        if (val > 1)
        {
            val = 1;
        }
        if (val < 0)
        {
            val = 0;
        }
        音效音量 = val;

    }
    public static void 设置主音量大小(float val)
    {
        if (val > 1)
        {
            val = 1;
        }
        if (val < 0)
        {
            val = 0;
        }
        主音量 = val;
    }
    public static void 开始游戏(int 场景)
    {
    }
    public static void 开始游戏()
    {
        switch (游戏模式)
        {
            case 游戏模式.冒险模式:
                SceneManager.LoadSceneAsync("冒险模式");
                break;
            case 游戏模式.无尽模式:
                SceneManager.LoadSceneAsync("无尽模式");
                break;
            case 游戏模式.防御模式:
                SceneManager.LoadSceneAsync("防御模式");
                break;
            case 游戏模式.自定义模式:
                // The custom mode loads the scene named 测试模式. A mode with no case loads nothing.
                SceneManager.LoadSceneAsync("测试模式");
                break;
            case 游戏模式.无尽梦魇:
                SceneManager.LoadSceneAsync("无尽梦魇");
                break;
        }
    }
}
