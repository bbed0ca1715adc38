/*
 * Shows the player's date on three child text meshes named Month, Day and Year, rewriting them
 * only on frames where the date differs from the last one shown.
 */
using System;
using UnityEngine;
using System.Globalization;

public class Calender : MonoBehaviour
{
	private Player player;

	private TextMesh monthTextMesh;
	private TextMesh dayTextMesh;
	private TextMesh yearTextMesh;

	private DateTime lastDate;

	void Start ()
	{
		foreach(TextMesh textMesh in gameObject.GetComponentsInChildren<TextMesh>()) {
			if (textMesh.name == "Month") {
				monthTextMesh = textMesh;
			}
			else if (textMesh.name == "Day") {
				dayTextMesh = textMesh;
			}
			else if (textMesh.name == "Year") {
				yearTextMesh = textMesh;
			}
		}

		player = GameObject.Find("Player").GetComponent<Player>();
	}

	void Update () {
		if(lastDate != player.Date) {
			lastDate = player.Date;
			// The fixed en-US culture keeps the month abbreviation English on any system; month 1
			// and day 5 show as JAN and 05, with a four-digit year.
			CultureInfo ci = new CultureInfo("en-US");
			monthTextMesh.text = lastDate.ToString("MMM", ci).ToUpper();
			dayTextMesh.text = lastDate.ToString("dd", ci);
			yearTextMesh.text = lastDate.ToString("yyyy", ci);
		}
	}
}
