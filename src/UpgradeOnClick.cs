/*
 * On click, sets MyIndex as the upgrade menu's on-screen upgrade and moves to it.
 */
using UnityEngine;

public class UpgradeOnClick : MonoBehaviour
{
    public MyCarUpgradeMenu mycarupgrademenu;

    public int MyIndex;
 
    void OnClick()
    {
        mycarupgrademenu.OnScreenUpgrade = MyIndex;
        mycarupgrademenu.MoveToUpgrade(MyIndex);
    }
    
}
