/*
 * Loops a randomly picked idle clip on every child Animation, each from a random start time.
 */
using UnityEngine;

public class Bear : MonoBehaviour {
	 
	string[] names = new string[]{"idle1_", "idle2_"};

	void Start () {
		foreach(Animation animation in gameObject.GetComponentsInChildren<Animation>()){
			var n = names[Random.Range(0, names.Length)];
			animation.wrapMode = WrapMode.Loop;
			animation.CrossFade(n);
			// Random 0–3 second offset keeps copies out of sync.
			animation[n].time = Random.Range(0.0f, 3.0f);
		}
	}
}
