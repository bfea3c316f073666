/*
 * Moves a crane along a chain of waypoints under player input. SetDir is called from Start and by
 * waypoint triggers; it picks the next and previous nodes and sets the end stops. Update turns the
 * vertical axis into Forward or Back steps and the horizontal axis into a switch choice. Start
 * must call SetDir before Forward, because Forward aims at tNext. While selected, the crane also
 * keeps its winch selected.
 */
using UnityEngine;

public class Monorail : MonoBehaviour {
	public bool atEnd = false;
	public bool atBeginning = false;
	public bool left= false;
	public bool right = false;
	public Winch winch;
	
	private float timer;
	private float refire = 0.3f;
	public bool selected = false;
	public bool paused = false;
	private Transform target;
	public Transform tNext, tPrev;
	public WayPoint start;
	
	private Quaternion targetRot;
	private Vector3 eulerRot;
	private bool turning;
	private float turnTimer;
	private float turnSpeed = 3;
	
	public bool raiseOnly;
	
	private bool forward = true;

	// Use this for initialization
	void Start () {
		SetDir(start);
		Forward();
	}
	
	// Update is called once per frame
	void Update () {
		if(selected && !paused){
			winch.selected = true;
			winch.Chains();
			if(Input.GetAxis("Vertical") > 0)
				Forward();
			else if(Input.GetAxis("Vertical") < 0)
				Back();
			
			if(Input.GetAxis("Horizontal") > 0)
				Right();
			else if(Input.GetAxis("Horizontal") < 0)
				Left();
			
			// timer feeds the 0.3-second refire limit in Left and Right, so holding the axis flips
			// the switch at most about three times a second.
			timer += Time.deltaTime;
			if(turning){
				turnTimer += Time.deltaTime;
				if(turnTimer >= 0.4f){
					turning = false;
					left = false;
					right = false;
				}
			}
			if(target != null){
				if(forward){
					transform.LookAt(target);
				}
				else
				{
					// The crane faces the previous node and then turns 180 degrees, so its front
					// points away from that node. Back then translates along local -z, which
					// points at tPrev.
					transform.LookAt(target);
					transform.Rotate(new Vector3(0,180,0));
				}
			}
		}
		else
			winch.selected = false;
	}
	
	public void SetDir(WayPoint point){
		tNext = point.NodeNext.transform;
		tPrev = point.NodePrev.transform;
		
		if(forward)
		{
			target = tNext;
			transform.LookAt(target);
			// At a switching end the track stops unless the switch is set right. At a neutral end
			// it stops only when the switch is set right.
			if(point.SwitchEnd)
		{
			if(!right)
				atEnd = true;
			else
				atEnd = false;
		}
		if(point.neutralEnd)
		{
			if(right)
				atEnd = true;
			else
				atEnd = false;
		}
		}
		else if(!forward)
		{
			target = tPrev;
			transform.LookAt(target);
			transform.Rotate(new Vector3(0,180,0));
			// Heading backward clears the forward end stop, so a crane halted at the end can
			// always back away.
			atEnd = false;
		
			if(point.SwitchBeginning)
			{
				if(!right)
				atBeginning = true;
			else
				atBeginning = false;
			}
			
			if(point.neutralBeginning)
			{
				if(right)
				atBeginning = true;
			else
				atBeginning = false;
			}
		}
	}
	
	public void Up(){
		winch.Up();
	}
	
	public void Down(){
		if(!raiseOnly)
			winch.Down();
	}
	
	public void Forward(){
		if(!raiseOnly && !atEnd){
			target = tNext;
			
			// Moves one unit per second along the crane's local forward axis, toward the target it
			// faces.
			transform.Translate(Vector3.forward * Time.deltaTime);
			forward = true;
		}
	}
	
	public void Back(){
		if(!raiseOnly && !atBeginning){
			target = tPrev;
			
			transform.Translate(Vector3.back * Time.deltaTime);
			forward = false;
		}
	}
	
	public void Left(){
		if(timer >= refire){
			right = false;
			
			timer = 0;
		}
	}
	
	public void Right(){
		if(timer >= refire){
			right = true;
			left = false;
			timer = 0;
		}
	}
}
