/*
 * Sends named requests to the hosting page and passes the page's reply to the caller's callback,
 * through a singleton made on first use that survives level loads.
 */
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Top_Ads,
	Hide_Banner_Ads,
	Send_Achievement,
	Show_Achievement,
	Send_Score,
	Show_Score,
	InAppConsumable,
	InAppNonConsumable,
	ApplicationQuit
}

public delegate void ExternalRequestCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

// The bridge to the page that hosts the player: a request goes out through Application.ExternalCall,
// and the page answers by SendMessage to this object.
public class ExternalInterfaceHandler : MonoBehaviour
{
	private static ExternalInterfaceHandler mInstance;
	
	private eEXTERNAL_REQ_TYPE mRequestType;
	private string mRequestedID;
	private ExternalRequestCallback mCallback;
	
	public static ExternalInterfaceHandler Instance
	{
		get
		{
			if(!mInstance)
			{
				GameObject handler = new GameObject("ExternalInterfaceHandler");
				DontDestroyOnLoad(handler);
				mInstance = handler.AddComponent<ExternalInterfaceHandler>();
			}
			return mInstance;
		}
	}
	
	public void SendRequest(eEXTERNAL_REQ_TYPE requestType, string requestedID, ExternalRequestCallback callback)
	{
		// Only one request is tracked. A request with a callback replaces any pending one; a
		// request without one leaves it in place.
		if(callback != null)
		{
			mRequestType = requestType;
			mRequestedID = requestedID;
			mCallback = callback;
		}
		// The page function called is the enum member's name, such as Show_Score.
		Application.ExternalCall(requestType.ToString(), requestedID);
	}
	
	void OnRequestResult(string result)
	{
		ExternalRequestCallback callback = mCallback;
		// Cleared before the call, so the callback can send another request.
		mCallback = null;
		if(callback != null)
			callback(mRequestType, mRequestedID, result);
	}
}
