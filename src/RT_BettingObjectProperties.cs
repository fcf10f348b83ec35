/*
 * Holds per-spot betting data: related objects, bet type and category, covered numbers, position,
 * amount bet and the coins placed on it.
 */
using UnityEngine;
using System.Collections;
public class RT_BettingObjectProperties : MonoBehaviour
{
	public GameObject[] _RelatedObjects;
	
	public GameObject[] _RaceTrackBetRelatedObjects;
	
	public string _BetType;
	
	public string _BetCategory;
	
	public int[] _NumberList;
	
	public bool _BettingIsDoneOnThis;

	public float _XPosition,_YPosition,_ZPosition;
	
	public int _BettedAmountOnThis;
	
	/// <summary>
	/// Untyped list created per instance, so callers must cast its elements.
	/// </summary>
	public ArrayList _BettedCoinOnThis = new ArrayList();
	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
}
