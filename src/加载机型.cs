using UnityEngine;

/// <summary>
/// On the Player: at the game scene's start builds the chosen airframe (字典.机型) under the Player and
/// sets its 操作模式.
/// </summary>
public class 加载机型 : MonoBehaviour
{
    //选中的机型, a key of 字典.机型
    public static int 加载机型ID = 1;

    void Start()
    {
        机型参数类 机型 = 字典.机型[加载机型ID];
        Transform 机体 = Instantiate(Resources.Load(机型.地址, typeof(Transform))) as Transform;
        机体.position = transform.position;
        机体.rotation = transform.rotation;
        机体.SetParent(transform);
        操作.操作_模式 = 机型.操作_模式;
    }
}
