/*
 * Connects to an Android ad plugin through Unity's Java bridge. Start gets the current activity,
 * activates the plugin, registers eight square icon ads side by side and loads them.
 * OnApplicationPause activates the plugin again when the app resumes.
 */
using UnityEngine;

public class GameFeat : MonoBehaviour {

	private AndroidJavaClass plugin;
	private AndroidJavaClass unityPlayer;
	private AndroidJavaClass gfAppController;
	private AndroidJavaObject activity;


	void Awake () {
	}

	// Use this for initialization
	void Start () {
		unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		plugin = new AndroidJavaClass ("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
		plugin.CallStatic("activateGF", activity, true, true, true);
		plugin.CallStatic("initIconAd", activity);

		// Integer division gives an eighth of the screen width, so the eight calls below pass
		// offsets that span the row; for example, width 1080 gives setW 135 and offsets 0, 135, …,
		// 945.
		int setW = Screen.width / 8;
		plugin.CallStatic("setIconAd", activity, setW, setW, 0, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW*2, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW*3, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW*4, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW*5, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW*6, 0);
		plugin.CallStatic("setIconAd", activity, setW, setW, setW*7, 0);
		// Loading comes after all eight icons are registered.
		plugin.CallStatic("loadIconAd", activity);
	}
	
	void OnApplicationPause(bool pauseStatus){
		// This runs only on resume, when pauseStatus is false. It gets the activity and class
		// handles again and re-activates the plugin, but does not repeat the icon setup.
		if(!pauseStatus) {
			unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			plugin = new AndroidJavaClass ("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
			plugin.CallStatic("activateGF", activity, true, true, true);
		} 
	}
}
