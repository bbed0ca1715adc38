/*
 * Shows a welcome card for the city the player is in, chosen by the city object's name, and moves
 * to the news scene once the fade-in plus two seconds has passed.
 */
using System.Collections;

using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class WelcomeScreen : MonoBehaviour {
	
	public Sprite owstinSprite;
	public Sprite wackoSprite;
	public Sprite dollazSprite;
	public Sprite bluntsvilleSprite;
	public Sprite shmorkmanSprite;
	public Sprite murshellSprite;
	public Sprite housetownSprite;

	private SceneSelector sceneSelector;
	private SpriteRenderer spriteRenderer;

	void Start () {
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();
		spriteRenderer = (SpriteRenderer) GetComponent("SpriteRenderer");
		
		// Player is found by object name and must exist in this scene.
		Player player = GameObject.Find("Player").GetComponent<Player>();
		Sprite image;

		// Names must match exactly, case included; any city name not listed falls through to
		// housetownSprite.
		if(player.currentCity.name == "Owstin") {
			image = owstinSprite;
		}
		else if(player.currentCity.name == "Wacko") {
			image = wackoSprite;
		}
		else if(player.currentCity.name == "Dollaz") {
			image = dollazSprite;
		}
		else if(player.currentCity.name == "Bluntsville") {
			image = bluntsvilleSprite;
		}
		else if(player.currentCity.name == "Shmorkman") {
			image = shmorkmanSprite;
		}
		else if(player.currentCity.name == "Murshell") {
			image = murshellSprite;
		}
		else {
			image = housetownSprite;
		}

		spriteRenderer.sprite = image;

		StartCoroutine(WaitForTimeout());
	}

	/// <summary>
	/// Shows the city card for two seconds once the fade in ends, then opens the news.
	/// </summary>
	private IEnumerator WaitForTimeout() {
		yield return new WaitForSeconds(sceneSelector.fadeInTime + 2);
		
		sceneSelector.GoToScreen(SceneSelector.Scene.NewsScene);
	}
}
