/*
 * Gives its renderer a random stadium texture and moves both grass materials to the next texture
 * each time it runs, keeping a counter in PlayerPrefs; it then removes itself.
 */
using UnityEngine;

public class changeStadiumTextures : MonoBehaviour {

	public Texture[] stadiumTextures ;
	
	public Texture[] grass;
	 
	int index;
	
	public Material mat;
	
public Texture[] grass2;
	
	
	
	public Material mat2;
	
	void Start()
	{
		index = PlayerPrefs.GetInt ("index");
		
		// Wraps the counter based on the length of grass; for example, with three textures a saved
		// 3 becomes 0. grass2 needs at least as many entries.
		if (index > grass.Length - 1) {
			
			index = 0;
			
		}
		
		renderer.material.mainTexture = stadiumTextures [Random.Range (0, stadiumTextures.Length)];
		
		
		
		mat.mainTexture = grass[index]; 
		mat2.mainTexture = grass2[index];
		index ++;
		
		PlayerPrefs.SetInt ("index", index);
		
		// Removes only this component; the GameObject stays.
		Destroy (this);
	}
}
