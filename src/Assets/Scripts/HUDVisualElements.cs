/*
 * Plain serializable holders of texture references for the HUD, grouped by screen area: keyboard
 * keys, action labels, crane controls, the pause screen and character clips. Most controls have a
 * US and an HL texture, while TextUI and CharAnim hold one asset per entry. The classes have no
 * behaviour; held as fields of a component, [System.Serializable] lets Unity assign their members
 * in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class KeyboardUI
{
    public Texture2D wUS;
    public Texture2D wHL;
    public Texture2D sUS;
    public Texture2D sHL;
    public Texture2D aUS;
    public Texture2D aHL;
    public Texture2D dUS;
    public Texture2D dHL;
    public Texture2D qUS;
    public Texture2D qHL;
    public Texture2D eUS;
    public Texture2D eHL;
    public Texture2D spaceUS;
    public Texture2D spaceHL;
}

[System.Serializable]
public class TextUI
{
    public Texture2D upText;
    public Texture2D downText;
    public Texture2D forwardText;
    public Texture2D backText;
    public Texture2D leftText;
    public Texture2D rightText;
    public Texture2D connectText;
}

[System.Serializable]
public class CraneUI
{
    public Texture2D upUS;
    public Texture2D upHL;
    public Texture2D downUS;
    public Texture2D downHL;
    public Texture2D forwardUS;
    public Texture2D forwardHL;
    public Texture2D backUS;
    public Texture2D backHL;
    public Texture2D leftUS;
    public Texture2D leftHL;
    public Texture2D rightUS;
    public Texture2D rightHL;
    public Texture2D connectUS;
    public Texture2D connectHL;
    /// <summary>
    /// releaseHL is declared before releaseUS, unlike the other pairs; this only changes the
    /// inspector order, since Unity matches serialized fields by name.
    /// </summary>
    public Texture2D releaseHL;
    public Texture2D releaseUS;
}

[System.Serializable]
public class PauseScreen
{
    public Texture2D pauseBG;
    public Texture2D returnUS;
    public Texture2D returnHL;
    public Texture2D nextUS;
    public Texture2D nextHL;
    public Texture2D prevUS;
    public Texture2D prevHL;
    public Texture2D restartUS;
    public Texture2D restartHL;
    public Texture2D mainUS;
    public Texture2D mainHL;
    public Texture2D exitHL;
    public Texture2D exitUS;
}

/// <summary>
/// These are MovieTexture clips rather than still images, so whatever shows them must play them and
/// not just draw them.
/// </summary>
[System.Serializable]
public class CharAnim
{
    public MovieTexture walk;
    public MovieTexture talk;
    public MovieTexture idle;
    public MovieTexture jump;
}
