/// <summary>
/// Read-only parameters for one model type: identity, base combat stats, control mode and unlock
/// state. The constructor also builds two resource paths from the name and ID.
/// </summary>
public class 机型参数类
{
    public int ID { get; private set; }

    public string Name { get; private set; }

    /// <summary>
    /// 基础生命
    /// </summary>
    public int 基础生命 { get; private set; }

    /// <summary>
    /// 基础护盾
    /// </summary>
    public int 基础护盾 { get; private set; }

    /// <summary>
    /// 基础移速
    /// </summary>
    public float 基础移速 { get; private set; }

    /// <summary>
    /// 基础攻击力
    /// </summary>
    public float 基础攻击力 { get; private set; }

    /// <summary>
    /// 基础最大能量
    /// </summary>
    public int 基础最大能量 { get; private set; }

    /// <summary>
    /// 基础能量生成
    /// </summary>
    public int 基础能量生成 { get; private set; }

    public string 地址 { get; private set; }

    public string 图片地址 { get; private set; }

    public 操作模式 操作_模式 { get; private set; }

    public bool 解锁 { get; private set; }

    /// <summary>
    /// Energy defaults to a maximum of 1000 and a generation of 10, and models are unlocked unless
    /// told otherwise.
    /// </summary>
    public 机型参数类(
        int ID,
        string Name,
        int 基础生命,
        int 基础护盾,
        float 基础移速,
        float 基础攻击力,
        操作模式 操作_模式,
        int 基础最大能量 = 1000,
        int 基础能量生成 = 10,
        bool 解锁 = true)
    {
        this.ID = ID;
        this.Name = Name;
        this.基础生命 = 基础生命;
        this.基础护盾 = 基础护盾;
        this.基础移速 = 基础移速;
        this.基础攻击力 = 基础攻击力;
        this.操作_模式 = 操作_模式;
        this.解锁 = 解锁;
        this.基础最大能量 = 基础最大能量;
        this.基础能量生成 = 基础能量生成;
        // The paths are derived, never passed in: the Name 猎手 gives "物体/机型/猎手", and the ID 3 gives
        // "Texture/UI/机型/3".
        this.地址 = "物体/机型/" + Name;
        this.图片地址 = "Texture/UI/机型/" + ID;
    }
}
