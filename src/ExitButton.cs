/*
 * Loads the StartMenu level when any EasyButton is released, listening only while this component
 * is enabled.
 */
using UnityEngine;
public class ExitButton:MonoBehaviour{

	// Subscribe to events
	void OnEnable(){
		EasyButton.On_ButtonUp += On_ButtonUp;
	}
	// Unsubscribe
	void OnDisable(){
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	// Unsubscribe
	void OnDestroy(){
		EasyButton.On_ButtonUp -= On_ButtonUp;
	}
	
	void On_ButtonUp (string buttonName ){
		Application.LoadLevel("StartMenu");
	}
}
