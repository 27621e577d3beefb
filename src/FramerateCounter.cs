/*
 * Shows a frames-per-second figure in a UI Text by counting frames over a refresh window and
 * writing the latest average every frame.
 */
using UnityEngine.UI;
using UnityEngine;

[System.Serializable]
public class FramerateCounter : MonoBehaviour {

	public int m_frameCounter;
	public float m_timeCounter;
	public float m_lastFramerate;
	public  float m_refreshTime;


	public string apiv;
	public Text o;
	
	
	
	public virtual void Start () {
	
	m_frameCounter = 0;
	m_timeCounter = 0.0f;
	m_lastFramerate = 0.0f;
	m_refreshTime = 0.5f; // Actualiza el valor cada 0.5 segundos
	
	}
	
	public virtual void  Update () {
		if (m_timeCounter < m_refreshTime) {
			m_timeCounter += Time.deltaTime;
			m_frameCounter++;
		} else {
			// Averages frames over elapsed seconds, so 30 frames across 0.5 seconds gives 60.
			m_lastFramerate = m_frameCounter / m_timeCounter;
			m_frameCounter = 0;
			m_timeCounter = 0.0f;
		}
		
		
		o.text = "" + m_lastFramerate;
		

}
}
