/*
 * Runs a main menu in which every button carries a MenuActions with its MenuOption. One object
 * with option Root, reached through MenuRootObj, keeps the shared state: the button list,
 * CurrentOption and whether the options GUI is open. A click records the chosen option on the root
 * and, for Credits, Game and Back, calls ChangeStatus on the root. ChangeStatus shows or hides
 * buttons by turning their Collider2D and Renderer on or off, so a hidden button stays in the
 * scene but can't be clicked. Options opens or closes the GuiFunctionScript menu and flips the
 * root's GuiVisibilityStatus so the two stay in step.
 */
using UnityEngine;

public class MenuActions : MonoBehaviour {
	public enum MenuOptionType{Options,Game,Continue,Credits,Back,NewGame, Root};
	
	/// <summary>
	/// Filled only on the root; the other buttons reach it through MenuRootObj.
	/// </summary>
	public GameObject [] MenuList;
	public GameObject MenuRootObj;
	public GameObject GUI_RootObject;
	public GameLogic Logic;
	public MenuOptionType MenuOption;
	public MenuOptionType CurrentOption;

	MenuOptionType tmpState;

	/// <summary>
	/// Tracks whether the options GUI is open. Only the root's copy is read and flipped by clicks.
	/// </summary>
	public bool GuiVisibilityStatus = false;
	public bool NewGameActive = false;
	
