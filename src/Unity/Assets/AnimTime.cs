using UnityEngine;

public class AnimTime : MonoBehaviour {
	/// <summary>
	/// Static, so one threshold in seconds is shared by every instance.
	/// </summary>
	public static float time = 10;
	private float timer = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer >= time) {
		}
	}
}
