/*
 * Returns the football to its starting pose seven seconds after it stops being kinematic. It sets
 * GameData.Goal when the ball enters a trigger tagged Goal.
 */
using UnityEngine;

public class FootballScript : MonoBehaviour {

	private Rigidbody fball;
	private Vector3 initPos;
	private Quaternion initRot;
	private bool recordedTime;
	private float startTime;

	// Use this for initialization
	void Start () {
		fball = GetComponent<Rigidbody>();
		initPos = transform.position;
		initRot = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate(){
		// PlayerRotScript clears isKinematic on contact. The next step records the time, and after
		// 7 s the ball is frozen and put back.
		if(!fball.isKinematic){
			if(!recordedTime){
				startTime = Time.time;
				recordedTime = true;
			}
			else if(Time.time - startTime > 7)
			{
				fball.isKinematic = true;
				transform.position = initPos;
				transform.rotation = initRot;
				recordedTime = false;
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Goal"){
			GameData.Goal = true;
		}
	}
}
