using UnityEngine;

	public class Level3 : MonoBehaviour {
		
		
		public	BoxScript[] boxes;       
		public	DropPoint[] jibStations; // Stations for the Jib Crane
		
		
		private int	jibGoalTemp; // temporary score holder
		private int	jibDoneTemp; // temporary score holder
		
		public int	bridgeDone;
		public int	monoDone;
		public int	jibDone;
		
		public int	jibGoal;
		public int	monoGoal;
		public int	bridgeGoal;
		
		
		public int	step;
		
		
		public Glow bridgeDropGlow;
		public Glow jibDropGlow;
		public Glow[] monoDropGlow;
		
		
		private string displayText;
		
		private bool text;
		public float textTime;
		private float timer;
		
		private LevelText levelT;
		
		public string[] randomBridgeTexts;
		public string[] randomJibTexts;
		public string[] randomMonoTexts;
		
		
		private bool goodJob;
		private bool done;
		
		
		private InGameHUD hud;
		
		// Use this for initialization
		void Start () {
			hud = Camera.main.GetComponent<InGameHUD>();
		}
		
		// Update is called once per frame
		void Update () {
			
			if(text) {
				timer += Time.deltaTime;
	      		if(timer >= textTime) {
	       			text = false;
	       			timer = 0.0f;
				}
			}
			
			// Only the jib totals are summed here. This class never assigns the bridge and mono
			// totals.
			jibDoneTemp = 0;
			jibGoalTemp = 0;
			
			foreach(DropPoint a in jibStations) {
				jibDoneTemp += a.objects;
				jibGoalTemp += a.goal;
			}
			
			jibDone = jibDoneTemp;
			jibGoal = jibGoalTemp;
			
			
			if(text) {
				timer += Time.deltaTime;
	      		if(timer >= textTime) {
	       			text = false;
	       			timer = 0.0f;
				}
			}
		}
		
		void OnGUI(){
			if(text) {
				GUI.Label(new Rect(0.0f, 0.0f, 300.0f, 40.0f), displayText);
			}
		}
		
		/// <summary>
		/// step picks which drop glows: 0 is bridge, 1 is jib, 2 is mono. Any other value changes
		/// nothing. Each glow is checked before ToggleGlow because toggling flips it.
		/// </summary>
		public void Goal(){
			Debug.Log ("steppin it");
			
			// the bling is on/off.
			if(step == 0){ // set the bridge to selected and turn on its glow
				if(!bridgeDropGlow.glow){ // TURN ON
					bridgeDropGlow.ToggleGlow();
				}
				if(jibDropGlow.glow){ // and off
					jibDropGlow.ToggleGlow();
				}
				foreach(Glow o in monoDropGlow){
					if(o.glow){
						o.ToggleGlow();
					}
				}
			}
			else if (step == 1){ // set jib to selected and turn on its glow
				if(bridgeDropGlow.glow){
					bridgeDropGlow.ToggleGlow();
				}
				if(!jibDropGlow.glow){
					jibDropGlow.ToggleGlow();
				}
				foreach(Glow o in monoDropGlow){
					if(o.glow){
						o.ToggleGlow();
					}
				}
			}
			else if (step == 2) { // selected and glow for mono
				if(bridgeDropGlow.glow){
					bridgeDropGlow.ToggleGlow();
				}
				if(jibDropGlow.glow){
					jibDropGlow.ToggleGlow();
				}
				
				foreach(Glow o in monoDropGlow){
					// Only mono drops that are not done light up. Every monoDropGlow object needs
					// a DropPoint component.
					if(!o.glow && !o.gameObject.GetComponent<DropPoint>().done){
						o.ToggleGlow();
					}
				}
			}
		}
		
		
		/// <summary>
		/// crane must be "bridge", "jib" or "mono". Any other value re-sends the previous
		/// displayText.
		/// </summary>
		public void Text(string crane){
			
			
			if(crane == "bridge"){
				displayText = randomBridgeTexts[Random.Range(0, randomBridgeTexts.Length)];
				
				// Integer division: with goal 10 and 6 done, 4 remain and 4 < 5, so this
				// qualifies. With goal 1 it never does. done is shared by all three cranes, so the
				// progress line appears at most once.
				if(bridgeGoal - bridgeDone < bridgeGoal/2 && !done){
					// Gives a 20% chance each time the remaining count is below half.
					if(Random.value <= 0.2f) {
						done = true;
						displayText = "Yeah, good job. Just " + (bridgeGoal - bridgeDone) + " more. We are making good time."; // the exception to picking these out
					}
				}
				
			}
			else if(crane == "jib") {
				displayText = randomJibTexts[Random.Range(0, randomJibTexts.Length)];
				
				if(jibGoal - jibDone < jibGoal/2  && !done){
					if(Random.value <= 0.2f) {
						done = true;
						displayText = "Yeah, good job. Just " + (jibGoal - jibDone) + " more. We are making good time."; // the exception to picking these out
					}
				}
				
				
			}
			else if(crane == "mono") {
				displayText = randomMonoTexts[Random.Range(0, randomMonoTexts.Length)];
				
				if(monoGoal - monoDone < monoGoal/2 && !done){
					if(Random.value <= 0.2f) {
						done = true;
						displayText = "Yeah, good job. Just " + (monoGoal - monoDone) + " more. We are making good time."; // the exception to picking these out
					}
				}
				
				
			}
			
			hud.Text(textTime, displayText);
		}
	}
