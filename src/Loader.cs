/*
 * A loading-screen behaviour that, on its first frame update, starts an asynchronous load of the
 * scene index held in the static levelToLoad. Each frame it shows the percentage in a text element
 * and scales the enabled progress bars to match. Start hides any bar that is not required, and
 * onceCalled makes the coroutine start only once.
 */
using UnityEngine;
using System.Collections;

public class Loader : MonoBehaviour {
	public static int levelToLoad;
	private int loadProgress;
	private bool onceCalled;
	public bool verticalBarRequired;
	public bool horizontalBarRequired;
	public GUIText loadingText;
	public GameObject horizontalLoadingBar;
	public GameObject VerticalLoadingBar;
	// Use this for initialization
	void Start ()
	{
		if (!verticalBarRequired)
			VerticalLoadingBar.SetActive (false);
		if (!horizontalBarRequired)
			horizontalLoadingBar.SetActive (false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!onceCalled)
		{
			onceCalled=true;
			StartCoroutine(loading(levelToLoad));
		}
	}

	IEnumerator loading(int level)
	{
		// Before loading begins, loadProgress is still 0, so the enabled bars start at zero scale
		// along their axis.
		if (verticalBarRequired)
			VerticalLoadingBar.transform.localScale=new Vector3(VerticalLoadingBar.transform.localScale.x,loadProgress,VerticalLoadingBar.transform.localScale.z);
		if (horizontalBarRequired)
			horizontalLoadingBar.transform.localScale=new Vector3(loadProgress,horizontalLoadingBar.transform.localScale.y,horizontalLoadingBar.transform.localScale.z);
		AsyncOperation aSync=Application.LoadLevelAsync(level);
		while(!aSync.isDone)
		{
			// progress runs from 0 to 1, so 0.45 gives 45 here, while the bars below use the raw
			// fraction and reach scale 1 at full progress.
			loadProgress=(int)(aSync.progress*100);
			loadingText.text="Loading  "+loadProgress+"%";
			if (verticalBarRequired)
				VerticalLoadingBar.transform.localScale=new Vector3(VerticalLoadingBar.transform.localScale.x,aSync.progress,VerticalLoadingBar.transform.localScale.z);
			if (horizontalBarRequired)
				horizontalLoadingBar.transform.localScale=new Vector3(aSync.progress,horizontalLoadingBar.transform.localScale.y,horizontalLoadingBar.transform.localScale.z);
			yield return null;
		}
	}
}
