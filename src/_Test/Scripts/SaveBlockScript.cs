/*
 * Shows the save prompt while the player is inside the block's trigger. Pressing Enter then sets
 * GameData.GameSaved, hides the prompt and writes the save. Once the GPU is placed, the four
 * renderers show one material before saving and another after.
 */
using UnityEngine;

public class SaveBlockScript : MonoBehaviour {

	public GameObject pressEnterSave;
	public Material HordeSaveMaterial;
	public Material SteveSaveMaterial;
	public Renderer renderer1;
	public Renderer renderer2;
	public Renderer renderer3;
	public Renderer renderer4;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(pressEnterSave.activeInHierarchy){
			if(Input.GetKeyDown(KeyCode.Return)){
				GameData.GameSaved = true;
				pressEnterSave.SetActive(false);
				GameData.SaveGame();
			}
		}
		// Before the GPU is placed, nothing here touches the renderers, so they keep their scene
		// materials.
		if(GameData.PlacedGPU){
		if(GameData.GameSaved){
			renderer1.material = (SteveSaveMaterial);
			renderer2.material = (SteveSaveMaterial);
			renderer3.material = (SteveSaveMaterial);
			renderer4.material = (SteveSaveMaterial);
		}
		else {
			renderer1.material = (HordeSaveMaterial);
			renderer2.material = (HordeSaveMaterial);
			renderer3.material = (HordeSaveMaterial);
			renderer4.material = (HordeSaveMaterial);}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "Player")
			pressEnterSave.SetActive(true);
	}
	
	void OnTriggerExit(Collider other){
		if(other.tag == "Player")
			pressEnterSave.SetActive(false);
	}
}
