/*
 * Holds a private IdealScreenWeight of 2000 and an empty Start, so it does nothing at runtime.
 */
using UnityEngine;

public class TextMeshPatcherForAllScreens : MonoBehaviour {


	float IdealScreenWeight = 2000;

	void Start () {
	}
	

}
