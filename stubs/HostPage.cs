// Stand-in for the web page that hosts the player (ads, achievements, leaderboard, in-app purchase,
// quit): prints each call as "page: NAME ARG...". It answers a purchase "false" (unpaid) through
// SendMessage to the ExternalInterfaceHandler object, and quits the player on ApplicationQuit.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class HostPage
	{
		// What a purchase answers: "false", unpaid. Nothing but a test sets it.
		public static string PurchaseResult = "false";

		internal static void Call(string functionName, object[] args)
		{
			Console.WriteLine(string.Join(" ", new object[] { "page:", functionName }.Concat(args.Where(arg => "" + arg != ""))));
			if (functionName == "InAppConsumable" || functionName == "InAppNonConsumable")
				GameObject.Find("ExternalInterfaceHandler").SendMessage("OnRequestResult", PurchaseResult);
			else if (functionName == "ApplicationQuit")
				Application.Quit();
		}
	}
}
