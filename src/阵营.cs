/// <summary>
/// Faction of a damage packet or unit. 玩家 is another name for Player: the files use both for the
/// player's side.
/// </summary>
public enum 阵营
{
    Player,
    敌人,
    玩家 = Player
}
