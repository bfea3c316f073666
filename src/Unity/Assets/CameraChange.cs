/*
 * Moves the main camera between four scene points picked with two on-screen arrow buttons, and
 * makes the walls nearest the camera see-through. OnGUI steps atPoint through 1 to 4 with
 * wraparound. Every Update eases the camera toward that point, aims it at the matching look point,
 * sets the matching HUD compass and picks hover textures for the buttons. Each frame, all walls
 * first get their opaque material back, then the two closest walls get a transparent one.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {
	public Texture2D changeRHL;
	public Texture2D changeRUS; 
	public Texture2D changeLHL;
	public Texture2D changeLUS; 

	private Texture2D changeR;
	private Texture2D changeL;
	private Transform point1;
	private Transform point2;
	private Transform point3;
	private Transform point4;
	private GameObject LookPoint;
	private GameObject LookPoint1;
	private GameObject LookPoint2;
	private GameObject LookPoint3;
	private GameObject LookPoint4;
	private GameObject closestWall1;
	private GameObject closestWall2;
	private InGameHUD hud;
	public Material default1;
	public Material default2;
	public Material transparent1;
	public Material transparent2;

	private int atPoint = 1;

	void Start () {
		point1 = GameObject.Find("Point1").transform;
		point2 = GameObject.Find("Point2").transform;
		point3 = GameObject.Find("Point3").transform;
		point4 = GameObject.Find("Point4").transform;
		LookPoint1 = GameObject.Find("CAMERALOOKPOINT1");
		LookPoint2 = GameObject.Find("CAMERALOOKPOINT2");
		LookPoint3 = GameObject.Find("CAMERALOOKPOINT3");
		LookPoint4 = GameObject.Find("CAMERALOOKPOINT4");


		hud = Camera.main.gameObject.GetComponent<InGameHUD>();
		atPoint = 1;
	}
	
	void Update () {
		MoveToPoint(atPoint);
		// Mouse coordinates start at the bottom left, so y from 196 to 270 here covers the same
		// area as the OnGUI button drawn from Screen.height - 270 with height 74.
		Rect ChangeRRect = new Rect(Screen.width - 82, 196f, 62f, 74f);
		if(ChangeRRect.Contains(Input.mousePosition)) {
			changeR = changeRHL;
		} else {
			changeR = changeRUS;
		}
		Rect ChangeLRect = new Rect(20f, 196f, 62f, 74f);
		if(ChangeLRect.Contains(Input.mousePosition)) {
			changeL = changeLHL;
		} else {
			changeL = changeLUS;
		}
	}

	void OnGUI () {
		if(GUI.Button(new Rect(Screen.width - 82, Screen.height - 270, 62f, 74f), changeR, hud.font)) {
			// The right arrow steps forward and wraps 4 to 1; the left arrow wraps 1 to 4.
			atPoint++;
			if(atPoint > 4) {
				atPoint = 1;	
			}
		}
		if(GUI.Button(new Rect(20f, Screen.height - 270, 62f, 74f), changeL, hud.font)) {
			atPoint--;
			if(atPoint < 1) {
				atPoint = 4;	
			}
		}
	}
	void MoveToPoint (int point) {
		
		if(point == 1) {
			// A Lerp factor of 0.05 each frame covers 5% of the remaining distance, so the camera
			// slows as it nears the point instead of snapping to it.
			Camera.mainCamera.transform.position = Vector3.Lerp(Camera.mainCamera.transform.position, point1.position, 0.05f);
			LookPoint = LookPoint1;
			hud.compass = hud.compass1;
		} else if(point == 2) {
			Camera.mainCamera.transform.position = Vector3.Lerp(Camera.mainCamera.transform.position, point2.position, 0.05f);
			LookPoint = LookPoint2;
			hud.compass = hud.compass2;
		} else if(point == 3) {
			Camera.mainCamera.transform.position = Vector3.Lerp(Camera.mainCamera.transform.position, point3.position, 0.05f);
			LookPoint = LookPoint3;
			hud.compass = hud.compass3;
		} else if(point == 4) {
			Camera.mainCamera.transform.position = Vector3.Lerp(Camera.mainCamera.transform.position, point4.position, 0.05f);
			LookPoint = LookPoint4;
			hud.compass = hud.compass4;
		}
		Camera.mainCamera.transform.LookAt(LookPoint.transform.position);

		GameObject[] walls = GameObject.FindGameObjectsWithTag("Wall");
		float distance1 = 10000000f;
		float distance2 = 10000000f;
		foreach(GameObject go in walls) {
			// Unity names per-object materials with an " (Instance)" suffix, so both forms are
			// matched.
			if(go.renderer.material.name == "Wall01-01 - DefaultTrans" 
				|| go.renderer.material.name == "Wall01-01 - DefaultTrans (Instance)") {
				go.renderer.material = default1;
			} else if(go.renderer.material.name == "Wall02-01 - DefaultTrans" 
				|| go.renderer.material.name == "Wall02-01 - DefaultTrans (Instance)") {
				go.renderer.material = default2;
			}
			// A new nearest wall pushes the old nearest into second place; for example, distances
			// 5, 3, 4 leave closestWall1 at 3 and closestWall2 at 4.
			if(Vector3.Distance(Camera.mainCamera.transform.position, go.transform.position) < distance1) {
				if(distance1 < distance2) {
					distance2 = distance1;
					closestWall2 = closestWall1;
				}

				distance1 = Vector3.Distance(Camera.mainCamera.transform.position, go.transform.position);
				closestWall1 = go;
			} else if(Vector3.Distance(Camera.mainCamera.transform.position, go.transform.position) < distance2) {
				distance2 = Vector3.Distance(Camera.mainCamera.transform.position, go.transform.position);
				closestWall2 = go;
			}
		}
		// Walls were restored to their defaults above, so this name check tells which transparent
		// variant matches the wall's type.
		if(closestWall1.renderer.material.name == "Wall01-01 - Default"
			|| closestWall1.renderer.material.name == "Wall01-01 - Default (Instance)") {
				closestWall1.renderer.material = transparent1;
		} else {
			closestWall1.renderer.material = transparent2;
		}
		if(closestWall2.renderer.material.name == "Wall01-01 - Default"
			|| closestWall2.renderer.material.name == "Wall01-01 - Default (Instance)") {
				closestWall2.renderer.material = transparent1;
		} else {
			closestWall2.renderer.material = transparent2;
		}
	}
}
