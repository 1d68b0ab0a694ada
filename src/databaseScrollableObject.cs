/*
 * Shows one match entry. DataScorllobjectCreator names each instance after a comma-separated match
 * line, may set isCompletedLevel and then calls changeParameters. changeParameters shows
 * meshRender2 only for completed entries, sets the two flag materials from fields 0 and 1, and
 * writes balls, wickets and runs text from fields 2 to 4.
 */
using UnityEngine;

public class databaseScrollableObject : MonoBehaviour {

	public MeshRenderer meshRender1;
	public MeshRenderer meshRender2;
	 
	
	public  bool isCompletedLevel = false;
	
	
	public float factorSpeed;
	public float verticalSpeed;
	
	public TextMesh ballsText,wicketsText,RunsText;
	
	 
	
	bool isClick;
	
	public Renderer flagLeft ;
	public Renderer flagRigh ;
	
	public Material[] flags;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Requires the object's name to have at least five comma-separated fields.
	/// </summary>
	public void changeParameters()
	{
		 meshRender2.enabled =isCompletedLevel;
		
		string [] words =gameObject.name.Split (","[0]);
		
		changeFlag(words [0],flagLeft);
		
		changeFlag(words [1] ,flagRigh);
		
		
		
		
		ballsText.text = words [2] +"  balls";
		wicketsText.text = words [3]+" wickets";
		RunsText.text = words [4]+"  Runs";
		
		
	}
	
	void Updatess()
	{
	 
		
	}
	
	/// <summary>
	/// The first name that matches as a substring wins, and matching is case-sensitive. An
	/// unmatched name leaves the renderer's material as it was, unlike getCountryId, which falls
	/// back to 0.
	/// </summary>
	void changeFlag(string countryName , Renderer r)
	{
		
		
	if (countryName.Contains ("India")) {
				r.material =   flags[2];
				
			} else if (countryName.Contains ("Australia")) {
				r.material =   flags[0];
		} else if (countryName.Contains ("England")) {
				r.material =   flags[1];
			}
		else if (countryName.Contains ("New Zealand")) {
				r.material =   flags[3];
		}
		else if (countryName.Contains ("Pakistan")) {
				r.material =   flags[4];
				}
		else if (countryName.Contains ("South Africa")) {
				r.material =   flags[5];
		}
		else if (countryName.Contains ("Sri Lanka")) {
				r.material =   flags[6];
				}
		else if (countryName.Contains ("West indies")) {
				r.material =   flags[7];
	    }
		
	}
}
