/*
 * Runs the in-game heads-up display for a crane level using Unity's immediate-mode GUI. Update
 * works out hover highlights, timers and which crane is selected, and OnGUI draws the textures and
 * turns button presses into calls on the selected Monorail, BridgeCrane or FullCrane. The two
 * share state through the image fields, so a highlight chosen in Update is what OnGUI draws in the
 * same frame. While lvl.gogo is set and stop is clear, Update copies the string field selected
 * into each crane's selected flag. Start must run first, because it picks the CurrentUI texture
 * set that the hover code reads from.
 */
using UnityEngine;

public class InGameHUD : MonoBehaviour {

    [Header("Particle Systems")]
    public GameObject sparkles;
    [Header("Cranes")]
    public Monorail mono;
    /// <summary>
    /// Each active flag gates the button and highlight code for the crane declared above it.
    /// CraneButtons and OnGUI dereference that crane whenever its flag is set, so a set flag needs
    /// its crane assigned.
    /// </summary>
    public bool mActive;
    public BridgeCrane bridge;
    public bool bActive;
    public FullCrane jib;
    public bool jActive;

    [Header("Visual Elements")]
    public Texture2D speechBubble;
    public Texture2D bridgeHL;
    public Texture2D bridgeUS;
    public Texture2D monoHL;
    public Texture2D monoUS;
    public Texture2D jibHL;
    public Texture2D jibUS;
    public Texture2D lvlComplete;
    public ControlUI bridgeBtns;
    public ControlUI jibBtns;
    public ControlUI monoBtns;
    /// <summary>
    /// Holds the texture set for the arrow, key and tooltip images. Start picks it from lvl, and
    /// GetUI replaces it whenever the selected crane changes.
    /// </summary>
    private ControlUI CurrentUI;
    public Texture2D compass;
    public Texture2D compass1;
    public Texture2D compass2;
    public Texture2D compass3;
    public Texture2D compass4;
    public Texture2D GoIMG;
    /// <summary>
    /// While go is set, OnGUI shows the Go image. goTime counts down from 1.5 seconds in Update,
    /// and go is cleared at zero.
    /// </summary>
    private bool go;
    private float goTime;
    public Texture2D GoodJobIMG;
    /// <summary>
    /// While gj is set, the Good Job image shows. When gjTime runs out, Update sets win, which
    /// swaps the play controls for the score screen.
    /// </summary>
    private bool gj;
    private float gjTime;
    public bool win;
    public Texture2D ScoreIMG;
    public Texture2D nextBTNUS;
    public Texture2D nextBTNHL;
    public Texture2D backHL;
    public Texture2D backUS;
    public Texture2D menuHL;
    public Texture2D menuUS;
    /// <summary>
    /// BACK, MENU and NEXT hold the highlighted or plain texture for the win-screen buttons. Update
    /// chooses them each frame from the mouse position.
    /// </summary>
    private Texture2D BACK;
    private Texture2D MENU;
    private Texture2D NEXT;
    private Texture2D bridgeButton;
    private Texture2D monoButton;
    private Texture2D jibButton;
    private Texture2D upIMG;
    private Texture2D downIMG;
    private Texture2D leftIMG;
    private Texture2D rightIMG;
    private Texture2D forwardIMG;
    private Texture2D backIMG;
    private Texture2D connectIMG;
    private Texture2D wIMG;
    private Texture2D aIMG;
    private Texture2D sIMG;
    private Texture2D dIMG;
    private Texture2D qIMG;
    private Texture2D eIMG;
    private Texture2D spaceIMG;
    private Texture2D btnText;
    /// <summary>
    /// True while the mouse is anywhere over the remote. OnGUI then draws btnText, the tooltip of
    /// the last arrow or connect button hovered, beside the cursor.
    /// </summary>
    private bool hoverText;
    public Texture2D UIbacking;
    public Texture2D RemoteIMG;
    public MovieTexture charIMG;
    public CharAnim character;
    public PauseScreen pause;
    private Texture2D returnIMG;
    private Texture2D nextIMG;
    private Texture2D prevIMG;
    private Texture2D restartIMG;
    private Texture2D mainIMG;
    private Texture2D exitIMG;


