/*
 * Unity component whose trigger-enter callback receives the entering collider and takes no action.
 */
using UnityEngine;

public class GlueScript : MonoBehaviour
{
	void   OnTriggerEnter (Collider hit){
	}
}
