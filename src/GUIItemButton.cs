using UnityEngine;

public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texSelectedState;
	public Texture2D _texHoverState;
	public Texture2D _texDisabledState;
	
	private bool mbDisabled;
	private bool mbRespondToInput = true;
	private bool mbPressed;
	
	// A disabled button shows its disabled look and ignores touches.
	public void setDisabled(bool status)
	{
		mbDisabled = status;
		guiTexture.texture = status ? _texDisabledState : _texNormalState;
	}
	
	// A button that does not respond ignores touches and keeps its look.
	public void setRespondToInput(bool status)
	{
		mbRespondToInput = status;
	}
	
	void Update()
	{
		if(mbDisabled || !mbRespondToInput || !_Manager)
		{
			mbPressed = false;
			return;
		}
		bool isOver = guiTexture.HitTest(Input.mousePosition);
		if(Input.GetMouseButtonDown(0) && isOver)
		{
			mbPressed = true;
			guiTexture.texture = _texSelectedState;
		}
		else if(Input.GetMouseButtonUp(0) && mbPressed)
		{
			mbPressed = false;
			guiTexture.texture = _texNormalState;
			if(isOver)
				_Manager.OnSelectedEvent(this);
		}
	}
}
