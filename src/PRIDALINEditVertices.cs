/*
 * Empty component: attaching it adds no fields and no behaviour.
 */
using UnityEngine;

public class PRIDALINEditVertices : MonoBehaviour {
	
}
