/*
 * Builds the roulette scene on start: it chooses the table collider, wheel and table material from
 * the chosen table type, creates the ball and the two cameras, and spawns five chips. The chips
 * are parented to a hidden placeholder and get amounts and a shared material chosen by the amount
 * range. The public animation methods move that placeholder and switch chip parenting and coin
 * camera depth, so the chips either move with it or stay where they are. The static instance and
 * _Chips are used by the other classes once Start has run.
 */
using UnityEngine;

public class RT_ObjectInstantiator : MonoBehaviour
{
	public Material[] _TableMaterial;
	public GameObject[] _TableColliderArray;
	public GameObject[] _WheelsArray;
	public GameObject _BallPrafab;
	public GameObject _TableCameraPrefab;
	public GameObject _CoinCameraPrefab;
	public GameObject _TableCollider;
	public GameObject _TableWheel;
	public GameObject _Ball;
	public GameObject _TableCamera;
	public GameObject _CoinCamera;
	public GameObject[] _ChipsArray;
	public GameObject[]_ChipsValues;
	public Material[] _CoinMaterial;
	public GameObject CoinPlaceHolder;
	public GameObject[] _Chips;

	public static RT_ObjectInstantiator _rT_ObjectInstantiatorInstance=null;
	GameObject mCoinPlaceHolder;
	GameObject mTable;

	void Start () 
	{
		_rT_ObjectInstantiatorInstance=this;
		// The table must be found before GamePlayObjects, which sets its material.
		mTable=GameObject.Find("Roullette_table");
		GamePlayObjects(RT_RouletteData._TableType);

		_Ball=Instantiate(_BallPrafab)as GameObject;
		_TableCamera=Instantiate(_TableCameraPrefab)as GameObject;
		// Both cameras keep their prefab x and z but get a fixed height of 2.5.
		_TableCamera.transform.position=new Vector3(_TableCamera.transform.position.x,2.5f,_TableCamera.transform.position.z);
		_CoinCamera=Instantiate(_CoinCameraPrefab)as GameObject;
		_CoinCamera.transform.position=new Vector3(_CoinCamera.transform.position.x,2.5f,_CoinCamera.transform.position.z);

		// The placeholder is made before ChipsInstantiater, which parents every chip to it.
		mCoinPlaceHolder=Instantiate(CoinPlaceHolder)as GameObject;
		mCoinPlaceHolder.renderer.enabled=false;

		_Chips=ChipsInstantiater(_ChipsArray);
		// Ranges 3 and 4 use the same five amounts; any other range leaves the chips' prefab
		// amounts in place.
		if(RT_RouletteData._AmountRange==1)
		{
			ChipsAmount(_Chips,1,5,10,50,100);
		}
		else if (RT_RouletteData._AmountRange==2)
		{
			ChipsAmount(_Chips,50,100,500,1000,5000);
		}
		else if (RT_RouletteData._AmountRange==3)
		{
			ChipsAmount(_Chips,1000,5000,10000,25000,50000);
		}
		else if (RT_RouletteData._AmountRange==4)
		{
			ChipsAmount(_Chips,1000,5000,10000,25000,50000);
		}
		ChipsTexture(_Chips,_CoinMaterial,RT_RouletteData._AmountRange);
	}

	GameObject[] ChipsInstantiater(GameObject[] isChipsArray)
	{

		// Exactly five chips are made, so _ChipsArray needs at least five prefabs; index 0 gets
		// the smallest amount and index 4 the largest.
		GameObject[] Chips=new GameObject[5];
		for(int i=0;i<5;i++)
		{
			Chips[i]=Instantiate(isChipsArray[i])as GameObject;
			Chips[i].transform.parent=mCoinPlaceHolder.transform;
			Chips[i].renderer.enabled=false;
		}


		return(Chips);
	}

