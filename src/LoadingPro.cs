/*
 * Fades an image, and text if one is assigned, whenever enabled. FadeType "in" fades from 0 to 1.
 * Any other value fades from 1 to 0, then deactivates the object.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class LoadingPro : MonoBehaviour {
	public Image img;
	public Image LoadingImageFill;
	public Text txt;
	public string FadeType;

	void Awake(){
		gameObject.SetActive (true);
		print ("AwakeCalled");
			
	}


	void OnEnable(){
		if (FadeType == "in") {
			iTween.ValueTo (gameObject, iTween.Hash ("to",1, "from", 0, "time", 1, "onupdate", "AlphaFade")); 
				

		}
		else
		{
			iTween.ValueTo (gameObject, iTween.Hash ("to",0, "from", 1, "time", 1, "onupdate", "AlphaFade")); 
			// The 1.5 s wait outlasts the one-second tween, so the fade finishes before the object
			// deactivates.
			Invoke ("DisableThis", 1.5f);

		}

		



	}

	void AlphaFade(float val){
		Color c = img.color;
		c.a = val;
		img.color = c;
		// Unity's bool conversion skips the text when none is assigned.
		if (txt) {
			
			Color c1 = txt.color;
			c1.a = val;
			txt.color = c1;
		}
	}


	void DisableThis(){
		gameObject.SetActive (false);
	}
}
