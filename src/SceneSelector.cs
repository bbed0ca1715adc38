/*
 * Controls which screen prefab is live and fades between screens with the black SpriteRenderer on
 * this object, which it needs in order to work. GoToScreen starts a coroutine that sets fadeState
 * and startFadeChange, and Update reads these each frame to set the overlay alpha. The old screen
 * is swapped for the new one only while the overlay is fully dark.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneSelector : MonoBehaviour {
	/// <summary>
	/// In Dark, Update changes nothing, so the sprite stays black until the coroutine switches to
	/// FadeIn.
	/// </summary>
	private enum Fade {NoFade, Dark, FadeIn, FadeOut};
	
	/// <summary>
	/// Chooses the first screen in Start, and FadeBetweenScreens overwrites it with each new
	/// destination.
	/// </summary>
	public Scene currentScene;
	
	public GameObject player;
	public GameObject cities;
	
	public GameObject splashScreen;
	public GameObject mapView;
	public GameObject starveScreen;
	public GameObject hangedScreen;
	public GameObject marketScene;
	public GameObject welcomeScene;
	public GameObject potionSellerScene;
	public GameObject newsScene;
	
	public float fadeOutTime = 3.5f;
	public float fadeInTime = 3.5f;
	
	public enum Scene {
		SplashScreen,
		MapView,
		StarveScreen,
		HangedScene,
		MarketScene,
		WelcomeScene,
		PotionSellerScene,
		NewsScene
	}
	
	Fade fadeState;

	SpriteRenderer spriteRenderer;
	/// <summary>
	/// The Time.time value when the current fade began, set by StartFade.
	/// </summary>
	float startFadeChange;
	
	void Start() {
		spriteRenderer = GetComponent<SpriteRenderer>();
		CreateInitialObjects();
		ClearScene(false);
		SpawnScene(currentScene);
	}
	
	/// <summary>
	/// The names matter because ClearScene(true) finds these clones with GameObject.Find. The
	/// cities prefab must have at least one child, each with a City component.
	/// </summary>
	void CreateInitialObjects() {
		GameObject newCities = Instantiate(cities) as GameObject;
		newCities.name = "Cities";
		GameObject newPlayer = Instantiate(player) as GameObject;
		newPlayer.name = "Player";
		for (int i=0; i<newCities.transform.childCount; i++) {
			newCities.transform.GetChild(i).GetComponent<City>().SetPlayer(newPlayer.GetComponent<Player>());
		}
		newPlayer.GetComponent<Player>().currentCity = newCities.transform.GetChild(0);
	}
	
	void Update() {
		if(fadeState == Fade.NoFade)
		{
			spriteRenderer.renderer.enabled = false;
		}
		else if (fadeState == Fade.FadeOut) {
			if (Time.time - startFadeChange > fadeOutTime) {
				fadeState = Fade.Dark;
				spriteRenderer.color = Color.black ;
			} else {
				// With fadeOutTime 3.5, at 1.75 s into the fade the alpha is 0.5.
				spriteRenderer.color = new Color(0,0,0,(Time.time - startFadeChange) / fadeOutTime);
			}
		} else if (fadeState == Fade.FadeIn) {
			if (Time.time - startFadeChange > fadeInTime) {
				// The alpha is not reset here; the next Update hides the renderer instead.
				fadeState = Fade.NoFade;
			} else {
				spriteRenderer.color = new Color(0,0,0, 1 - (Time.time - startFadeChange) / fadeInTime);
			}
		}
	}
	
	/// <summary>
	/// Only objects tagged "Scene" are removed, so anything spawned without that tag stays. Destroy
	/// takes effect at the end of the frame.
	/// </summary>
	void ClearScene(bool cleanAll) {
		if (cleanAll) {
			Destroy(GameObject.Find("Player"));
			Destroy(GameObject.Find("Cities"));
			CreateInitialObjects();
		}
		GameObject[] sceneAnchors = GameObject.FindGameObjectsWithTag("Scene");
		foreach (GameObject anchor in sceneAnchors) {
			List<GameObject> children = new List<GameObject>() ;
			foreach (Transform child in anchor.transform)	
			{   
				children.Add(child.gameObject) ;
			}
			children.ForEach(child => Destroy(child));
			Destroy(anchor);
		}
	}
	
	/// <summary>
	/// The parameter shadows the field. A value that matches no branch spawns nothing.
	/// </summary>
	void SpawnScene(Scene currentScene) {
		if (currentScene == Scene.MapView) {
			Instantiate(mapView);
		} else if (currentScene == Scene.SplashScreen) {
			Instantiate(splashScreen);
		} else if (currentScene == Scene.StarveScreen) {
			Instantiate(starveScreen);
		} else if (currentScene == Scene.HangedScene) {
			Instantiate(hangedScreen);
		} else if (currentScene == Scene.MarketScene) {
			Instantiate(marketScene);
		} else if (currentScene == Scene.WelcomeScene) {
			Instantiate(welcomeScene);
		} else if (currentScene == Scene.PotionSellerScene) {
			Instantiate(potionSellerScene);
		} else if (currentScene == Scene.NewsScene) {
			Instantiate(newsScene);
		}
	}
	
	public void GoToScreen(Scene newSceen) {
		// A screen that is already fading out keeps the destination it was given.
		if (fadeState == Fade.FadeOut || fadeState == Fade.Dark) return;
		StartCoroutine(FadeBetweenScreens(newSceen));
	}
	
	IEnumerator FadeBetweenScreens(Scene newScene) {
		currentScene = newScene;
		fadeState = Fade.FadeOut;
		StartFade();
		yield return new WaitForSeconds(fadeOutTime);
		// Only a return to the splash screen also rebuilds Player and Cities.
		ClearScene(newScene == Scene.SplashScreen);
		SpawnScene(newScene);
		fadeState = Fade.FadeIn;
		StartFade();
		// This wait keeps the coroutine running until the fade-in ends, and Update sets NoFade.
		yield return new WaitForSeconds(fadeInTime);
	}
	
	void StartFade() {
		startFadeChange = Time.time;
		spriteRenderer.renderer.enabled = true;
	}
}
