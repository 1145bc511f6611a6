/*
 * When a collider tagged Player enters, shows level complete and hides the main player's third
 * child object.
 */
using UnityEngine;

public class CompleteTrigger : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

	private void OnTriggerEnter(Collider Coll)
	{
		if (Coll.gameObject.tag == "Player") {
			UIChecker.obj.ShowLevelComplete();
			VehicleSelector.instance.mainplayer.transform.GetChild(2).gameObject.SetActive(false);
		}
	}
}
