/*
 * Draws the win screen with Next, Back and link buttons, and switches each button to its highlight
 * texture while the mouse is over it. Update tests Input.mousePosition, which counts from the
 * bottom edge, while OnGUI places buttons from the top edge. The hover rects are therefore the
 * same boxes measured the other way.
 */
using UnityEngine;

public class WinScreen : MonoBehaviour {
    public Texture2D win;

    public Texture2D NextHL, NextUS;
    public Texture2D BackHL, BackUS;
    public Texture2D linkHL, linkUS;

    public string URL;

    private Texture2D link, NEXT, BACK;
    private Rect linkRect, rect;

    public GUIStyle font;

	// Use this for initialization
	void Start () {
        linkRect = new Rect(Screen.width / 2 - 64, Screen.height - 45, 256, 64);
        rect = linkRect;
        // On a 600-pixel-high screen, linkRect sits at y 555 with height 64. That makes rect.y =
        // 600 - 555 - 64 = -19, which covers the same bottom 45 pixels.
        rect.y = Screen.height - rect.y - rect.height;
	}
	
	// Update is called once per frame
	void Update () {
        // Spans y -5 to 45 from the bottom, matching the Next button drawn from Screen.height - 45
        // downward.
        Rect rect1 = new Rect(Screen.width - 60, -5, 50, 50);
        if (rect1.Contains(Input.mousePosition))
        {
            NEXT = NextHL;
        }
        else NEXT = NextUS;

        Rect rect2 = new Rect(Screen.width - 180, -5, 50, 50);
        if (rect2.Contains(Input.mousePosition))
        {
            BACK = BackHL;
        }
        else BACK = BackUS;

        if (rect.Contains(Input.mousePosition))
        {
            link = linkHL;
        }
        else link = linkUS;
	}

    void OnGUI()
    {   
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), win);

        if (GUI.Button(new Rect(Screen.width - 60, Screen.height - 45, 50, 50),NEXT, font))
        {
            Application.LoadLevel(0);
        }

        if (GUI.Button(new Rect(Screen.width - 180, Screen.height - 45, 50, 50),BACK, font))
        {
            // Loads the scene two places before this one in the build order.
            Application.LoadLevel(Application.loadedLevel - 2);
        }

        if (GUI.Button(linkRect, link, font))
        {
            Application.OpenURL(URL);
        }
    }
}
