/*
 * Shows one of the current city's potions on a bottle sprite chosen by the potion's bottle index.
 * With buyOnClick set, the bottle sits greyed, brightens and names the potion in the seller header
 * on hover, and buys on click; otherwise only Highlight and Unhighlight change it, as MarketScene
 * does.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class PotionBottle : MonoBehaviour {
	
	public bool buyOnClick;
	public int itemIndex;
	public Sprite[] sprites;
	
	private SpriteRenderer spriteRenderer;
	
	private Player player;
	private Potion currentPotion;
	private TextMesh potionSellerHeader;
	
	private Color highlightColor = Color.white;
	private Color normalColor = new Color(0.6f, 0.6f, 0.6f, 1f);
	
	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
		
		spriteRenderer = (SpriteRenderer) GetComponent("SpriteRenderer");

		currentPotion = player.currentCity.GetComponent<City>().potions[itemIndex];
		spriteRenderer.sprite = sprites[currentPotion.bottle];

		if(buyOnClick) {
			spriteRenderer.color = normalColor;
		}
		
		// The GameObject takes the potion's name.
		name = currentPotion.name;
		
		// Start needs an object named PotionSellerHeader with a TextMesh, whether or not
		// buyOnClick is set.
		potionSellerHeader = GameObject.Find("PotionSellerHeader").GetComponent<TextMesh>();
	}
		
	void Update () {

	}

	void OnMouseUpAsButton() {
		if(buyOnClick) {
			// Player.BuyPotion returns false when cash does not exceed the price, and then a
			// too-expensive phrase shows instead.
			if(player.BuyPotion(itemIndex)) {
				setPotionSellerText(true);
			}
			else {
				potionSellerHeader.text = PotionSellerPhrases.GetRandomTooExpensivePhrase();
			}
		}
	}
	
	void OnMouseExit() {
		if(buyOnClick) {
			setPotionSellerText(false);
			Unhighlight();
		}
	}
	
	void OnMouseEnter() {
		if(buyOnClick) {
			setPotionSellerText(true);
			Highlight();
		}
	}

	public void Highlight() {
		spriteRenderer.color = highlightColor;
	}

	public void Unhighlight() {
		spriteRenderer.color = normalColor;
	}
	
	private void setPotionSellerText(bool currentlySelected) {
		if(currentlySelected) {
			potionSellerHeader.text = string.Format(PotionSellerPhrases.GetRandomSelectedPhrase(), currentPotion.name, currentPotion.price);
		}
		else {
			potionSellerHeader.text = PotionSellerPhrases.GetRandomNoneSelectedPhrase();
		}
	}
}
