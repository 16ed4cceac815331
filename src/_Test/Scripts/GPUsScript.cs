/*
 * Spins the GPU until the player touches it. It is then shown above the board at y 1.3 with getCam
 * drawn on top and falls half a unit per second to y 0.778. Three seconds after pickup it sets
 * GameData.PlacedGPU and returns getCam to depth 0.
 */
using UnityEngine;

public class GPUsScript : MonoBehaviour {
	
	public Camera getCam;
	private float startTime;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameData.GotGPU){
			transform.eulerAngles += new Vector3(0,75*Time.deltaTime,0);}
		if(GameData.GotGPU && !GameData.PlacedGPU){
			transform.position -= new Vector3(0, Time.deltaTime/2, 0);
			if(transform.position.y <= 0.778f){
				transform.position = new Vector3(0.0134f, 0.778f, -0.221f);
				if(Time.time - startTime >= 3)
				{
					GameData.PlacedGPU = true;
					getCam.depth = 0;
				}
			}
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player" && !GameData.GotGPU){
			GameData.GotGPU = true;
			transform.position = new Vector3(0.0134f, 1.3f, -0.221f);
			transform.eulerAngles = new Vector3(0, 0, 0);
			transform.localScale = new Vector3(1, 1, 1);
			getCam.depth = 2;
			startTime = Time.time;
		}

	}
}
