using UnityEngine;

/// <summary>
/// Main menu run as a small state machine on the string field screen, which holds "main",
/// "notlevels", "about", "credits" or "levels". Any other value makes OnGUI draw nothing. Update
/// picks hover textures and OnGUI draws them and handles clicks.
/// </summary>
public class start : MonoBehaviour {
	
	//Screens
	
	public Texture2D mainScreen;
	public Texture2D aboutScreen;
	public Texture2D creditsScreen;
	public Texture2D notLevels;
	public Texture2D lvlScreen;
	
	//For 2D Level Menu
	
	public Texture2D GSUS;
	public Texture2D GSHL;
	public Texture2D AUS;
	public Texture2D AHL;
	public Texture2D SCUS;
	public Texture2D SCHL;
	public Texture2D ExitHL;
	public Texture2D ExitUS;
	public Texture2D backHL;
	public Texture2D backUS;
	public Texture2D nextBTNHL;
	public Texture2D nextBTNUS;
	public Texture2D menuHL;
	public Texture2D menuUS;
	public Texture2D lvl1HL;
	public Texture2D lvl1US;
	public Texture2D lvl2HL;
	public Texture2D lvl2US;
	public Texture2D lvl3HL;
	public Texture2D lvl3US;
	public Texture2D L1Descrip;
	public Texture2D L2Descrip;
	public Texture2D L3Descrip;
	
	
	//For 2D AboutLink
	//For 2D usLink
	public Texture2D abtLinkHL;
	public Texture2D abtLinkUS;
	public Texture2D usHL;
	public Texture2D usUS;
	Texture2D usLink;
	public string usURL;
	//For 2D themLink
	public Texture2D themHL;
	public Texture2D themUS;
	Texture2D themLink;
	public string themURL;
	//For the onAbt
	Texture2D abtLink;
	public string abtURL;
	//For NextLevelBTN
	Texture2D backBTN;
	Texture2D NEXT;
	Texture2D MENU;
	
	//Font for pause.
	public Font Impact;
	public GUIStyle FontFun;
	
	//For 2D Main Menu
	Texture2D getStarted;
	Texture2D about;
	Texture2D credits;
	Texture2D lvl1;
	Texture2D lvl2;
	Texture2D lvl3;
	Texture2D Exit;
	string screen = "main";
	
	
	Rect getStartedRect;
	Rect aboutRect;
	Rect creditsRect;
	Rect exitRect;
	Rect L1Rect;
	Rect L2Rect;
	Rect L3Rect;
	//RECTs for linked sites
	Rect abtLinkRect;
	Rect rectAbt;
	Rect usRect;
	Rect themRect;
	Rect Rectem;
	Rect Rectus;
	//rect for main link
	Rect mainLinkRect;
	Rect rectMain;
	
	//rects for onMouseover
	Rect rect1;
	Rect rect2;
	Rect rect3;
	Rect rectit;
	Rect rect4;
	Rect rect5;
	Rect rect6;
	
	AudioSource button;

	// Use this for initialization
	
	
	//If you have 16:9 resolution, change where the places of the lvlscreen will be placed. 16:9 Resolutions have a
	// different 2D space than other resolutions. Which means if you have a 640*480 or 800*600 resolution this solution
	// will work fine. But good gracious if you are on a resolution that is apart of the 16:9 ratio. WELP.. You will need
	// to change the numbers from 3.0f to 2.7f in a few places.
	
