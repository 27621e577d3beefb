/*
 * Blacks out the ambient light for spellDuration seconds, then restores the saved colour, clears
 * StatesCS.zeusattacking and destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class zeuspower : MonoBehaviour {


	public float spellDuration;
	private Color c=new Color();
	// Use this for initialization
	void Start () {
		
		c = RenderSettings.ambientLight;
		RenderSettings.ambientLight = Color.black;

		StartCoroutine(delay());
	}
	
	IEnumerator delay () {
		yield return new WaitForSeconds(spellDuration);
		RenderSettings.ambientLight =c;
		StatesCS.zeusattacking = false;
		Destroy (gameObject);
	}
}
