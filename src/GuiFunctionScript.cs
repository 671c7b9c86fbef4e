/*
 * Shows and hides the game's GUI panels (the options root, a death screen, a summary screen and a
 * yes/no prompt) by switching their scene objects with SetActive. Start hides all four, skipping
 * the three screens that are left unassigned, and other scripts such as MainMenuController call
 * the Show methods afterwards. The summary overload also picks which medal object is visible from
 * a string and hands the raw time to a DisplayController on TimeValueObject.
 */
using UnityEngine;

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

	/// <summary>
	/// Formatted time from the last summary call: minutes and two second digits at one minute or
	/// more, whole seconds below a minute, and fixed at 99:99 above 99 minutes.
	/// </summary>
	string TimeText;
	// Use this for initialization
	void Start () {
		// The options root has no null check, unlike the three screens below, so it must be
		// assigned or Start throws.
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
	/// <summary>
	/// The Show methods do no null checks, so all four panels must be assigned before this is
	/// called.
	/// </summary>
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
		// secTens 0 and secUnits 5, so the text is "2:05".
		var min = Mathf.FloorToInt(TimeValue / 60);
		var sec = Mathf.FloorToInt(TimeValue -(min*60));
		var secTens = Mathf.FloorToInt(sec /10);
		var secUnits = Mathf.FloorToInt(sec - (secTens * 10));
		Debug.Log ("temp min : " + min + " sec dziesaiatki :" + secTens + " sec jednoski: " + secUnits);
		

		// Under a minute only whole seconds are shown, so 42.9 s gives "42".
		if (min >= 1) {
			TimeText = min.ToString() + ":" + secTens.ToString() + secUnits.ToString();
			if( min > 99){
				TimeText = "99:99";
			}
		
		} else
			TimeText = Mathf.FloorToInt(TimeValue).ToString();

		Debug.Log ("hmm sprawdzmy to.. " + TimeText);

		GuiSummaryScreen.SetActive (true);
		// The matches are exact and case-sensitive; an unmatched string still shows the summary
		// screen but leaves the medals and the time display as they were.
		if (SetTo == "Gold") {
			GoldMedal.SetActive (true);
			SilverMedal.SetActive(false);
			BronzeMedal.SetActive(false);
			TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);
			
		}
		// The Gold, Silver and Bronze branches never touch NoMedal, so it stays visible if an
		// earlier NoMedal call turned it on.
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
	/// The prompt and the options menu are exclusive: showing the prompt hides the menu, and hiding
	/// the prompt brings the menu back.
	/// </summary>
	public void ShowYesNoScreen(bool SetTo){
		GuiYesNoScreen.SetActive (SetTo);
		GuiOptionsRootElement.SetActive (!SetTo);
	}
}
