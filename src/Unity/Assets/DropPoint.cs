/*
 * Counts boxes released inside a drop zone and shows "objects/goal" above it. A box rests there
 * unlocked to be counted once through BoxScript.used, and is uncounted on exit; a locked box
 * inside instead lets its winch drop. Level 2 counts only at the selected point and then calls
 * Level2.RandomPoint; other levels play a sound, and Level 3 also restarts Level3's steps.
 */
using UnityEngine;

public class DropPoint : MonoBehaviour {
	public int objects;
	public int goal;
	public bool done;
	public ObjHandler objScript;
	public bool selected = true;
	public int Level;
	private Camera cam;
	private LevelText lvl;
	private AudioSource button;

	// Use this for initialization
	void Start () {
		objects = 0;
		objScript = GameObject.Find("Objectives").GetComponent<ObjHandler>();
		if(Level == 2) {
			selected = false;	
		}
		cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		lvl = Camera.main.gameObject.GetComponent<LevelText>();
		if(Level == 1) {
			gameObject.GetComponent<Glow>().ToggleGlow();
		}
		button = GameObject.Find("BoxDropped").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// done is worked out again every frame, so a box leaving the zone clears it again.
		if(objects >= goal) {
			done = true;
			if(Level == 1 && gameObject.GetComponent<Glow>().glow) {
				gameObject.GetComponent<Glow>().ToggleGlow();
			}
		} else {
			done = false;
		}
		
	}
	void OnTriggerEnter (Collider other) {
		if(other.tag == "Box" && Level != 2) {
		}
	}
	void OnTriggerStay (Collider other) {
		
		if(other.tag == "Box") {
			if(Level == 2 && selected) {
				if(!other.gameObject.GetComponent<BoxScript>().locked) {
					// used stops a box that stays in the trigger from being counted every frame.
					if(!other.gameObject.GetComponent<BoxScript>().used && !done) {
						other.gameObject.GetComponent<BoxScript>().used = true;
						objects++;
						objScript.UpdateScore();
						if(objects == goal) {
							done = true;	
						}
						Camera.main.gameObject.GetComponent<Level2>().RandomPoint();
					}
				} else {
					other.GetComponent<BoxScript>().target.GetComponent<Winch>().canDrop = true;	
				}
			} else if(Level != 2 ) {
				if(!other.gameObject.GetComponent<BoxScript>().locked) {
					if(!other.gameObject.GetComponent<BoxScript>().used && !done) {
						other.gameObject.GetComponent<BoxScript>().used = true;
						objects++;
						objScript.UpdateScore();
						button.Play();
						if(Level == 3) {
							Camera.main.gameObject.GetComponent<Level3>().step = 0;
							Camera.main.gameObject.GetComponent<Level3>().Goal();	
						}
					}
				} else {
					other.GetComponent<BoxScript>().target.GetComponent<Winch>().canDrop = true;	
				}
			}
		}
	}
	void OnTriggerExit (Collider other) {
		if(other.tag == "Box") {
			if(other.gameObject.GetComponent<BoxScript>().used) {
				other.gameObject.GetComponent<BoxScript>().used = false;	
				objects--;
			}
			if(other.GetComponent<BoxScript>().target != null) {
				// Leaving the zone takes back the drop permission granted while the locked box was
				// inside.
				other.GetComponent<BoxScript>().target.GetComponent<Winch>().canDrop = false;
			}
		}
	}
	void OnGUI () {
		
		if(!lvl.paused && !lvl.hud.win) {
			Vector3 pos = cam.WorldToScreenPoint(gameObject.transform.position);
			// WorldToScreenPoint measures y from the bottom and GUI measures it from the top,
			// hence Screen.height - pos.y; the -15 and -10 center the 30 by 20 box.
			GUI.Box(new Rect(pos.x-15, Screen.height-pos.y-10, 30, 20), objects+"/"+goal);
		}
	}

}
