/*
 * Starts loading scene index 1 asynchronously and copies its progress into a field on each GUI
 * pass.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour
{
	AsyncOperation async;
	
	float mfLoadingValue;
		
	// Use this for initialization	
	void Start ()
	{
		async = Application.LoadLevelAsync(1);
	}
	
	void OnGUI ()
	{
		if ( async != null )
		{
			mfLoadingValue = async.progress;
		}
	}
}
