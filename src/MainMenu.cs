using UnityEngine;

/// <summary>
/// Start menu. It shares the GameSound preference with ParkingGame, so the mute state carries
/// between scenes.
/// </summary>
public class MainMenu : MonoBehaviour {
	
	int buttonHeight = 100;
	int buttonWidth = 200;
	int spacing = 10;
	
	public GUISkin skin;
	
	public Texture2D center;
	public Texture2D logo;
	
	public Texture2D audioOn;
	public Texture2D audioOff;
	Texture2D audioTexture;
	
	public float originalWidth = 640;  // define here the original resolution
	public float originalHeight = 400; // you used to create the GUI contents 
	private Vector3 scale;
	
	void Awake(){
		//the loaded sound
		if(!PlayerPrefs.HasKey("GameSound"))
			PlayerPrefs.SetInt("GameSound", 1);
		AudioListener.volume = PlayerPrefs.GetInt("GameSound");
		
		if(AudioListener.volume == 1)
			audioTexture = audioOn;
		else{
			audioTexture = audioOff;			
		}
	}
	
	
	
	public void start(){
		
	}
	
	void OnGUI(){
		
		GUI.skin = skin;
		
		// Same scaling scheme as ParkingGame. A 1280x800 screen doubles every rect.
		scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight ; // calculate vert scale
        scale.z = 1;
        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		
		GUI.Label(new Rect(20,20,512,149), logo, "logo");
		
		// The first level must sit at build index 1. ParkingGame wraps back to index 0.
		if(GUI.Button(new Rect(300,180,246, 102), center, "PLAY GAME"))
			Application.LoadLevel(1);
		
		if(GUI.Button(new Rect(540,16,80, 80), audioTexture, "audio")){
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
		
		// Restore the matrix for other OnGUI scripts.
		GUI.matrix = svMat;
	}
}