    [Header("Text")]
    public string selected;
    public GUIStyle font;
    /// <summary>
    /// Horizontal pixel position of the character animation in the bottom bar.
    /// </summary>
    public float leftside = -30f;
    private LevelText lvl;
    private float textTime;
    private float timer;
    private bool text;
    private string displayText;

    /// <summary>
    /// When true, Update skips the per-frame crane selection sync and the hover work for the crane
    /// and remote buttons.
    /// </summary>
    public bool stop;
    /// <summary>
    /// Seconds the talk clip plays before Update switches to idle. At the default 0.76 seconds and
    /// 60 frames per second, that is about 46 frames.
    /// </summary>
    public float talkTime = 0.76f;
    public float talkTimer;

    /// <summary>
    /// When true, the connect button uses the release textures instead of the connect textures.
    /// </summary>
    public bool attatched;

    AudioSource button;

    /// <summary>
    /// Reads LevelText from the main camera. At least one of lvl.l1, l2 or l3 must be non-null, or
    /// CurrentUI stays null and the texture reads below throw. If l2 is set, it overrides l1 and l3
    /// because it is checked last.
    /// </summary>
    void Start() {
        lvl = Camera.main.GetComponent<LevelText>();
        if(lvl.l1 != null || lvl.l3 != null) {
            CurrentUI = bridgeBtns;
        }
        if(lvl.l2 != null) {
            CurrentUI = monoBtns;
        }

        // Starts with the plain arrow and key images, so OnGUI has textures before the first hover
        // pass runs.
        upIMG = CurrentUI.crane.upUS;
        downIMG = CurrentUI.crane.downUS;
        leftIMG = CurrentUI.crane.leftUS;
        rightIMG = CurrentUI.crane.rightUS;
        forwardIMG = CurrentUI.crane.forwardUS;
        backIMG = CurrentUI.crane.backUS;
        connectIMG = CurrentUI.crane.connectUS;

        wIMG = CurrentUI.keys.wUS;
        aIMG = CurrentUI.keys.aUS;
        sIMG = CurrentUI.keys.sUS;
        dIMG = CurrentUI.keys.dUS;
        qIMG = CurrentUI.keys.qUS;
        eIMG = CurrentUI.keys.eUS;
        spaceIMG = CurrentUI.keys.spaceUS;

        // All four clips are set to loop, so whichever clip charIMG holds keeps running until
        // something switches it.
        character.walk.loop = true;
        character.talk.loop = true;
        character.idle.loop = true;
        character.jump.loop = true;

        charIMG = character.walk;
        Play();
        // Clicks on the win-screen Next button play this source. Find returns null when no object
        // of that name exists, and GetComponent would then throw.
        button = GameObject.Find("BoxGrabbed").GetComponent<AudioSource>();
    }

    /// <summary>
    /// Starts whichever clip charIMG holds now. Callers assign charIMG first and then call this,
    /// since assigning the field alone does not start playback.
    /// </summary>
    public void Play() {
        charIMG.Play();
    }

