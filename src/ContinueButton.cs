/*
 * A clickable sprite button: hovering, pressing and leaving swap among three sprites, and a click
 * completed over the button opens the scene chosen by downAction. The required BoxCollider2D is
 * what receives these mouse events.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
[RequireComponent (typeof (BoxCollider2D))]
public class ContinueButton : MonoBehaviour {
	
	public enum DownAction {
		GoToMarketScene,
		GoToWorldScene,
		GoToPotionScene
	};

	public Sprite normalTexture;
	public Sprite hoverTexture;
	public Sprite downTexture;
	
	public DownAction downAction;

	private SpriteRenderer spriteRenderer;
	private SceneSelector sceneSelector;

	void Start () {
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// OnMouseUpAsButton fires only when the button is released over the same collider it was
	/// pressed on; GoToWorldScene maps to MapView.
	/// </summary>
	void OnMouseUpAsButton() {
		if (downAction == DownAction.GoToMarketScene) {
			sceneSelector.GoToScreen(SceneSelector.Scene.MarketScene);
		}
		else if(downAction == DownAction.GoToWorldScene) {
			sceneSelector.GoToScreen(SceneSelector.Scene.MapView);
		}
		else if(downAction == DownAction.GoToPotionScene) {
			sceneSelector.GoToScreen(SceneSelector.Scene.PotionSellerScene);
		}
	}
	
	void OnMouseExit() {
		spriteRenderer.sprite = normalTexture;
	}
	
	void OnMouseEnter() {
		spriteRenderer.sprite = hoverTexture;
	}
	
	void OnMouseDown() {
		spriteRenderer.sprite = downTexture;
	}
}
