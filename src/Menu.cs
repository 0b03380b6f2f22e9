/*
 * Drives the main menu. Buttons call ClickButton or openScene with a string to swap panels and
 * load scenes. Each frame, Update applies and saves the volume sliders, sets either full screen or
 * the chosen windowed resolution, and hides the transition overlays once a short timer runs out.
 * Start must run first, since it fills the music and sound lists, restores the saved volumes and
 * writes the default attack keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour                   //this script contain all works in menu scene
{

	public GameObject saveGame;
	public GameObject settings;
	public GameObject audioSettings;
	public GameObject vidioSettings;
	public GameObject controlSettings;
	public GameObject transition;
	public GameObject transition2;
	public GameObject transition3;
	public GameObject backButton;
	public GameObject backButtonSettings;
	public Slider musicsVolume;
	public Slider soundsVolume;
	public Toggle[] resolutionScreen;
	public Toggle[] togglesFight1;
	public Toggle fullScreen;
	public int[] screenWidth;
	public int[] screeHeight;
	public string[] occupiedKeys;
	public bool detectChangeKey;

	private GameObject[] musics;
	private GameObject[] sounds;
	private GameObject gameManager;
	/// <summary>
	/// Deadline for the transition overlays: buttons set it 0.5 or 0.65 seconds ahead, and Update
	/// hides all three overlays once Time.time passes it.
	/// </summary>
	private float time;
	private bool fullScreenRes = true;
	private int activeScreenResIndex;

    void Start()           // volumes of music and sounds loading, keys setting
	{
		Time.timeScale = 1;
		if(musics == null) musics = GameObject.FindGameObjectsWithTag("Music");
		if(sounds == null) sounds = GameObject.FindGameObjectsWithTag("Sound");
		// GetFloat gives 0 for a key never saved, so on a first run both sliders start at zero.
		musicsVolume.value = PlayerPrefs.GetFloat("Music Volume");
		soundsVolume.value = PlayerPrefs.GetFloat("Sounds Volume");

		gameManager = GameObject.FindWithTag("GameManager");

		occupiedKeys = new string[7];
		// Each of the seven action keys gets its default letter only when nothing is stored yet,
		// so keys the player has chosen survive a restart.
		if(PlayerPrefs.GetString("SwordFight1") == string.Empty)PlayerPrefs.SetString("SwordFight1", "P");  
		if(PlayerPrefs.GetString("StuffAttack") == string.Empty)PlayerPrefs.SetString("StuffAttack", "M");    
		if(PlayerPrefs.GetString("throwAttack2") == string.Empty)PlayerPrefs.SetString("throwAttack2", "H"); 
		if(PlayerPrefs.GetString("throwAttack1") == string.Empty)PlayerPrefs.SetString("throwAttack1", "J");
		if(PlayerPrefs.GetString("BowSuperAttack") == string.Empty)PlayerPrefs.SetString("BowSuperAttack", "K");                       
		if(PlayerPrefs.GetString("SwordFight2") == string.Empty)PlayerPrefs.SetString("SwordFight2", "O");          
		if(PlayerPrefs.GetString("BowAttack") == string.Empty)PlayerPrefs.SetString("BowAttack", "L");


		// occupiedKeys keeps this fixed slot order, which differs from the order in which the
		// defaults are written above.
		occupiedKeys[0] = PlayerPrefs.GetString("SwordFight1");
		occupiedKeys[1] = PlayerPrefs.GetString("SwordFight2");
	    occupiedKeys[2] = PlayerPrefs.GetString("BowAttack");
		occupiedKeys[3] = PlayerPrefs.GetString("BowSuperAttack");
		occupiedKeys[4] = PlayerPrefs.GetString("throwAttack1");
		occupiedKeys[5] = PlayerPrefs.GetString("throwAttack2");
		occupiedKeys[6] = PlayerPrefs.GetString("StuffAttack");

		Resolution[] resolutions = Screen.resolutions;
		// The last entry of Screen.resolutions is the full-screen size used here, in Update and in
		// SetFullScreen.
		Resolution resolution = resolutions[resolutions.Length - 1];
		Screen.SetResolution(resolution.width,      
		                     resolution.height,
		                     true);

	
	}
	
	void Update()
	{
		if(time < Time.time)
		{
			transition.SetActive(false);
			transition2.SetActive(false);
			transition3.SetActive(false);
		}

		// Volumes are pushed to every tagged AudioSource each frame, so a slider change takes
		// effect at once.
		foreach(GameObject music in musics)
		{
			music.gameObject.GetComponent<AudioSource>().volume = musicsVolume.value;
		}
		foreach(GameObject sound in sounds)
		{
			sound.gameObject.GetComponent<AudioSource>().volume = soundsVolume.value;
		}
		
		// The full-screen toggle locks the resolution toggles and chooses which branch below sets
		// the screen mode each frame.
		if(fullScreen.isOn) {
			for(int i = 0; i < resolutionScreen.Length; i++)
				resolutionScreen[i].interactable = false;
			fullScreenRes = true;
		}
		else {
			for(int i = 0; i < resolutionScreen.Length; i++)
				resolutionScreen[i].interactable = true;
			fullScreenRes = false;
		}
	
		if(fullScreenRes)                                                      //outlook of screen, resolution, volume of sounds and music
		{
			Resolution[] resolutions = Screen.resolutions;
			Resolution resolution = resolutions[resolutions.Length - 1];
			Screen.SetResolution(resolution.width, resolution.height, true);
		}
		else SetScreenResolution(activeScreenResIndex);
		PlayerPrefs.SetFloat("Music Volume", musicsVolume.value);
		PlayerPrefs.SetFloat("Sounds Volume", soundsVolume.value);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Each name is tested separately, so an unknown name does nothing. The panel cases pair
	/// showing or hiding a panel with a transition overlay, and they restart the timer.
	/// </summary>
	public void ClickButton(string name)                       //all works of buttons
	{
		if(name == "LoadingScene1") { Application.LoadLevel(name); }
		if(name == "exit") { Application.Quit(); }
		if(name == "URL") { Application.OpenURL("http://steamcommunity.com/app/684440/discussions/"); }
		if(name == "saveGame")
		{
			time = Time.time + .5f;
			transition2.SetActive(false);
			transition.SetActive(true);
			saveGame.SetActive(true);
			backButton.SetActive(true);

		}
		if(name == "back")
		{
			time = Time.time + .65f;
			transition2.SetActive(true);
			transition.SetActive(false);
			saveGame.SetActive(false);
			backButton.SetActive(false);
			
		}

		if(name == "backSettings")
		{
			time = Time.time + .5f;
			transition2.SetActive(true);
			settings.SetActive(false);
			backButtonSettings.SetActive(false);
			
		}
		if(name == "settings")
		{
			time = Time.time + .5f;
			settings.SetActive(true);
			backButtonSettings.SetActive(true);
			transition3.SetActive(true);
		}
		// The three settings tabs are exclusive: each case shows one panel and hides the other
		// two.
		if(name == "videoSettings")
		{
			audioSettings.SetActive(false);
			controlSettings.SetActive(false);
			vidioSettings.SetActive(true);
		}

		if(name == "audioSettings")
		{
			audioSettings.SetActive(true);
			vidioSettings.SetActive(false);
			controlSettings.SetActive(false);
		}
		if(name == "control")
		{
			audioSettings.SetActive(false);
			vidioSettings.SetActive(false);
			controlSettings.SetActive(true);
		} 
	}

	/// <summary>
	/// Index i addresses resolutionScreen, screenWidth and screeHeight alike, so the three arrays
	/// must line up. The size is applied in windowed mode and remembered only when that toggle is
	/// on.
	/// </summary>
	public void SetScreenResolution(int i)
	{
		
		if(resolutionScreen[i].isOn)
		{
			activeScreenResIndex = i;
			Screen.SetResolution(screenWidth[i], screeHeight[i], false);
		}
	}

	public void SetFullScreen()
	{
		if(fullScreenRes)
		{
			Resolution[] resolutions = Screen.resolutions;
			Resolution resolution = resolutions[resolutions.Length - 1];
			Screen.SetResolution(resolution.width, resolution.height, true);
		}
		else SetScreenResolution(activeScreenResIndex);
	}

	/// <summary>
	/// Only raises detectChangeKey; nothing in this class clears it.
	/// </summary>
	public void OnChangeToggle() {detectChangeKey = true;}



	/// <summary>
	/// Maps the level names scene1 to scene5 to their loading scenes; any other name is ignored.
	/// </summary>
	public void openScene(string sceneName)                                                //choosing level
	{

		if(sceneName == "scene1")Application.LoadLevel("LoadingScene1");
		if(sceneName == "scene2")Application.LoadLevel("LoadingScene2");
		if(sceneName == "scene3")Application.LoadLevel("LoadingScene2to3");
		if(sceneName == "scene4")Application.LoadLevel("LoadingScene3");
		if(sceneName == "scene5")Application.LoadLevel("LoadingSceneWithDragon");
	}
}
