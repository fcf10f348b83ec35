using UnityEngine;

public class GUIScreenManager : MonoBehaviour
{
	public GameObject[] _ScreenPrefabs;
	public GameObject _CurrentScreen;
	
	// Destroys the current screen and puts up the screen prefab of that name.
	public void LoadScreen(string screenName)
	{
		foreach(GameObject screen in _ScreenPrefabs)
		{
			if(screen.name == screenName)
			{
				Destroy(_CurrentScreen);
				_CurrentScreen = Instantiate(screen) as GameObject;
			}
		}
	}
}
