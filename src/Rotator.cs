using UnityEngine;

public class Rotator : MonoBehaviour {

	// Use this for initialization

	float dz;
	public float speed = 10.0f;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Reverses direction once dz passes ±100 degrees, giving a back-and-forth swing.
		if(dz > 100 || dz < -100) {

			speed = speed * -1;
		}

		dz += Time.deltaTime * speed;
		transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, dz));
	}

}
