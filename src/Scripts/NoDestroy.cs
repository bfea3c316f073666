using UnityEngine;

public class NoDestroy : MonoBehaviour {

    public static bool once;

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
        if (!once)
        {
            gameObject.GetComponent<AudioSource>().Play();
            once = true;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
