/*
 * Makes a box that a winch can carry: Lock toggles the attachment, and while locked Update snaps
 * the box to its winch each frame, points the winch's target back at it and turns its collider
 * into a trigger. Trigger callbacks against other "Box"-tagged objects clear canGo, which makes
 * Lock refuse both pickup and release and show a HUD warning instead.
 */
using UnityEngine;

public class BoxScript : MonoBehaviour {
	public bool locked;
	public GameObject target;
	public int Level = 0;
	public bool used = false;
	public bool done = false;
	public bool canGo = true;
	private Color orig;
	public Color temp;
	private Material mat;
	private InGameHUD hud;
	private AudioSource button;

	// Use this for initialization
	void Start () {
		hud = Camera.main.gameObject.GetComponent<InGameHUD>();
		mat = gameObject.GetComponent<MeshRenderer>().material;
		// Saved once so ResetColor can undo the tints applied by the triggers and by ChangeColor.
		orig = gameObject.GetComponent<MeshRenderer>().material.color;
		Debug.Log (orig);
		button = GameObject.Find("BoxGrabbed").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if(locked) {
			transform.position = target.transform.position;
			target.GetComponent<Winch>().target = gameObject;
			// As a trigger, the carried box passes through other colliders but still raises the
			// trigger events below.
			gameObject.GetComponent<MeshCollider>().isTrigger = true;
		} else {
			gameObject.GetComponent<MeshCollider>().isTrigger = false;
		}
	}
	public void ResetColor() {
		mat.color = orig;
	}
	public void Lock(GameObject winch) {
		if(canGo) {
			if(locked) {
				locked = false;
				rigidbody.constraints = RigidbodyConstraints.None;
				target = null;
			} else if(!locked) {
				locked = true;
				// Freezing every axis keeps physics from moving the box while Update places it.
				rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
				target = winch;
				button.Play();
				if(Level == 1) {
					GameObject.Find("Main Camera").GetComponent<Level1>().Text();	
				}
				if(Level == 3) {
					
				}
			}
		} else if(!canGo) {
			hud.Text(0.8f, "That's a little bit too close now, " +
				"move it a bit and try again.");
		}
	}
	void OnTriggerEnter (Collider other) {
		if(locked && other.gameObject.tag == "Box") {
			hud.Text(1.2f, "Careful now, those are fragile.");
			// canGo stays false until OnTriggerExit, so until then Lock only shows its warning.
			canGo = false;
			Debug.Log ("stop it");
		}
		Debug.Log ("there's a thing");
		if(other.gameObject.tag == "Box") {
			Debug.Log ("It's a box");
		}

		mat.color = temp;
	}

	void OnTriggerStay (Collider other) {
		if(other.gameObject.tag == "Box") {
			canGo = false;
		}
	}

	void OnTriggerExit (Collider other) {
		if(other.gameObject.tag == "Box") {
			canGo = true;
			Debug.Log ("okay, go ahead");
			// Exit paints the box black rather than its saved original color; ResetColor restores
			// that color.
			mat.color = Color.black;
		}
	}
	public void ChangeColor(Color col) {
		mat.color = col;
	}
}
