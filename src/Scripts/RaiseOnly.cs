/*
 * A trigger zone for boxes carried on a winch, that is, locked boxes. While such a box passes
 * through, its winch and crane become raise-only and the player is told why; when the box leaves,
 * the limit is lifted with another message. A loose box passes through with no effect.
 */
using UnityEngine;

public class RaiseOnly : MonoBehaviour {

    BoxScript box;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Box")
        {
            box = other.gameObject.GetComponent<BoxScript>();
            if (box.locked)
            {
                box.target.GetComponent<Winch>().RaiseOnly(true);
                GameObject.Find("Main Camera").GetComponent<InGameHUD>().Text("There is something in the way, you'll have to raise the box over it.");
            }
        }
    }
    void OnTriggerStay(Collider other)
    {

    }
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Box")
        {
            box = other.gameObject.GetComponent<BoxScript>();
            if (box.locked)
            {
                box.target.GetComponent<Winch>().RaiseOnly(false);
                GameObject.Find("Main Camera").GetComponent<InGameHUD>().Text("There you go!");
            }
        }
    }
}
