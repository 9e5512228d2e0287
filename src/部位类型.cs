/// <summary>
/// Where a turret mounts. A turret fits only a 武器槽 of the same 部位; other items use 无.
/// </summary>
public enum 部位类型
{
    无,
    主炮,
    副炮
}
