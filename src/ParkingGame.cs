/*
 * Runs one parking level: a countdown clock, a pause toggle, win and failure states, and a scaled
 * HUD. Other components report events through the public methods or the parked flags. Each end
 * state stops the clock and starts a delay timer, which then reloads or advances the level. The
 * first end state in each scene load asks the InGameAds object to show an ad.
 */
using UnityEngine;

public class ParkingGame : MonoBehaviour {
	
	/// <summary>
	/// Chooses what the delay timer does when it expires: reload this level or advance to the next
	/// one.
	/// </summary>
	bool       restartLevel;
	bool       nextLevel;
	
	/// <summary>
	/// Delay timer: while setTimer is true, timer counts up to timerDelay seconds.
	/// </summary>
	bool   	   setTimer;
	float  	   timer;
	public float   timerDelay;
	
   	/// <summary>
   	/// Countdown clock; min and sec are derived from timeLeft each frame for FormatTime.
   	/// </summary>
   	bool   	   runTimer = true; 
	public float   timeLeft;	
	int        min;
	int        sec;
	
	public GUISkin skin;
	
	/// <summary>
	/// End states; each one stops the countdown and selects which panel OnGUI draws.
	/// </summary>
	bool 	   outOfTime;
	bool 	   crashed;
	bool 	   cargoLost;
	
	GameObject trailerObject;
	GameObject carObject;
	
	[HideInInspector]
	public bool carParked;
	[HideInInspector]
	public bool trailerParked;
	bool isTrailer;
	
	[HideInInspector]
	public bool connected = false;
	
	public Texture2D helpTexture;
	public Texture2D restartTexture;
	public Texture2D homeTexture;
	public Texture2D pauseTextureOn;
	public Texture2D pauseTextureOff;
	public Texture2D pauseTexture;
	public Texture2D freegame;
	public Texture2D audioOn;
	public Texture2D audioOff;
	Texture2D audioTexture;
	
	
	public float originalWidth = 1280;  // define here the original resolution
	public float originalHeight = 800; // you used to create the GUI contents 
	private Vector3 scale;
	
	/// <summary>
	/// Also acts as the paused flag: the pause button toggles it, and the help panel is shown while
	/// it is true.
	/// </summary>
	private bool help = false;
	
	/// <summary>
	/// Limits the InGameAds message to one per scene load across OutOfTime, Crashed and NextLevel.
	/// </summary>
	private bool isAdShown = false;
	
	void Awake(){
	
		carObject = GameObject.FindGameObjectWithTag("car");
		
		//------------------------ save data -------------------
		
		//the loaded sound
		if(!PlayerPrefs.HasKey("GameSound"))
			PlayerPrefs.SetInt("GameSound", 1);
		// The stored 0 or 1 becomes the volume, so audio starts either muted or at full volume.
		AudioListener.volume = PlayerPrefs.GetInt("GameSound");
		
		if(AudioListener.volume == 1)
			audioTexture = audioOn;
		else{
			audioTexture = audioOff;			
		}
	}
	
	// Use this for initialization
	void Start () {
	
		// A trailer in the scene means both the car and the trailer must be parked to win.
		GameObject trailer = GameObject.FindGameObjectWithTag("trailer");
		
		if(trailer)
			isTrailer = true;
		
		pauseTexture = pauseTextureOn;
	}
	
	// Update is called once per frame
	void Update () {
		
		// These are computed before the decrement, so the display lags by one frame; 125.7 seconds
		// gives min 2 and sec 5, shown as 02:05.
		min = (int)(timeLeft / 60);
        sec = (int)(timeLeft % 60);
		if(runTimer){
			if(timeLeft >  0)
                timeLeft -= Time.deltaTime;
            else{
				timeLeft = 0;
				OutOfTime();
			}
		}
		
		if(setTimer){
			if(timer < timerDelay)
				timer += Time.deltaTime;
			else{
				// If neither restartLevel nor nextLevel is set, the timer simply restarts from
				// zero.
				timer = 0;
				if(restartLevel)
					RestartLevel();
				else if(nextLevel)
					LoadNewLevel();
			}
		}
		
		// NextLevel runs every frame while this condition holds and resends Clear to the car each
		// time; the isAdShown guard keeps it to one ad request.
		if(isTrailer){
			if(carParked && trailerParked)
				NextLevel();
		}else{
			if(carParked)
				NextLevel();
		}
	}

	public void Pause(){
			if(help)
			help = true;
		else if(!help)
			help = false;

		carObject.SendMessage("Pauses");
	}
	
	public void OutOfTime(){
		outOfTime = true;
		setTimer = true;
		runTimer = false;
		
		carObject.SendMessage("OutOfTime");
		
		if(!isAdShown){
			isAdShown = true;
			GameObject.Find("InGameAds").SendMessage("ShowCB");
		}
	}
	
	public void CargoLost(){
		cargoLost = true;
		setTimer = true;
		runTimer = false;
	}
	
	public void Crashed(){
		crashed = true;
		setTimer = true;
		runTimer = false;
		
		if(!isAdShown){
			isAdShown = true;
			GameObject.Find("InGameAds").SendMessage("ShowCB");
		}
	}
	
	public void NextLevel(){		
		nextLevel = true;
		setTimer = true;
		runTimer = false;
		
		carObject.SendMessage("Clear");
		
		if(!isAdShown){
			isAdShown = true;
			GameObject.Find("InGameAds").SendMessage("ShowCB");
		}
	}
	
