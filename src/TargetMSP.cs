/*
 * Raises the target upright while the player is within 10 units and it has at most 5 hits, and
 * otherwise lays it flat; moving 10 or more units away resets the hit count.
 */
using UnityEngine;

public class TargetMSP : MonoBehaviour {

	public int hit;
	
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (transform.position, TargetSocle.target.transform.position);
		if (distance < 10f && hit <= 5) {
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(0, 0, 0), 0.3f);
		}else if(distance >= 10f){
						transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (-90, 0, 0), 0.5f);
						hit = 0;
				} else if(hit > 5 && distance < 10f){
			transform.localRotation = Quaternion.Slerp (transform.localRotation, Quaternion.Euler (-90, 0, 0), 0.5f);
		}
	}

	/// <summary>
	/// Each call adds one hit whatever PowerofWeapon is, so the sixth hit lays the target down.
	/// </summary>
	public void Hit(int PowerofWeapon){
			hit++;
	}
}
