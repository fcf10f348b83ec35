/*
 * Holds a placed chip's state, and removes a chip from the bet selection's shared container before
 * destroying its GameObject.
 */
using UnityEngine;

public class RT_CoinProperties : MonoBehaviour {

    public bool _IsWinningCoin;
    public GameObject _BettedObject;
    public Vector3 _IntialPosition;
    public int _CoinAmount;

    void Start () {
	}
	

	void Update () {
	
	}

    public void DestroyCoin(GameObject Coin)
    {
        RT_BetSelection._rT_BetSelectionInstance._ChipContainer.Remove(Coin);
        Destroy(Coin);
    }
}
