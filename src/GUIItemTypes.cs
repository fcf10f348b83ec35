/*
 * Shared enums for GUI item kinds, item-manager states, ad display interval modes and scroll
 * directions.
 */
using UnityEngine;

public enum eGUI_ITEM_TYPE
{
	Image,
	Text,
	Button
}

public enum eGUI_ITEMS_MANAGER_STATE
{
	
	Enter,
	Settled,
	Exiting,
	ExitComplete
}

public enum eADS_DISPLAY_INTERVAL_TYPE
{
	TimeDelay,
	Counter
}

public enum eScrollType
{
	ScorllNone,
	ScorllVertical,
	ScorllHorizontal,
	ScorllAll
}
