using System;
using UnityEngine;
using UnityEngine.UI;

public class IntermissionController : MonoBehaviour {
	public AudioClip PlayClip;
	public AudioSource CameraObject;
	
	public bool		ContinueButton;
	public bool ItsActive;
	public string NextLevelName;
	
	public GameObject 		GameLogicObject;
	public GameObject TourchRoot = null;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// find Game Logic            
		if (GameLogicObject == null) {
			// The tag lookup repeats every frame until an object tagged GameLogic exists.
			GameLogicObject = GameObject.FindGameObjectWithTag("GameLogic");
		}

			// mouse
		if (Input.GetMouseButtonDown(0)) {
			// Camera.main needs a camera tagged MainCamera.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
		if (Physics.Raycast(ray, out hit)) {
			Debug.Log("Name = " + hit.collider.name);
			Debug.Log("Tag = " + hit.collider.tag);
			Debug.Log("Hit Point = " + hit.point);
			Debug.Log("Object position = " + hit.collider.gameObject.transform.position);
			Debug.Log("--------------");
		}
	}
		
		// only 1 finger
		if (Input.touchCount == 1) {
			// Convert touch position to world point (z value is zero, no need to unproject!)
			Vector3 worldTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			
			// Z is dropped so the point can be tested against 2D colliders in the XY plane.
			Vector2 wp = new Vector2(worldTouch.x,worldTouch.y);
			
			//this object is under finger
			if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(wp)) {
				
				// if we click on the active button
				if (ContinueButton) {
					Application.LoadLevel(NextLevelName);
				}
				
				// ItsActive latches after the clip starts, so holding a finger on the button plays
				// it only once. It clears only while one finger is on screen outside this
				// collider.
				if (!ItsActive) {
					Debug.LogError("jestes palcem na objekcie: "+name);
					
					// if already playing
					if (CameraObject.GetComponent<AudioSource>().isPlaying) {
						// Stopping first makes the new clip start from its beginning.
						CameraObject.GetComponent<AudioSource>().Stop();
					}
					
					CameraObject.GetComponent<AudioSource>().clip = PlayClip;
					CameraObject.GetComponent<AudioSource>().Play();
					ItsActive = true;
				}
			}
				else {
					ItsActive = false;
				}
			}
		}
			
	void OnMouseDown() {
		Debug.Log("kliku kliku");

		// A mouse click loads the next level only when TourchRoot is assigned.
		if (TourchRoot != null) {
			if (ContinueButton) {
				Application.LoadLevel(NextLevelName);
			}
		}
	}
}
