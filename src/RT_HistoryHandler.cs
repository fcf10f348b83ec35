using UnityEngine;

public class RT_HistoryHandler : MonoBehaviour 
{
	public  GameObject _WinnigNoBgPrefb;
	public static RT_HistoryHandler _rT_HistoryHandler=null;

	GameObject mWinnigNoBg;
	GameObject mwiniingNo;
	GameObject mLatsHistory;
	GUIText[] mHistoryTexts;

	void Start()
	{
		_rT_HistoryHandler=this;
		mHistoryTexts=new GUIText[6];
		mWinnigNoBg=Instantiate(_WinnigNoBgPrefb)as GameObject;
		mwiniingNo=mWinnigNoBg.transform.FindChild("WinningNo").gameObject;
		mwiniingNo.guiText.fontSize=(int)(mwiniingNo.guiText.fontSize*(Screen.height/768f));
		mwiniingNo.guiText.material.color=new Color(mwiniingNo.guiText.material.color.r,mwiniingNo.guiText.material.color.g,mwiniingNo.guiText.material.color.b,0);
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
	public void CreateHiostory(int winningNo,int count)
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
			if(winningNo>=0 && winningNo<=36)
			{
				texts[count+1].guiText.text=string.Empty+winningNo;
				mwiniingNo.guiText.text=string.Empty+winningNo;
			}
			else
			{
				texts[count+1].guiText.text="00";
				mwiniingNo.guiText.text="00";
			}
			//For Color..
			SetTextColor(texts[count+1],winningNo);

			mLatsHistory=texts[0].gameObject;
			mLatsHistory.SetActive(true);
			mLatsHistory.transform.position=texts[count+1].transform.position;
			mLatsHistory.guiText.text=texts[count+1].guiText.text;
			Color tempColor=texts[count+1].guiText.color;
			texts[count].gameObject.SetActive(true);
			texts[count+1].gameObject.SetActive(false);
			mLatsHistory.guiText.color=tempColor;
			mwiniingNo.guiText.color=texts[count+1].guiText.color;
		}
		else
		{
			for(int i=1;i<5;i++)
			{
				texts[i].guiText.text=texts[i+1].guiText.text;
				texts[i].guiText.color=texts[i+1].guiText.color;
			}
			if(winningNo>=0 && winningNo<=36)
			{
				texts[5].guiText.text=string.Empty+winningNo;
				mwiniingNo.guiText.text=string.Empty+winningNo;
			}
			else
			{
				texts[5].guiText.text="00";
				mwiniingNo.guiText.text="00";
			}
			//For Color..
			SetTextColor(texts[5],winningNo);

			mLatsHistory.transform.position=texts[5].transform.position;
			mLatsHistory.guiText.text=texts[5].guiText.text;
			Color tempColor=texts[5].guiText.color;
			texts[0].gameObject.SetActive(true);
			texts[5].gameObject.SetActive(false);
			mLatsHistory.guiText.color=tempColor;
			mwiniingNo.guiText.color=texts[5].guiText.color;
		}
		if(count==0)
		{
			Animations.Scale(mLatsHistory,mLatsHistory.transform.localScale,mLatsHistory.transform.localScale+new Vector3(0.04f,0.04f,0),0.5f,0,_EaseType.linear,-1,false,true,null);
		}
		ShowWinningNo();
	}

	void SetTextColor(GUIText hitoryText,int wininigno)
	{
		if(wininigno==0 || wininigno==-1)
		{
			hitoryText.color=new Color(0f,1f,0f,0);
		}
		else if(wininigno==1 || wininigno==3 || wininigno==5 || wininigno==7 || wininigno==9 || wininigno==12 || wininigno==14 || wininigno==16 || wininigno==18 || wininigno==19 || wininigno==21 || wininigno==23 || wininigno==25 || wininigno==27 || wininigno==30 || wininigno==32 || wininigno==34 || wininigno==36)
		{
			hitoryText.color=new Color(1f,0f,0f,0);
		}
		else
		{
			hitoryText.color=new Color(0f,0f,0f,0);
		}
	}
	public void ShowWinningNo()
	{
		Animations.Fade(mWinnigNoBg,0f,0.5f,0.5f,0f,_EaseType.linear,0,false,false,(arg)=>{HideWinningNo();});
		Animations.Fade(mwiniingNo,0f,1,0.5f,0f,_EaseType.linear,0,false,false,null);
	}
	public void HideWinningNo()
	{
		Animations.Fade(mWinnigNoBg,0.5f,0,0.5f,0.5f,_EaseType.linear,0,false,false,null);
		Animations.Fade(mwiniingNo,1,0,0.5f,0.5f,_EaseType.linear,0,false,false,(arg)=>{ResetCamera();});
	}

	void ResetCamera()
	{
		RT_RouletteWheelManager._rT_RouletteWheelManager.ResetCamera();
	}

	public void DisableAnimtionObject()
	{
		if(RT_RouletteData._rT_RouletteData.NoOfSpinCount>=1 && RT_RouletteData._rT_RouletteData.NoOfSpinCount<5)
		{
			mLatsHistory.SetActive(false);
			mHistoryTexts[RT_RouletteData._rT_RouletteData.NoOfSpinCount].gameObject.SetActive(true);
		}
		else if (RT_RouletteData._rT_RouletteData.NoOfSpinCount>=5)
		{
			mLatsHistory.SetActive(false);
			mHistoryTexts[5].gameObject.SetActive(true);
		}
	}

}
