using UnityEngine;

/// <summary>
/// Empty component; BossRaceSubMenuBehaviour only holds a reference to it.
/// </summary>
public class OponentsManager : MonoBehaviour {

}
