/*
 * Makes a clicked object with a collider act as one button of the pause, quit and end-of-level
 * screens. Start finds the GameLogic object, the GUI root and the main camera by tag and loads a
 * click sound. OnMouseDown then dispatches on ButtonType to reload, advance, quit to MainMenu, or
 * toggle menus through GuiFunctionScript and GameLogic's pause fields.
 */
using UnityEngine;

public class GameOverLogic : MonoBehaviour {

	public GameObject GameLogicObject;

	public string NextLevelName;

    public GameObject GuiRoot;
    public GameObject CameraObject;

    public AudioClip Sound;

	/// <summary>
	/// Chooses which action OnMouseDown performs for this button object.
	/// </summary>
	public enum Type
	{
		TryAgain,
        QuitButton,
        Back,
        Continue,
        QuitYes,
        QuitNo
		
	}

	public Type ButtonType;

	// Use this for initialization
	void Start () {
		// GameLogic.Awake assigns this tag to its own object, and Awake runs before Start for
		// objects loaded with the scene.
		GameLogicObject = GameObject.FindGameObjectWithTag ("GameLogic");
        GuiRoot = GameObject.FindGameObjectWithTag("GuiRoot");
        // Loaded from a Resources folder; if the load fails, Sound is null and clicks play
        // silently.
        Sound = Resources.Load("Sounds/click") as AudioClip;
        CameraObject = GameObject.FindGameObjectWithTag("MainCamera");

    
     
  
	}
	
	// Update is called once per frame
	void Update () {

        
	
	}


	/// <summary>
	/// Unity calls this when the object's collider is clicked; each branch tests a different
	/// ButtonType, so one action runs per click.
	/// </summary>
	void OnMouseDown()
	{

       

        if(ButtonType==Type.QuitButton)
        {

            // Only opens the yes/no prompt; QuitYes or QuitNo completes it.
            GuiRoot.GetComponent<GuiFunctionScript>().ShowYesNoScreen(true);
            if (Sound != null)
            {

                CameraObject.GetComponent<AudioSource>().PlayOneShot(Sound);
            }
        }
        if(ButtonType==Type.Back)
        {

            if (Sound != null)
            {

                CameraObject.GetComponent<AudioSource>().PlayOneShot(Sound);
            }
            // Toggles the pause menu. GameLogic.Update derives GameState from MenuToggle every
            // frame, so the toggle is set to match as well.
            GuiRoot.GetComponent<GuiFunctionScript>().ShowMenu(!GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus);
            GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus = !GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus;
            GameLogicObject.GetComponent<GameLogic>().MenuToggle.isOn = GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus;

            if (GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus == true)
            {
                GameLogicObject.GetComponent<GameLogic>().GameState = 0;

               
            }
            else
            {

                GameLogicObject.GetComponent<GameLogic>().GameState = 1;
            }

        }
       
		if (ButtonType == Type.TryAgain) 
		{
     
            if (Sound != null)
            {

                CameraObject.GetComponent<AudioSource>().PlayOneShot(Sound);
            }

            // Reloads the current scene, after which GameLogic.Awake restores the meters from
            // PlayerPrefs.
            Application.LoadLevel(Application.loadedLevelName);
		}
        if (ButtonType == Type.Continue)
        {
            // An empty NextLevelName logs an error and loads nothing.
            if (NextLevelName.Length > 0)
            {

                if (Sound != null)
                {

                    CameraObject.GetComponent<AudioSource>().PlayOneShot(Sound);
                }

                Application.LoadLevel(NextLevelName);
            }
            else
            {
                Debug.LogError("Brak ustawionego nasteponego levelu");
            }

        }

        if (ButtonType == Type.QuitYes)
        {
            Debug.Log("QUIT IT!");

            if (Sound != null)
            {

                CameraObject.GetComponent<AudioSource>().PlayOneShot(Sound);
            }

            
            // Returns to the menu without calling SaveProgress, so the last saved meters stay as
            // they were.
            Application.LoadLevel("MainMenu");

        }

        if (ButtonType == Type.QuitNo)
        {

            if (Sound != null)
            {

                CameraObject.GetComponent<AudioSource>().PlayOneShot(Sound);

                
            }
            // Closes every panel, the prompt included, before toggling the pause menu the same way
            // Back does.
            GuiRoot.GetComponent<GuiFunctionScript>().HideAllMenus();

            GuiRoot.GetComponent<GuiFunctionScript>().ShowMenu(!GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus);
            GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus = !GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus;
            GameLogicObject.GetComponent<GameLogic>().MenuToggle.isOn = GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus;

            if (GameLogicObject.GetComponent<GameLogic>().GuiVisibilityStatus == true)
            {
                GameLogicObject.GetComponent<GameLogic>().GameState = 0;


            }
            else
            {

                GameLogicObject.GetComponent<GameLogic>().GameState = 1;
            }

        }
      
    }

  
	

}
