/*
 * Stores the Player-tagged object in a static field and turns this object to face it around the
 * vertical axis only.
 */
using UnityEngine;

public class TargetSocle : MonoBehaviour {
		public static GameObject target;
		int hit;
		void Start() {
			target = GameObject.FindWithTag ("Player");
		}

	void  Update() {
		transform.LookAt(target.transform);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

	}


}
