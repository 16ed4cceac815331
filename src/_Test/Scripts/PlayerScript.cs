/*
 * Pushes the player with physics from the movement axes each physics step and tilts the view with
 * vertical mouse movement each frame. Force is halved while CanJump is false. A jump applies a
 * 300-unit upward impulse and clears CanJump. Walk and jump sounds play only after the CD drive is
 * placed.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {
	
	public Rigidbody player;
	public float maxSpeed;
	private float pitch;
	private float horiz;
	private float depth;
	public AudioSource jumoSound;
	public AudioSource walkSound;
	
	// Use this for initialization
	void Start () {
		pitch = transform.eulerAngles.y;
		GameData.CanJump = true;
		walkSound.loop = true;
	}
	
	void FixedUpdate () {
		horiz = Input.GetAxis("Horizontal") * maxSpeed;
		depth = Input.GetAxis("Vertical") * maxSpeed;
		// The walk sound stops only when both axes read exactly 0, so it can keep playing while
		// axis smoothing settles.
		if(Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") == 0){
			if(GameData.PlacedCDDrive && walkSound.isPlaying){
				walkSound.Stop();
			}
		}
		else if(GameData.PlacedCDDrive && !walkSound.isPlaying){
			walkSound.Play();
		}
		if(GameData.CanJump){
			player.AddRelativeForce(horiz, 0, depth, ForceMode.Acceleration);
		}
		else {
			player.AddRelativeForce(horiz/2, 0, depth/2, ForceMode.Acceleration);
		}
		if(Input.GetAxis("Jump") == 1 && GameData.CanJump){
			if(GameData.PlacedCDDrive){
				jumoSound.Play();
			}
			player.AddForce(0f,300f,0f,ForceMode.Impulse);
			GameData.CanJump = false;
		}
	}
	
	void Update() {
		pitch -= Input.GetAxis("Mouse Y");
		transform.localEulerAngles = new Vector3(pitch,0,0);
	}
}
