/*
 * Sets the ambient light to colorToSet for spellDuration seconds, then restores c, clears
 * StatesCS.zeusattacking and destroys its own object; unless colorsetbyme is set, c is first taken
 * from the current ambient light.
 */
using UnityEngine;
using System.Collections;

public class villainzeuspower : MonoBehaviour {


	public float spellDuration;
	public Color c=new Color();
	public bool colorsetbyme = false;
	public Color colorToSet=Color.black;
	// Use this for initialization
	void Start () {
		if (!colorsetbyme) {
			c = RenderSettings.ambientLight;
		}
		RenderSettings.ambientLight = colorToSet;

		StartCoroutine(delay());
	}
	
	IEnumerator delay () {
		yield return new WaitForSeconds(spellDuration);
		RenderSettings.ambientLight =c;
		StatesCS.zeusattacking = false;
		Destroy (gameObject);
	}
}
