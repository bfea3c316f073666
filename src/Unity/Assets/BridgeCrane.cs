/*
 * Drives a bridge crane at one unit per second: the Horizontal axis slides this object along world
 * Z, the Vertical axis slides the cab along X, and the winch handles lifting. Every move needs
 * selected and not paused, and raiseOnly blocks all of them but Up. forceB instead pushes the
 * bridge forward each frame until the cab reaches Zmax, ignoring those flags.
 */
using UnityEngine;

public class BridgeCrane : MonoBehaviour {
	public GameObject cab;
	public bool connect=false;
	public GameObject target;
	private float connectTime;
	public float Zmax;
	public float Zmin;
	public float Xmin;
	public float Xmax;
	public Winch winch;
	public bool selected;
	public bool paused;
	public bool forceB;
	public bool raiseOnly;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(selected && !paused) {
			// The winch's selected flag mirrors this one every frame.
			winch.selected = true;
			if(Input.GetAxis("Vertical") > 0) {
				Right();
			} else if(Input.GetAxis("Vertical") < 0) {
				Left();	
			}
			if(Input.GetAxis("Horizontal") > 0) {
				Back();
			} else if(Input.GetAxis("Horizontal") < 0) {
				Forward();	
			}
		} else {
			winch.selected = false;
		}

		if(forceB) {
			ForceBack();	
		}
	}
	public void Forward() {
		if(!raiseOnly && selected && !paused) {
			if(cab.transform.position.z < Zmax) {	
				transform.position += 
					Vector3.forward * Time.deltaTime;
			}
		}
	}
	public void Back() {
		if(!raiseOnly && selected && !paused) {
			// Zmin is a magnitude, so the lower bound is -Zmin; for example, Zmin 3 stops the cab
			// at z -3.
			if(cab.transform.position.z > -Zmin) {	
				transform.position += 
					Vector3.back * Time.deltaTime;
			}
		}
	}
	public void ForceBack() {
		if(cab.transform.position.z < Zmax) {
			transform.position += 
					Vector3.forward * Time.deltaTime;
		} else {
			forceB = false;	
		}
	}
	public void Up() {
		if(selected && !paused) {
			winch.Up();	
		}
	}
	public void Down() {
		if(!raiseOnly && selected && !paused) {
			winch.Down();
		}
	}
	public void Left() {
		if(!raiseOnly && selected && !paused) {
			// The X limits read the cab's local position, unlike the Z checks, which use world
			// position.
			if(cab.transform.localPosition.x > -Xmin) {	
				cab.transform.position += 
					Vector3.left * Time.deltaTime;
			}
		}
	}
	public void Right() {
		if(!raiseOnly && selected && !paused) {
			if(cab.transform.localPosition.x < Xmax) {	
				cab.transform.position += 
					Vector3.right * Time.deltaTime;
			}
		}
	}
}
