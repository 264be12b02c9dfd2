using UnityEngine;

public class tweenTexture : MonoBehaviour {

	public static tweenTexture mee;

	void Awake(){
		mee = this;
	}

	// Brings in the level-1 hints that Leveltarget's taps put away, beside its speed lever hint.
	public void Fistlevel(){
		iTween.FadeTo(GameObject.Find("Finger"),iTween.Hash("alpha",0.5,"time",0.5,"delay",4,"easeType","easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Brake"),iTween.Hash("alpha",0.5,"time",0.5,"delay",4,"easeType","easeOutExpo"));
		iTween.FadeTo(GameObject.Find("Finger1"),iTween.Hash("alpha",0.5,"time",0.5,"delay",4,"easeType","easeOutExpo"));
	}
}
