/// <summary>
/// A part in the bar: ID 0 is an empty slot.
/// </summary>
public class 炮台属性类
{
    public int ID { get; private set; }

    public int 等级 { get; set; }

    public 炮台属性类(int ID, int 等级)
    {
        this.ID = ID;
        this.等级 = 等级;
    }
}
