/*
 * When the mouse enters, plays the open clip, then the close clip 1.75 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class animation : MonoBehaviour {

	public virtual IEnumerator OnMouseEnter () {			
		GetComponent<Animation>().Play("open");
		yield return new WaitForSeconds(1.75f);
		GetComponent<Animation>().Play("close");

	}
	
}
