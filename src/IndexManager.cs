/*
 * Declares two enumerations of menu positions and holds no logic. Their first thirty members line
 * up in the same order, so a value cast between the two types by its integer, 0 to 29, lands on
 * the matching member.
 */
using UnityEngine;

#region No Scripts Reference
public enum IndexState
{
    atRaceMenu,
    atRaceSubMenu,
    atBossRaceMenu,
    atMostWantedMenu,
    atStreetRaceMenu,
    atRankingRaceMenu,
    atMainMenu,
    atGarageMenu,
    atCarUpgradeMenu,
    atPurchaseCarMenu,
    atCustomizeMenu,
    atQuickBoost,
    atBoostActivated,
    atPowerPreActivated,
    atOutofCoinsPopUp,
    atNoCoins_frm_Quickboost,
    atGrg_frm_Cust,
    atPur_frm_Cust,
    atCust_frm_Grg,
    atRewardMenu,
    atRwrd_from_QuickBoost,
    atGoldExch,
    atSilverExch,
    atUpg_frm_Race,
    atGrg_frm_BossRace,
    atGrg_frm_RaceMenu,
    atCriminalMenu,
    atLocalStats,
    atShowRoom,
    atCust_from_ShowRoom,
}

/// <summary>
/// Any value above 29 has no counterpart in IndexState, so casting it there by integer yields an
/// unnamed value.
/// </summary>
public enum MenuIndex
{
    atRaceMenu,
    atRaceSubMenu,
    atBossRaceMenu,
    atMostWantedMenu,
    atStreetRaceMenu,
    atRankingRaceMenu,
    atMainMenu,
    atGarageMenu,
    atCarUpgradeMenu,
    atPurchaseCarMenu,
    atCustomizeMenu,
    atQuickBoost,
    atBoostActivated,
    atPowerPreActivated,
    atOutofCoinsPopUp,
    atNoCoins_frm_Quickboost,
    atGrg_frm_Cust,
    atPur_frm_Cust,
    atCust_frm_Grg,
    atRewardMenu,
    atRwrd_from_QuickBoost,
    atGoldExch,
    atSilverExch,
    atUpg_frm_Race,
    atGrg_frm_BossRace,
    atGrg_frm_RaceMenu,
    atCriminalMenu,
    atLocalStats,
    atShowRoom,
    atCust_frm_ShowRoom,
    /// <summary>
    /// These take 30 and 31 by implicit counting, so adding members at the end leaves every earlier
    /// value unchanged.
    /// </summary>
    atUpg_frm_Grg,
    atUpg_frm_Showroom,
}
#endregion
