using UnityEngine;

public class Switch : MonoBehaviour {
	
	private Monorail mono;
	private Vector3 startPos;
	private bool right;
	// Use this for initialization
	void Start () {
		mono = GameObject.Find("Monorail").GetComponent<Monorail>();
		startPos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Offsets from startPos rather than the current position, so the 0.08 local -Z shift never
		// adds up over frames.
		if(mono.right){
			gameObject.transform.position = startPos - transform.TransformDirection(new Vector3(0,0,0.08f));
		}
		else
			gameObject.transform.position = startPos;
	}
}
