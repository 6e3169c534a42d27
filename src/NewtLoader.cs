/*
 * Loads scene 1 additively in the background with activation held, and allows activation only once
 * all three static ready flags have been set by their manager callbacks. When progress reaches 1,
 * the splash's MapReady is called once.
 */
using UnityEngine;

public class NewtLoader : MonoBehaviour {

	private AsyncOperation _op;
	private bool _opEnded = false;

	private NewtSplash _splash;

	private static bool _adsReady;
	private static bool _socialGamingReady;
	private static bool _IABReady;

	void Start () {
		_splash = GetComponent<NewtSplash>();
		_op = Application.LoadLevelAdditiveAsync(1);
		_op.allowSceneActivation = false;
	}
	
	void Update () {
		// While activation is held, progress stops at 0.9, so this check compares against 0.89 to
		// fall just below that value.
		if(_op.progress >= 0.89f && _adsReady && _socialGamingReady && _IABReady) { 
			_op.allowSceneActivation = true;
		}
		if(!_opEnded && _op.progress >= 1f) {
			_opEnded = true;
			_splash.MapReady();
		}
	}

	public static void AdManagerReady() {
		_adsReady = true;
	}

	public static void SocialGamingManagerReady() {
		_socialGamingReady = true;
	}

	public static void IABManagerReady() {
		_IABReady = true;
	}
}
