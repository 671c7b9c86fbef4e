using UnityEngine;

/// <summary>
/// Drives the options overlay and the death, summary and yes/no screens. Start null-checks only the
/// last three, so the options root must always be assigned.
/// </summary>
public class GuiFunctionScript : MonoBehaviour {
	public GameObject GuiOptionsRootElement;
	public GameObject GuiDeathScreen;
	public GameObject GuiSummaryScreen;
	public GameObject GuiYesNoScreen;

	public GameObject GoldMedal;
	public GameObject SilverMedal;
	public GameObject BronzeMedal;
	public GameObject NoMedal;

	public GameObject TimeValueObject;

	string TempTimeValue;
	// Use this for initialization
	void Start () {
		GuiOptionsRootElement.SetActive(false);
		if(GuiDeathScreen != null)
			GuiDeathScreen.SetActive(false);
		if(GuiSummaryScreen != null)
			GuiSummaryScreen.SetActive(false);
		if(GuiYesNoScreen != null)
			GuiYesNoScreen.SetActive(false);
			

	}
	// Update is called once per frame
	void Update () {
	
	}
	public void HideAllMenus(){
		ShowDeathScreen(false);
		ShowSummaryScreen(false);
		ShowYesNoScreen(false);
		ShowMenu(false);

	}
	public void ShowMenu (bool SetTo){
		GuiOptionsRootElement.SetActive(SetTo);
	}
	public void ShowDeathScreen (bool SetTo){
		GuiDeathScreen.SetActive(SetTo);
	}
	public void ShowSummaryScreen (bool SetTo){
		GuiSummaryScreen.SetActive(SetTo);
	}

	public void ShowSummaryScreen (string SetTo, float TimeValue){
		// Splits seconds into minutes and two second digits. For example, 125.7 s gives min 2,
		// secD 0 and secJ 5, so the text is "2:05".
		var min = Mathf.FloorToInt(TimeValue / 60);
		var sec = Mathf.FloorToInt(TimeValue -(min*60));
		var secD = Mathf.FloorToInt(sec /10);
		var secJ = Mathf.FloorToInt(sec - (secD * 10));
		Debug.Log ("temp min : " + min + " sec dziesaiatki :" + secD + " sec jednoski: " + secJ);
		

		// Under one minute only whole seconds are kept, so 42.9 becomes "42".
		if (min >= 1) {
			TempTimeValue = min.ToString() + ":" + secD.ToString() + secJ.ToString();
			// At 100 minutes or more the text is fixed at "99:99".
			if( min > 99){
				TempTimeValue = "99:99";
			}
		
		} else
			TempTimeValue = Mathf.FloorToInt(TimeValue).ToString();

		Debug.Log ("hmm sprawdzmy to.. " + TempTimeValue);

		GuiSummaryScreen.SetActive (true);
		// Medal names are matched exactly and are case-sensitive. Any other string shows the
		// screen but leaves the medal objects as they were.
		if (SetTo == "Gold") {
			GoldMedal.SetActive (true);
			SilverMedal.SetActive(false);
			BronzeMedal.SetActive(false);
			TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);
			
		}
		if (SetTo == "Silver") {
			GoldMedal.SetActive (false);
			SilverMedal.SetActive(true);
			BronzeMedal.SetActive(false);
			TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);
		}
		if (SetTo == "Bronze") {
			GoldMedal.SetActive (false);
			SilverMedal.SetActive(false);
			BronzeMedal.SetActive(true);
			TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);
		}
		if (SetTo == "NoMedal") {
			GoldMedal.SetActive (false);
			SilverMedal.SetActive(false);
			BronzeMedal.SetActive(false);
			NoMedal.SetActive(true);
			TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);
		}



	}

	/// <summary>
	/// The yes/no screen and the options overlay are shown one at a time, never together.
	/// </summary>
	public void ShowYesNoScreen(bool SetTo){
		GuiYesNoScreen.SetActive (SetTo);
		GuiOptionsRootElement.SetActive (!SetTo);
	}
}
