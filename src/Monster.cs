/*
 * While enabled, any touch that picks an object destroys that object, then spawns the enemy prefab
 * at a random x along the top screen edge, two near-clip distances in front of the main camera.
 */
using UnityEngine;

public class Monster : MonoBehaviour {
	public GameObject enemy;

	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
	}

	void OnDisable(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	void On_TouchStart(Gesture gesture){
		if(gesture.pickObject != null){
			Destroy(gesture.pickObject);
			CreateMonster();
		}
	}

	void CreateMonster(){
		if(enemy!= null){
			Instantiate(enemy, Camera.main.ScreenToWorldPoint(new Vector3(Random.Range(0, Screen.width),
			                                                              Screen.height, Camera.main.nearClipPlane * 2)), Quaternion.identity);
		}
	}
	
	

}
