using UnityEngine;

public class Diffusion : MonoBehaviour {
	private MeshRenderer[] meshes;
	public Diffusion() {
		
	}
	// Use this for initialization
	void Start () {
		meshes = gameObject.GetComponentsInChildren<MeshRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// While LevelText.textual is false, every child material is switched to Diffuse each
		// frame.
		if(!GameObject.Find("Main Camera").GetComponent<LevelText>().textual) {
			foreach(MeshRenderer mesh in meshes) {
				foreach(Material material in mesh.materials) {
					material.shader = Shader.Find("Diffuse");
				}
			}
		}
	}
}
