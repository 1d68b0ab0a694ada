/*
 * Sets the shared glove material's texture from the team name in the saved comma-separated string.
 * It then removes only this component, one second later.
 */
using UnityEngine;

public class glovesChangeTexture : MonoBehaviour {

	public Material mat;
	public Texture[] texs;

	void Start () {
		// The string needs at least two fields, because field 1 holds the country name.
		string[] stumpitString = PlayerPrefs.GetString ("stumpitString").Split(',');
		changeGlovesTexture(stumpitString[1]);
		Destroy (this, 1);

	}
	
	/// <summary>
	/// The first name found in the text wins, and no match leaves the texture unchanged. Slots
	/// don't follow check order: India uses 2, Australia 0.
	/// </summary>
	void changeGlovesTexture(string countryName) {
		if (countryName.Contains ("India")) {
						
				mat.mainTexture = texs[2];
				
				
		} else if (countryName.Contains ("Australia")) {
			
			mat.mainTexture = texs[0];	
			
			
		} else if (countryName.Contains ("England")) {
			
			mat.mainTexture = texs[1];	
			
			
		} else if (countryName.Contains ("New Zealand")) {
			
			mat.mainTexture = texs[3];	
			
			
		} else if (countryName.Contains ("Pakistan")) {
			
			mat.mainTexture = texs[4];	
			
		} else if (countryName.Contains ("South Africa")) {
			
			mat.mainTexture = texs[5];	
			
		} else if (countryName.Contains ("Sri Lanka")) {
			
			mat.mainTexture = texs[6];	
			
		} else if (countryName.Contains ("West indies")) {
	
			mat.mainTexture = texs[7];	
		}
	}
}
