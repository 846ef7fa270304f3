/*
 * Draws the bow string as a two-point line, 0.01 wide, from Point1 to the arrow, updated every
 * frame so it follows the arrow; in the editor a small red cube marks Point1.
 */
using UnityEngine;


public class LineRendere_script : MonoBehaviour {

	public LineRenderer Bow_string;
	public Transform Point1;
	public Transform arrow;
	public MultiTouch MT;

	void OnEnable () {

		Bow_string = gameObject.GetComponent<LineRenderer>();
		Bow_string.SetVertexCount (2);
		Bow_string.SetWidth(.01f,.01f);
	}
	
	// Update is called once per frame
	void Update () {

		Bow_string.SetPosition (0, Point1.position);
		Bow_string.SetPosition (1, arrow.position);
	}

	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawCube (Point1.position, new Vector3 (.05f, .05f, .05f));
	}
}