	void ChipsTexture(GameObject[] isChipsArray,Material[] mat,int val)
	{
		// Range 4 reuses range 3's material, so mat[val-1] maps ranges 1–4 to materials 0, 1, 2
		// and 2.
		if(RT_RouletteData._AmountRange==4)
		{
			val=3;
		}
		isChipsArray[0].renderer.sharedMaterial=mat[val-1];
		isChipsArray[1].renderer.sharedMaterial=mat[val-1];
		isChipsArray[2].renderer.sharedMaterial=mat[val-1];
		isChipsArray[3].renderer.sharedMaterial=mat[val-1];
		isChipsArray[4].renderer.sharedMaterial=mat[val-1];


	}
	void ChipsAmount(GameObject[] isChipsArray,int r1,int r2,int r3,int r4,int r5)
	{
	   isChipsArray[0].GetComponent<RT_CoinProperties>()._CoinAmount=r1;
	   isChipsArray[1].GetComponent<RT_CoinProperties>()._CoinAmount=r2;
	   isChipsArray[2].GetComponent<RT_CoinProperties>()._CoinAmount=r3;
	   isChipsArray[3].GetComponent<RT_CoinProperties>()._CoinAmount=r4;
	   isChipsArray[4].GetComponent<RT_CoinProperties>()._CoinAmount=r5;
	}
	void GamePlayObjects(int TableType)
	{
		switch (TableType)
		{
		    // Table types 2 and 3 share the second wheel but use their own collider and material;
		    // any other type creates none of these.
		    case 1:
			    _TableCollider=Instantiate(_TableColliderArray[0])as GameObject;
			    _TableWheel=Instantiate(_WheelsArray[0])as GameObject;
			    mTable.renderer.material=_TableMaterial[0];
			    break;
		    case 2:
			    _TableCollider=Instantiate(_TableColliderArray[1])as GameObject;
			    _TableWheel=Instantiate(_WheelsArray[1])as GameObject;
			    mTable.renderer.material=_TableMaterial[1];
			    break;
		    case 3:
			    _TableCollider=Instantiate(_TableColliderArray[2])as GameObject;
			    _TableWheel=Instantiate(_WheelsArray[1])as GameObject;
			    mTable.renderer.material=_TableMaterial[2];
			    break; 
		}
	}

	public void CoinStartAnimation()
	{
		// The placeholder is first pushed 0.3 forward in z and then animated back by 0.3, so it
		// ends where it started.
		mCoinPlaceHolder.transform.position=new Vector3(mCoinPlaceHolder.transform.position.x,mCoinPlaceHolder.transform.position.y,mCoinPlaceHolder.transform.position.z+0.3f);
		mCoinPlaceHolder.renderer.enabled=true;
		foreach(GameObject chip in _Chips)
		{
			chip.renderer.enabled=true;
		}
		Animations.Move(mCoinPlaceHolder,mCoinPlaceHolder.transform.position,new Vector3(mCoinPlaceHolder.transform.position.x,mCoinPlaceHolder.transform.position.y,mCoinPlaceHolder.transform.position.z-0.3f),0.5f,0.5f,_EaseType.linear,0,false,false,(arg)=>{UnParentingCoins();});
	}
	void UnParentingCoins()
	{
		// Unparenting leaves the chips in place when the placeholder moves again, raises the coin
		// camera to depth 2 and turns touch back on.
		RT_DataHandler.AnimationIsDone=true;
		_CoinCamera.camera.depth=2;
		foreach(GameObject chip in _Chips)
		{
			chip.transform.parent=null;
		}
		RT_BetSelection._rT_BetSelectionInstance.SetTouchEnable(true);

	}
	void ParentingCoins()
	{
		// Reparenting lets the chips move with the placeholder again, and depth 0 lowers the coin
		// camera.
		_CoinCamera.camera.depth=0;
		foreach(GameObject chip in _Chips)
		{
			chip.transform.parent=mCoinPlaceHolder.transform;
		}

	}

	public void MoveUpCoins()
	{
		_CoinCamera.camera.depth=0;
		// Moves 0.6 in the opposite direction to MoveDownCoins, so a down and up pair returns the
		// placeholder to its position.
		Animations.Move(mCoinPlaceHolder,mCoinPlaceHolder.transform.position,new Vector3(mCoinPlaceHolder.transform.position.x,mCoinPlaceHolder.transform.position.y,mCoinPlaceHolder.transform.position.z-0.6f),0.5f,0f,_EaseType.linear,0,false,false,(arg)=>{UnParentingCoins();});
		RT_RouletteWheelManager._rT_RouletteWheelManager.ShowWinningNO();
	}
	public void MoveDownCoins()
	{
		ParentingCoins();
		// When the move ends, the camera is sent to the bet selection's table camera.
		Animations.Move(mCoinPlaceHolder,mCoinPlaceHolder.transform.position,new Vector3(mCoinPlaceHolder.transform.position.x,mCoinPlaceHolder.transform.position.y,mCoinPlaceHolder.transform.position.z+0.6f),0.5f,0f,_EaseType.easeOutQuad,0,false,false,(arg)=>{RT_CameraHandler._rT_CameraHandler.CameraMovement(RT_BetSelection._rT_BetSelectionInstance._TableCamera.gameObject);});
	}
	/// <summary>
	/// Writes five label strings into the _ChipsValues text meshes in index order.
	/// </summary>
	void CoinValue(string x1,string x2,string x3,string x4,string x5)
	{
		_ChipsValues[0].GetComponent<TextMesh>().text=x1;
		_ChipsValues[1].GetComponent<TextMesh>().text=x2;
		_ChipsValues[2].GetComponent<TextMesh>().text=x3;
		_ChipsValues[3].GetComponent<TextMesh>().text=x4;
		_ChipsValues[4].GetComponent<TextMesh>().text=x5;
	}


}
