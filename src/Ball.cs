using UnityEngine;

public class Ball : MonoBehaviour {

	public Vector2 v2;
	public Sprite[] sprites;
	Rigidbody2D rigidBody;
	// Use this for initialization
	void Start () {
		rigidBody = GetComponent<Rigidbody2D>();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void kick(){

		// Pushes the ball by v2 each call; rigidBody is only assigned in Start.
		rigidBody.AddForce (v2);
	}

}
