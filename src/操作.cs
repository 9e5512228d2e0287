/*
 * Drives the player transform each frame from input. On PC it reads the keyboard axes into the
 * static 移动方向 and 旋转方向, then moves and turns the player according to the static 操作_模式. Other
 * scripts raise and lower the static counters 是否移动 and 是否旋转 as locks, and any nonzero value skips
 * that step. Opening a UI freezes time and skips rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public enum 操作模式
{
    经典,
    战机,
    战机1,
    猎手,
    坦克
}

public class 操作 : MonoBehaviour
{
    [SerializeField] Text 显示帧数;
    bool 打开UI = false;

    private Transform player;

    /// <summary>
    /// This is a counter, not a flag: callers add and subtract 1 in pairs, so several locks can
    /// overlap, and movement resumes only when all of them are released.
    /// </summary>
    public static int 是否移动 = 0;
    public static int 是否旋转 = 0;

    public static Vector3 移动方向 = Vector3.zero;
    public static Vector3 旋转方向 = Vector3.zero;

    public static 操作模式 操作_模式 = 操作模式.经典;

    /// <summary>
    /// Forward speed carried between frames by the 战机, 战机1 and 坦克 modes; it is reset to 0 on Start.
    /// </summary>
    public static float 当前速度 = 0;

    /// <summary>
    /// Platform scaling applied to every movement step; it stays 1 on platforms not listed below.
    /// </summary>
    private float 移动速度倍率 = 1f;
    void Start()
    {
        player = 玩家状态.Player;

        switch (游戏设置.平台)
        {
            case 发布平台.PC:
                移动速度倍率 = 0.5f;
                break;
            case 发布平台.安卓:
                移动速度倍率 = 0.6f;
                break;
        }
        
        // Updates the FPS text five times a second.
        InvokeRepeating("测试_帧数", 0, 0.2f);

        当前速度 = 0;
        是否移动 = 0;
        是否旋转 = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (游戏设置.平台 == 发布平台.PC)
        {
            //键盘方向; 旋转方向朝移动方向(机头为up), 松开时保持
            移动方向 = new Vector3(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"), 0);
            // Angle about Z that points the player's up axis along the input: right (1,0) gives
            // Atan2(-1,0) = -90°, and up gives 0°. With no input the last angle is kept.
            if (移动方向 != Vector3.zero) { 旋转方向 = new Vector3(0, 0, Mathf.Atan2(-移动方向.x, 移动方向.y) * Mathf.Rad2Deg); }
        }
        if (是否移动 == 0) { 移动(); }
        //角色固定在Z轴上为0的位置
        player.position -= new Vector3(0, 0, player.position.z);
        if (!UI管理.是否打开UI)
        {
            Time.timeScale = 1;
            if (是否旋转 == 0) { 旋转(); }
        }
        else
        {
            // Movement above still runs while paused, but with timeScale 0 Time.deltaTime is 0, so
            // it moves nothing; rotation is skipped outright.
            Time.timeScale = 0;
        }
    }

    void 测试_帧数()
    {
        // Instantaneous rate from a single frame, e.g. a deltaTime of 0.02 shows 50.
        显示帧数.text = "FPS: " + (int)(1 / Time.deltaTime);
    }

    #region 操作

    /// <summary>
    /// 移动
    /// </summary>
    void 移动()
    {
        // Sign and size set the Lerp rate: +1 accelerates, -1 coasts, and -2 brakes at twice the
        // coast rate. The code negates it again below so the Lerp factor stays positive.
        float 加速系数 = 0;
        switch (操作_模式)
        {
            case 操作模式.经典:
                player.position += 移动方向 * 玩家状态.移动速度 * Time.deltaTime * 移动速度倍率;
                break;
            case 操作模式.战机:
                if (移动方向.y > 0)
                {
                    加速系数 = +1;
                }
                else if (移动方向.y < 0)
                {
                    加速系数 = -2;
                }
                else
                {
                    加速系数 = -1;
                }

                if (移动方向.y > 0)
                {
                    // Forward speed is a fixed third of 移动速度 plus this value, which eases toward
                    // the other two thirds, so full thrust approaches 移动速度. Multiplying by
                    // deltaTime and 标准帧率 makes the per-frame factor 0.1 at the standard frame
                    // rate.
                    当前速度 = Mathf.Lerp(当前速度, 玩家状态.移动速度 / 3 * 2, (加速系数 * 0.1f) * Time.deltaTime * 游戏设置.标准帧率);
                }
                else
                {
                    当前速度 = Mathf.Lerp(当前速度, 0, (加速系数 * -0.1f) * Time.deltaTime * 游戏设置.标准帧率);
                }
                player.position += player.up * (玩家状态.移动速度 / 3 + 当前速度) * Time.deltaTime * 移动速度倍率;
                break;
            case 操作模式.战机1:
                if (移动方向.y > 0)
                {
                    加速系数 = +1;
                }
                else if (移动方向.y < 0)
                {
                    加速系数 = -2;
                }
                else
                {
                    加速系数 = -1;
                }

                if (移动方向.y > 0)
                {
                    // Here all speed comes from 当前速度, which eases toward 移动速度 and back to 0, so
                    // the ship can stop.
                    当前速度 = Mathf.Lerp(当前速度, 玩家状态.移动速度, (加速系数 * 0.1f) * Time.deltaTime * 游戏设置.标准帧率);
                }
                else
                {
                    当前速度 = Mathf.Lerp(当前速度, 0, (加速系数 * -0.1f) * Time.deltaTime * 游戏设置.标准帧率);
                }
                player.position += player.up * 当前速度 * Time.deltaTime * 移动速度倍率;
                break;
            case 操作模式.猎手:
                player.position += 移动方向 * 玩家状态.移动速度 * Time.deltaTime * 移动速度倍率;
                break;
            case 操作模式.坦克:
                if (移动方向.y > 0)
                {
                    加速系数 = +1;
                }
                else if (移动方向.y < 0)
                {
                    加速系数 = -2;
                }
                else
                {
                    加速系数 = -1;
                }

                if (移动方向.y > 0)
                {
                    当前速度 = Mathf.Lerp(当前速度, 玩家状态.移动速度, (加速系数 * 0.02f) * Time.deltaTime * 游戏设置.标准帧率);
                }
                else if (移动方向.y < 0)
                {
                    // Reverse is a linear ramp, not a Lerp, and it stops growing once it passes
                    // -移动速度; at the standard frame rate it loses 0.04 per frame.
                    if (当前速度 > -玩家状态.移动速度)
                    {
                        当前速度 += (加速系数 * 0.02f) * Time.deltaTime * 游戏设置.标准帧率;
                    }
                }
                else
                {
                    // Coasting eases back to 0 at 0.02 per standard frame, slower than in the 战机
                    // modes.
                    当前速度 = Mathf.Lerp(当前速度, 0, (加速系数 * -0.02f) * Time.deltaTime * 游戏设置.标准帧率);
                }
                player.position += player.up * 当前速度 * Time.deltaTime * 移动速度倍率;
                break;
        }
    }

    /// <summary>
    /// 旋转
    /// </summary>
    void 旋转()
    {
        switch (操作_模式)
        {
            case 操作模式.经典:
                // Eases a tenth of the way to the target angle per standard frame.
                player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                break;
            case 操作模式.战机:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                    case 发布平台.安卓:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                } break;
            case 操作模式.战机1:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        // Horizontal input turns the ship at about 180° per second. While the
                        // player is rotated only about Z, forward is the world Z axis, so this
                        // changes only the Z angle, and right input turns clockwise.
                        player.eulerAngles = player.eulerAngles + player.forward * 移动方向.x * 180 * -1f * Time.deltaTime;
                        break;
                    case 发布平台.安卓:
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                }
                break;
            case 操作模式.猎手:
                player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.1f * Time.deltaTime * 游戏设置.标准帧率);
                break;
            case 操作模式.坦克:
                switch (游戏设置.平台)
                {
                    case 发布平台.PC:
                        // Same steering for the tank, at 120° per second.
                        player.eulerAngles = player.eulerAngles + player.forward * 移动方向.x * 120 * -1f * Time.deltaTime;
                        break;
                    case 发布平台.安卓:
                        // The tank on Android eases more slowly, 0.03 per standard frame.
                        player.rotation = Quaternion.Lerp(player.rotation, Quaternion.Euler(旋转方向), 0.03f * Time.deltaTime * 游戏设置.标准帧率);
                        break;
                } break;
        }
    }

    #endregion
}
