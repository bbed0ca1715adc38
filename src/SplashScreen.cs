/*
 * Moves to the welcome scene on the first frame the left mouse button goes down.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {

	private SceneSelector sceneSelector;
	
	void Start () {
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			sceneSelector.GoToScreen(SceneSelector.Scene.WelcomeScene);
		}
	}
}
