/*
 * Builds the floor from randomly chosen prefabs, each turned by a random multiple of 90° about Y.
 * The floor is laid out in two columns. Start clears any existing children and lays six tiles,
 * which is three rows. Each later InitEvent call appends one tile. Tiles alternate between x =
 * -125 and x = 125, and z moves on by 250 after every pair. PlayerFlay.BGCreate calls InitEvent
 * twice per row it crosses, so each call there adds a full row.
 */
using UnityEngine;


public class BGCreate : MonoBehaviour {

	GameObject BG;
	public GameObject[] BGPrefab;
	int BGPanel;
	public int IntPosition;

	int prefabNum;
	 int intRotate;

	void Start () {
		GetComponent<CreateBorder> ().Istrue = false;
		Transform _parent = transform;
		IntPosition = 0;
		// Destroy takes effect at the end of the frame, so childCount and the child indices stay
		// stable while this loop runs.
		for (int i = 0; i < _parent.childCount; i++)
		{
			Destroy(_parent.GetChild(i).gameObject);
		}

		for (int i = 0; i < 6; i++) {
			InitEvent ();
		}

	}

	public void InitEvent(){
		// BGPanel cycles through 1..6 and names the tile. After 6, the next tile is named 1 again.
		if (BGPanel == 6) {
			BGPanel = 0;
		}
		BGPanel++;
		
		// The integer Random.Range excludes its upper bound, so both values fall in 1..4. BGPrefab
		// therefore needs at least four entries, since prefab n uses index n-1.
		prefabNum = Random.Range (1, 5);
		intRotate = Random.Range (1, 5);
		switch (prefabNum) {
		case 1:
			
			BG = Instantiate (BGPrefab [0].gameObject);
			switch (intRotate) {
			case 1:
				BG.transform.rotation=Quaternion.Euler (0, 0, 0);
				break;
			case 2:
				BG.transform.rotation=Quaternion.Euler (0, 90, 0);
				break;
			case 3:
				BG.transform.rotation=Quaternion.Euler (0, 180, 0);
				break;
			case 4:
				BG.transform.rotation=Quaternion.Euler (0, -90, 0);
				break;
			default:
				break;
			}

			break;
		case 2:
			
			BG = Instantiate (BGPrefab [1].gameObject);
			switch (intRotate) {
			case 1:
				BG.transform.rotation=Quaternion.Euler (0, 0, 0);
				break;
			case 2:
				BG.transform.rotation=Quaternion.Euler (0, 90, 0);
				break;
			case 3:
				BG.transform.rotation=Quaternion.Euler (0, 180, 0);
				break;
			case 4:
				BG.transform.rotation=Quaternion.Euler (0, -90, 0);
				break;
			default:
				break;
			}
			break;
		case 3:
			
			BG = Instantiate (BGPrefab [2].gameObject);
			switch (intRotate) {
			case 1:
				BG.transform.rotation=Quaternion.Euler (0, 0, 0);
				break;
			case 2:
				BG.transform.rotation=Quaternion.Euler (0, 90, 0);
				break;
			case 3:
				BG.transform.rotation=Quaternion.Euler (0, 180, 0);
				break;
			case 4:
				BG.transform.rotation=Quaternion.Euler (0, -90, 0);
				break;
			default:
				break;
			}
			break;
		case 4:
			
			BG = Instantiate (BGPrefab [3].gameObject);
			switch (intRotate) {
			case 1:
				BG.transform.rotation=Quaternion.Euler (0, 0, 0);
				break;
			case 2:
				BG.transform.rotation=Quaternion.Euler (0, 90, 0);
				break;
			case 3:
				BG.transform.rotation=Quaternion.Euler (0, 180, 0);
				break;
			case 4:
				BG.transform.rotation=Quaternion.Euler (0, -90, 0);
				break;
			default:
				break;
			}
				break;
		default:
			break;
		}
		BG.name = BGPanel.ToString ();



		BG.transform.parent = transform;    
		// Integer division pairs the tiles into rows: position 0 goes to (-125,0,0), 1 to
		// (125,0,0), 2 to (-125,0,250), and 3 to (125,0,250).
		if (IntPosition % 2 == 0) {
			BG.transform.position = new Vector3 (-125, 0, (IntPosition / 2) * 250);
		} else if (IntPosition % 2 == 1) {
			BG.transform.position = new Vector3 (125, 0, (IntPosition / 2) * 250);
		}
		IntPosition++;
	}

	void Update () {
		
	}



}
