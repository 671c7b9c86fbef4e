/*
 * Makes the attached Light flicker: each frame its range is scaled by the shared
 * GameLogic.LightAmount, then range and intensity are both eased toward random targets around the
 * values cached in Awake.
 */
using System;
using UnityEngine;

public class ControlLight : MonoBehaviour {

	float CurrLightRange;
	float CurrLightIntensity;
	
	float BaseLightRange;
	float BaseLightIntensity;

	public float Intensity_01;
	public float Intensity_02;
	
	public float Range_01;
	public float Range_02;
	
	public float LightTreshold_01;
	public float LightTreshold_02;
	
	public Color CurrColor;
	
	/// <summary>
	/// SmoothDamp velocities, kept as fields so the easing carries over smoothly from one frame to
	/// the next.
	/// </summary>
	private float intensityVelo = 0.0f;
	private float rangeVelo = 0.0f;
	private float CurrRangeVelo = 0.0f;
	// Use this for initialization
	void Start () {
	
	
	
	}
	void Awake (){
		BaseLightIntensity = GetComponent<Light>().intensity;
		BaseLightRange = GetComponent<Light>().range;
		
	}
	// Update is called once per frame
	void Update () {
		// With a base range of 10 and a LightAmount of 0.5 this gives 8, and the range easing
		// below starts from that value rather than from last frame's range.
		GetComponent<Light>().range = BaseLightRange * GameLogic.LightAmount + 3;
		var randomIntensity = UnityEngine.Random.Range(BaseLightIntensity - Intensity_01, BaseLightIntensity + Intensity_01);
		
		GetComponent<Light>().intensity =  Mathf.SmoothDamp(GetComponent<Light>().intensity, randomIntensity, ref intensityVelo, 0.2f);
		
		var randomRange = UnityEngine.Random.Range(BaseLightRange - Range_01, BaseLightRange + Range_01);
		GetComponent<Light>().range = Mathf.SmoothDamp(GetComponent<Light>().range, randomRange, ref rangeVelo, 0.5f);
		
	}
	void GlowingLight(){
		// Bands by LightAmount: at or below threshold 02 it eases toward Range_02, between the two
		// thresholds toward Range_01, and above threshold 01 it restores the base range.
		if(GameLogic.LightAmount <= LightTreshold_02){
			CurrLightRange = Mathf.SmoothDamp(GetComponent<Light>().range, Range_02, ref CurrRangeVelo, 0.3f);
		}
		if(GameLogic.LightAmount <= LightTreshold_01 && GameLogic.LightAmount > LightTreshold_02){
			CurrLightRange = Mathf.SmoothDamp(GetComponent<Light>().range, Range_01, ref CurrRangeVelo, 0.3f);
		}
		if(GameLogic.LightAmount > LightTreshold_01){
			GetComponent<Light>().range = BaseLightRange;
		}
	}
	
   
}
