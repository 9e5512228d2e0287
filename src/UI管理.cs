/*
 * Keeps at most one animated panel open at a time, using two static fields shared by every
 * instance, and opens or closes a panel by setting its 是否打开 animator bool. In debug mode, each
 * frame also checks two keys: L slides the cheat menu on or off screen, and B raises the
 * difficulty level.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class UI管理 : MonoBehaviour
{
    //介绍判断
    public static bool 是否打开UI = false;
    //正在打开的界面Animator
    private static Animator 正在打开的界面 = null;

    //肉鸽界面
    public Animator 游戏内容界面;
    //菜单界面
    public Animator 菜单界面;
    //死亡界面
    public Animator 死亡界面;
    //作弊菜单
    public Transform 作弊菜单;

    void Start()
    {
        // Static fields outlive a scene reload, so they are cleared here.
        是否打开UI = false;
        正在打开的界面 = null;
    }

    void Update()
    {
        打开界面();
        if (游戏设置.打开调试模式 && Input.GetKeyDown(KeyCode.B))
        {
            调试();
        }
    }

    private void 调试()
    {
        玩家状态.困难等级++;
    }

    private void 打开界面()
    {
        if (游戏设置.打开调试模式 && Input.GetKeyDown(KeyCode.L))
        {
            // The menu counts as hidden only at exactly x 2000, so from any other position L moves
            // it there.
            if (作弊菜单.localPosition == new Vector3(2000, 0, 0))
            {
                作弊菜单.localPosition = new Vector3(776, 0, 0);
            }
            else
            {
                作弊菜单.localPosition = new Vector3(2000, 0, 0);
            }
        }
    }

    public void 打开or关闭UI界面(Animator anim)
    {
        打开UI界面(anim);
    }

    public static void 打开UI界面(Animator anim)
    {
        // While a panel is open, passing that same panel closes it and passing any other panel is
        // ignored.
        if (是否打开UI)
        {
            if (anim == 正在打开的界面)
            {
                关闭UI界面();
            }

            return;
        }

        是否打开UI = true;
        anim.SetBool("是否打开", true);
        正在打开的界面 = anim;
    }

    public static void 关闭UI界面()
    {
        if (!是否打开UI && 正在打开的界面 == null)
        {
            return;
        }
        是否打开UI = false;
        正在打开的界面.SetBool("是否打开", false);
        正在打开的界面 = null;
    }

    public static void 打开死亡界面(Animator anim)
    {
        // Closing first means the death panel opens even when another panel was showing.
        if (是否打开UI)
        {
            关闭UI界面();
        }

        打开UI界面(anim);
    }
}
