/// <summary>
/// The submenus that BossRaceSubMenuBehaviour fills.
/// </summary>
public enum Submenus
{
    BossRace,
}
