/// <summary>
/// The messages 敌人死亡后 sends when its pool fills (object and method name each).
/// </summary>
[System.Serializable]
public class 运行物体指定函数方式
{
    public 敌人死亡后_运行物体指定函数[] 运行函数;
}
