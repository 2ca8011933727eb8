/*
 * Places this camera relative to the player object OBGmanager[0] every frame. While that player's
 * isDead flag is true, IntNum selects a mode: 1 uses a fixed offset with a 20° tilt, 3 pulls back
 * during a speed boost, and 4 eases back and then returns to mode 1. Otherwise the camera tracks
 * the ragdoll pelvis. PlayerFlay switches modes through SpeedUpEvent and SpeedDownEvent.
 */
using UnityEngine;

public class CameraFllow: MonoBehaviour
{
	public int IntNum;
	public float x;
	public float y;
	public float z;

	float pullBack;
	void Start(){
		x = 0;
		transform.position = new Vector3 (0,140.5f,2.5f);
		transform.localRotation = Quaternion.Euler (0,0,0);
	}

	#region Update
	void Update(){
		if (Vecter3Position.Instance.OBGmanager [0].GetComponent<PlayerFlay> ().isDead) {
			if (IntNum == 1) {      
				//3.3 -5

				transform.position = Vecter3Position.Instance.OBGmanager [0].transform.position+new Vector3 (0,3.3f,-5);
				transform.localRotation = Quaternion.Euler (20,0,0);
			} else if (IntNum == 3) {      
				//3.3 -5

				if (pullBack <= 3) {
					// pullBack grows at 10 per second and stops once it passes 3. At 3 the offset
					// is (0, 4.3, -8).
					pullBack += Time.deltaTime * 10;
				}
				transform.position = Vecter3Position.Instance.OBGmanager [0].transform.position+new Vector3 (0,3.3f+pullBack/3,-5-(pullBack));
					
			} else if (IntNum == 4) {      
				//3.3 -5

				if (pullBack > 0) {
					// pullBack shrinks at 1 per second. The height term uses pullBack/2 here,
					// against /3 while pulling back.
					pullBack -= Time.deltaTime ;
				}else{
					IntNum = 1;
				}
				transform.position = Vecter3Position.Instance.OBGmanager [0].transform.position+new Vector3 (0,3.3f+pullBack/2,-5-(pullBack));

			}

		} else {
			transform.position = Vecter3Position.Instance.OBGmanager [0].transform.Find ("qsy01RagDoll/Bip001/Bip001 Pelvis").position+new Vector3 (0,3.3f,-4);
			transform.localRotation = Quaternion.Euler (20,0,0);
		
		}
	}
	#endregion

	public void SpeedUpEvent(){
		IntNum = 3;
		pullBack = 0;

	}
	public void SpeedDownEvent(){
		IntNum = 4;

	}

}
