using UnityEngine;

public class ButtonScript : MonoBehaviour {

	public GameObject wall;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player"){
			// Each entry raises the wall another unit; nothing caps the height.
			wall.transform.position += new Vector3(0,1,0);
		}
	}
}
