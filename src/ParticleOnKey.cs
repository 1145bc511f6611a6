/*
 * Starts the assigned particle system on the frame the A key is pressed.
 */
using UnityEngine;

public class ParticleOnKey : MonoBehaviour
{
	public ParticleSystem Pa;
	void Start () {
		
	}
	void Update () {
		if(Input.GetKeyDown(KeyCode.A))
		{
			Pa.Play();
			
		}
	}
}
