/// <summary>
/// One row of 字典.配件升级: 数量 alike parts merge into 合成ID.
/// </summary>
public class 配件升级参数类
{
    public int 合成ID { get; private set; }

    public int 数量 { get; private set; }

    public 配件升级参数类(int 合成ID, int 数量)
    {
        this.合成ID = 合成ID;
        this.数量 = 数量;
    }
}
