using UnityEngine;

public class Bullet : MonoBehaviour {

	float startTime;

	// Use this for initialization
	void Start () {
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {
		// Expiry uses unscaled time, so a zero timeScale stops motion but not destruction.
		if(Time.realtimeSinceStartup - startTime < 2){
			transform.Translate(new Vector3(0,0,1)*0.8f*Time.deltaTime);
		}else{
			Destroy(gameObject);
		}
	}
}