	public void RestartLevel(){
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void LoadNewLevel(){
		int lastLevel = 0; //index of last level loaded
		int curLevel = 0;
		// With 5 levels and level 4 loaded, lastLevel becomes 4 and level 0 loads; from level 2,
		// level 3 loads.
		lastLevel = Application.levelCount;
		curLevel = Application.loadedLevel;
		
		lastLevel--;
		if(curLevel < lastLevel)
			Application.LoadLevel(curLevel+1);
		else
			Application.LoadLevel(0);
	}
	
	
	void OnGUI(){
		
		
		// Rects are authored for originalWidth x originalHeight. A 2560x1600 screen gives scale
		// 2,2.
		scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight ; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		
		GUI.skin = skin;

        string dispTime = FormatTime();
        
        //dispays the time
        GUI.Label(new Rect(0, 10, 10, 10), dispTime, "time");
		
   		//pause button. pauses the game
        if(GUI.Button(new Rect(10, 20, 100, 100), pauseTexture, "pause")){
			// Pausing is ignored once the car has crashed, parked, lost its cargo or run out of time.
			if(!crashed && !carParked && !outOfTime && !cargoLost){
				// Resuming restarts both the countdown and the delay timer; pausing stops both.
				if(help){//unpause
					help = false;
					setTimer = true;
					runTimer = true;
					Pause();
					pauseTexture = pauseTextureOn;
				}else{//pause the game
					help = true;
					setTimer = false;
					runTimer = false;
					Pause();
					pauseTexture = pauseTextureOff;
				}
			}
		}
		
		//restart button. restart the game.
		if(!crashed && !outOfTime){
			if(GUI.Button(new Rect(120, 15, 400, 100),restartTexture, "Restart"))
				RestartLevel();
		}
		
		if(!crashed && !outOfTime && !cargoLost){
			// Anchored 130 units above the bottom of the reference canvas, so y is 670 at the
			// default height of 800.
			if(GUI.Button(new Rect(15, originalHeight - 130, 100, 100), audioTexture, "Audio")){
				if(AudioListener.volume != 0){
					AudioListener.volume = 0;
					PlayerPrefs.SetInt("GameSound", 0);
					audioTexture = audioOff;
					
				}else{
					AudioListener.volume = 1;
					PlayerPrefs.SetInt("GameSound", 1);
					audioTexture = audioOn;
				}
			}
		}
		
		
		// The text is empty; the skin style alone draws the parked or not-parked indicator.
		if(!carParked)
			GUI.Label(new Rect(1150, 310, 100, 100), "", "cnpark");
		else
			GUI.Label(new Rect(1150, 310,100, 100), "", "cpark");
		
		if(isTrailer){
			if(connected){
				if(!trailerParked)
					GUI.Label(new Rect(800, 500, 217, 30), "", "tnpark");
				else
					GUI.Label(new Rect(800, 500, 217, 30), "", "tpark");
			}else{
				if(!trailerParked)
					GUI.Label(new Rect(800, 500, 217, 30), "", "tnpark");
				else
					GUI.Label(new Rect(800, 500, 217, 30), "", "tpark");
			}
		}
		
		// The flags are checked in this order, so only one end panel is drawn if several are set.
		if(crashed){
			GUI.Label(new Rect(270,100,691,246), "", "crashed");
			if(GUI.Button(new Rect(480, 300, 400, 100),restartTexture, "Restart"))
				RestartLevel();
			if(GUI.Button(new Rect(580,580,171,136),homeTexture, "home")){
				Application.LoadLevel(0);
			}
			if(GUI.Button(new Rect(470,420,375,375*0.3f),freegame, "free game")){
			GameObject.Find("InGameAds").SendMessage("ShowFreeGames");
			}
		}else if(outOfTime){
			GUI.Label(new Rect(270, 160, 691, 691*0.154f), "", "outoftime");
			if(GUI.Button(new Rect(440, 300, 400, 100),restartTexture, "Restart"))
				RestartLevel();
			if(GUI.Button(new Rect(580,580,171,136),homeTexture, "home")){
				Application.LoadLevel(0);
			}
			if(GUI.Button(new Rect(470,420,375,375*0.3f),freegame, "free game")){
				GameObject.Find("InGameAds").SendMessage("ShowFreeGames");
			}
		}
		else if(cargoLost){
			GUI.Label(new Rect(200,200,700,328), "", "cargolost");
			if(GUI.Button(new Rect(400, 450, 256, 61),restartTexture, "restart"))
				Application.LoadLevel(Application.loadedLevel);
			if(GUI.Button(new Rect(420 ,580,171,136),homeTexture, "home"))
				Application.LoadLevel(0);
			
			if(GUI.Button(new Rect(298,440,375,375*0.3f),freegame, "free game")){
				GameObject.Find("InGameAds").SendMessage("ShowFreeGames");
			}
			
		}
		
		if(nextLevel){
			GUI.Label(new Rect(380, 260, 543, 168), "", "clear");
		}
		if(help){
			GUI.Label(new Rect(200, 200, 726, 328), helpTexture, "help");
		}
		
		
		// Restoring the saved matrix keeps later GUI code from inheriting the scale.
		GUI.matrix = svMat;
	}
	
	
	/// <summary>
	/// Pads each part to two digits: min 3 and sec 7 give 03:07; minutes of 100 or more print in
	/// full.
	/// </summary>
	public string FormatTime(){
		string time = null;
		if(min < 10)
			time = "0"+min.ToString()+":";
        else
           time = min.ToString()+":";
           
        if(sec < 10)
            time = time + "0" + sec.ToString();
        else
           time = time + sec.ToString();
		
		return time;
	}


}
