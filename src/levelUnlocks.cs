/*
 * Each tile starts locked, with the lock texture and the name "locked". It is restored only when
 * the newline-separated record under targetLevelName has more than unlockValue entries.
 */
using UnityEngine;

public class levelUnlocks : MonoBehaviour 
{
	public string orginalName;
	public string changedName;
	public string targetLevelName = string.Empty;
	public int unlockValue = 23;
	public Texture changeTexture;
	private Texture originalTexture;
	public string[] array;
	public iTweenEvent eventScript;
	private float height = Random.Range (0,10)*30;
	void Start () 
	{
		orginalName = gameObject.name;
		changedName = "locked";
		originalTexture = renderer.material.mainTexture;
		renderer.material.mainTexture = changeTexture;
		gameObject.name = changedName;
		string storedData = PlayerPrefs.GetString(targetLevelName);
		if (storedData != null)
		{
			array = storedData.Split('\n');
			Debug.Log ("lenght us "+array.Length+"name is "+gameObject.name);
			// Each save adds a line ending in "\n", so k saved results split into k+1 entries; the
			// default of 23 needs 23 results.
			if (array.Length > unlockValue)
				
			{
				gameObject.name = orginalName;
				renderer.material.mainTexture = originalTexture;
			}
		}
		height = 2;
	}

	void OnGUIs()
	{
		GUI.Label (new Rect(0,height,400,40),array.Length+"name is "+orginalName);
	}



}
