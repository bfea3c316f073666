/*
 * Steps the player through a scripted tutorial and then starts play. After a 2.1-second delay
 * Update shows the first Things entry, and while textual is set each Fire1 or Jump press advances
 * one entry, lighting that entry's glows and HUD buttons and undoing the previous one's. When the
 * entries run out, textual clears and Go runs once: it tells the HUD to go, selects the primary
 * crane and starts whichever of Level2 or Level3 is assigned. Pause flips the paused flag on every
 * assigned crane.
 */
using UnityEngine;

	public class LevelText : MonoBehaviour {
		
		public Texts[] texts;
		
		private float timer;
		
		private string displayText;
		
		
		public BridgeCrane bridge;
		public bool bPrimary;
		
		public Monorail mono;
		public bool mPrimary;
		
		public FullCrane jib;
		public bool jPrimary;
		
		public float startTime;
		
		public Glowy[] glowObjs;
		
		public Level1 l1;
		public Level2 l2;
		public Level3 l3;
		
		private int goal;
		private int score;
		
		private bool setStart = true;
		
		/// <summary>
		/// Starts at -1 so the first Text call's increment lands on entry 0.
		/// </summary>
		private int text = -1;
		public bool textual = true;
		
		
		public bool paused;
		public Texture2D returnBTN;
		public Texture2D pauseBG;
		
		public Texture2D controlsBTN;
		public Texture2D controlsIMG;
		
		private bool controls;
		
		public bool gogo;
		
		public GUIStyle font;
		
		public Things[] things;
		
		
		private bool start;
		
		private bool once;
		
		
		public InGameHUD hud;
		
		// Use this for initialization
		void Start () {
			hud = Camera.main.gameObject.GetComponent<InGameHUD>();
			gogo = false;
		}
		
		// Update is called once per frame
		void Update () {
			if(!start){
				timer += Time.deltaTime;
				// hud.leftside grows 15 units per second during the delay, about 31.5 by the time
				// the timer passes 2.1 seconds.
				hud.leftside += Time.deltaTime * 15;
				if(timer >= 2.1f){
					start = true;
					Text();
				}
			}
			
			
			
			
			
			if(!textual){
				Go();
			}
			
			if(textual && start){ // relevant to all levels
				// a click on the HUD's Continue is the button's, not Fire1's as well
				bool onContinue = Input.GetMouseButtonDown(0) && new Rect(545, 40, 65, 20).Contains(Input.mousePosition);
				if((Input.GetButtonDown("Fire1") && !onContinue) || Input.GetButtonDown("Jump")){
					Text();
				}
			}
			
			
			if(Input.GetButtonDown("Pause")){
				
				Pause();
				
			}
		}
		
		void Go(){
			if(!once) {
				
				Debug.Log("go go go");
				
				
				hud.Go();
				
				// Only one crane is selected, checked in the order bridge, monorail, jib.
				if(bPrimary){
					bridge.selected = true;
				}
				else if (mPrimary) {
					mono.selected = true; // needs a jank way to set direction but it won't work in Start.
					mono.SetDir(mono.start);
				}
				else if (jPrimary) {
					jib.selected = true;
				}
				
				setStart = false;
				
				gogo = true;
				
				if(l3 != null){
					l3.Goal();
				}
				if(l2 != null){
					l2.RandomPoint();
					Debug.Log("L2");
				}
				
				hud.charIMG = hud.character.idle;
				hud.Play();
			}
			
			// Set after the block so the calls on every later frame, made while textual is false,
			// do nothing.
			once = true;
		}
		
		void OnGUI() {
			
		}
		
		
		public void Text() {
			Debug.Log("next text");
			
			// Switches the HUD character to the talk clip and starts it if it isn't already
			// playing.
			if(hud.charIMG != hud.character.talk){
				hud.charIMG = hud.character.talk;
			}
			if(!hud.charIMG.isPlaying){
				hud.Play();
			}
			
			
			// EndText repeats the current entry's ToggleButton calls before the index moves,
			// pairing each toggle made when that entry was shown.
			EndText();
			text ++;
			// Past the last entry the HUD text stops and textual clears, so Update calls Go from
			// the next frame on.
			if(text < things.Length){
				if(things[text].text != null){
					hud.Text(things[text].text);
					foreach(Glow a in things[text].glo){
						if(!a.glow){
							a.ToggleGlow();
						}
					}
					
					if(things[text].Up){
						hud.ToggleButton("up");
					}
					if(things[text].Down){
						hud.ToggleButton("down");
					}
					if(things[text].Left){
						hud.ToggleButton("left");
					}
					if(things[text].Right){
						hud.ToggleButton("right");
					}
					if(things[text].Forward){
						hud.ToggleButton("forward");
					}
					if(things[text].Back){
						hud.ToggleButton("back");
					}
					if(things[text].Connect){
						hud.ToggleButton("connect");
					}
					
					
					
					// The != compares array references, so every entry sharing this entry's glo
					// array, itself included, is skipped and the rest have their lit glows turned
					// off; null slots are passed over.
					for(int i = 0; i < things.Length; i++){
						if(things[i].glo != things[text].glo){
							foreach(Glow b in things[i].glo){
								if(b != null){
									if(b.glow){
										b.ToggleGlow();
									}
								}
							}
						}
					}
				}
			}
			else{
				hud.StopText();
				textual = false;
			}
		}
		
		void EndText(){
			// The range check covers the -1 start, when no entry has been shown yet.
			if(text < things.Length && text >= 0) {
				if(things[text].Up){
					hud.ToggleButton("up");
				}
				if(things[text].Down){
					hud.ToggleButton("down");
				}
				if(things[text].Left){
					hud.ToggleButton("left");
				}
				if(things[text].Right){
					hud.ToggleButton("right");
				}
				if(things[text].Forward){
					hud.ToggleButton("forward");
				}
				if(things[text].Back){
					hud.ToggleButton("back");
				}
				if(things[text].Connect){
					hud.ToggleButton("connect");
				}
				
				
				
				for(int i = 0; i < things.Length; i++){
					if(things[i].glo != things[text].glo){
						foreach(Glow b in things[i].glo){
							if(b != null){
								if(b.glow){
									b.ToggleGlow();
								}
							}
						}
					}
				}
			}
		}
		
		
		/// <summary>
		/// Each call flips paused and copies it to every assigned crane, skipping null ones; the
		/// controls view is always closed.
		/// </summary>
		public void Pause(){
			
			controls = false;
			
			paused = !paused;
			
			if(bridge != null){
				bridge.paused = paused;
			}
			if(mono != null){
				mono.paused = paused;
			}
			if(jib != null){
				jib.paused = paused;
			}
		}
	}
	
	[System.Serializable]
	public class Texts
	{
		public float EnterTime;
		public float DisplayTime;
		public string Text;
		public bool used;

	}
	
	[System.Serializable]
	public class Glowy{
		public float glowStart;
		public float glowTime;
		public Glow glowObj;
		public bool used;
	}
	
	/// <summary>
	/// One tutorial step: its line, the Glow objects lit while it shows, and flags naming the HUD
	/// buttons toggled on entering and again on leaving it.
	/// </summary>
	[System.Serializable]
	public class Things{
		public string text;
		public Glow[] glo;
		
		public bool Up;
		public bool Down;
		public bool Left;
		public bool Right;
		public bool Forward;
		public bool Back;
		public bool Connect;
	}
