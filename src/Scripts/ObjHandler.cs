/*
 * Tracks progress over a set of drop points. Update recounts every frame how many points are done
 * and sums their objects and goals. OnGUI draws the ratio as a bar at the bottom of the screen.
 * When every point is done, the HUD's GoodJob runs one time, guarded by once.
 */
using UnityEngine;

public class ObjHandler : MonoBehaviour {
	public DropPoint[] points;
	private int num;
	private bool win;
	private bool text;
    private string displayText;

    private float timer;
    public float textTime;

    public Texture2D winScreen;

    private float orange, purple;

    public Texture2D frontBar;
    public Texture2D backBar;

    private LevelText lvl;

    private bool once;
    private bool first = true;

	// Use this for initialization
	void Start () {
        lvl = Camera.main.gameObject.GetComponent<LevelText>();
	}
	
	// Update is called once per frame
	void Update () {
        num = 0;
        int o = 0, p = 0;
        foreach (DropPoint point in points)
        {
            if (point.done)
            {
                num++;
                // num counts only done points, so this is reached only when all of them are done.
                // An empty points array never reaches it.
                if (num >= points.Length)
                {
                    if (!once)
                    {
                        Camera.main.gameObject.GetComponent<InGameHUD>().GoodJob();
                        once = true;
                    }
                    timer += Time.deltaTime;
                }
            }
            o += point.objects;
            p += point.goal;
        }
        orange = o;
        purple = p;
	}

    public void UpdateScore()
    {
        // Recomputes only the object total; purple keeps the goal set by the last Update.
        int o = 0, p = 0;
        foreach (DropPoint point in points)
        {
            o += point.objects;
        }
        orange = o;
        Debug.Log(orange + "/" + purple + " = " + ((orange/purple) *100));
    }

    void OnGUI()
    {
        if (!lvl.paused && !lvl.hud.win)
        {
            GUI.DrawTexture(new Rect(Screen.width / 2 - 52, Screen.height - 32, 104, 24), backBar);
            float rat = 1;
            if (purple > 0)
            {
                // The bar width in pixels is the percentage. Three objects against a goal of 4
                // gives 75, drawn inside the 104-pixel back bar, whose 2-pixel margin leaves room
                // for 100. With no goal the width stays 1.
                rat = orange / purple;
                rat *= 100;
            }
            else rat = 1;
            GUI.DrawTexture(new Rect(Screen.width / 2 - 50, Screen.height - 30, (int)rat, 20), frontBar);
            if (win)
            {
                if (Input.GetButton("Jump") || Input.GetButton("Fire1"))
                {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
            }

        }
    }
}