    void Update() {
        // The talk clip runs for talkTime seconds, then falls back to idle. The timer resets to 0
        // so the next talk starts a fresh count.
        if(charIMG == character.talk) {
            talkTimer += Time.deltaTime;
            if(talkTimer >= talkTime) {
                talkTimer = 0;
                charIMG = character.idle;
                Play();
            }
        }

        // Input.mousePosition counts y up from the bottom of the screen, while GUI rects count
        // down from the top. A 50-pixel box at mouse y 10 therefore spans GUI y Screen.height - 60
        // to Screen.height - 10, which is where OnGUI draws the win-screen Next button.
        var hoverNext = new Rect(Screen.width - 60, 10, 50, 50);
        if(hoverNext.Contains(Input.mousePosition)) {
            NEXT = nextBTNHL;
        }
        else {
            NEXT = nextBTNUS;
        }

        var hoverBack = new Rect(Screen.width - 180, 10, 50, 50);
        if(hoverBack.Contains(Input.mousePosition)) {
            BACK = backHL;
        }
        else {
            BACK = backUS;
        }

        var hoverMenu = new Rect(Screen.width - 120, 10, 50, 50);
        if (hoverMenu.Contains(Input.mousePosition)) {
            MENU = menuHL;
        }
        else {
            MENU = menuUS;
        }

        if (text) {
        }
        if (win) {

        }
        // After 1.5 seconds the Good Job banner hides and win is set. Update never clears win, so
        // the score screen stays until a scene loads.
        if (gj) {
            gjTime -= Time.deltaTime;
            if (gjTime <= 0) {
                gj = false;
                win = true;

            }
        }
        if (go) {
            goTime -= Time.deltaTime;
            if (goTime <= 0) {
                go = false;
                Debug.Log("going");
            }
        }
        // The pause button images are only refreshed while lvl.paused is set, which is also the
        // only time OnGUI draws them.
        if (lvl.paused) {
            PauseButtons();

        }
        // While play is live, the crane flags are forced to agree with selected every frame. The
        // crane that selected names is not null-checked, so selected must only name an assigned
        // crane. GetUI runs before CraneButtons and RemoteButtons because both read CurrentUI.
        if (lvl.gogo && !stop) {
            if (selected == "bridge") {
                bridge.selected = true;
                if (mono != null) {
                    mono.selected = false;
                }
                if (jib != null) {
                    jib.selected = false;
                }
            }
            else if (selected == "mono") {
                mono.selected = true;
                if (bridge != null) {
                    bridge.selected = false;
                }
                if (jib != null) {
                    jib.selected = false;
                }
            }
            else if (selected == "jib") {
                jib.selected = true;
                if (bridge != null) {
                    bridge.selected = false;
                }
                if (mono != null) {
                    mono.selected = false;
                }
            }
            GetUI();
            CraneButtons();
            RemoteButtons();
        }
    }

