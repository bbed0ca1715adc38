/*
 * Sprite indices for one customer's look; a decor slot of -1 draws nothing.
 */
using UnityEngine;

public class CustomerAppearance {
	
	public int body;
	public int head;
	public int mouth;
	public int nose;
	public int eyes;
	
	public int[] decor = new int[]{ -1, -1, -1, -1 };
	
}
