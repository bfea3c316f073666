using UnityEngine;

public class Reset : MonoBehaviour {
    Level2 lvl2;

	// Use this for initialization
	void Start () {
        lvl2 = GameObject.Find("Main Camera").GetComponent<Level2>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any Box entering asks Level2 for a new random point. lvl2 must be on "Main Camera".
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Box")
        {
            lvl2.RandomPoint();
        }
    }
}