	// Use this for initialization
	void Awake () {
		if(MenuOption == MenuOptionType.Root){
			// Inspector arrays are usually empty rather than null, so an empty list is searched by
			// tag too; Update rescans for as long as it stays empty.
			if(MenuList == null || MenuList.Length == 0)
				MenuList = GameObject.FindGameObjectsWithTag("MenuObject");
			GuiVisibilityStatus = false;
		}
	}
	/// <summary>
	/// The Continue and NewGame buttons start hidden and only the Game option reveals them.
	/// </summary>
	void Start () {
		foreach(GameObject item in MenuList){
			if(item.GetComponent<MenuActions>().MenuOption == MenuOptionType.Continue){
				item.GetComponent<Collider2D>().enabled = false;
				item.GetComponent<Renderer>().enabled = false;
			}
			if(item.GetComponent<MenuActions>().MenuOption == MenuOptionType.NewGame){
				item.GetComponent<Collider2D>().enabled = false;
				item.GetComponent<Renderer>().enabled = false;
			}		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(MenuOption == MenuOptionType.Root && MenuList.Length == 0)
			MenuList = GameObject.FindGameObjectsWithTag("MenuObject");
	
	}
	/// <summary>
	/// Always called on the root instance, so MenuList and GuiVisibilityStatus here are the root's.
	/// </summary>
	void ChangeStatus(MenuOptionType State){
		switch(State){
		// Continue hides only the Continue button itself.
		case MenuOptionType.Continue :
			foreach(GameObject item in MenuList){
				if(item.GetComponent<MenuActions>().MenuOption == MenuOptionType.Continue){
					item.GetComponent<Collider2D>().enabled = false;
					item.GetComponent<Renderer>().enabled = false;
				}
			}
			break;
		// Credits hides every button except Back, so the way out is the only clickable button
		// left.
		case MenuOptionType.Credits :
			foreach(GameObject item in MenuList){                                
				if(item.GetComponent<MenuActions>().MenuOption != MenuOptionType.Back){
					item.GetComponent<Collider2D>().enabled = false;
					item.GetComponent<Renderer>().enabled = false;
				}
			}
			
			break;
		case MenuOptionType.NewGame :
			break;
		case MenuOptionType.Options :
			// The GUI and the flag are toggled together, so they stay opposite to what they were
			// before the call.
			GUI_RootObject.GetComponent<GuiFunctionScript>().ShowMenu(!GuiVisibilityStatus);
			MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus = !MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus;
			break;
		case MenuOptionType.Back :
			foreach(GameObject item in MenuList){
			
				// Back restores the buttons only when the Game or Credits submenu was current. From any
				// other state this branch changes nothing.
				if( MenuRootObj.GetComponent<MenuActions>().CurrentOption == MenuOptionType.Game || MenuRootObj.GetComponent<MenuActions>().CurrentOption == MenuOptionType.Credits){
					
					if(item.GetComponent<MenuActions>().MenuOption != MenuOptionType.Continue || item.GetComponent<MenuActions>().MenuOption != MenuOptionType.NewGame){
						item.GetComponent<Collider2D>().enabled = true;
						item.GetComponent<Renderer>().enabled = true;
					}
					// Closes the options GUI if it was left open. The flag is cleared on the first
					// pass, so the GUI is closed at most once per call.
					if(MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus){
						GUI_RootObject.GetComponent<GuiFunctionScript>().ShowMenu(!MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus);
						MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus = !MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus;
					}
					if(item.GetComponent<MenuActions>().MenuOption != MenuOptionType.Continue || item.GetComponent<MenuActions>().MenuOption != MenuOptionType.NewGame){
						item.GetComponent<Collider2D>().enabled = true;
						item.GetComponent<Renderer>().enabled = true;
					}
				}
			}
			// Back always leaves the root in the Root state, whether or not any buttons were
			// restored.
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.Root;
			break;
		case MenuOptionType.Game :
			// The net effect of the two tests is that Continue, NewGame and Back end up visible
			// and every other button hidden, which forms the game submenu.
			foreach(GameObject item in MenuList){
			
				if(item.GetComponent<MenuActions>().MenuOption != MenuOptionType.Continue || item.GetComponent<MenuActions>().MenuOption != MenuOptionType.NewGame || item.GetComponent<MenuActions>().MenuOption != MenuOptionType.Back){
					item.GetComponent<Collider2D>().enabled = false;
					item.GetComponent<Renderer>().enabled = false;
				}
				if(item.GetComponent<MenuActions>().MenuOption == MenuOptionType.Continue || item.GetComponent<MenuActions>().MenuOption == MenuOptionType.NewGame || item.GetComponent<MenuActions>().MenuOption == MenuOptionType.Back){
					item.GetComponent<Collider2D>().enabled = true;
					item.GetComponent<Renderer>().enabled = true;
				}
			}
			break;
			
		default:
			Debug.Log("nie wybrano wlasnosci przycisku");
			break;
		}
		
		
	}
	/// <summary>
	/// Runs on the clicked button and writes its choice to the root. Continue and NewGame only
	/// record the choice here.
	/// </summary>
	void OnMouseDown(){
		switch(MenuOption){
		case MenuOptionType.Continue :
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.Continue;

			break;
		case MenuOptionType.Credits :
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.Credits;
			MenuRootObj.GetComponent<MenuActions>().ChangeStatus(MenuOption);
			break;
		case MenuOptionType.NewGame :
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.NewGame;

			break;
		case MenuOptionType.Options :
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.Options;
			// The GUI is set to the opposite of the root's flag, and the flag is then flipped, so
			// repeated clicks open and close the menu in turn.
			GUI_RootObject.GetComponent<GuiFunctionScript>().ShowMenu(!MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus);
			MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus = !MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus;
			break;
		case MenuOptionType.Back :
			// ChangeStatus must run before CurrentOption is reset, because it reads CurrentOption
			// to decide whether to restore the buttons.
			MenuRootObj.GetComponent<MenuActions>().ChangeStatus(MenuOption);
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.Root;
			// This covers the case ChangeStatus skips, for example Back pressed while
			// CurrentOption is Options: the GUI is closed and the flag cleared here.
			if(MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus){
				GUI_RootObject.GetComponent<GuiFunctionScript>().ShowMenu(!MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus);
				MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus = !MenuRootObj.GetComponent<MenuActions>().GuiVisibilityStatus;
			}
			break;
		case MenuOptionType.Game :
			// Game is recorded before ChangeStatus so that a later Back sees Game and restores the
			// hidden buttons.
			MenuRootObj.GetComponent<MenuActions>().CurrentOption = MenuOptionType.Game;
			MenuRootObj.GetComponent<MenuActions>().ChangeStatus(MenuOption);
			break;

		default:
			Debug.Log("nie wybrano wlasnosci przycisku");
			break;
		}

		
	}
}
