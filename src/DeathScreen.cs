/*
 * Returns to the splash screen on the first left-button release or after 15 seconds, whichever
 * comes first.
 */
using System.Collections;

using UnityEngine;

public class DeathScreen : MonoBehaviour {
	
	private SceneSelector sceneSelector;

	void Start () {
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();
		StartCoroutine(WaitForTimeout());
	}
	
	void Update () {
		if(Input.GetMouseButtonUp(0)) {
			sceneSelector.GoToScreen(SceneSelector.Scene.SplashScreen);
		}
	}
	
	private IEnumerator WaitForTimeout() {
		yield return new WaitForSeconds(15);
		
		sceneSelector.GoToScreen(SceneSelector.Scene.SplashScreen);
	}
}
