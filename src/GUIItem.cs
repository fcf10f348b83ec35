/*
 * Base component for GUI items; GUIItemsManager.Init assigns its manager.
 */
using UnityEngine;

public class GUIItem : MonoBehaviour
{
	[HideInInspector]
	public GUIItemsManager _Manager;
}
