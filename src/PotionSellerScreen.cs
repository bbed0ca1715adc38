using UnityEngine;

/// <summary>
/// The continue button texture is assigned in the inspector.
/// </summary>
public class PotionSellerScreen : MonoBehaviour {

	public Texture continueButtonTexture;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
