/*
 * Spins the CD drive until the player touches it, then snaps it above the board with getCam raised
 * to depth 2 so that camera draws over the others. The drive then sinks into its slot. Three
 * seconds after pickup it sets GameData.PlacedCDDrive, drops getCam back to depth 0 and swaps the
 * motherboard material.
 */
using UnityEngine;

public class CDDriveScript : MonoBehaviour {

	public Camera getCam;
	private float startTime;
	public Material CDMaterial;
	public Renderer motherboardRenderer;
	public Material motherBoard2Material;

	// Use this for initialization
	void Start () {
		if(!GameData.PlacedCDDrive){
			CDMaterial.color = new Color(1,1,1,1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameData.GotCDDrive){
			transform.eulerAngles += new Vector3(0,75 * Time.deltaTime, 0);
		}
		if(GameData.GotCDDrive && !GameData.PlacedCDDrive){
			transform.position -= new Vector3(0, Time.deltaTime/2, 0);
			// The clamp pins the drive at slot height. Falling 1.3 to 0.8335 at 0.5 per second
			// takes about 0.93 s, so most of the three-second wait passes at rest.
			if(transform.position.y <= 0.8335f){
				transform.position = new Vector3(0.007f, 0.8335f, -0.21f);
				if(Time.time - startTime >= 3)
				{
					GameData.PlacedCDDrive = true;
					getCam.depth = 0;
					motherboardRenderer.material = motherBoard2Material;
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && !GameData.GotCDDrive){
			GameData.GotCDDrive = true;
			transform.position = new Vector3(0.007f, 1.3f, -0.21f);
			transform.eulerAngles = new Vector3(0, 0, 0);
			transform.localScale = new Vector3(0.326f, 0.0617f, 0.457f);
			CDMaterial.color = new Color(1,1,1,0.67f);
			getCam.depth = 2;
			startTime = Time.time;
		}
	}
}
