/*
 * Gives the CPU the same pickup flow as the CD drive, ending with GameData.PlacedCPU set and
 * getCam back at depth 0. Before pickup, once GameData.Goal is set, the CPU also falls at 4 units
 * per second and stops at y 1.5.
 */
using UnityEngine;

public class CPUScript : MonoBehaviour {

	public Camera getCam;
	private float startTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameData.GotCPU){
			transform.eulerAngles += new Vector3(0,75*Time.deltaTime,0);
			if(GameData.Goal){
				transform.position -= new Vector3(0, Time.deltaTime*4, 0);
				if(transform.position.y <= 1.5f){
					transform.position = new Vector3(14.82f,1.5f,75.80f);
				}}}
		if(GameData.GotCPU && !GameData.PlacedCPU){
			transform.position -= new Vector3(0, Time.deltaTime/2, 0);
			if(transform.position.y <= 0.778f){
				transform.position = new Vector3(0.143f, 0.778f, -0.201f);
				// startTime is set in OnTriggerEnter, so the wait counts from pickup. The drop
				// from 1.3 to 0.778 takes about 1.04 s of it.
				if(Time.time - startTime >= 3)
				{
					GameData.PlacedCPU = true;
					getCam.depth = 0;
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && !GameData.GotCPU){
			GameData.GotCPU = true;
			transform.position = new Vector3(0.143f, 1.3f, -0.201f);
			transform.eulerAngles = new Vector3(0, 0, 0);
			transform.localScale = new Vector3(0.0294f, 0.005f, 0.0426f);
			getCam.depth = 2;
			startTime = Time.time;
		}

	}
}
