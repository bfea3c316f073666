/*
 * Tracks delivery progress across the level's drop points and supplies the spoken feedback lines.
 * Update recomputes score and goal from every DropPoint each frame and clears the text flag after
 * textTime seconds. Text, called from outside, picks a line and sends it to the InGameHUD fetched
 * in Start, so Start must have run first.
 */
using UnityEngine;

	public class Level1 : MonoBehaviour {
		
		private	bool first = true;
		private	bool text = true;
		
		
		public	BoxScript[] boxes; 
		public	DropPoint[] drops;
		
		private	float timer;
		public	float textTime;
		public	string[] randomTexts;
		
		private	string displayText;
		
		private	int purple;
		private	int orange;
		
		
		public	int goal;
		public	int score;
		
		
		public InGameHUD hud;
		
		
		// Use this for initialization
		void Start (){
			
			hud = Camera.main.gameObject.GetComponent<InGameHUD>();
			
		}
		
		// Update is called once per frame
		void Update (){
			
			if(text) {
				timer += Time.deltaTime;
	      		if(timer >= textTime) {
	       			text = false;
	       			timer = 0.0f;
				}
			}
			
			// Both totals are cleared first so the sums hold this frame's values rather than
			// piling up over frames.
			purple = 0;
			orange = 0;
			
			foreach(DropPoint a in drops){
				purple += a.objects;
			}
			
			score = purple;
			
			foreach(DropPoint d in drops){
				orange += d.goal;
			}
			
			goal = orange;
		}
		
		void OnGUI(){
			if(text) {
			}
		}
		
		public void Text(){
			if (first) {
				first = false;
				displayText = "Yes! That's the way. Now bring it over there.";
				hud.Text(textTime, displayText);
				text = true;
				
				foreach(DropPoint a in drops){
					
				}
			}
			else {
				// The last slot is overwritten on every call with the remaining count, e.g. goal
				// 10 and score 7 give "Just 3 more."; Random.Range's exclusive upper bound still
				// lets that slot be picked, and an empty array fails here.
				randomTexts[randomTexts.Length -1] = "Yeah, good job. Just " + (goal - score) + " more.";
				text = true;
				displayText = randomTexts[Random.Range(0, randomTexts.Length)];
				hud.Text(textTime, displayText);
			}
			
			Debug.Log(displayText);
			
			foreach(DropPoint d in drops){
				Debug.Log("glowing " + d.gameObject.name);
			}
		}
	}
