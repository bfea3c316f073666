/*
 * A trigger zone that hands a released box over to the crane named by next. On the first frame an
 * unlocked box stays inside, the zone marks it done, selects that crane in the HUD and sets the
 * Level3 step and forced crane where next calls for them. It also lights the crane's HUD icon and
 * reports a goal. The done flag stops this from repeating every frame. A box that is still locked
 * instead lets its winch drop it, and leaving the zone clears both flags.
 */
using UnityEngine;

public class NextCrane : MonoBehaviour {
	
	private InGameHUD hud;
	private Level3 lvl3;
	
	public string next;

	// Use this for initialization
	void Start () {
		hud = Camera.main.gameObject.GetComponent<InGameHUD>();
		lvl3 = Camera.main.gameObject.GetComponent<Level3>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		hud = Camera.main.gameObject.GetComponent<InGameHUD>();
	}
	
	void OnTriggerStay(Collider other){
		if(other.tag == "Box")
		{
			if(!other.gameObject.GetComponent<BoxScript>().locked)
			{
				if(!other.gameObject.GetComponent<BoxScript>().done)
				{
					other.gameObject.GetComponent<BoxScript>().done = true;
					if(hud != null)
						hud.selected = next;
					else
						Debug.Log("wtf");
					
					if(next == "jib")
					{
						GameObject.Find("BridgeCrane").GetComponent<BridgeCrane>().forceB = true;
						lvl3.step = 1;
						hud.jib.GetComponent<Glow>().ToggleGlow(1);
					}
					if(next == "mono")
					{
						GameObject.Find("FullCrane").GetComponent<FullCrane>().forceB = true;
						lvl3.step = 2;
						hud.mono.GetComponent<Glow>().ToggleGlow(1);
					}
					if(next == "bridge")
					{
						hud.bridge.GetComponent<Glow>().ToggleGlow(1);
					}
					
					lvl3.Goal();
				}
			}
			else
			{
				other.GetComponent<BoxScript>().target.GetComponent<Winch>().canDrop = true;
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.tag == "Box")
	{
			other.gameObject.GetComponent<BoxScript>().done = false;
			other.GetComponent<BoxScript>().target.GetComponent<Winch>().canDrop = false;
		}
	}
}
