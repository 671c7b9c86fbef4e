using UnityEngine;


public class ObjectComponent : MonoBehaviour {
	public int TourchNumber;
	public int FoodPices;
	public GameLogic logic;
	public bool IsRotating;
	public float RotationSpeed;
	public AudioClip Sound;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (IsRotating) {
			// Spins around the Y axis at 10 × RotationSpeed degrees per second, independent of
			// frame rate.
			transform.Rotate(0,10*(RotationSpeed * Time.deltaTime),0);
		}
	
	}
}
