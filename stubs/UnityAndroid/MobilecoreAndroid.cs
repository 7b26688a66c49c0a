// Stand-in for the MobileCore ads plug-in's Android bridge. There is no ad service here: it logs
// and remembers what was asked, and shows nothing.
using System.Collections.Generic;
using UnityEngine;

namespace UnityAndroid
{
	public class MobilecoreAndroid
	{
		public static readonly List<string> asked = new List<string>();

		public MobilecoreAndroid(GameObject listener) { }

		public void ShowOfferwallOnExit(bool show) { Ask("ShowOfferwallOnExit " + show); }

		public void ShowOfferwall() { Ask("ShowOfferwall"); }

		void Ask(string request)
		{
			asked.Add(request);
			Debug.Log("MobileCore " + request);
		}
	}
}
