/*
 * Runs the physical spin and turns the spot where the ball settles into a result. StartRotation
 * gives the wheel an angular velocity and launches the ball; Update then raycasts down from the
 * ball each frame and, once the wheel has nearly stopped above a collider tagged "WheelCollider",
 * reads its name as the pocket number. It then settles the round through RT_RouletteData, updates
 * the score, achievements and history, and stops checking until the next spin. The other methods
 * reset the wheel and ball, start the screen fade-in, reset the camera with the win flag, and
 * animate the win popup.
 */
using UnityEngine;

public class RT_RouletteWheelManager : MonoBehaviour 
{
	public static RT_RouletteWheelManager _rT_RouletteWheelManager=null;
	
	public GameObject _WinningAmountPopUp;
	private GameObject mWinAmount;
	
	private GameObject mBall;
	private GameObject mWheel;
	private GameObject mWheelPivotElement;
	private Vector3 initialPos;
	
	private RaycastHit mHit;
	private Vector3 mBallInitialPosition;
	
	private bool mbSpinStatus = false;
	
	private bool isWin=false;
	
	// Use this for initialization
	void Start () 
	{
		mWinAmount=Instantiate(_WinningAmountPopUp) as GameObject;
		// The font is scaled by screen height against 768: at a height of 1536 the size doubles.
		mWinAmount.guiText.fontSize=(int)(mWinAmount.guiText.fontSize*(Screen.height/768f));
		initialPos=mWinAmount.transform.position;
		
		mBall = RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._Ball;
		mWheel = RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._TableWheel;
		mWheelPivotElement = mWheel.transform.FindChild("Parent").gameObject;	
		// The wheel starts at a random angle around its axis.
		mWheelPivotElement.transform.eulerAngles = new Vector3(270f, Random.Range(0, 360), 0f);
		_rT_RouletteWheelManager=this;
		
		mBallInitialPosition = mBall.transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbSpinStatus && Physics.Raycast(mBall.transform.position, - Vector3.up, out mHit) )
		{
			// The result is read only when the wheel's angular speed has dropped to 0.5 or below,
			// so the ball has had time to settle.
			if(mWheelPivotElement.rigidbody.angularVelocity.magnitude <= 0.5f && mHit.collider.tag == "WheelCollider")
			{
				// int.TryParse writes 0 when it fails, so a collider name that is not a number is
				// read as pocket 0; numbers outside 0 to 36 become -1.
				int index = 1111;
				int.TryParse(mHit.collider.name, out index);
				
				if(index < 0 || index > 36)
				{
					index = -1;
				}
				int previousFund=RT_DataHandler.GetTotalFund();
				isWin=false;
				RT_RouletteData._rT_RouletteData.SearchWinningNumber(index);
				// isWin is true only when the stored fund rose, and ResetCamera passes it on
				// later.
				if(RT_DataHandler.GetTotalFund()>previousFund)
				{
					isWin=true;
				}
				else
					isWin=false;
				
				// The score stores the best winnings from any single round.
				if(RT_RouletteData._rT_RouletteData._WinningAmountPerRound>RT_DataHandler.GetScore())
				{
					RT_DataHandler.SetScore(RT_RouletteData._rT_RouletteData._WinningAmountPerRound);
				}
				
				if(isWin)
				{
					ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,""+RT_RouletteData._rT_RouletteData._WinningAmountPerRound,null);
				}
				
				RT_AchivmentHandler.OutSideAchivement(RT_BetSelection._rT_BetSelectionInstance._ChipContainer.ToArray());
				RT_AchivmentHandler.AmountAchivement(RT_RouletteData._rT_RouletteData._WinningAmountPerRound, RT_RouletteData._rT_RouletteData._BettingAmount);
				RT_AchivmentHandler.ZeroHeroAchivement(index, RT_RouletteData._rT_RouletteData._WinningAmountPerRound);
				RT_HistoryHandler._rT_HistoryHandler.CreateHistory(index,RT_RouletteData._rT_RouletteData.NoOfSpinCount-1);

				// Clearing the flag makes each spin settle exactly once.
				mbSpinStatus = false;
			}
		}
	}
	
	
	
	public void WheelAngularVelocity(GameObject wheel, Vector3 wheelAngularVelocity)
	{
		wheel.rigidbody.angularVelocity = wheelAngularVelocity;
	}
	
	public void BallVelocity(GameObject Ball, Vector3 BallVelocity)
	{
		Ball.renderer.enabled = true;
		// The ball is made non-kinematic so that physics moves it with the given velocity.
		Ball.rigidbody.isKinematic = false;
		Ball.rigidbody.velocity = BallVelocity;
	}
	
	public void StartRotation()
	{
		RT_SoundManager._rT_SoundManager.PlayAudioClip(RT_SoundManager._rT_SoundManager._RoulettRotation);
		WheelAngularVelocity(mWheelPivotElement, new Vector3(0f, 10f, 0f));
		BallVelocity(mBall, new Vector3(-1f, 0f, 10f));
		mbSpinStatus = true;
	}
	
	private void ResetBallStatus(GameObject Ball, Vector3 initialPosition)
	{
		Ball.renderer.enabled = false;
		Ball.rigidbody.isKinematic = true;
		Ball.transform.position = initialPosition;
	}
	
	public void ResetWheelStatus()
	{
		WheelAngularVelocity(mWheelPivotElement, Vector3.zero);
		ResetBallStatus(mBall, mBallInitialPosition);
		RT_RouletteData._rT_RouletteData.UpdateButtonDisableStatus(true,false,true);
		// The coin camera goes back to depth 2 after being lowered to 0 on the exit paths.
		RT_ObjectInstantiator._rT_ObjectInstantiatorInstance._CoinCamera.camera.depth=2;
		
	}
	
	public void FadeInScreenGUI(bool status)
	{
		GameObject GamePlayObject=GameObject.Find("GamePlayScreen");
		if(GamePlayObject)
		{
			// The coroutine is started on the handler by name, so it runs on that object.
			GamePlayObject.GetComponent<GamePlayScreenHandler>().StartCoroutine("FadeInScreenItem",status);
		}
		else
		{
			Debug.Log("GamePlayObject Not Found......");
		}
	}
	
	public void ResetCamera()
	{
		RT_CameraHandler._rT_CameraHandler.ResetCamera(RT_BetSelection._rT_BetSelectionInstance._TableCamera.gameObject,RT_CameraHandler._rT_CameraHandler._CameraGamePlayPosition,0.3f,isWin);
	}
	
	
	public void ShowWinningNO()
	{
		mWinAmount.transform.position=initialPos;
		mWinAmount.guiText.text="+"+RT_RouletteData._rT_RouletteData._WinningAmountPerRound;
		// The text is always set, but the popup rises and fades only when something was won.
		if(RT_RouletteData._rT_RouletteData._WinningAmountPerRound>0)
		{
			Animations.Move(mWinAmount,mWinAmount.transform.position,mWinAmount.transform.position+(new Vector3(0f,0.15f,0f)),1f,0f,_EaseType.linear,0,false,false,delegate(System.Object fu) 
			          {
				SetFund();
			});
			
			Animations.Fade(mWinAmount,1.0f,0f,1f,0f,_EaseType.linear,0,false,false,null);
			mWinAmount.SetActive(true);		
		}
		
	}
	
	private void SetFund()
	{
		// Alpha is restored to 1 after the fade, so the next popup starts fully visible; the
		// labels are then redrawn with the full winning total.
		mWinAmount.guiText.material.color=new Color(mWinAmount.guiText.material.color.r,
		                                            mWinAmount.guiText.material.color.g,
		                                            mWinAmount.guiText.material.color.b,1f);
		mWinAmount.SetActive(false);
		RT_RouletteData._rT_RouletteData.UpdateFundtext(RT_RouletteData._rT_RouletteData._TotalFund, 
		                                                RT_RouletteData._rT_RouletteData._TotalWinningAmount, 
		                                                RT_RouletteData._rT_RouletteData._BettingAmount);
	}
}
