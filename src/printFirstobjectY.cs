/*
 * Each frame, sets DataScorllobjectCreator's upward-stop flag while this object's y is above 1.79
 * times databaseLength, and sets its downward-stop flag while y is below 1.6. lastY and isChanged
 * are only initialised here.
 */
using UnityEngine;

public class printFirstobjectY:MonoBehaviour {
    private float lastY;
    private float lastYTime;

    public static bool isChanged = true;
    void Start() {
        isChanged = false;
        lastY = this.transform.position.y;
    }

    // Update is called once per frame
    void Update() {
        if(this.transform.position.y > DataScorllobjectCreator.databaseLength*1.79f) {
            DataScorllobjectCreator.stopMovementUpWards = true;
        }
        else {
            DataScorllobjectCreator.stopMovementUpWards = false;
        }
        if(this.transform.position.y < 1.6f) {
            DataScorllobjectCreator.stopMovementDownWards = true;
        }

        else {
            DataScorllobjectCreator.stopMovementDownWards = false;
        }


    }
}
