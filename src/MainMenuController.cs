/*
 * Drives a table-based main menu in which each button and each view carries a MainMenuController.
 * One object, TableRoot, holds the shared state: ActiveTable names the view to show and
 * MenuChanged requests a redraw. A click or touch writes the button's ThisTableName into TableRoot
 * and may ask the GameLogic object to load a level or save. During the redraw in Update, the view
 * whose ThisTableName matches TableRoot's ActiveTable is activated, the options GUI and logo are
 * switched, and NewGame and Continue fall back to Root.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	public enum tables{Root,Options,Credits,Game,NewGame,Continue}

	public GameObject[] ViewsTable;
	public GameObject GUI_RootObject;
	public GameObject LogoObj;
	public GameObject GameManager;
	public tables ActiveTable;
	public tables ThisTableName;
	public GameObject TableRoot;
	public bool MenuChanged;
	// Use this for initialization
	void Start () {
		if (LogoObj != null) {
			LogoObj.GetComponent<Renderer>().enabled = true;
			LogoObj.GetComponent<BoxCollider2D>().enabled = true;
		}
		foreach(GameObject item in ViewsTable){
			// Each listed view's own ActiveTable is reset to Game. Only TableRoot's ActiveTable
			// decides which view is shown.
			item.GetComponent<MainMenuController>().ActiveTable = tables.Game;
			if(item.GetComponent<MainMenuController>().ThisTableName == TableRoot.GetComponent<MainMenuController>().ActiveTable){
				item.SetActive(true);
				MenuChanged = false;
			}else
				item.SetActive(false);
		}
		GameManager = GameObject.FindGameObjectWithTag("GameLogic");
		// The flag ends up true whatever the loop did, so the first Update redraws the views
		// against TableRoot's state.
		MenuChanged = true;


	}
	
	// Update is called once per frame
	void Update () {
		if(GameManager == null)
			GameManager = GameObject.FindGameObjectWithTag("GameLogic");
		// Each touch is turned into a world point and tested against this object's 2D collider, so
		// a tap over the button calls OnMouseDown once per touch that hits it. Camera.main must
		// exist.
		if(Input.touchCount >= 1){
			for(var i = 0; i < Input.touchCount; i++){
				var wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
				Vector2 touchp = new Vector2(wp.x, wp.y);
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchp)){
					OnMouseDown();
					
				}
			}
		}
		// The Continue button is shown or hidden every frame to follow GameLogic.ContinueGame, so
		// it appears as soon as a saved game becomes available.
		if(ThisTableName == tables.Continue && GameManager != null){
			if(GameManager.GetComponent<GameLogic>().ContinueGame == false){
				gameObject.GetComponent<Collider2D>().enabled = false;
				gameObject.GetComponent<Renderer>().enabled = false;
			}else{
				gameObject.GetComponent<Collider2D>().enabled = true;
				gameObject.GetComponent<Renderer>().enabled = true;
			}
		}
		if(MenuChanged){
			foreach(GameObject item in ViewsTable){
				if(item.GetComponent<MainMenuController>().ThisTableName == TableRoot.GetComponent<MainMenuController>().ActiveTable){
					item.SetActive(true);
					// This clears only this instance's flag, and only when some view matches; with
					// no match the redraw repeats every frame.
					MenuChanged = false;
				}else
					item.SetActive(false);
			}
			// The Options view opens the GuiFunctionScript menu and hides the logo and its
			// collider; every other view closes the menu and restores the logo.
			if(TableRoot.GetComponent<MainMenuController>().ActiveTable == tables.Options){
				if(GUI_RootObject != null)
					GUI_RootObject.GetComponent<GuiFunctionScript>().ShowMenu(true);
				if(LogoObj != null){
					LogoObj.GetComponent<Renderer>().enabled = false;
					LogoObj.GetComponent<BoxCollider2D>().enabled = false;
				}
			}
			else{
				if(GUI_RootObject != null)
					GUI_RootObject.GetComponent<GuiFunctionScript>().ShowMenu(false);
				if(LogoObj != null){
					LogoObj.GetComponent<Renderer>().enabled = true;
					LogoObj.GetComponent<BoxCollider2D>().enabled = true;
				}
			}
			// NewGame and Continue are not views of their own. After the level load is requested,
			// the root is set back to Root and flagged, so the next redraw shows the root view.
			if(TableRoot.GetComponent<MainMenuController>().ActiveTable == tables.Continue){
				TableRoot.GetComponent<MainMenuController>().ActiveTable = tables.Root;
				TableRoot.GetComponent<MainMenuController>().MenuChanged = true;
			}
			if(TableRoot.GetComponent<MainMenuController>().ActiveTable == tables.NewGame){
				TableRoot.GetComponent<MainMenuController>().ActiveTable = tables.Root;
				TableRoot.GetComponent<MainMenuController>().MenuChanged = true;
			}
		}
	
	}

	/// <summary>
	/// All state goes to TableRoot. For example, a button named Options sets TableRoot.ActiveTable
	/// to Options and flags it, so the next redraw shows the Options view and opens the GUI menu.
	/// GameManager must already have been found by the GameLogic tag, or the level and save calls
	/// throw.
	/// </summary>
	void OnMouseDown(){

		TableRoot.GetComponent<MainMenuController>().ActiveTable = GetComponent<MainMenuController>().ThisTableName;
		TableRoot.GetComponent<MainMenuController>().MenuChanged = true;
		if(GetComponent<MainMenuController>().ThisTableName == tables.NewGame){
			GameManager.GetComponent<GameLogic>().LoadLevel("int00");
		}
		if(GetComponent<MainMenuController>().ThisTableName == tables.Continue){
			GameManager.GetComponent<GameLogic>().LoadLevel("LastPlayed");
		}
		if(GetComponent<MainMenuController>().ThisTableName == tables.Root){
			GameManager.GetComponent<GameLogic>().saveit = true;
		}
	}
}
