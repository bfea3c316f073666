/*
 * A track node for the monorail. Each frame it points NodeNext and NodePrev at the branch that
 * matches the monorail's right or left flag, and falls back to the straight nodes when neither
 * flag is set. A crane entering or leaving its trigger reads its direction again from this node.
 */
using UnityEngine;

public class WayPoint : MonoBehaviour {
	public bool SwitchEnd;
	public bool SwitchBeginning;
	
	public bool neutralEnd;
	public bool neutralBeginning;
	
	public GameObject PrevNode;
	public GameObject PrevNodeLeft;
	public GameObject PrevNodeRight;
	
	public GameObject NextNode;
	public GameObject NextNodeleft;
	public GameObject NextNoderight;
	
	public GameObject NodeNext;
	public GameObject NodePrev;
	
	public bool right, left;
	
	private Monorail mono;



	// Use this for initialization
	void Start () {
		mono = GameObject.Find("Monorail").GetComponent<Monorail>();
	}
	
	// Update is called once per frame
	void Update () {
		if(mono.right)
		{
			if(PrevNodeRight != null)
				NodePrev = PrevNodeRight;
			if(NextNoderight != null)
				NodeNext = NextNoderight;
		}
		// Runs after the right branch, so if both flags were set the left nodes win wherever they
		// exist.
		if(mono.left)
		{
			if(PrevNodeLeft != null)
				NodePrev = PrevNodeLeft;
			if(NextNodeleft != null)
				NodeNext = NextNodeleft;
		}
		
		if(!mono.right && !mono.left)
		{
			NodePrev = PrevNode;
			NodeNext = NextNode;
		}
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag == "Crane")
				other.gameObject.GetComponent<Monorail>().SetDir(this);
	}
	
	void OnTriggerExit(Collider other){
		if(other.tag == "Crane"){
				other.gameObject.GetComponent<Monorail>().SetDir(this);
			// Cleared after SetDir, so end stops hold only while the crane is inside the trigger.
			other.gameObject.GetComponent<Monorail>().atEnd = false;
			other.gameObject.GetComponent<Monorail>().atBeginning = false;
		}
	}
}
