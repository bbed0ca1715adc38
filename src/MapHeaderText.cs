/*
 * Each frame rewrites the header from Player.HoverCity: a notice when it is the current city, a
 * travel estimate for any other city, or a prompt when nothing is hovered.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class MapHeaderText : MonoBehaviour {
	
	private TextMesh textMesh;
	private Player player;
	
	void Start () {
		textMesh = GetComponent<TextMesh>();
		player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	void Update () {
		City city = player.HoverCity;
		if (city) {
			if (city.transform == player.currentCity) {
				textMesh.text = "You're already here, silly!";
			} else {
				// Variance is off so the shown day count stays steady from frame to frame.
				textMesh.text = string.Format("It will take about {0} days to get to {1}", city.GetTravelTime(player.currentCity, false), city.GetName());
			}
		} else {
			textMesh.text = "Where to, boss?";
		}
	}
}
