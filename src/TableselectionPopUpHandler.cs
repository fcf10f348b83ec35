/*
 * Runs the table selection popup. Its two buttons show the two tables that are not currently on
 * the main tab. Three table values are saved in RT_DataHandler: main, second and third. Pressing a
 * button swaps its table with the main one, updates that button's textures and the main menu
 * highlight, then slides the popup back. It reaches MainMenuHandler by finding the GameObject
 * named "MainMenuHandler".
 */
using UnityEngine;

public class TableselectionPopUpHandler : GUIItemsManager {

    public Texture2D[] _NormalstateBtnTextures;
    public Texture2D[] _SelectedStateBtnTextures;
    public Texture2D[] _DisabledStateBtnTextures;
	
	public GUIItemButton _ButtonTableSelection2;
    public GUIItemButton _ButtonTableSelection3;
	
	private GUIItemButton _TableSelectionTabButton;
	
	public TableselectionPopUpHandler _tableselectionPopUpHandler;
	
	void Awake()
	{
		// Each button takes its textures from its saved table value, counted from 1.
		ChangeButtonTexture(_ButtonTableSelection2,_NormalstateBtnTextures,_SelectedStateBtnTextures,_DisabledStateBtnTextures,RT_DataHandler.GetSecondTableSelectionBtnValue());
		ChangeButtonTexture(_ButtonTableSelection3,_NormalstateBtnTextures,_SelectedStateBtnTextures,_DisabledStateBtnTextures,RT_DataHandler.GetThirdTableSelectionBtnValue());
	}
	
	void Start () 
	{
		
		// MainMenuHandler.SetButtonDisableStatus calls through this field, so it only works after
		// this Start has run.
		_tableselectionPopUpHandler = this;
		Init();
		GameObject mainMenuHandler = GameObject.Find("MainMenuHandler");
		if(mainMenuHandler)
		{
			MainMenuHandler mmHandler = mainMenuHandler.GetComponent<MainMenuHandler>();
			_TableSelectionTabButton = mmHandler._TableSelectionTabButton;
		}
		
		else
		{
			Debug.Log("main menu handler not Found");
		}
		
		// The popup starts closed, so its buttons are locked until the menu opens it.
		SetButtonDisableStatus(true);
	}

    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled)
        {
			if(item.name == "ButtonTableSelection2")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				// The button first takes the textures of the current main table. The values are
				// then swapped; for example, main 1 and second 2 become main 2 and second 1.
				ChangeButtonTexture(_ButtonTableSelection2,_NormalstateBtnTextures,_SelectedStateBtnTextures,_DisabledStateBtnTextures,RT_DataHandler.GetMainTableSelectionBtnValue());
				int temp = RT_DataHandler.GetMainTableSelectionBtnValue();
				RT_DataHandler.SetMainTableSelectionBtnValue(RT_DataHandler.GetSecondTableSelectionBtnValue());
				RT_DataHandler.SetSecondTableSelectionBtnValue(temp);
				EnableSelectedTableBtnTexture();
				// Everything is locked during the slide. Once the popup is back at the origin,
				// only the tab button is enabled again, and the menu's open flag is cleared.
				SetAllButtonDisableStatus(true,true,true);
				
				Animations.Move(gameObject,gameObject.transform.position,new Vector3(0f,0f,0f),0.4f,0.3f,_EaseType.easeOutQuad,0,false,false,
				                delegate(object fun)
								{
				                  SetAllButtonDisableStatus(true,true,false);
				                });
				
			}
			if(item.name == "ButtonTableSelection3")
			{
				RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._ButtonClick);
				ChangeButtonTexture(_ButtonTableSelection3,_NormalstateBtnTextures,_SelectedStateBtnTextures,_DisabledStateBtnTextures,RT_DataHandler.GetMainTableSelectionBtnValue());
				int temp = RT_DataHandler.GetMainTableSelectionBtnValue();
				RT_DataHandler.SetMainTableSelectionBtnValue(RT_DataHandler.GetThirdTableSelectionBtnValue());
				RT_DataHandler.SetThirdTableSelectionBtnValue(temp);
				EnableSelectedTableBtnTexture();
				SetAllButtonDisableStatus(true,true,true);
				
				Animations.Move(gameObject,gameObject.transform.position,new Vector3(0f,0f,0f),0.4f,0.3f,_EaseType.easeOutQuad,0,false,false, 
				                delegate(object fun)
								{
				                   SetAllButtonDisableStatus(true,true,false);
			                    });
			}
			
		}
    }
	
	public void SetButtonDisableStatus(bool status)
	{
		_ButtonTableSelection2.setDisabled(status);
		_ButtonTableSelection3.setDisabled(status);
	}
	
	public void SetAllButtonDisableStatus(bool status1, bool status2, bool status3)
	{
		_ButtonTableSelection2.setDisabled(status1);
		_ButtonTableSelection3.setDisabled(status2);
		_TableSelectionTabButton.setDisabled(status3);
		
		GameObject mainMenuHandler = GameObject.Find("MainMenuHandler");
		if(mainMenuHandler)
		{
			MainMenuHandler mmHandler = mainMenuHandler.GetComponent<MainMenuHandler>();
			mmHandler._TableSelectionBtnPressed = false;
		}
		else
		{
			Debug.Log("main menu handler not Found");
		}
	}
	
	/// <summary>
	/// The table type counts from 1; for example, type 3 reads index 2 of each array.
	/// </summary>
	public void ChangeButtonTexture(GUIItemButton Button,Texture2D[] normalStateBtn,Texture2D[] selectedStateBtn,Texture2D[] disableStateBtn,int tabletype)
	{
		Button.guiTexture.texture 		= normalStateBtn[tabletype-1];	
        Button._texNormalState 			= normalStateBtn[tabletype-1];
        Button._texSelectedState 		= selectedStateBtn[tabletype-1];
		Button._texHoverState      		= normalStateBtn[tabletype-1];
        Button._texDisabledState 		= disableStateBtn[tabletype-1];
	}
	
	/// <summary>
	/// Shows only the main menu marker for the new main table, using the same rule as the menu's
	/// Awake.
	/// </summary>
	private void EnableSelectedTableBtnTexture()
	{
		GameObject mainMenuHandler = GameObject.Find("MainMenuHandler");
		if(mainMenuHandler)
		{
			MainMenuHandler mmHandler = mainMenuHandler.GetComponent<MainMenuHandler>();
			for(int i=0;i<mmHandler._SelecteTable.Length;i++)
			{
				if(i==RT_DataHandler.GetMainTableSelectionBtnValue() - 1)
				{
					mmHandler._SelecteTable[i].SetActive(true);
				}
				else
					mmHandler._SelecteTable[i].SetActive(false);
			}
		}
		else
		{
			Debug.Log("main menu handler not Found");
		}	
	}
}
