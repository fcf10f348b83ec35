/*
 * Base for screen handlers. Init claims the GUI items below, including inactive ones, and lets the
 * manager switch its buttons' input on or off. Subclasses override OnSelectedEvent, which a button
 * calls when released over itself.
 */
using UnityEngine;

public class GUIItemsManager : MonoBehaviour
{
	public GUIScreenManager _screenManager;
	
	[HideInInspector]
	public eGUI_ITEMS_MANAGER_STATE meState;
	
	/// <summary>
	/// Empty until Init, so enabling or disabling buttons before Init does nothing.
	/// </summary>
	private GUIItem[] mItems = new GUIItem[0];
	
	// Takes the items below this object; from then on they report to it.
	public void Init()
	{
		mItems = GetComponentsInChildren<GUIItem>(true);
		foreach(GUIItem item in mItems)
		{
			item._Manager = this;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
	}
	
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	
	public void DisableAllButtons()
	{
		SetButtonsRespondToInput(false);
	}
	
	public void EnableAllButtons()
	{
		SetButtonsRespondToInput(true);
	}
	
	private void SetButtonsRespondToInput(bool status)
	{
		foreach(GUIItem item in mItems)
		{
			if(item is GUIItemButton)
				((GUIItemButton)item).setRespondToInput(status);
		}
	}
}
