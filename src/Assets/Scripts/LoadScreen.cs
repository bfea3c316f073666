/*
 * Drives a paged intro screen built from Anims panels, each an image and a text GUITexture.
 * current counts the pages reached: Next plays anim[current], stops the one before and increments,
 * so after Start current is 1 and anim[current-1] is showing. Update picks each button's highlight
 * texture from the mouse position and advances every panel's fades, while OnGUI draws the buttons
 * for the current stage and, once current passes anim.Length, a final full-screen page with a link
 * and a reload button.
 */
using UnityEngine;


public class LoadScreen : MonoBehaviour {
	
	public static Texture2D mainScreen;
	
	public Texture2D LS;
	
	public Texture2D BackHL;
	public Texture2D BackUS;
	public Texture2D MenuHL;
	public Texture2D MenuUS;
	public Texture2D NextHL;
	public Texture2D NextUS;
	public Texture2D Next2HL;
	public Texture2D Next2US;
	public Texture2D SkipHL;
	public Texture2D SkipUS;
	public Texture2D LinkHL;
	public Texture2D LinkUS;
	
	public Texture2D Header;
	
	private float next2Y;
	
	public string URL;
	
	private Texture2D Link;
	private Rect linkRect;
	Rect linky;
	
	
	string screen = "main";
	
	
	Rect getStartedRect;
	
	Rect aboutRect;
	Rect creditsRect;
	
	public Anims[] anim;
	
	public GUITexture ContentBar;
	
	private int current;
	
	public Font Impact;
	
	public GUIStyle font;
	
	private	Rect rect1;
	private	Rect rect2;
	private	Rect rect3;
	
	private		Texture2D NEXT2;
	private	Texture2D NEXT;
	private	Texture2D NEXT3;
	private	Texture2D BACK;
	private	Texture2D MENU;
	
	private	AudioSource button;
	
	public	float randomScreen;
	
	public	float startDelay;
	
	private	float timer;
	
	private static bool screenCount01 = false;
	private static bool screenCount02 = false;
	private static bool screenCount03 = false;
	private static bool screenCount04 = false;
	
    private static bool screenCount05 = false;
	private static bool screenCount06 = false;
	
	// Use this for initialization
	void Start () {
		getStartedRect = new Rect((Screen.width/2)+35, (Screen.height/2)-20, 200, 50);
		aboutRect = new Rect((Screen.width/2)+70, (Screen.height/2)+60, 150, 40);
		creditsRect = new Rect((Screen.width/2)+70, (Screen.height/2)+120, 250, 40);
		
		linkRect = new Rect((Screen.width/2)-64, Screen.height-45, 256, 64);
		linky = linkRect;
		// Input.mousePosition counts y from the bottom and GUI rects from the top, so the hover
		// rect is mirrored: y becomes Screen.height - 64 - (Screen.height - 45), that is -19.
		linky.y = Screen.height - linky.height - linky.y;
		
		current = 0;
		Next();
		AnimTime.time = startDelay;
		
		// GameObject.Find returns null when no object named BoxGrabbed exists, so Start fails
		// unless the scene has one carrying an AudioSource.
		button = GameObject.Find("BoxGrabbed").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Mirrored from the GUI button at next2Y + 30: mouse y from Screen.height - next2Y - 60 up
		// to 30 pixels higher covers the top 30 pixels of that 50-pixel button.
		Rect nextRect2 = new Rect(102, Screen.height - next2Y - 60, 50, 30);
		if(nextRect2.Contains(Input.mousePosition)){
			NEXT2 = Next2HL;
		}
		else{
			NEXT2 = Next2US;
		}
		
		
		Rect skipRect = new Rect(205, 5, 50, 50);
		if(skipRect.Contains(Input.mousePosition)){
			NEXT3 = NextHL;
		}
		else{
			NEXT3 = NextUS;
		}
		
		
		// The same mirroring: y -5 with height 50 maps to GUI y Screen.height - 45, where OnGUI
		// draws the NEXT button.
		Rect nextRect = new Rect(Screen.width-60, -5, 50, 50);
		if(nextRect.Contains(Input.mousePosition)){
			NEXT = NextHL;
		}
		else{
			NEXT = NextUS;
		}
		
		Rect backRect = new Rect(Screen.width-180, -5, 50, 50);
		if(backRect.Contains(Input.mousePosition)){
			BACK = BackHL;
		}
		else{
			BACK = BackUS;
		}
		
		Rect menuRect = new Rect(Screen.width-120, -5, 50, 50);
		if(menuRect.Contains(Input.mousePosition)){
			MENU = MenuHL;
		}
		else{
			MENU = MenuUS;
		}
		
		
		
		if(linky.Contains(Input.mousePosition)){
			Link = LinkHL;
		}
		else{
			Link = LinkUS;
		}
		
		
		foreach(Anims a in anim) {
			a.FadeIn();
			a.FadeOut();
			a.Back();
		}
		
			
		
		// Insets are rebuilt every frame, so a window resize is picked up without restarting the
		// scene.
		ContentBar.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, 768, Screen.height);
		
		
		
