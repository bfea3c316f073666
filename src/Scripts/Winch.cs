/*
 * Raises and lowers a crane's hook, and picks boxes up and drops them. Update reads the fire
 * buttons to move the hook and Jump to connect. Connect(box) locks a box and sets up, and UpUp
 * then raises it to minLength while the parent crane is deselected. A second connect drops the box
 * only after a trigger zone has set canDrop. Chains hides chain links above chainParent, so the
 * visible chain follows the hook.
 */
using UnityEngine;

public class Winch : MonoBehaviour {
	public GameObject target;
	public float minLength, maxLength;
	public bool selected;
	public float dropHeight;
	
	private bool connect;
	/// <summary>
	/// Starts at the 0.2-second threshold. Every connect resets it to zero, and Connect() waits
	/// until more than 0.2 seconds have built up.
	/// </summary>
	private float connectTime = 0.2f;
	
	public GameObject parent;
	public GameObject chainParent;
	
	public bool level3;
	
	public bool canDrop;
	
	private bool up;
	
	public GameObject[] chains;
	
	private InGameHUD hud;
	
	private Level3 lvl3Script;
	
	public bool raiseOnly;

	// Use this for initialization
	void Start () {
		if(level3)
			lvl3Script = Camera.main.gameObject.GetComponent<Level3>();
		gameObject.tag = "Winch";
		hud = Camera.main.gameObject.GetComponent<InGameHUD>();
		canDrop = false;
		
		// Gathered once, so the list holds every Chain-tagged object in the scene at Start.
		chains = GameObject.FindGameObjectsWithTag("Chain");
		Chains();
	}
	
	// Update is called once per frame
	void Update () {
		if(selected){
			if(Input.GetButton("Fire1"))
				Down();
			else if(Input.GetButton("Fire2"))
				Up();
			// Update calls Connect before adding to connectTime. If OnTriggerStay already
			// connected this frame, connectTime is still 0 and this call is skipped, so one Jump
			// press cannot attach and drop a box.
			if(Input.GetButtonDown("Jump")){
				Debug.Log("drop it for realz");
				Connect();
			}
			connectTime += Time.deltaTime;
			
		
		if(canDrop){
			target.GetComponent<BoxScript>().ChangeColor(new Color(0.5f,1,0.5f,0.5f));
			Debug.Log("droppin that shiz");
		}
			
			if(connect){
				hud.attatched = true;
			}
			else
				hud.attatched = false;
		}
		// Sits outside the selected block because UpUp deselects the crane, and the raise has to
		// keep going after that.
		if(up)
			UpUp();
	}
	
	public void RaiseOnly(bool b)
	{
		if(b)
		{
			raiseOnly = true;
			if(parent.GetComponent<BridgeCrane>() != null)
				parent.GetComponent<BridgeCrane>().raiseOnly = true;
				if(parent.GetComponent<FullCrane>() != null)
				parent.GetComponent<FullCrane>().raiseOnly = true;
				if(parent.GetComponent<Monorail>() != null)
				parent.GetComponent<Monorail>().raiseOnly = true;
		}
		else
		{
			raiseOnly = false;
			if(parent.GetComponent<BridgeCrane>() != null)
				parent.GetComponent<BridgeCrane>().raiseOnly = false;
			if(parent.GetComponent<FullCrane>() != null)
				parent.GetComponent<FullCrane>().raiseOnly = false;
			if(parent.GetComponent<Monorail>() != null)
				parent.GetComponent<Monorail>().raiseOnly = false;
		}
	}
	
	void OnTriggerStay(Collider other){
		if(selected && Input.GetButtonDown("Jump") && other.tag == "Box" && !connect){
			Connect(other.gameObject);
		}
		if(other.tag == "Box")
			target = other.gameObject;
	}
	
	void OnTriggerExit(Collider other){
		if(other.tag == "Box"){
			target = null;
			other.gameObject.GetComponent<BoxScript>().ResetColor();
		}
	}
	
	public void Connect(){
		if(connectTime > 0.2f && target != null){
			Debug.Log("lessee if this connects");
			Connect(target);
		}
	}
	
	public void UpUp(){
		hud.stop = true;
		// The limits are negated local heights. With minLength 1 and maxLength 5, the hook travels
		// between local y -1 and -5.
		if(transform.localPosition.y < -minLength)
			{
				if(parent.GetComponent<Monorail>() != null)
				parent.GetComponent<Monorail>().selected = false;
				if(parent.GetComponent<FullCrane>() != null)
				parent.GetComponent<FullCrane>().selected = false;
				if(parent.GetComponent<BridgeCrane>() != null)
				parent.GetComponent<BridgeCrane>().selected = false;
				
				Up();
			}
			else
			{
				up = false;
				hud.stop = false;
				Debug.Log("you has crane back");
			}
	}
	
	public void Up(){
		if(transform.localPosition.y < -minLength)
		transform.position += Vector3.up * Time.deltaTime;
		Chains();
	}
	
	public void Down(){
		if(!raiseOnly)
		{
		if(transform.localPosition.y > -maxLength)
			transform.position += Vector3.down * Time.deltaTime;
		
		Chains();
		}
	}
	
	public void Connect(GameObject box)
	{
		if(!raiseOnly)
		{
			connectTime = 0;
			if(connect)
			{
				Debug.Log("we gonna try");
				// A held box is dropped only where a trigger zone has set canDrop; anywhere else a
				// second connect does nothing.
				if(canDrop){
					box.GetComponent<BoxScript>().Lock(gameObject);
					box.GetComponent<Rigidbody>().AddForce(new Vector3(0,-1,0));
				canDrop = false;
				Debug.Log("it done did it");
					connect = false;
				}
			}
			else
			{
				box.GetComponent<BoxScript>().Lock(gameObject);
				target = box;
				up = true;
				connect = true;
				if(level3)
				{
					// Tells Level3 which crane took the box by matching parent against the named
					// scene objects.
					if(parent == GameObject.Find("Monorail"))
						lvl3Script.Text("mono");
					else if(parent == GameObject.Find("BridgeCrane"))
						lvl3Script.Text("bridge");
					else if(parent == GameObject.Find("FullCrane"))
						lvl3Script.Text("jib");
				}
			}
			Debug.Log("connect = " + connect);
		}
	}
	
	public void Chains(){
		foreach(GameObject chain in chains){
			// A link higher than chainParent would show above the crane, so it is hidden.
			if(chain.transform.position.y > chainParent.transform.position.y)
				chain.GetComponent<MeshRenderer>().enabled = false;
			else
				chain.GetComponent<MeshRenderer>().enabled = true;
		}
	}
}
