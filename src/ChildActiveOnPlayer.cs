/*
 * Shows the first child while a collider named Player is inside this trigger and hides it when it
 * leaves.
 */
using UnityEngine;

public class ChildActiveOnPlayer : MonoBehaviour {

	void OnTriggerEnter(Collider c){
		if(c.name=="Player"){
			transform.GetChild(0).gameObject.SetActive(true);
			print("player in");
		}
	}
	
	void OnTriggerExit(Collider c){
		if(c.name=="Player"){
			transform.GetChild(0).gameObject.SetActive(false);
			print("player out");
		}
	}
}
