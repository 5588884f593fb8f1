// Stand-in for NGUI, the scripts' UI kit: a label's text and a button's enabled state, nothing drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}
