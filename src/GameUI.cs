/*
 * Runs the in-game overlay as a small state machine held in Mode, which OnGUI re-reads on every
 * call. Play mode watches for Escape, pause-button touches and the mission win flag, while Loss,
 * Pause and Win draw the logo above a stack of buttons. Restart and next-mission buttons clear the
 * spawned flag on the menuManager object before reloading the current scene, and Main menu
 * destroys that object and loads scene index 1. Pause and Win freeze play with Time.timeScale set
 * to 0, so every button that leaves them restores it to 1 first. Nothing here sets Mode to 1, so
 * Loss must be entered from outside.
 */
using UnityEngine;

public class GameUI : MonoBehaviour
{

	public GUISkin skin;
	public Texture2D Logo;
	public int Mode; // 0 Play 1 Loss 2 Pause 3 Win
	public bool ads_spawned;
	
	// Use this for initialization
	void Start ()
	{
		
		
		Mode = 0;
	}

	void Update ()
	{
		
	}
	
	public void OnGUI()
	{
		
		GameManager gm=(GameManager)FindObjectOfType(typeof(GameManager));
		// The player lookup runs on every OnGUI call and may find nothing, so each use below is
		// guarded by if(pl).
		PlayerController pl=(PlayerController)FindObjectOfType(typeof(PlayerController));
		
		if(skin) GUI.skin = skin;

		switch(Mode)
		{
		case 0:
			
			if(Input.GetKeyDown(KeyCode.Escape))
				Mode=2;
			for(int i=0;i<Input.touchCount;i++)
			{
				// A touch pauses only when it ends over the pauseButton texture, so the pause
				// happens on release rather than on press.
				if(GameObject.Find("pauseButton").GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) && Input.GetTouch(i).phase == TouchPhase.Ended)
				{
					Mode=2;
				}
			}
			if(missionManager.win==true)
			{
			
				// The level key is 1-based and currentSelectedMission is 0-based. Winning mission
				// 2 with level 3 stored gives 2+1==3, so level becomes 4. Replaying an earlier
				// mission leaves the stored level unchanged.
				if(Mode!=3 && GameObject.Find("menuManager").GetComponent<menuManager>().currentSelectedMission+1==PlayerPrefs.GetInt("level",1))
				{
					PlayerPrefs.SetInt("level",GameObject.Find("menuManager").GetComponent<menuManager>().currentSelectedMission+2);
				}
				
				// Win is applied after the pause checks, so it overrides a pause requested in the
				// same pass.
				Mode=3;
			}
			
			if(pl)
			{
				WeaponController wp=pl.GetComponent<WeaponController>();
				// Play mode keeps the player active, and each other mode switches it off.
				pl.Active=true;
			}	
			break;
		case(1):				//Loss

				if(pl)
				{
					pl.Active=false;
				}
			if(!ads_spawned)
			{	ads_spawned=true;
			}
			Screen.lockCursor=false;
			GameObject.Find("menuManager").GetComponent<menuManager>().spawned=false;
			GameObject.DestroyImmediate(GameObject.Find("GUIs"));

			GUI.skin.label.alignment=TextAnchor.MiddleCenter;
			// Sizes are scaled from a 1024x768 layout, with multiplication done before the integer
			// division. At 2048x1536 the logo sits 580 pixels above the centre, and each button is
			// 1000 by 220 pixels.
			GUI.DrawTexture(new Rect(Screen.width/2-Logo.width/2,Screen.height/2-((290)*Screen.height/768) ,Logo.width ,Logo.height),Logo);
	
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((-50)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Restart"))
			{
				GameObject.Find("menuManager").GetComponent<menuManager>().spawned=false;
				Application.LoadLevel(Application.loadedLevel);
			}
		
		
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((75)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Main menu"))
			{
				Destroy(GameObject.Find("menuManager"));
				Application.LoadLevel(1);
			}
				if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((200)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"More Games"))
			{
				Application.OpenURL("http://www.games.example/?utm_source=unityGame&utm_medium=cpc&utm_campaign=Jet_flight_simulator"); 
			}
			break;
		case(2): 	
				if(pl)
				{
					pl.Active=false;
				}
			if(!ads_spawned)
			{
				ads_spawned=true;
			}					  
			Screen.lockCursor=false;
			// Time.timeScale carries across scene loads, so every exit from this mode resets it to
			// 1 before reloading. Otherwise the next scene would start frozen.
			Time.timeScale=0;
			GUI.skin.label.alignment=TextAnchor.MiddleCenter;
			GUI.DrawTexture(new Rect(Screen.width/2-Logo.width/2,Screen.height/2-((290)*Screen.height/768) ,Logo.width ,Logo.height),Logo);
	
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((-50)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Resume"))
			{
				Mode=0;
				Time.timeScale=1;
			}
		
		
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((75)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Main menu"))
			{
				Time.timeScale=1;
				Mode=0;
				Destroy(GameObject.Find("menuManager"));
				Application.LoadLevel(1);
			}	
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((200)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Restart"))
			{
				Time.timeScale=1;
				Mode=0;
				GameObject.Find("menuManager").GetComponent<menuManager>().spawned=false;
				Application.LoadLevel(Application.loadedLevel);
			}	
			break;
		case 3:		// Win

				if(pl)
				{
					pl.Active=false;
				}
			if(!ads_spawned)
			{
				ads_spawned=true;
			}					  
			Screen.lockCursor=false;
			Time.timeScale=0;
				GameObject.DestroyImmediate(GameObject.Find("GUIs"));
			GUI.skin.label.alignment=TextAnchor.MiddleCenter;
				GUI.DrawTexture(new Rect(Screen.width/2-Logo.width/2,Screen.height/2-((290)*Screen.height/768) ,Logo.width ,Logo.height),Logo);
	
					if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((-50)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Next Mission!"))
			{
				Time.timeScale=1;
				Mode=0;
				GameObject.Find("menuManager").GetComponent<menuManager>().spawned=false;
				// The mission index is raised before the same scene reloads, so the next mission
				// is played in this scene.
				GameObject.Find("menuManager").GetComponent<menuManager>().currentSelectedMission++;
				Application.LoadLevel(Application.loadedLevel);
				
			}
		
		
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((75)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"Main menu"))
			{
				Mode=0;
				Time.timeScale=1;
				Destroy(GameObject.Find("menuManager"));
				Application.LoadLevel(1);
			}	
			if(GUI.Button(new Rect(Screen.width/2-((200)*Screen.width/1024),Screen.height/2+((200)*Screen.height/768) ,(500)*Screen.width/1024 ,(110)*Screen.height/768),"More Games"))
			{
				Application.OpenURL("http://www.games.example/?utm_source=unityGame&utm_medium=cpc&utm_campaign=Jet_flight_simulator"); 
			}
			break;	
		}
		
		
		}

}
