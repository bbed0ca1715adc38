/*
 * Each frame shows the player's cash with two decimals (12.5 as "12.50") on moneyValue's TextMesh.
 */
using UnityEngine;

public class ScoreCard : MonoBehaviour {

	public GameObject moneyValue;
	
	private TextMesh moneyTextMesh;
	private Player player;
	
	void Start () {
		moneyTextMesh = moneyValue.GetComponent<TextMesh>();
		player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	void Update () {
		moneyTextMesh.text = string.Format("{0:0.00}", player.GetCash());
	}
}
