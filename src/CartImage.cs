/*
 * Each frame snaps this object to the player's position at z = -2, plus offset.
 */
using UnityEngine;

public class CartImage : MonoBehaviour {
	
	private Player player;
	
	public Vector3 offset;
	
	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
	}
	
	void Update () {
		Vector3 v = player.transform.position;
		v.z = -2;
		transform.position = v + offset;
	}
}
