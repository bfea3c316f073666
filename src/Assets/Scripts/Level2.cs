/*
 * Runs a random delivery round: RandomPoint picks a DropPoint and makes it the only selected,
 * glowing one, then Spawn drops a random box prefab at a random spawn transform and Text sends a
 * line to the HUD. Update recomputes score and goal from all points each frame, which Text uses to
 * choose its message, and runs the text and first-point timers.
 */
using UnityEngine;

	public class Level2 : MonoBehaviour {
		
		public	DropPoint[] dropPoints;
		private	DropPoint activePoint;
		private	bool text;
		private	float timer;
		private	string displayText;
		public string[] randomText;
		public float textTime;
		
		public	GameObject[] Box;
		
		public	Transform[] position;
		
		
		private	Vector3 spot;
		
		
		private	int purple;
		private	int orange;
		
		public	int score;
		public	int goal;
		
		
		private InGameHUD hud;
		
		private	bool first = true;
		
		
		public	float firstPointGlowTime;
		private	float time;
		
		private bool firstPoint = true;
		private	int count;
		
		
		// Use this for initialization
		void Start () {
			hud = Camera.main.gameObject.GetComponent<InGameHUD>();
		}
		
		// Update is called once per frame
		void Update () {
			purple = 0;
			orange = 0;
			
			foreach(DropPoint a in dropPoints){
				purple += a.objects;
				orange += a.goal;
			}
			
			score = purple;
			goal = orange;
			
			if (text){
				timer += Time.deltaTime;
		      	if(timer >= textTime) {
		       		text = false;
		       		timer = 0.0f;
				}
			}
			
			if(firstPoint){
				time+= Time.deltaTime;
				if(time >= firstPointGlowTime){
					firstPoint = false;
					time = 0;
				}
			}
		}
		
		
		public void RandomPoint() {
		   if(activePoint != null) {
		      for(int i = 0; i < dropPoints.Length; i++) {
		         if(dropPoints[i]!=activePoint){
		         }
		         // Every point's selected flag is cleared here, the active one included.
		         dropPoints[i].selected = false;
		      }
		      // ToggleGlow is only called while the old point glows, so that point ends up dark.
		      if(activePoint.gameObject.GetComponent<Glow>().glow){
				activePoint.gameObject.GetComponent<Glow>().ToggleGlow();
			  }
		   }
		   
		   // A pick that lands on a done point adds to count and recurses; once count has reached
		   // 9 the first unfinished point is taken instead. If every point is done, Find yields
		   // null, the done point stays, count reaches 10 and the recursion stops with nothing
		   // selected or spawned.
		   activePoint = dropPoints[Random.Range(0, dropPoints.Length)];
		   if(activePoint.done && count >= 9) {
		   	activePoint = System.Array.Find(dropPoints, p => !p.done) ?? activePoint;
		   }
		   
		   
		   
		   if(activePoint.done) {
		   	count ++;
		   	if (count < 10){
		   		RandomPoint();
		   	}
		   }
		   else {
		   	count = 0;
		   	activePoint.selected = true;
		   	activePoint.gameObject.GetComponent<Glow>().ToggleGlow();
		   	Spawn();
		   	
		   }
		   
	   }
	   
	   void OnGUI(){
		   
	   }
		
	   
	   public void Spawn () {
	   	
	   	
	   	
	   	// position and Box must each hold at least one entry; the new box instance is not kept.
	   	spot = position[Random.Range(0, position.Length)].position;
	   	GameObject thing = Box[Random.Range(0, Box.Length)];
	   	Instantiate(thing, spot, Quaternion.identity);
	   	
	   	Text();
	   	
	   }
	   
	   public void Text (){
		   
		   if(first) {
		   	 	first = false;
		    	displayText = "All right, so let's get this product to the right place.";
		   }
		   
		  else if (goal - score < 3 ){
		  	displayText = "Almost done! Let's put this one over here.";
		  }
		  else {
		   		displayText = randomText[Random.Range(0, randomText.Length)];
	   		}
		   
		   hud.Text(textTime, displayText);
	   }
	   
	}
