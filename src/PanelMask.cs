using UnityEngine;

public class PanelMask : MonoBehaviour {

	public Transform spritemask;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Replays the mask fade from the start each time the object becomes active.
	/// </summary>
	public void OnEnable()
	{
		spritemask.GetComponent<TweenAlpha> ().ResetToBeginning ();
		spritemask.GetComponent<TweenAlpha> ().PlayForward ();


	}
}
