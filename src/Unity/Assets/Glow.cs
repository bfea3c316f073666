/*
 * Highlights an object by switching every child material to a transparent diffuse shader tinted
 * glowColor and enabling a sparkle particle copy, then restores the saved shaders and colors.
 * Awake records the colors and GlowOn records the shaders in flat arrays, indexed in renderer
 * order and then material order, and GlowOff walks them the same way. ToggleGlow() flips the
 * state; ToggleGlow(float) glows for that many seconds, after which Update turns it off.
 */
using UnityEngine;

public class Glow : MonoBehaviour {
	private MeshRenderer[] meshes;
	private float glowCounter;
	private bool countDown;
	public bool glow;
	/// <summary>
	/// Both arrays assume at most 143 materials across all child renderers; unused color slots stay
	/// white.
	/// </summary>
	private Shader[] shadeTemp = new Shader[143];
	private Color[] colorTemp = WhiteColors(143);
	public Color glowColor;
	public Color defaultGlow = new Color(0.0f, 0.75f, 1.0f, 0.5f);
	public bool transOverride;
	public bool diffuseOverride;
	public GameObject sparkles;
	private ParticleSystem emitter;
	private Quaternion rot = Quaternion.Euler(-90, 0, 0);

	private static Color[] WhiteColors(int count) {
		Color[] colors = new Color[count];
		for(int i = 0; i < count; i++) {
			colors[i] = Color.white;
		}
		return colors;
	}

	// Use this for initialization
	void Awake () {
		meshes = gameObject.GetComponentsInChildren<MeshRenderer>();
		sparkles = GameObject.Find("Main Camera").GetComponent<InGameHUD>().sparkles;
		// The sparkle prefab from the HUD is copied at this position, rotated -90 degrees about X.
		sparkles = Instantiate(sparkles, gameObject.transform.position, rot) as GameObject;
		emitter = sparkles.GetComponent<ParticleSystem>();
		glowColor = defaultGlow;
		int counter = 0;
		foreach(MeshRenderer mesh in meshes) {
			foreach(Material mat in mesh.materials) {
				counter++;
			}	
		}
		Debug.Log (counter + " materials found in " + gameObject.name);
		int index = 0;
		for(int i = 0; i < meshes.Length; i++) {
			for(int j = 0; j < meshes[i].materials.Length; j++) {
				Debug.Log ("color("+index+") = "+meshes[i].materials[j].color);
				colorTemp[index] = meshes[i].materials[j].color;
				index++;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(countDown) {
			glowCounter -= Time.deltaTime;
			if(glowCounter <= 0) {
				GlowOff();
				glowCounter = 0;
				countDown = false;
			}
		}
		if(Input.GetButtonDown("Jump")) {
		}
	}
	public void ToggleGlow(float count) {
		glowCounter = count;
		countDown = true;
		GlowOn();
	}
	private void GlowOn() {
		// Taken as a snapshot because glow is set true inside the loop; without it, only the first
		// material's original shader would be saved.
		bool glowing = glow;
		int index = 0;
		foreach(MeshRenderer mesh in meshes) {
			foreach(Material mat in mesh.materials) {
				if(!glowing) {
					shadeTemp[index] = mat.shader;
				}
				// The overrides replace the saved shader, so GlowOff restores that shader instead
				// of the original; diffuseOverride wins when both are set.
				if(transOverride) {
					shadeTemp[index] = Shader.Find("Transparent/Diffuse");
				}
				if(diffuseOverride) {
					shadeTemp[index] = Shader.Find("Diffuse");	
				}
				mat.shader = Shader.Find("Transparent/Diffuse");
				mat.color = glowColor;
				glow = true;
				index++;
			}
		}
		emitter.enableEmission = true;
	}
	public void ToggleGlow () {
		if(!glow) {
			GlowOn();
		} else {
			GlowOff();	
		}
		Debug.Log("toggle glow for " + gameObject.name);
	}
	private void GlowOff() {
		int index = 0;
		foreach(MeshRenderer mesh in meshes) {
			foreach(Material mat in mesh.materials) {
				mat.shader = shadeTemp[index];
				glow = false;
				index++;
			}
		}
		index = 0;
		for(int i = 0; i < meshes.Length; i++) {
			for(int j = 0; j < meshes[i].materials.Length; j++) {
				if(colorTemp != null) {
					meshes[i].materials[j].color = colorTemp[index];
				}
				index++;
			}
		}
		emitter.enableEmission = false;
	}
}
