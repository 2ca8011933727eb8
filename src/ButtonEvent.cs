using UnityEngine;

/// <summary>
/// Empty behaviour; it holds no state and does nothing each frame.
/// </summary>
public class ButtonEvent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	}
