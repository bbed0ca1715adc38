/*
 * Draws a customer as layered child sprites chosen from the sprite lists set on this component.
 * The public AddBodyPartRenderer takes a stored appearance or, given null, generates a random one
 * from these lists. It builds one child per present part and returns the appearance so the same
 * look can be redrawn later.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CustomerRenderer : MonoBehaviour {
	
	public List<Sprite> body = new List<Sprite>();
	public List<Sprite> head = new List<Sprite>();
	public List<Sprite> eyes = new List<Sprite>();
	public List<Sprite> nose = new List<Sprite>();
	public List<Sprite> mouth = new List<Sprite>();
	public List<Sprite> decor = new List<Sprite>();
	
	/// <summary>
	/// How many of the four decor slots the generator fills; slots past this stay -1.
	/// </summary>
	public int decorPieces = 0;
	
	private static readonly CustomerAppearanceGenerator APPEARANCE_GENERATOR = new CustomerAppearanceGenerator();
	
	public CustomerAppearance AddBodyPartRenderer (CustomerAppearance appearance) {
		if (appearance == null) {
			appearance = APPEARANCE_GENERATOR.GenerateAppearance(this);
		}
		// Each layer gets a lower z than the one before, from -1 for the body to -9 for the last
		// decor.
		AddBodyPartRenderer(body, "body", appearance.body, -1);
		AddBodyPartRenderer(head, "head", appearance.head, -2);
		AddBodyPartRenderer(eyes, "eyes", appearance.eyes, -3);
		AddBodyPartRenderer(nose, "nose", appearance.nose, -4);
		AddBodyPartRenderer(mouth, "mouth", appearance.mouth, -5);
		AddBodyPartRenderer(decor, "decor 1", appearance.decor[0], -6);
		AddBodyPartRenderer(decor, "decor 2", appearance.decor[1], -7);
		AddBodyPartRenderer(decor, "decor 3", appearance.decor[2], -8);
		AddBodyPartRenderer(decor, "decor 4", appearance.decor[3], -9);
		return appearance;
	}
	
	private void AddBodyPartRenderer (List<Sprite> spriteList, String name, int index, int zPos) {
		// An index of -1 means the part is absent, so no child is created.
		if (index > -1) {
			GameObject child = new GameObject();
			child.transform.parent = gameObject.transform;
			child.name = name;
			Vector3 pos = child.transform.position;
			pos.z = zPos;
			child.transform.position = pos;
			child.AddComponent<SpriteRenderer>().sprite = spriteList[index];
		}	
	}
	
}