	void Start () {
		// Layout is computed once from Screen.width and Screen.height, so a resolution change
		// after Start leaves every rect at the old size. 400/3 is integer division, giving 133. On
		// 800x600 this rect is (415, 240, 256, 64).
		getStartedRect = new Rect( Screen.width * 0.685f - 400/3, Screen.height/2 -60, 256, 64 );
		aboutRect = new Rect( Screen.width * 0.685f - 400/3, Screen.height/2 +14, 256, 64 );
		creditsRect = new Rect( Screen.width * 0.685f - 495/3, Screen.height/2 +78, 320, 64 );
		exitRect = new Rect( Screen.width * 0.685f - 400/3, Screen.height/2 +142, 256, 64 );
		// Integer division again: 445/3 is 148, 900/3 is 300 and 324/3 is 108. Screen.width/2
		// drops the half pixel on odd widths.
		L1Rect = new Rect( (Screen.width/2)-(203), (Screen.height/2)-(445/3), 447, 62);
		L2Rect = new Rect( (Screen.width/2)-(900/3), (Screen.height/2)-(20), 647, 61);
		L3Rect = new Rect( (Screen.width/2)-(203), (Screen.height/2)+(324/3), 447, 62);
			//here we draw the rectangle.
			abtLinkRect = new Rect(Screen.width/2 - 92, Screen.height - 64, 256, 64);
			//Here we create a rectangle who's position is relative to the top right corner
			rectAbt = abtLinkRect;
			// GUI rects measure y down from the top, while Input.mousePosition measures y up from
			// the bottom. Each hover rect therefore mirrors y as screen height minus y minus rect
			// height.
			rectAbt.y = Screen.height - rectAbt.y - rectAbt.height;
			
			//Same deal for US.
			usRect = new Rect(Screen.width/2 - 96/3, Screen.height - 75, 128, 32);
			Rectus = usRect;
			Rectus.y = Screen.height - Rectus.y - Rectus.height;
			
			//THem Link!! SWEET!
			themRect = new Rect(Screen.width/2 - 174/3, Screen.height - 40, 160, 32);
			Rectem = themRect;
			Rectem.y = Screen.height - Rectem.y - Rectem.height;
	
		//This it the main Screen's link back to THEM!
		mainLinkRect = new Rect(Screen.width * 0.685f - 170.0f/2.0f, Screen.height - 40, 160, 32);
		rectMain = mainLinkRect;
		rectMain.y = Screen.height - rectMain.y - rectMain.height;	
			
			
		//Create rect, so you can change the y to fit the screen!
		rect1 = getStartedRect;
		rect2 = aboutRect;
		rect3 = creditsRect;
		rect4 = L1Rect;
		rect5 = L2Rect;
		rect6 = L3Rect;
		
		//Because the original rects are with prcents they need to be changed. Because the rectangles were created to look nice
		// on other resolutions well doesn't fit for all.
		rect1.y = Screen.height - rect1.y - rect1.height;
		rect2.y = Screen.height - rect2.y - rect2.height;
		rect3.y = Screen.height - rect3.y - rect3.height;
		
		rect4.y = Screen.height - rect4.y - rect4.height;
		rect5.y = Screen.height - rect5.y - rect5.height;
		rect6.y = Screen.height - rect6.y - rect6.height;
		
		rectit = exitRect;
		rectit.y = Screen.height - exitRect.y - exitRect.height;
		
		// GameObject.Find returns null when no object has this name. The scene must hold a
		// BoxGrabbed object with an AudioSource, or this line throws and no click sound can play.
		button = GameObject.Find("BoxGrabbed").GetComponent<AudioSource>();
	}
	
	/// <summary>
	/// Update runs before OnGUI in each frame, so every button texture is set before it is first
	/// drawn.
	/// </summary>
	void Update () {
		//Highlights the 2D Buttons for Main Screen.
		if (rect1.Contains(Input.mousePosition)){
			getStarted = GSHL;
		} else {
			getStarted = GSUS;
		}
		if (rect2.Contains(Input.mousePosition)){
			about = AHL;
		} else {
			about = AUS;
		}
		if (rect3.Contains(Input.mousePosition)){
			credits = SCHL;
		} else {
			credits = SCUS;
		}
		
		//Highlights the 2D Buttons for Extra Screens.
		
		Rect rectBack = new Rect(81, -5, 50, 50);
		if (rectBack.Contains(Input.mousePosition)){
			backBTN = backHL;
		} else {
			backBTN = backUS;
		}
		if (rect4.Contains(Input.mousePosition)){
			lvl1 = lvl1HL;
		} else {
			lvl1 = lvl1US;
		}
		if (rect5.Contains(Input.mousePosition)){
			lvl2 = lvl2HL;
		} else {
			lvl2 = lvl2US;
		}
		if (rect6.Contains(Input.mousePosition)){
			lvl3 = lvl3HL;
		} else {
			lvl3 = lvl3US;
		}	
		//Highlights the 2D Links in About
		if( screen == "about"){
			if(rectAbt.Contains(Input.mousePosition)){
				abtLink = abtLinkHL;
			} else {
				abtLink = abtLinkUS;
			}
		}
		//Highlights the 2D Links in Credits
		if(Rectem.Contains(Input.mousePosition)){
				themLink = themHL;
			} else {
				themLink = themUS;
			}
			if(Rectus.Contains(Input.mousePosition)){
				usLink = usHL;
			} else {
				usLink = usUS;
			}
			
		Rect RectNext = new Rect (Screen.width-60, -5, 50, 50);
		if (RectNext.Contains(Input.mousePosition)){
			NEXT = nextBTNHL;
		} else {
			NEXT = nextBTNUS;
		}
		Rect RectMenu = new Rect (Screen.width-120, -5, 50, 50);
		if (RectMenu.Contains(Input.mousePosition)){
			MENU = menuHL;
		} else {
			MENU = menuUS;
		}
		//Highlights the 2D Links on Main Screen
		if( screen == "main"){
			if(rectMain.Contains(Input.mousePosition)){
				abtLink = themHL;
			} else {
				abtLink = themUS;
			}
		}
		//END of Link highlights.
		
		//Highlights the Quit Button for Main Screen. To be Honest it was over looked prior to a check Up.
		if (rectit.Contains(Input.mousePosition)){
			Exit = ExitHL;
		} else {
			Exit = ExitUS;
		}
	}

