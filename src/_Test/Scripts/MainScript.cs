/*
 * Runs the scene-wide flow. Start sets the display, caches every Renderer under Universe and
 * restores progress from PlayerPrefs, posing saved parts on the board. Each frame Update ends the
 * splash and handles pause (C), footnotes (F), restart (R) and save-and-quit (Q). It also toggles
 * a low-resolution mode once the CPU is placed, colours the world once the GPU is placed, and
 * shows the game-over panel when all four parts are placed.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {

	public GameObject Universe;
	/// <summary>
	/// Filled once in Start, so LetThereBeColor only sees renderers present under Universe at that
	/// moment.
	/// </summary>
	private Renderer[] everyRenderer;
	private int universeSize;
	public GameObject splashScreen;
	public GameObject logo;
	private float splashStartTime;
	public GameObject pause;
	public GameObject footnotes;
	public GameObject leftBar;
	public GameObject rightBar;
	public GameObject gameOver;
	public GameObject GPUs;
	public GameObject CPU;
	public GameObject NVRAM;
	public GameObject CDDrive;
	public Renderer poster1;
	public Renderer poster2;
	public Renderer TDOTop1;
	public Renderer TDOTop2;
	public Renderer TDOBottom;
	public Renderer GPUSign1;
	public Renderer GPUSign2;
	public Renderer GPUSign3;
	public Renderer GPUSign4;
	public Renderer AnimWall;
	public Renderer CPUSign1;
	public Renderer CPUSign2;
	public Renderer CPUSign3;
	public Renderer CPUSign4;
	public Renderer football;
	public Renderer fieldGoal1;
	public Renderer fieldGoal2;
	public Renderer fieldGoal3;
	public Renderer fieldGoal4;
	public Renderer fieldGoal5;
	public Renderer NVRAMSign1;
	public Renderer NVRAMSign2;
	public Renderer CDDriveSign1;
	public Material tileMaterial;
	public Material wallMaterial;
	public Material skyMaterial;
	public Material grassMaterial;
	public Material TDOMaterial;
	public Material posterMaterial;
	public Material GPUSign1Material;
	public Material GPUSign2Material;
	public Material GPUSign3Material;
	public Material GPUSign4Material;
	public Material animWallMaterial;
	public Material CPUSign1Material;
	public Material CPUSign2Material;
	public Material CPUSign3Material;
	public Material CPUSign4Material;
	public Material footballMaterial;
	public Material fieldGoalMaterial;
	public Material NVRAMSign1Material;
	public Material NVRAMSign2Material;
	public Material CDDriveSign1Material;
	public Material CDMaterial;
	public Renderer motherboardRenderer;
	public Material motherBoard2Material;


	// Use this for initialization
	void Start () {
		Screen.SetResolution(1920, 1080, true);
		Application.targetFrameRate = 60;
		Screen.lockCursor = true;
		// ModernMode and RecentMode start equal, so Update changes nothing until Shift flips
		// ModernMode.
		GameData.ModernMode = true;
		GameData.RecentMode = true;
		GameData.State = 0;
		splashStartTime = Time.time;
		everyRenderer = Universe.GetComponentsInChildren<Renderer>();
		universeSize = everyRenderer.Length;

		//Game Saving and Recovery
		if(PlayerPrefs.GetInt("gotGPU") == 0)
			GameData.GotGPU = false;
		else
			GameData.GotGPU = true;
		// GetInt returns 0 for a missing key, so a first run or a run after DeleteAll restores
		// every flag as false. A placed part is moved to its slot pose here, because its own
		// script stops moving it once placed.
		if(PlayerPrefs.GetInt ("placedGPU") == 0)
			GameData.PlacedGPU = false;
		else
		{
			GameData.PlacedGPU = true;
			GPUs.transform.position = new Vector3(0.0134f, 0.778f, -0.221f);
			GPUs.transform.rotation = Quaternion.identity;
			GPUs.transform.localScale = new Vector3(1, 1, 1);
		}
		if(PlayerPrefs.GetInt("goal") == 0)
			GameData.Goal = false;
		else
			GameData.Goal = true;
		if(PlayerPrefs.GetInt("gotCPU") == 0)
			GameData.GotCPU = false;
		else 
			GameData.GotCPU = true;
		if(PlayerPrefs.GetInt("placedCPU") == 0)
			GameData.PlacedCPU = false;
		else
		{ 
			GameData.PlacedCPU = true;
			CPU.transform.position = new Vector3(0.143f, 0.778f, -0.201f);
			CPU.transform.rotation = Quaternion.identity;
			CPU.transform.localScale = new Vector3(0.0294f, 0.005f, 0.0426f);
		}
		if (PlayerPrefs.GetInt ("gameSaved") == 0)
			GameData.GameSaved = false;
		else
			GameData.GameSaved = true;
		if(PlayerPrefs.GetInt ("gotNVRAM") == 0)
			GameData.GotNVRAM = false;
		else
			GameData.GotNVRAM = true;
		if(PlayerPrefs.GetInt ("placedNVRAM") == 0)
			GameData.PlacedNVRAM = false;
		else
		{
			GameData.PlacedNVRAM = true;
			NVRAM.transform.position = new Vector3(0.194f, 0.778f, -0.282f);
			NVRAM.transform.rotation = Quaternion.identity;
			NVRAM.transform.localScale = new Vector3(0.0192f, 0.005f, 0.0392f);
		}
		if(PlayerPrefs.GetInt("gotCDDrive") == 0)
			GameData.GotCDDrive = false;
		else
			GameData.GotCDDrive = true;
		if(PlayerPrefs.GetInt ("placedCDDrive") == 0)
			GameData.PlacedCDDrive = false;
		else
		{
			GameData.PlacedCDDrive = true;
			CDDrive.transform.position = new Vector3(0.007f, 0.8335f, -0.21f);
			CDDrive.transform.rotation = Quaternion.identity;
			CDDrive.transform.localScale = new Vector3(0.326f, 0.0617f, 0.457f);
			// Matches the 0.67 alpha that CDDriveScript gives the drive on pickup.
			CDMaterial.color = new Color(1,1,1,0.67f);
			motherboardRenderer.material = motherBoard2Material;
		}
		if(PlayerPrefs.GetInt("inColor") == 0)
			GameData.InColor = false;
		else
		{
			GameData.InColor = true;
			// Colour is applied here because Update only does it while InColor is false.
			LetThereBeColor();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(!GameData.GameStarted){
			// The logo grows 0.0005 per axis each frame. At 60 fps over the 4 s splash that is
			// about 240 frames, adding about 0.12.
			logo.transform.localScale += new Vector3(0.0005f, 0.0005f, 0.0005f);
			if(Time.time - splashStartTime >= 4){
				logo.SetActive(false);
				splashScreen.SetActive(false);
				GameData.GameStarted = true;
			}
		}
		 
		// C and F each toggle between play (0) and their own state, closing the other panel when
		// entered. F is read only when C was not pressed this frame.
		if(Input.GetKeyDown(KeyCode.C)) {
			if(GameData.State == 1){
				GameData.State = 0;
					pause.SetActive(false);
			}
			else{
				GameData.State = 1;
					footnotes.SetActive(false);
					pause.SetActive(true);
			}
		}
		else if(Input.GetKeyDown(KeyCode.F)) {
			if(GameData.State == 2){
				GameData.State = 0;
					footnotes.SetActive(false);
			}
			else{
				GameData.State = 2;
					pause.SetActive(false);
					footnotes.SetActive(true);
			}
		}
		// R and Q work only while paused. R deletes every saved key and reloads scene 0 with
		// GameStarted cleared, so the splash runs again.
		if(GameData.State == 1){
			if(Input.GetKeyDown (KeyCode.R)){
				PlayerPrefs.DeleteAll();
				GameData.GameStarted = false;
				Application.LoadLevel(0);
			}
			else if(Input.GetKeyDown(KeyCode.Q)){
				GameData.SaveGame();
				Application.Quit();
			}
		}
		// Shift toggles ModernMode only after the CPU is placed.
		if(GameData.PlacedCPU){
		if(Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.RightShift)) {
			GameData.ModernMode = !GameData.ModernMode;
			print("ModernMode = " + GameData.ModernMode);
		}}
		// RecentMode holds the last applied mode, so resolution and frame rate change once per
		// toggle rather than every frame. Classic mode is 427x240 at 15 fps with the side bars
		// shown.
		if(GameData.RecentMode != GameData.ModernMode){
			if(GameData.ModernMode){
				rightBar.SetActive(false);
				leftBar.SetActive(false);
				Screen.SetResolution(1920, 1080, true);
				Application.targetFrameRate = 60;
			}
			else{
				Screen.SetResolution(427, 240, true);
				Application.targetFrameRate = 15;
				rightBar.SetActive(true);
				leftBar.SetActive(true);
			}
			GameData.RecentMode = GameData.ModernMode;
			print (Screen.currentResolution.width + " x " + Screen.currentResolution.height + " - " + Screen.currentResolution.refreshRate);
		}
		// Runs once, since InColor then stays true.
		if(!GameData.InColor && GameData.PlacedGPU){
			LetThereBeColor();
			GameData.InColor = true;
		}
		// GameOver latches, so the panel opens once; after Space hides it, nothing opens it again.
		if(GameData.PlacedGPU && GameData.PlacedCPU && GameData.PlacedNVRAM && GameData.PlacedCDDrive && !GameData.GameOver){
			GameData.GameOver = true;
			gameOver.SetActive(true);
		}
		if(GameData.GameOver && gameOver.activeInHierarchy && Input.GetKeyDown(KeyCode.Space)){
			gameOver.SetActive(false);
		}
	}
	
	/// <summary>
	/// Swaps in the colour materials, first on cached renderers named Tile, Wall, Sky or Grass and
	/// then on every assigned sign, poster and prop renderer.
	/// </summary>
	void LetThereBeColor(){
			print ("Size: " + universeSize);
			for(int i = 0; i < universeSize; i++){
			print (i + everyRenderer[i].name);
				// Names must match exactly, so a renderer named "Tile (1)" keeps its material.
				if(everyRenderer[i].name == "Tile"){
				everyRenderer[i].material = (tileMaterial);
			}
			else if (everyRenderer[i].name == "Wall"){
				everyRenderer[i].material = (wallMaterial);
			}
			else if (everyRenderer[i].name == "Sky"){
				everyRenderer[i].material = (skyMaterial);
			}
			else if (everyRenderer[i].name == "Grass"){
				everyRenderer[i].material = (grassMaterial);
			}
			}
		poster1.material = (posterMaterial);
		poster2.material = (posterMaterial);
		TDOTop1.material = (TDOMaterial);
		TDOTop2.material = (TDOMaterial);
		TDOBottom.material = (TDOMaterial);
		GPUSign1.material = (GPUSign1Material);
		GPUSign2.material = (GPUSign2Material);
		GPUSign3.material = (GPUSign3Material);
		GPUSign4.material = (GPUSign4Material);
		AnimWall.material = (animWallMaterial);
		CPUSign1.material = (CPUSign1Material);
		CPUSign2.material = (CPUSign2Material);
		CPUSign3.material = (CPUSign3Material);
		CPUSign4.material = (CPUSign4Material);
		football.material = (footballMaterial);
		fieldGoal1.material = (fieldGoalMaterial);
		fieldGoal2.material = (fieldGoalMaterial);
		fieldGoal3.material = (fieldGoalMaterial);
		fieldGoal4.material = (fieldGoalMaterial);
		fieldGoal5.material = (fieldGoalMaterial);
		NVRAMSign1.material = (NVRAMSign1Material);
		NVRAMSign2.material = (NVRAMSign2Material);
		CDDriveSign1.material = (CDDriveSign1Material);
	}
}
