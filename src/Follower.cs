/*
 * Slides this object sideways to keep it level with a target, moving at most speed units per
 * second. Following starts only after onFollow sets the flag.
 */
using UnityEngine;

public class Follower : MonoBehaviour {


	public GameObject target;
	public float speed;
	public bool follow;
	public string targetName = "BALL_TAG";

	// Use this for initialization
	void Start () {

		// A target set in the inspector takes priority. Otherwise the first object carrying the
		// tag in targetName is used.
		if (target == null)
			target = GameObject.FindGameObjectWithTag (targetName);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!follow)
			return;
		
		Vector3 targetPos = this.transform.position;
		// Only x is copied, so the object keeps its own height and depth while tracking the target
		// horizontally.
		targetPos.x = target.transform.position.x;

		this.transform.position = Vector3.MoveTowards (this.transform.position, targetPos, speed * Time.deltaTime);
	}


	public void onFollow(){
	
		follow = true;
	}

}
