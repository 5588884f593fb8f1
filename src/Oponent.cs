/*
 * Declares five opponents, numbered 0 to 4 in declaration order.
 */
using UnityEngine;

#region No Scripts Reference
public enum Oponent
{
    RobinBurke,
    TimPaul,
    LauraOwen,
    CaryTorres,
    LeeStrickland
}
#endregion
