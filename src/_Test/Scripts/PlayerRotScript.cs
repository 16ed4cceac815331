/*
 * Turns the body with horizontal mouse movement and reacts to collisions. Floor contact re-enables
 * jumping, Bounce surfaces launch it upward, and footballs are released and kicked.
 */
using UnityEngine;

public class PlayerRotScript : MonoBehaviour {
	private float yaw;
	public AudioSource landSound;

	// Use this for initialization
	void Start () {
		yaw = transform.eulerAngles.x;
	}
	
	void Update() {
		yaw += Input.GetAxis("Mouse X");
		transform.eulerAngles = new Vector3(0,yaw,0);
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.collider.tag == "Floor"){
			// The landing sound plays only on the first floor contact after a jump or bounce, and
			// only once the CD drive is placed.
			if(GameData.PlacedCDDrive && !GameData.CanJump){
				landSound.Play();
			}
			GameData.CanJump = true;
		}
		else if (collision.collider.tag == "Bounce"){
			GameData.CanJump = false;
			GetComponent<Rigidbody>().AddForce(0f,2000f,0f,ForceMode.Impulse);
		}
		else if (collision.collider.tag == "Football"){
			Rigidbody other = collision.gameObject.GetComponent<Rigidbody>();
			other.isKinematic = false;
			other.AddRelativeForce(0,15,10,ForceMode.Impulse);
		}
	}
}
