/*
 * Logs an error whenever a collider tagged AI enters this trigger.
 */
using UnityEngine;

public class AIDestinationTouch : MonoBehaviour {

	void OnTriggerEnter (Collider col) {

		if(col.gameObject.tag == "AI")
		{
			Debug.LogError ("CanDestroy");
		}

	}
	
}
