/*
 * Shows a full-screen menu background with three buttons and moves on by itself. Update runs two
 * timers: once `time` seconds pass it swaps the background from LS01 to LS02, and once endTime
 * passes it loads scene 0. Start has to run first, because it lays out the buttons around the
 * screen centre and sets the first background. OnGUI draws the main, about or credits page named
 * by the screen string, and its buttons only change that string or load a scene. mainScreen and
 * time are static, so every instance shares them.
 */
using UnityEngine;

public class LoadScreenEnd : MonoBehaviour {
    private string screen = "main";
    private Rect getStartedRect;
    private Rect aboutRect;
    private Rect creditsRect;

    private float timer;
    /// <summary>
    /// Static, so a value set here or by other code holds for every instance of this script.
    /// </summary>
    public static float time = 10; //time between screens 01 & 02 show up

    public static Texture2D mainScreen;
    public Texture2D aboutScreen;
    public Texture2D creditsScreen;
    public Texture2D LS01;
    public Texture2D LS02;
    public Texture2D LS03;
    public Texture2D LS04;
    public Texture2D LS05;
    public Texture2D LS06;

    public Font Impact;
    public GUIStyle FontFun;

    private Rect rect1;
    private Rect rect2;
    private Rect rect3;

    //mouseStuff
    private Texture2D getStarted, about, credits;

    public float randomScreen;
    private static bool screenCount01, screenCount02, screenCount03, screenCount04, screenCount05, screenCount06;

    private float times;
    private float endTime = 30.0f;

    // Use this for initialization
    void Start() {
        // Offsets are measured from the screen centre. On an 800x600 screen the Get Started button
        // spans x 435 to 635 and y 280 to 330.
        getStartedRect = new Rect(Screen.width / 2 + 35, Screen.height / 2 - 20, 200, 50);
        aboutRect = new Rect(Screen.width / 2 + 70, Screen.height / 2 + 60, 150, 40);
        creditsRect = new Rect(Screen.width / 2 + 70, Screen.height / 2 + 120, 250, 40);
        randomScreen = Random.value;

        rect1 = getStartedRect;
        rect2 = aboutRect;
        rect3 = creditsRect;

        rect1.y = Screen.height / 2 - 30;
        // Mirrors the rect vertically. On a 600-pixel-high screen, aboutRect has y 360 and height
        // 40, which gives 600 - 360 - 40 = 200: the same box measured from the bottom edge.
        rect2.y = Screen.height - rect2.y - rect2.height;
        rect3.y = Screen.height - rect3.y - rect3.height;

        mainScreen = LS01;

        times = 0;
    }

    // Update is called once per frame
    void Update() {
        // Both timers start at zero. With time 10 and endTime 30, the second background appears at
        // 10 seconds and scene 0 loads at 30.
        timer += Time.deltaTime;
        times += Time.deltaTime;
        if (times > endTime) {
            Application.LoadLevel(0);
        }
        if (timer >= time) {
            mainScreen = LS02;
        }
        Debug.Log(AnimTime.time);
    }

    void OnGUI() {
        // The screen string works as a three-state page switch, and any other value draws nothing.
        if (screen == "main") {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), mainScreen);

            if (GUI.Button(getStartedRect, getStarted, FontFun)) {
                Application.LoadLevel(1);
            }

            if (GUI.Button(aboutRect, about, FontFun)) {
                screen = "about";
            }

            if (GUI.Button(creditsRect, credits, FontFun)) {
                screen = "credits";
            }
        }
        else if (screen == "about") {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), aboutScreen);

            if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 40, 100, 40), "Back")) {
                screen = "main";
            }
        }

        else if (screen == "credits") {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), creditsScreen);

            if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 40, 100, 40), "Back")) {
                screen = "main";
            }
        }
    }
}
