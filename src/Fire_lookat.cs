using UnityEngine;

public class Fire_lookat : MonoBehaviour {
public GameObject ObjecCamera;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Re-aimed every frame so the sprite keeps facing a moving camera.
		gameObject.transform.LookAt( ObjecCamera.gameObject.transform.position);
	}
}
