/*
 * Shows a time value as sprite digits on UI Image objects. Start hides every display object, and
 * ApplyText shows them again, splits the seconds into minute, second and tenths digits, and swaps
 * each Image's sprite by using the digit as an index into SpriteObject. SpriteObject therefore
 * needs digit sprites at indices 0 to 9 and the colon sprite at index 10.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayController : MonoBehaviour {
	
	public GameObject Num00;
	public GameObject Num01;
	public GameObject Num02;
	public GameObject Num03;
	public GameObject dwukropek;
	public GameObject TimeElement;
	public GameObject TimeElemKrop;
	
	public Sprite[] SpriteObject;
	
	
	public char val00;
	public char val01;
	public char val02;
	public char val03;
	public char val_kropek;

	public string Value;



	void Start () {
		Num00.SetActive(false);
		Num01.SetActive(false);
		Num02.SetActive(false);
		Num03.SetActive(false);
		dwukropek.SetActive(false);
		TimeElement.SetActive(false);
		TimeElemKrop.SetActive(false);
	}
	
	private void ApplySprite (GameObject DigitObject, int SpriteIndex)
	{
		// The index goes straight into SpriteObject, so an index past its length throws, and the
		// target object must carry an Image component.
		DigitObject.GetComponent<Image> ().sprite = SpriteObject [SpriteIndex];
		
	}
	
	private void CheckInput()
	{	
		val00 = '\0';
		val01 = '\0';
		val02 = '\0';
		val03 = '\0';
		val_kropek = '\0';
		
		if (Value.Length == 1)
		{
			val03 = Value[0];
		}		
		
		if (Value.Length == 2)
		{
			val03 = Value[0];
			val02 = Value[1];
		}
		
		if (Value.Length == 3)
		{
			val02 = Value[0];
			val_kropek = Value[1];
			val01 = Value[2];
		}
		if (Value.Length == 4)
		{
			val02 = Value[0];
			val_kropek = Value[1];
			val01 = Value[2];
			val00 = Value[3];
			
		}
		if (Value.Length == 5)
		{
			val00 = Value[4];
			val01 = Value[3];
			val_kropek = Value[2];
			val02 = Value[1];
			val03 = Value[0];
			
			
		}       
		
	}
	
	
	/// <summary>
	/// TimeValue is in seconds, must not be negative, and needs minutes below 100 to keep every
	/// index a digit. For example, 125.37 gives 0,2 : 0,5 and tenths 3.
	/// </summary>
	public void ApplyText(float TimeValue)
	{
		Num00.SetActive(true);
		Num01.SetActive(true);
		Num02.SetActive(true);
		Num03.SetActive(true);
		dwukropek.SetActive(true);
		TimeElement.SetActive(true);
		TimeElemKrop.SetActive(true);
	
		// For 125.37, minute is floor(2.09) = 2 and second is floor(125.37 - 120) = 5.
		int minute = Mathf.FloorToInt (TimeValue/60f); 
		int second = Mathf.FloorToInt (TimeValue - minute * 60); 
		
		// minute / 10 is already integer division, so FloorToInt only converts; minute 2 gives
		// tens 0 and ones 2.
		int minute_10 = Mathf.FloorToInt (minute / 10); 
		int minute_01 = Mathf.FloorToInt (minute - minute_10 * 10);
		
		int second_10 = Mathf.FloorToInt (second / 10); 
		int second_01 = Mathf.FloorToInt (second - second_10 * 10); 	
		
		// Tenths come from the fractional part scaled by ten: 1253.7 - 1250 = 3.7, floored to 3.
		int tenths = Mathf.FloorToInt((TimeValue*10f) - Mathf.FloorToInt(TimeValue)*10);
		
		
		Debug.Log (minute +":"+ second + "podzial:"
		           + minute_10 + minute_01
		           + ":" +second_10 + second_01);
		
		ApplySprite(Num03, minute_10);
		ApplySprite (Num02, minute_01);
		// The colon object always gets sprite 10, the slot after the ten digit sprites.
		ApplySprite(dwukropek, 10);
		ApplySprite (Num01, second_10);
		ApplySprite (Num00, second_01);
		ApplySprite (TimeElement, tenths);
	}
}