	void OnGUI () {
	//This if Statement is for the main screen
	if (screen == "main"){
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainScreen);
				// Changing screen only affects later OnGUI calls; the rest of this branch still
				// draws in this pass.
				if (GUI.Button(getStartedRect, getStarted, FontFun)){
					screen = "notlevels";
					button.Play();
				 }
				if (GUI.Button(aboutRect, about, FontFun)){
					screen = "about";
					button.Play();
				 }
				if (GUI.Button(creditsRect, credits, FontFun)){
					screen = "credits";
					button.Play();
				 }
				//This is the About Links that is on the MainScreen
				if(GUI.Button(mainLinkRect, abtLink, FontFun)){
				Application.OpenURL(abtURL);
					button.Play();
				}
				if (GUI.Button(exitRect, Exit, FontFun)){
					button.Play();
					Application.Quit();
				 }
		} else if( screen == "notlevels") {
			// This is for a screen that is the splash screen before the levels screen.
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), notLevels);
			
			//This is all of the screens buttons.
			if(GUI.Button( new Rect(81, Screen.height-45, 50, 50), backBTN, FontFun)){
			screen = "main";
			button.Play();
			}
			// On this screen NEXT opens the levels screen instead of loading a scene.
			if(GUI.Button( new Rect(Screen.width-60, Screen.height-45, 50, 50), NEXT, FontFun)){
			screen = "levels";
			button.Play();
			}
		} else if (screen == "about") {
			//This is the about screen
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aboutScreen);
			
			//This is all of the screens buttons.
			if(GUI.Button( new Rect(81, Screen.height-45, 50, 50), backBTN, FontFun)){
			screen = "main";
			button.Play();
			}
			//This is the about Links on the about screen
			if (GUI.Button( abtLinkRect, abtLink, FontFun)){
				Application.OpenURL(abtURL);
				button.Play();
			}
			
		} else if (screen == "credits") {
			//If they click Credits this is what happens
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), creditsScreen);
			
			//This is all of the screens buttons.
			if(GUI.Button( new Rect(81, Screen.height-45, 50, 50), backBTN, FontFun)){
			screen = "main";
			button.Play();
			}
			
			//The links in the Credits screen
			if(GUI.Button(usRect, usLink, FontFun)){
				Application.OpenURL(usURL);
				button.Play();
			}
			if(GUI.Button(themRect, themLink, FontFun)){
				Application.OpenURL(themURL);
				button.Play();
			}
		
		} else if (screen == "levels") {
			//This is the Level Screen
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), lvlScreen);
			
			//Level 1 button and description
			if (GUI.Button (L1Rect, lvl1, FontFun)){
				button.Play();
				// Build indices 1, 3 and 5 must exist in the build settings for these buttons to
				// load.
				Application.LoadLevel(1);
				}
				
			// Each description is placed from its button's y, so it moves with the button.
			GUI.DrawTexture(new Rect((Screen.width/2)-(138), L1Rect.y + 40, 320, 41), L1Descrip);
			
			
			//Level 2 Button and description
			if (GUI.Button (L2Rect, lvl2, FontFun)){
				button.Play();
				Application.LoadLevel(3);
				}
			GUI.DrawTexture(new Rect((Screen.width/2)-(138), L2Rect.y + 50, 320, 41), L2Descrip);
			
			//Level 3 Button and description.
			if (GUI.Button (L3Rect, lvl3, FontFun)){
				button.Play();
				Application.LoadLevel(5);
				}
			GUI.DrawTexture(new Rect((Screen.width/2)-(148), L3Rect.y + 40, 350, 65), L3Descrip);
			
			//All other buttons.
			
			if(GUI.Button( new Rect(81, Screen.height-45, 50, 50), backBTN, FontFun)){
			button.Play();
			screen = "notlevels";
			}
			if(GUI.Button( new Rect(Screen.width-120, Screen.height-45, 50, 50), MENU, FontFun)){
			button.Play();
			screen = "main";
			}
			if(GUI.Button( new Rect(Screen.width-60, Screen.height-45, 50, 50), NEXT, FontFun)){
			button.Play();
			// Loads the scene whose build index follows the one currently loaded.
			Application.LoadLevel(Application.loadedLevel + 1);
			}
		
			//This if for my links
			if(GUI.Button(themRect, themLink, FontFun)){
				button.Play();
				Application.OpenURL(themURL);
			}
		}
	}	
}
