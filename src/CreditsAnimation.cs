/*
 * Scrolls a credits object upward at a fixed speed until it has risen by stopPos.y, and offers a
 * handler that loads the main menu.
 */
using System;
using UnityEngine;

public class CreditsAnimation : MonoBehaviour {
    public GameObject Object;
    Vector3 targetPos;
	public float speed = 1.0f;
    public Vector3 stopPos = new Vector3(0,2700,0);
    void Start () {
		// Resets the time scale so that Time.deltaTime, which drives the scroll, is not zero.
		Time.timeScale = 1;
        targetPos = new Vector3(	Object.transform.position.x,
		                      	Object.transform.position.y + stopPos.y,
		                      	Object.transform.position.z );
	}
	public void ChangeLevel(bool tmp){
		Application.LoadLevel("MainMenu");	
	}
	
	// Update is called once per frame
	void Update () {
		var step = speed * Time.deltaTime; 
		if(Object.transform.position.y <= targetPos.y){
			print("Object.transform.position.y <= targetPos.y = "+Object.transform.position.y+" <="+targetPos.y);
		}
        Object.transform.position = Vector3.MoveTowards (Object.transform.position, 
			targetPos, step);
	}
}
