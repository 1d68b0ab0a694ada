// A stand-in for iTween's visual editor component (iTweenEvent): Stump It only declares a field of this type.
using UnityEngine;

public class iTweenEvent : MonoBehaviour {
}
