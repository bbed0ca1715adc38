/*
 * Rewrites its text every frame with how many potions the player holds in slot itemIndex, so it
 * follows buys and sales.
 */
using UnityEngine;

[RequireComponent (typeof (TextMesh))]
public class NumberOwnedTag : MonoBehaviour {

	public int itemIndex;

	private Player player;
	private TextMesh textMesh;

	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
		textMesh = GetComponent<TextMesh>();
	}
	
	void Update () {
		textMesh.text = string.Empty + player.GetPotionCount(itemIndex);
	}
}
