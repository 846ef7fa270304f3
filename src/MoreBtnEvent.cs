/*
 * On a button-style click it only checks whether PRIDALIN input is enabled, and does nothing else.
 */
using UnityEngine;
using PRIDALIN;
public class MoreBtnEvent : MonoBehaviour {

	void OnMouseUpAsButton () {
		if(!InputX.enabled)
			return;
	}
}
