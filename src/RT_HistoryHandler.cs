/*
 * Shows the last winning numbers in five history text slots taken from the GamePlayScreen object,
 * and shows each new winner in a large text that fades in and out over a background. Each spin
 * calls CreateHistory, which fills or shifts the slots, colours the entry and starts the
 * ShowWinningNo → HideWinningNo → ResetCamera fade chain. Slot 0 is used as a moving copy of the
 * newest entry, and DisableAnimationObject later swaps it back for the real slot.
 */
using UnityEngine;

public class RT_HistoryHandler : MonoBehaviour 
{
	public  GameObject _WinnigNoBgPrefb;
	public static RT_HistoryHandler _rT_HistoryHandler=null;

	GameObject mWinningNoBg;
	GameObject mWinningNo;
	GameObject mLastHistory;
	GUIText[] mHistoryTexts;

	void Start()
	{
		_rT_HistoryHandler=this;
		mHistoryTexts=new GUIText[6];
		mWinningNoBg=Instantiate(_WinnigNoBgPrefb)as GameObject;
		mWinningNo=mWinningNoBg.transform.FindChild("WinningNo").gameObject;
		// The font is scaled from a 768 pixel tall layout; at 1536 pixels high a size of 40
		// becomes 80.
		mWinningNo.guiText.fontSize=(int)(mWinningNo.guiText.fontSize*(Screen.height/768f));
		// Only the material's alpha is set to 0, so the winning number starts hidden until the
		// fades run.
		mWinningNo.guiText.material.color=new Color(mWinningNo.guiText.material.color.r,mWinningNo.guiText.material.color.g,mWinningNo.guiText.material.color.b,0);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Below five spins the new number goes into slot count+1: with count 2, slot 3 gets the text
	/// and colour and is hidden, slot 2 is shown, and slot 0 is moved onto slot 3's position to
	/// stand in for it.
	/// </summary>
	public void CreateHistory(int winningNo,int count)
	{
		GUIText[] texts=new GUIText[6];
		GameObject g=GameObject.Find("GamePlayScreen");
		if(g)
		{
			texts=g.GetComponent<GamePlayScreenHandler>()._HistoryText;
			mHistoryTexts=g.GetComponent<GamePlayScreenHandler>()._HistoryText;
		}
		else
		{
			Debug.Log("GamePlayObject Not Found......");
		}
		if(count<5)
		{
			// Any value outside 0–36, including -1, is shown as "00".
			if(winningNo>=0 && winningNo<=36)
			{
				texts[count+1].guiText.text=string.Empty+winningNo;
				mWinningNo.guiText.text=string.Empty+winningNo;
			}
			else
			{
				texts[count+1].guiText.text="00";
				mWinningNo.guiText.text="00";
			}
			//For Color..
			SetTextColor(texts[count+1],winningNo);

			// mLastHistory is set only here, so the shifting branch below depends on an earlier
			// call with count below 5.
			mLastHistory=texts[0].gameObject;
			mLastHistory.SetActive(true);
			mLastHistory.transform.position=texts[count+1].transform.position;
			mLastHistory.guiText.text=texts[count+1].guiText.text;
			Color tempColor=texts[count+1].guiText.color;
			texts[count].gameObject.SetActive(true);
			texts[count+1].gameObject.SetActive(false);
			mLastHistory.guiText.color=tempColor;
			mWinningNo.guiText.color=texts[count+1].guiText.color;
		}
		else
		{
			// From the fifth spin on, slots 1–4 take the text and colour of the next slot,
			// dropping the oldest, and slot 5 receives the new number.
			for(int i=1;i<5;i++)
			{
				texts[i].guiText.text=texts[i+1].guiText.text;
				texts[i].guiText.color=texts[i+1].guiText.color;
			}
			if(winningNo>=0 && winningNo<=36)
			{
				texts[5].guiText.text=string.Empty+winningNo;
				mWinningNo.guiText.text=string.Empty+winningNo;
			}
			else
			{
				texts[5].guiText.text="00";
				mWinningNo.guiText.text="00";
			}
			//For Color..
			SetTextColor(texts[5],winningNo);

			mLastHistory.transform.position=texts[5].transform.position;
			mLastHistory.guiText.text=texts[5].guiText.text;
			Color tempColor=texts[5].guiText.color;
			texts[0].gameObject.SetActive(true);
			texts[5].gameObject.SetActive(false);
			mLastHistory.guiText.color=tempColor;
			mWinningNo.guiText.color=texts[5].guiText.color;
		}
		if(count==0)
		{
			Animations.Scale(mLastHistory,mLastHistory.transform.localScale,mLastHistory.transform.localScale+new Vector3(0.04f,0.04f,0),0.5f,0,_EaseType.linear,-1,false,true,null);
		}
		ShowWinningNo();
	}

	void SetTextColor(GUIText historyText,int winningNo)
	{
		// 0 and -1 get green, the listed numbers red, and all others black, each with alpha 0.
		if(winningNo==0 || winningNo==-1)
		{
			historyText.color=new Color(0f,1f,0f,0);
		}
		else if(winningNo==1 || winningNo==3 || winningNo==5 || winningNo==7 || winningNo==9 || winningNo==12 || winningNo==14 || winningNo==16 || winningNo==18 || winningNo==19 || winningNo==21 || winningNo==23 || winningNo==25 || winningNo==27 || winningNo==30 || winningNo==32 || winningNo==34 || winningNo==36)
		{
			historyText.color=new Color(1f,0f,0f,0);
		}
		else
		{
			historyText.color=new Color(0f,0f,0f,0);
		}
	}
	public void ShowWinningNo()
	{
		// The background's fade completion calls HideWinningNo, and the number's hide fade then
		// calls ResetCamera, so each call runs the whole show, hide and camera reset sequence.
		Animations.Fade(mWinningNoBg,0f,0.5f,0.5f,0f,_EaseType.linear,0,false,false,(arg)=>{HideWinningNo();});
		Animations.Fade(mWinningNo,0f,1,0.5f,0f,_EaseType.linear,0,false,false,null);
	}
	public void HideWinningNo()
	{
		Animations.Fade(mWinningNoBg,0.5f,0,0.5f,0.5f,_EaseType.linear,0,false,false,null);
		Animations.Fade(mWinningNo,1,0,0.5f,0.5f,_EaseType.linear,0,false,false,(arg)=>{ResetCamera();});
	}

	void ResetCamera()
	{
		RT_RouletteWheelManager._rT_RouletteWheelManager.ResetCamera();
	}

	public void DisableAnimationObject()
	{
		// After 1–4 spins the slot at the spin count is shown again in place of the moving copy;
		// from 5 spins on it is always slot 5.
		if(RT_RouletteData._rT_RouletteData.NoOfSpinCount>=1 && RT_RouletteData._rT_RouletteData.NoOfSpinCount<5)
		{
			mLastHistory.SetActive(false);
			mHistoryTexts[RT_RouletteData._rT_RouletteData.NoOfSpinCount].gameObject.SetActive(true);
		}
		else if (RT_RouletteData._rT_RouletteData.NoOfSpinCount>=5)
		{
			mLastHistory.SetActive(false);
			mHistoryTexts[5].gameObject.SetActive(true);
		}
	}

}