    /// <summary>
    /// Shows the Good Job banner and the jump clip, and Update turns it into the win screen 1.5
    /// seconds later. Calling it again restarts the 1.5-second count.
    /// </summary>
    public void GoodJob() {
        gj = true;
        gjTime = 1.5f;
        charIMG = character.jump;
        Play();
    }
    /// <summary>
    /// Shows the Go banner for 1.5 seconds. A repeat call restarts the countdown.
    /// </summary>
    public void Go() {
        go = true;
        goTime = 1.5f;
        Debug.Log("going for " + goTime);
    }
    /// <summary>
    /// Each rect mirrors a pause-menu button drawn in OnGUI, flipped into mouse coordinates. For
    /// example, the return button is drawn from GUI y Screen.height/2 - 100, and its hover rect
    /// starts at mouse y Screen.height/2 + 70. That is GUI y Screen.height/2 - 101, so the two line
    /// up to within a pixel.
    /// </summary>
    public void PauseButtons() {
        var r = new Rect((Screen.width / 2) - (96), (Screen.height / 2) + (70), 192, 31);
        if (r.Contains(Input.mousePosition)) {
            returnIMG = pause.returnHL;
        }
        else {
            returnIMG = pause.returnUS;
        }
        var n = new Rect((Screen.width / 2) - (64), (Screen.height / 2) + (20), 128, 31);
        if (n.Contains(Input.mousePosition)) {
            nextIMG = pause.nextHL;
        }
        else {
            nextIMG = pause.nextUS;
        }
        var p = new Rect((Screen.width / 2) - (90), (Screen.height / 2) - (31), 192, 31);
        if (p.Contains(Input.mousePosition)) {
            prevIMG = pause.prevHL;
        }
        else {
            prevIMG = pause.prevUS;
        }
        var m = new Rect((Screen.width / 2) - (80), (Screen.height / 2) - (80), 177, 31);
        if (m.Contains(Input.mousePosition)) {
            restartIMG = pause.restartHL;
        }
        else {
            restartIMG = pause.restartUS;
        }
        var main = new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 111, 199, 49);
        if(main.Contains(Input.mousePosition)) {
            mainIMG = pause.mainHL;
        }
        else {
            mainIMG = pause.mainUS;
        }
        var ex = new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 139, 200, 49);
        if(ex.Contains(Input.mousePosition)) {
            exitIMG = pause.exitHL;
        }
        else {
            exitIMG = pause.exitUS;
        }
    }
    /// <summary>
    /// The selected crane's button always shows highlighted, and the others highlight only while
    /// hovered. Hover y values 10, 40 and 70 mirror the jib, mono and bridge buttons that OnGUI
    /// draws at Screen.height - 40, - 70 and - 100.
    /// </summary>
    public void CraneButtons() {

        if (mActive) {
            if (mono.selected) {
                monoButton = monoHL;
            }
            else {
                var monoRect = new Rect(Screen.width - 160, 40, 40, 30);
                if (monoRect.Contains(Input.mousePosition)) {
                    monoButton = monoHL;
                }
                else {
                    monoButton = monoUS; 
                }
            }
        }
        if (bActive) {
            if (bridge.selected) {
                bridgeButton = bridgeHL;
            }
            else {
                var bridgeRect = new Rect(Screen.width - 160, 70, 40, 30);
                if (bridgeRect.Contains(Input.mousePosition)) {
                    bridgeButton = bridgeHL;
                    Debug.Log("bridge HL");
                }
                else {
                    bridgeButton = bridgeUS; 
                }
            }
        }
        if (jActive) {
            if (jib.selected) {
                jibButton = jibHL;
            }
            else {
                var jibRect = new Rect(Screen.width - 160, 10, 40, 30);
                if (jibRect.Contains(Input.mousePosition)) {
                    jibButton = jibHL;
                }
                else {
                    jibButton = jibUS; 
                }
            }
        }
    }

    /// <summary>
    /// Flips one arrow or connect image between its highlighted and plain texture, comparing
    /// against the current CurrentUI set. An image from a previous set therefore counts as off and
    /// turns on. Unknown names change nothing. RemoteButtons reassigns these same images on each
    /// pass, so a toggle lasts until its next run.
    /// </summary>
    public void ToggleButton(string s) {
        Debug.Log("fuck dat " + s + " button");
        if (s == "up") {
            if (upIMG == CurrentUI.crane.upHL) {
                upIMG = CurrentUI.crane.upUS;
                Debug.Log("up off");
            }
            else {
                upIMG = CurrentUI.crane.upHL;
                Debug.Log("up on");

            }
        }
        if (s == "down") {
            if (downIMG == CurrentUI.crane.downHL) {
                downIMG = CurrentUI.crane.downUS;
            }
            else {
                downIMG = CurrentUI.crane.downHL;
            }
        }
        if (s == "left") {
            if (leftIMG == CurrentUI.crane.leftHL) {
                leftIMG = CurrentUI.crane.leftUS;
            }
            else {
                leftIMG = CurrentUI.crane.leftHL;
            }
        }
        if (s == "right") {
            if (rightIMG == CurrentUI.crane.rightHL) {
                rightIMG = CurrentUI.crane.rightUS;
            }
            else {
                rightIMG = CurrentUI.crane.rightHL;
            }
        }
        if (s == "forward") {
            if (forwardIMG == CurrentUI.crane.forwardHL) {
                forwardIMG = CurrentUI.crane.forwardUS;
            }
            else {
                forwardIMG = CurrentUI.crane.forwardHL;
            }
        }
        if (s == "back") {
            if (backIMG == CurrentUI.crane.backHL) {
                backIMG = CurrentUI.crane.backUS;
            }
            else {
                backIMG = CurrentUI.crane.backHL;
            }
        }
        // attatched decides which texture pair is flipped. A connect image that is lit when
        // attatched becomes true counts as off and switches to releaseHL.
        if (s == "connect") {
            if (!attatched) {
                if (connectIMG == CurrentUI.crane.connectHL) {
                        connectIMG = CurrentUI.crane.connectUS;
                    }
                else {
                    connectIMG = CurrentUI.crane.connectHL;
                }
            }
            else {
                if (connectIMG == CurrentUI.crane.releaseHL) {
                    connectIMG = CurrentUI.crane.releaseUS;
                }
                else {
                    connectIMG = CurrentUI.crane.releaseHL;
                }
            }
        }
    }

    /// <summary>
    /// Each rect is a remote button in mouse coordinates. Hovering one highlights it, lights the
    /// matching key image and sets btnText for the tooltip. btnText keeps its last value when
    /// nothing is hovered; hoverText alone decides whether it is shown.
    /// </summary>
    public void RemoteButtons() {
        //text
        var h = new Rect(Screen.width - 101, 16, 101, 160);
        // This 101 by 160 area covers the whole remote, so the tooltip shows anywhere over it,
        // even between buttons.
        if (h.Contains(Input.mousePosition)) {
            hoverText = true;
        }
        else {
            hoverText = false;
        }

        //up button
        var u = new Rect(Screen.width - 101, 16, 40, 40);
        // Up pairs with the E key image, down with Q, left with A, right with D, forward with W
        // and back with S. Mouse y 16 to 56 here is GUI y Screen.height - 56 to Screen.height -
        // 16, where OnGUI draws the up button.
        if (u.Contains(Input.mousePosition)) {
            upIMG = CurrentUI.crane.upHL;
            eIMG = CurrentUI.keys.eHL;
            btnText = CurrentUI.texts.upText;
        }
        else {
            upIMG = CurrentUI.crane.upUS;
            eIMG = CurrentUI.keys.eUS;
        }

        //down button
        var d = new Rect(Screen.width - 59, 16, 40, 40);
        if (d.Contains(Input.mousePosition)) {
            downIMG = CurrentUI.crane.downHL;
            qIMG = CurrentUI.keys.qHL;
            btnText = CurrentUI.texts.downText;
        }
        else {
            downIMG = CurrentUI.crane.downUS;
            qIMG = CurrentUI.keys.qUS;
        }

        //left button
        var l = new Rect(Screen.width - 101, 100, 40, 40);
        if (l.Contains(Input.mousePosition)) {
            leftIMG = CurrentUI.crane.leftHL;
            aIMG = CurrentUI.keys.aHL;
            btnText = CurrentUI.texts.leftText;
        }
        else {
            leftIMG = CurrentUI.crane.leftUS;
            aIMG = CurrentUI.keys.aUS;
        }

        //right button
        var r = new Rect(Screen.width - 59, 100, 40, 40);
        if (r.Contains(Input.mousePosition)) {
            rightIMG = CurrentUI.crane.rightHL;
            dIMG = CurrentUI.keys.dHL;
            btnText = CurrentUI.texts.rightText;
        }
        else {
            rightIMG = CurrentUI.crane.rightUS;
            dIMG = CurrentUI.keys.dUS;
        }

        //forward button
        var f = new Rect(Screen.width - 101, 58, 40, 40);
        if (f.Contains(Input.mousePosition)) {
            forwardIMG = CurrentUI.crane.forwardHL;
            wIMG = CurrentUI.keys.wHL;
            btnText = CurrentUI.texts.forwardText;
        }
        else {
            forwardIMG = CurrentUI.crane.forwardUS;
            wIMG = CurrentUI.keys.wUS;
        }

        //back button
        var b = new Rect(Screen.width - 59, 58, 40, 40);
        if (b.Contains(Input.mousePosition)) {
            backIMG = CurrentUI.crane.backHL;
            sIMG = CurrentUI.keys.sHL;
            btnText = CurrentUI.texts.backText;
        }
        else {
            backIMG = CurrentUI.crane.backUS;
            sIMG = CurrentUI.keys.sUS;
        }

        //connect button
        var c = new Rect(Screen.width - 100, 135, 80, 30);
        // The connect rect is 80 by 30, matching the wider button OnGUI draws at Screen.height -
        // 165. attatched picks between the connect and release textures in both branches.
        if (c.Contains(Input.mousePosition)) {
            if (!attatched) {
                connectIMG = CurrentUI.crane.connectHL;
            }
            else {
                connectIMG = CurrentUI.crane.releaseHL;
            }
            spaceIMG = CurrentUI.keys.spaceHL;
            btnText = CurrentUI.texts.connectText;
        }
        else {
            if (!attatched) {
                connectIMG = CurrentUI.crane.connectUS;
            }
            else {
                connectIMG = CurrentUI.crane.releaseUS;
            }
            spaceIMG = CurrentUI.keys.spaceUS;
        }
        
        //buttons for monorail
        if (mActive) {
            // This runs after the hover checks, so the monorail's own left or right state keeps
            // those arrows lit even when the mouse is elsewhere.
            if (mono.left) {
                leftIMG = CurrentUI.crane.leftHL;
            }
            if (mono.right) {
                rightIMG = CurrentUI.crane.rightHL;
            }
        }
    }
    /// <summary>
    /// Checks mono, then bridge, then jib, so when several flags are true the last match wins and
    /// jib takes precedence. With no crane selected, CurrentUI keeps its previous set.
    /// </summary>
    void GetUI() {
        if (mActive && mono.selected) {
            CurrentUI = monoBtns;
        }
        if (bActive && bridge.selected) {
            CurrentUI = bridgeBtns;
        }
        if(jActive && jib.selected) {
            CurrentUI = jibBtns;
        }
    }

    /// <summary>
    /// Both overloads show s in the speech bubble from the next OnGUI pass until StopText clears
    /// text. This one also stores t in textTime.
    /// </summary>
    public void Text(float t, string s) {
        textTime = t;
        text = true;
        displayText = s;
    }
    public void Text(string s) {
        text = true;
        displayText = s;
    }
    public void StopText() {
        text = false;
    }


    /// <summary>
    /// Unity may call this several times per frame, once for layout and once per input event. Each
    /// button check acts on the event being processed, so its rect must be the same across calls.
    /// Drawing order sets layering: the bar, character, remote and compass come first, then
    /// banners, controls, tooltip and the win screen, with the pause overlay on top.
    /// </summary>
    void OnGUI() {
        GUI.DrawTexture(new Rect(0, Screen.height - 145, Screen.width, 145), UIbacking, ScaleMode.StretchToFill);
        GUI.DrawTexture(new Rect(leftside, Screen.height - 120, 72, 144), charIMG);
        GUI.DrawTexture(new Rect(Screen.width - 135, Screen.height - 195, 150, 250), RemoteIMG);
        GUI.DrawTexture(new Rect(-10, 0, 128, 128), compass);
        if (gj) {
            GUI.DrawTexture(new Rect(Screen.width / 2 - 245, Screen.height / 2 - 52, 490, 105), GoodJobIMG);
        }
        if (go) {
            GUI.DrawTexture(new Rect(Screen.width / 2 - 101, Screen.height / 2 - 67, 202, 134), GoIMG);
        }
        if (text) {
            GUI.DrawTexture(new Rect(82, Screen.height - 110, 533, 78), speechBubble);
            // The text box starts inside the bubble and is two thirds of the screen wide, so on
            // narrow screens it can be shorter than the bubble.
            GUI.Box(new Rect(108, Screen.height - 100, 2 * Screen.width / 3, 60), displayText, font);
        }
        // Crane selection, movement, connect and key images show only until win is set. The score
        // screen then replaces them.
        if (!win) {
        
            if (mActive) {
                // A click sets both the crane flags and selected, so the Update sync that follows
                // agrees with the click.
                if (GUI.Button(new Rect(Screen.width - 160, Screen.height - 70, 40, 30), monoButton, font)) {
                    mono.selected = true;
                    if (bridge != null) bridge.selected = false;
                    if (jib != null) jib.selected = false;
                    selected = "mono";
                }
            }
            if (bActive) {
                if (GUI.Button(new Rect(Screen.width - 160, Screen.height - 100, 40, 30), bridgeButton, font)) {
                    bridge.selected = true;
                    if (mono != null) mono.selected = false;
                    if (jib != null) jib.selected = false;
                    selected = "bridge";
                }
            }
            if (jActive) {
                if (GUI.Button(new Rect(Screen.width - 160, Screen.height - 40, 40, 30), jibButton, font)) {
                    jib.selected = true;
                    if (bridge != null) bridge.selected = false;
                    if (mono != null) mono.selected = false;
                    selected = "jib";
                }
            }
            // RepeatButton reports true on every GUI pass while it is held, so the selected
            // crane's Up runs repeatedly for continuous motion rather than once per click.
            if (GUI.RepeatButton(new Rect(Screen.width - 101, Screen.height - 56, 40, 40), upIMG, font)) {
                if (selected == "bridge") {
                    bridge.Up();
                    Debug.Log("GUI up");
                }
                else if (selected == "jib") {
                    jib.Up();
                }
                else if (selected == "mono") {
                    mono.Up();
                }
            }
            if (GUI.RepeatButton(new Rect(Screen.width - 59, Screen.height - 56, 40, 40), downIMG, font)) {
                if (selected == "bridge") {
                    bridge.Down();
                    Debug.Log("GUI down");
                }
                else if (selected == "jib") {
                    jib.Down();
                }
                else if (selected == "mono") {
                    mono.Down();
                }
            }
            if (GUI.RepeatButton(new Rect(Screen.width - 101, Screen.height - 140, 40, 40), leftIMG, font)) {
                if (selected == "bridge") {
                    bridge.Left();
                }
                else if (selected == "jib") {
                    jib.Left();
                }
                else if (selected == "mono") {
                    mono.Left();
                }
            }
            if (GUI.RepeatButton(new Rect(Screen.width - 59, Screen.height - 140, 40, 40), rightIMG, font)) {
                if (selected == "bridge") {
                    bridge.Right();
                }
                else if (selected == "jib") {
                    jib.Right();
                }
                else if (selected == "mono") {
                    mono.Right();
                }
            }
            if (GUI.RepeatButton(new Rect(Screen.width - 101, Screen.height - 98, 40, 40), forwardIMG, font)) {
                if (selected == "bridge") {
                    bridge.Forward();
                }
                else if (selected == "jib") {
                    jib.Forward();
                }
                else if (selected == "mono") {
                    mono.Forward();
                }
            }
            if (GUI.RepeatButton(new Rect(Screen.width - 59, Screen.height - 98, 40, 40), backIMG, font)) {
                if (selected == "bridge") {
                    bridge.Back();
                }
                else if (selected == "jib") {
                    jib.Back();
                }
                else if (selected == "mono") {
                    mono.Back();
                }
            }
            // Connect uses a plain Button, so the selected crane's winch gets one Connect call per
            // click.
            if (GUI.Button(new Rect(Screen.width - 100, Screen.height - 165, 80, 30), connectIMG, font)) {
                if (selected == "bridge") {
                    bridge.winch.Connect();
                }
                else if (selected == "jib") {
                    jib.winch.Connect();
                }
                else if (selected == "mono") {
                    mono.winch.Connect();
                }
            }
            // These key images are drawn near the top-right corner in GUI coordinates, separate
            // from the remote at the bottom. Update and RemoteButtons choose which highlighted or
            // plain texture each one shows.
            GUI.DrawTexture(new Rect(Screen.width - 120, 20, 56, 65), aIMG);
            GUI.DrawTexture(new Rect(Screen.width - 160, 70, 56, 65), wIMG);
            GUI.DrawTexture(new Rect(Screen.width - 120, 70, 56, 65), dIMG);
            GUI.DrawTexture(new Rect(Screen.width - 80, 70, 56, 65), sIMG);
            GUI.DrawTexture(new Rect(Screen.width - 160, 20, 56, 65), qIMG);
            GUI.DrawTexture(new Rect(Screen.width - 80, 20, 56, 65), eIMG);
            GUI.DrawTexture(new Rect(Screen.width - 125, 125, 124.5f, 27.75f), spaceIMG);
            // While lvl.textual is set, a Continue button over the speech bubble hands control
            // back to lvl.Text.
            if(lvl.textual) {
                if(GUI.Button(new Rect(545, Screen.height - 60, 65, 20), "Continue")) {
                    lvl.Text();
                }
            }
         
        }
        if (hoverText) {
            // Flips mouse y into GUI coordinates and places the label up and left of the cursor.
            // On a 600-pixel-high screen with the mouse at (400, 100), the label sits at (372,
            // 484).
            GUI.Label(new Rect(Input.mousePosition.x - 28, Screen.height - Input.mousePosition.y - 16, 70, 40), btnText);
           
        }
        GUI.DrawTexture(new Rect(Screen.width / 2 - 150, Screen.height - 30, 100, 20), lvlComplete);
        if (win) {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), ScoreIMG);

            // Scenes below build index 7 advance by one, and index 7 or higher returns to scene 0.
            // For example, index 6 loads 7 and index 7 loads 0.
            if (GUI.Button(new Rect(Screen.width-60, Screen.height-60, 50, 50), NEXT, font)) {
                button.Play();
                if (Application.loadedLevel < 7) {
                    Application.LoadLevel(Application.loadedLevel + 1);
                }
                else {
                    Application.LoadLevel(0);
                }
            }
            if(GUI.Button(new Rect(Screen.width - 120, Screen.height - 60, 50, 50), MENU, font)) {
                Application.LoadLevel(0);
            }
            // Reloads the current scene to restart the level.
            if(GUI.Button(new Rect(Screen.width - 180, Screen.height - 60, 50, 50), BACK, font)) {
                Debug.Log("Restarting");
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        // The pause overlay draws last, over the controls and win screen. Next loads loadedLevel +
        // 1 with no wrap. The previous button loads loadedLevel - 2, so from index 5 it loads 3.
        if (lvl.paused) {
            int s = 0;
            int g = 0;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pause.pauseBG);
            if (GUI.Button(new Rect(Screen.width / 2 - (64), Screen.height / 2 - (50), 128, 31), nextIMG, font)) {
                Debug.Log("loading level " + (Application.loadedLevel + 1));
                Application.LoadLevel(Application.loadedLevel + 1);
            }
            if (GUI.Button(new Rect((Screen.width / 2) - (96), (Screen.height / 2) - (100), 192, 31), returnIMG, font)) {
                lvl.Pause();
            }
            if (GUI.Button(new Rect((Screen.width / 2) - (80), (Screen.height / 2) + (50), 177, 31), restartIMG, font)) {
                Application.LoadLevel(Application.loadedLevel);
            }
            if (GUI.Button(new Rect((Screen.width / 2) - (90), (Screen.height / 2) + (0), 192, 31), prevIMG, font)) {
                Application.LoadLevel(Application.loadedLevel - 2);
            }
            if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) - 160, 199, 49), mainIMG, font)) {
                Application.LoadLevel(0);
            }
            if (GUI.Button(new Rect((Screen.width / 2) - 100, (Screen.height / 2) + 90, 200, 49), exitIMG, font)) {
                Application.Quit();
            }
            // The box count comes from whichever of lvl.l1, l2 and l3 is set, checked in that
            // order so a later one overrides. l3 sums three done counts against three goals: 2 + 1
            // + 0 of 3 + 2 + 1 shows "3/6 Boxes". With none set, it shows 0/0.
            if (lvl.l1 != null) {
                g = lvl.l1.goal;
                s = lvl.l1.score;
            }
            if (lvl.l2 != null) {
                g = lvl.l2.goal;
                s = lvl.l2.score;
            }
            if (lvl.l3 != null) {
                s = (lvl.l3.monoDone + lvl.l3.bridgeDone + lvl.l3.jibDone);
                g = (lvl.l3.monoGoal+lvl.l3.bridgeGoal+lvl.l3.jibGoal);
            }
            GUI.Label(new Rect(0, 0, 200, 40), s.ToString() +"/" +g.ToString()+" Boxes", font);
        }
    }
}
/// <summary>
/// Serializable, so the crane, key and tooltip texture groups for each crane type can be filled in
/// the Inspector through bridgeBtns, jibBtns and monoBtns.
/// </summary>
[System.Serializable]
public class ControlUI {
    public CraneUI crane;
    public KeyboardUI keys;
    public TextUI texts;

}
