using UnityEngine;
using Xunit;

public class 冒烟测试 : 场景
{
    [Fact]
    public void 敌人受伤()
    {
        玩家();
        var e = 敌人(new Vector3(5, 0, 0));
        EngineHost.Step();
        e.SendMessage("生命变化", 伤害(30));
        Assert.Equal(100 + 10 - 30, e.生命);
    }
}
