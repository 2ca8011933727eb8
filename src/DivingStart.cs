/*
 * SceneEvent shows OBGmanager[12], raises the shadow distance and fades in its SpriteMask. Via
 * Invoke, SceneStartEvent runs 0.2 s later: it activates the play objects, sets the player's
 * isDead so PlayerFlay starts moving, places the player at height 90, hides OBGmanager[1] and
 * disables this component.
 */
using UnityEngine;

public class DivingStart : MonoBehaviour {
	float x;
	void Start(){
		
	}
	void Update(){
	
	}

	void SceneEvent(){
		Vecter3Position.Instance.OBGmanager [12].gameObject.SetActive (true);
		QualitySettings.shadowDistance = 770;
		Vecter3Position.Instance.OBGmanager [12].transform.Find ("SpriteMask").GetComponent<TweenAlpha> ().PlayForward ();
		Invoke	("SceneStartEvent",0.2f);
	} 
	void SceneStartEvent(){
		Vecter3Position.Instance.OBGmanager [2].gameObject.SetActive (true);
		Vecter3Position.Instance.OBGmanager [0].transform.Find ("Camera").gameObject.SetActive (true);
		Vecter3Position.Instance.OBGmanager [0].GetComponent<PlayerFlay> ().isDead = true;
		Vecter3Position.Instance.OBGmanager [0].position = new Vector3 (0.0f, 90f, 0.0f);
		Vecter3Position.Instance.OBGmanager [1].gameObject.SetActive (false);
		transform.GetComponent<DivingStart> ().enabled = false;
	}


}
