using UnityEngine;

public class NoDestroy : MonoBehaviour {

    /// <summary>
    /// Static, so only the first instance survives scene loads and starts the audio. Copies made
    /// later don't.
    /// </summary>
    public static bool once;

	// Use this for initialization
	void Start () {
        if (!once)
        {
            DontDestroyOnLoad(gameObject);
            gameObject.GetComponent<AudioSource>().Play();
            once = true;
        }

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
