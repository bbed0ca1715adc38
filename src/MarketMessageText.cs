/*
 * Lets other code set the TextMesh text; SetText needs Start to have cached the TextMesh first.
 */
using UnityEngine;

[RequireComponent(typeof(TextMesh))]
public class MarketMessageText : MonoBehaviour {
	
	private TextMesh textMesh;
	
	void Start () {
		textMesh = GetComponent<TextMesh>();
	}
	
	void Update () {
	}
	
	public void SetText(string text) {
		textMesh.text = text;
	}
}
