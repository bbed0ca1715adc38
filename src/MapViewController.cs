/*
 * At start, sets the custom cursor with its hotspot at the texture's centre, and throws if no
 * texture was assigned.
 */
using UnityEngine;
using System;

public class MapViewController : MonoBehaviour {
	
	public Texture2D cursorTexture;
	
	void Start () {
		if (!cursorTexture) {
			throw new Exception("You need to set the cursor texture!");
		}
		Cursor.SetCursor(cursorTexture, new Vector2(cursorTexture.width/2, cursorTexture.height/2), CursorMode.Auto);
	}
	
	void Update () {
	}
}
