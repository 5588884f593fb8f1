/*
 * Closes the menu under MyRootParent and brings back the main menu set. For a pop-up it leaves the
 * step back to MenuManager's reindexing instead.
 */
using UnityEngine;

public class SimpleBackButton : MonoBehaviour
{
    public GameObject MyRootParent;
    public bool isPopUp;
   MenuManager menumanager;

   void OnEnable()
   {
        // Looked up on every enable, so an active object tagged MenuManager must exist.
        menumanager = GameObject.FindGameObjectWithTag("MenuManager").GetComponent<MenuManager>();
   }

    public void OnClick()
    {
        if (isPopUp)
            menumanager.PopUpBackReindexing();

        else if (menumanager.currentmenuindex == MenuIndex.atNoCoins_frm_Quickboost)
        {
            // When coming back from the no-coins screen opened by the quick boost, the quick boost
            // pop-up is shown again as well.
            MyRootParent.GetComponent<MyBehaviour>().DisableMenu();
            menumanager.Menues.SetActive(true);

            menumanager.QuickBoostPopUp.SetActive(true);
        }
        else
        {
                MyRootParent.GetComponent<MyBehaviour>().DisableMenu();
                menumanager.Menues.SetActive(true);

        }
    }

    
}
