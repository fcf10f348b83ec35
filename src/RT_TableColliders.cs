using UnityEngine;

public class RT_TableColliders : MonoBehaviour {
	
	public GameObject[] _RenderingObjects,_Colliders;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