		foreach(Anims a in anim) {
			a.IMG.pixelInset = new Rect(-Screen.width/2, -Screen.height/2, Screen.width, Screen.height);
			a.Text.pixelInset = new Rect(5, a.Text.pixelInset.y, a.Text.pixelInset.width, a.Text.pixelInset.height);
		}
		
		// Only pages 1 to 3 move the second next button; next2Y follows the shown text panel's
		// inset y.
		if(current == 1) {
			next2Y = -anim[0].Text.pixelInset.y;
		}
		if(current == 2) {
			next2Y = Screen.height/2 - anim[1].Text.pixelInset.y;
		}
		if(current == 3) {
			next2Y = Screen.height - anim[2].Text.pixelInset.y;
		}
		
	}
	
	/// <summary>
	/// At current == anim.Length no panel is played and current moves to anim.Length + 1, which
	/// makes OnGUI draw the final page.
	/// </summary>
	void Next(){
		if(current < anim.Length){
			anim[current].Play();
			Debug.Log("playing " + current);
			if(current > 0) {
				anim[current -1].Stop();
				Debug.Log("stopping " + (current-1));
			}
		}
		
		current++;
		Debug.Log("current thing is " + current);
	}
	
	void Back(){
		
		// Needs current of at least 2, or anim[current - 2] is out of range; the null checks only
		// cover unassigned slots, and current never drops below 1.
		if(anim[current - 2] != null){
			anim[current - 2].Play();
		}
		Debug.Log("playing " + (current-1));
		if(anim[current - 1] != null) {
			anim[current -1].Stop();
			anim[current - 1].StopText();
		}
		Debug.Log("stopping "+current);
		
		if(current > 1) {
			current--;
		}
		
		Debug.Log("current thing is " + current);
		
		
		
	}
	
	
	
	void OnGUI() {
		GUI.DrawTexture(new Rect(64, 8, 128, 32), Header);
		
		// Three stages: past the panels draws the final page, before the last panel the NEXT2
		// button, and on the last panel NEXT3 in the skip spot.
		if(current > anim.Length) {
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), LS);
			
			if(GUI.Button(linkRect, Link, font)) {
				Application.OpenURL(URL);
				button.Play();
			}
			
			if(GUI.Button(new Rect(Screen.width - 180, Screen.height - 45, 50, 50), BACK, font)){
				Application.LoadLevel(Application.loadedLevel); // Reloads current level
			}
			
		}
		else if(current < anim.Length){
			if(GUI.Button(new Rect(102, next2Y + 30, 50, 50), NEXT2, font)) {
				Next();
				button.Play();
			}
		}
		else if(current == anim.Length){
			if(GUI.Button(new Rect(205, Screen.height - 55, 50, 50), NEXT3, font)) {
				Next();
				button.Play();
			}
		}
		
		if(GUI.Button(new Rect(Screen.width - 60, Screen.height - 45, 50, 50), NEXT, font)) {
			button.Play();
			
			// Before the last panel this jumps straight to the final page; on the last panel or
			// the final page it loads the next scene in build order.
			if(current < anim.Length) { // back from skip
				current = anim.Length + 1;
			}
			else {
				Application.LoadLevel(Application.loadedLevel + 1);
			}
		}
		if(GUI.Button(new Rect(Screen.width - 120, Screen.height - 45, 50, 50), MENU, font)) {
			button.Play();
			Application.LoadLevel(0);
		}
		
	}
}

/// <summary>
/// Fade state for one page; Play, Stop and StopText each set a flag and take one step, and
/// LoadScreen.Update calls FadeIn, FadeOut and Back every frame to finish the fade.
/// </summary>
[System.Serializable]
public class Anims {
	
	public GUITexture IMG;
	public GUITexture Text;
	
	private bool fadeIn;
	private bool fadeOut;
	private bool back;
	
	public	float time;
	
	public void Play() {
		fadeOut = false;
		fadeIn = true;
		FadeIn();
	}
	
	public void Stop() {
		fadeIn = false;
		fadeOut = true;
		FadeOut();
	}
	
	public void StopText(){
		back = true;
		Back();
	}
	
	public void FadeIn() {
		
		
			// Image and text alpha rise by deltaTime each frame until the image reaches 0.5, about
			// half a second from fully transparent.
			if(fadeIn) {
				IMG.color += new Color(0,0,0,+Time.deltaTime);
				Text.color += new Color(0,0,0,+Time.deltaTime);
				if(IMG.color.a >= 0.5f) {
					fadeIn = false;
					Debug.Log("faded in");
				}
				
				
			}
		
		
	}
	
	/// <summary>
	/// Only the image fades here; the text fades out only through Back.
	/// </summary>
	public void FadeOut() {
			if(fadeOut) {
				IMG.color -= new Color(0,0,0,+Time.deltaTime);
				if(IMG.color.a <= 0.0f){
					fadeOut = false;
					Debug.Log("faded out");
				}
				
			}
		
	}
	
	public void Back() {
		if(back) {
			Text.color -= new Color(0,0,0,+Time.deltaTime);
			if(Text.color.a <= 0.0f) {
				back = false;
				Debug.Log("faded out");
			}
		}
	}
}
