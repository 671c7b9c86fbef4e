/*
 * Spends shared food or torch stock to raise GameLogic life or light, capped at 1.0: objects
 * marked as food or light act when clicked, and all others respond to the Fire1 and Fire2 buttons.
 */
using UnityEngine;

public class GUIOnClick : MonoBehaviour {
	public float LifeToAddByEating = 0.0f;
	public float LightToAddByClick = 0.0f;
	public bool isFood = false;
	public bool isLight = false;
	public AudioClip Sound;
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
		if(!isFood && !isLight && Input.GetButtonDown("Fire1")){
			// Eats only while life is at or below 0.9; for example, 0.85 plus 0.3 gives 1.15,
			// which is clamped to 1.0 below.
			if(GameLogic.FoodAmount > 0 && GameLogic.LifeAmount <= .9f){
				GameLogic.LifeAmount += LifeToAddByEating;
				GameLogic.FoodAmount--;
				if(Sound != null){
					// Playing the sound needs an AudioSource on this GameObject.
					GetComponent<AudioSource>().PlayOneShot (Sound);
				}
			}
			if(GameLogic.LifeAmount > 1.0f){
			 GameLogic.LifeAmount = 1.0f;	
			}
		}
		if(!isFood && !isLight && Input.GetButtonDown("Fire2")){
			// Same rule as for eating, applied to torches and light.
			if(GameLogic.TourchAmount > 0 && GameLogic.LightAmount <= .9f){
				GameLogic.LightAmount += LightToAddByClick;
				GameLogic.TourchAmount--;
				if(Sound != null){
					GetComponent<AudioSource>().PlayOneShot (Sound);
				}
			}
			if(GameLogic.LightAmount > 1.0f){
			GameLogic.LightAmount = 1.0f;	
			}
		}
		foreach(Touch touch in Input.touches){
			if (touch.phase == TouchPhase.Began) {
				// Construct a ray from the current touch coordinates
				var pos = new Vector3(touch.position.x,touch.position.y,0);
				
				Ray ray = Camera.main.ScreenPointToRay(pos);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit)) {
				}
			}
		}
	}
	/// <summary>
	/// Clicks on food or light objects skip the 0.9 check, so a full bar still uses up stock.
	/// </summary>
	void OnMouseDown(){
	
		if(isFood){
			if(GameLogic.FoodAmount > 0){
				GameLogic.LifeAmount += LifeToAddByEating;
				GameLogic.FoodAmount--;
				if(Sound != null){
					GetComponent<AudioSource>().PlayOneShot (Sound);
				}
			}
			if(GameLogic.LifeAmount > 1.0f){
			 GameLogic.LifeAmount = 1.0f;	
			}
		}
		if(isLight){
			if(GameLogic.TourchAmount > 0){
				GameLogic.LightAmount += LightToAddByClick;
				GameLogic.TourchAmount--;
				if(Sound != null){
					GetComponent<AudioSource>().PlayOneShot (Sound);
				}
			}
			if(GameLogic.LightAmount > 1.0f){
			GameLogic.LightAmount = 1.0f;	
			}
		}	
	}
}
