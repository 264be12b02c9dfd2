using UnityEngine;

// Sits on the goods; the scene sets where they go when the train reaches the station.
public class Goodstransfer : MonoBehaviour {

	public static Goodstransfer mee;
	public Vector3 goodsposition;

	void Awake(){
		mee = this;
	}

	public void Moveposition(){
		transform.position = goodsposition;
		print ("Goods moved");
	}
}
