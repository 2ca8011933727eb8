/*
 * Moves the camera along z according to Intnum. A value of 1 slides it forward with the Animator
 * off until local z reaches -4.5. A value of 2 slides it back to the starting z and re-enables the
 * Animator, and 0 leaves it idle.
 */
using UnityEngine;

public class StartCamera : MonoBehaviour {

	public int Intnum;

	private Vector3 StartPosition;

	// Use this for initialization
	void Start ()
	{
	    StartPosition = transform.localPosition;

	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (Input.GetKeyDown (KeyCode.Space)) {

			Intnum = 1;

		} else if (Input.GetKeyDown (KeyCode.A)) {

			Intnum = 2;

		}


		if(Intnum == 1)
		{
			transform.GetComponent<Animator>().enabled = false;
			// Steps 0.1 per frame, not scaled by deltaTime, so the slide speed follows the frame
			// rate.
			transform.position += new Vector3 (0, 0, 0.1f);
			if(transform.localPosition.z >= -4.5f)
			{
				Intnum = 0;
			}
		}
		else if(Intnum == 2)
		{
			transform.position -= new Vector3 (0, 0, 0.1f);
			if (transform.localPosition.z <= StartPosition.z) {
				Intnum = 0;
				transform.GetComponent<Animator>().enabled = true;
			}
		}
	}

}
