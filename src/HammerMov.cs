/*
 * Swings the object about its Z axis in a sine wave each frame while keeping its current X and Y
 * rotation.
 */
using UnityEngine;

public class HammerMov : MonoBehaviour {

	public int Speed;
	public int Amplitude; 


	void Start () {
		
	}
	
	void Update () {
		
		// Amplitude is the peak angle in degrees. The period is 2π/Speed seconds, about 3.14 s for
		// Speed 2.
		float ZRotation = Amplitude * Mathf.Sin (Time.time*Speed);

		Quaternion newRotation = Quaternion.Euler(transform.rotation.eulerAngles.x,transform.rotation.eulerAngles.y,ZRotation);


		transform.rotation = newRotation;
			
	}

	public void OnCollisionEnter(Collision C){
		if (C.gameObject.tag == "Player" && CheckPointsTrigger.CheckPoints >= 1) {

		}
	}
}
