using UnityEngine;
using UnityAndroid;

public class showAds : MonoBehaviour {
	
	
	private UnityAndroid.MobilecoreAndroid mMobilecoreAndroid;
	
	
	
	// Use this for initialization
	void Start ()
	{
		if( mMobilecoreAndroid == null )
		{
			
			mMobilecoreAndroid = new UnityAndroid.MobilecoreAndroid(this.gameObject); 
		}
		
		// Turns on the exit offer wall, then shows an offer wall as soon as this object's scene
		// starts.
		mMobilecoreAndroid.ShowOfferwallOnExit(true);
		
		mMobilecoreAndroid.ShowOfferwall();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
