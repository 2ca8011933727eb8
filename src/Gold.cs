using UnityEngine;

/// <summary>
/// Floats up at one unit per second and destroys itself after 0.4 s, rising about 0.4 units.
/// </summary>
public class Gold : MonoBehaviour {

	private float timefloat;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		timefloat += Time.deltaTime;

		transform.Translate (Vector3.up * 1f * Time.deltaTime);

		if (timefloat >= 0.4f) {
		
			Destroy (gameObject);
		}

	}
}
