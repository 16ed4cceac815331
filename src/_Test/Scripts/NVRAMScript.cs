/*
 * Gives the NVRAM the same pickup flow as the CD drive, ending with GameData.PlacedNVRAM set and
 * getCam back at depth 0. Before pickup it falls only once GameData.GameSaved is set, at 4 units
 * per second, stopping at y 1.5.
 */
using UnityEngine;

public class NVRAMScript : MonoBehaviour {
	
	public Camera getCam;
	private float startTime;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameData.GotNVRAM){
			transform.eulerAngles += new Vector3(0,75*Time.deltaTime,0);
			if(GameData.GameSaved){
				transform.position -= new Vector3(0, Time.deltaTime*4, 0);
				if(transform.position.y <= 1.5f){
					transform.position = new Vector3(40.41f, 1.5f, 4.95f);
				}}}
		if(GameData.GotNVRAM && !GameData.PlacedNVRAM){
			transform.position -= new Vector3(0, Time.deltaTime/2, 0);
			if(transform.position.y <= 0.778f){
				transform.position = new Vector3(0.194f, 0.778f, -0.282f);
				if(Time.time - startTime >= 3)
				{
					GameData.PlacedNVRAM = true;
					getCam.depth = 0;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && !GameData.GotNVRAM){
			GameData.GotNVRAM = true;
			transform.position = new Vector3(0.194f, 1.3f, -0.282f);
			transform.eulerAngles = new Vector3(0, 0, 0);
			transform.localScale = new Vector3(0.0192f, 0.005f, 0.0392f);
			getCam.depth = 2;
			startTime = Time.time;
		}
		
	}
}
