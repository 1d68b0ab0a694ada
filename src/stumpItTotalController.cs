using UnityEngine;

/// <summary>
/// Holds scene references set in the Inspector; Start and Update do nothing.
/// </summary>
public class stumpItTotalController:MonoBehaviour {
    public GameObject ballObject;
    public GameObject playerObject;
    public GameObject bowlerObject;
    public GameObject gloves;
    public battingPower nextBall;
    public bowler bowlerScript;

    // Use this for initialization
    void Start() {
    }
    // Update is called once per frame
    void Update() {

    }
}
