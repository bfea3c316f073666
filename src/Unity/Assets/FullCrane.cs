/*
 * Rotates a crane about its Y axis at rSpeed degrees per second using the Horizontal axis, and
 * passes lifting to the winch; raiseOnly blocks everything but Up. forceB turns the crane in the
 * negative direction each frame until its yaw falls below 40 degrees.
 */
using UnityEngine;

public class FullCrane : MonoBehaviour {
	public float rSpeed;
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
		if(selected) {
			winch.selected = true;
			if(Input.GetAxis("Horizontal") > 0) {
				Right();
			} else if(Input.GetAxis("Horizontal") < 0) {
				Left();	
			}
		} else {
			winch.selected = false;
		}
		if(forceB) {
			ForceBack();	
		}
	}
	public void Left() {
		if(!raiseOnly) {
			transform.Rotate(new Vector3(0, -rSpeed * Time.deltaTime, 0));
		}
	}
	public void Right() {
		if(!raiseOnly) {
			transform.Rotate(new Vector3(0, rSpeed * Time.deltaTime, 0));
		}
	}
	public void Up() {
		winch.Up();	
	}
	public void Down() {
		if(!raiseOnly) {
			winch.Down();
		}
	}
	public void Forward() {

	}
	public void Back() {

	}
	private void ForceBack() {
		transform.Rotate(new Vector3(0, -rSpeed * Time.deltaTime, 0));
		// eulerAngles.y runs from 0 to 360, so a yaw of 90, for example, keeps turning until it
		// drops below 40.
		if(transform.rotation.eulerAngles.y < 40) {
			forceB = false;	
		}
	}
}
