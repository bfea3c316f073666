using UnityEngine;

public class LevelText2 : MonoBehaviour {
	
	public Thingsy[] things;
	
	private bool textual = true;
	private int text = -1;
	
	InGameHUD hud;
	
	// Use this for initialization
	void Start () {
		hud = Camera.main.gameObject.GetComponent<InGameHUD>();
	}
	
	// Update is called once per frame
	void Update () {
		if(textual){ // relevant to all levels
				// a click on Continue is the button's, not Fire1's as well
				bool onContinue = Input.GetMouseButtonDown(0) && new Rect(0.0f, Screen.height - 100.0f, 30.0f, 100.0f).Contains(Input.mousePosition);
				if((Input.GetButtonDown("Fire1") && !onContinue) || Input.GetButtonDown("Jump")){
					Text();
				}
			}
	}
	
	void OnGUI(){
		if(textual){ // relevant to all levels
				// Draws the same Continue area that Update excludes from Fire1.
				if(GUI.Button(new Rect(0.0f, 0.0f, 30.0f, 100.0f), "Continue")){
					Text();
				}
			}
	}
	
	/// <summary>
	/// Unlike LevelText, this only turns off other entries' glows. It does not light the current
	/// entry or toggle buttons.
	/// </summary>
	void Text(){
		text ++;
			if(text < things.Length){
				if(things[text].text != null){
					hud.Text(things[text].text);
					
					for(int i = 0; i < things.Length; i++){
						if(things[i].glo != things[text].glo){
							// There is no null check, so every glo slot must be assigned.
							foreach(Glow b in things[i].glo){
								
									if(b.glow){
										b.ToggleGlow();
									}
								
							}
						}
					}
				}
			}
			else{
				// After the last entry, input stops advancing and the Continue button disappears.
				hud.StopText();
				textual = false;
			}
	}
}

[System.Serializable]
	public class Thingsy{
		public string text;
		public Glow[] glo;
}
