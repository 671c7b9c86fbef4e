/*
 * Runs an options panel made of three tabs built as sprite groups. Awake and ActivateTab turn on
 * the renderers of the tab whose name matches and turn off the other two, and ActiveTab holds the
 * choice that Update and OnGUI read. On Tab01, OnGUI draws immediate-mode scrollbars and a toggle
 * that write music, ambient and mute values straight into the GameLogic component. On Tab02 it
 * draws three toggles that act as a radio group for controller placement. Update recomputes the
 * layout base from the screen size every frame, and while Tab02 is open it pushes the chosen
 * controller mode into GameLogic.
 */
using UnityEngine;

using UnityEngine.UI;

public class OptionsControllers : MonoBehaviour {


	public GameObject Controller;

	public GameObject GameLogicObject;

	public GameObject[] GUI_buttons; 

	private int res_counter;
	private bool is_full; 

	public static int H_res;
	public static int W_res;

	public GUISkin hSlider;
	public GUISkin MSlider;
	public GUIStyle hStyle;

	private int slider_01;
	private int slider_02;
	private int slider_03;
	private int slider_04;

	private int slid02_01;
	private int slid02_02;
	private int slid02_03;
	private int slid02_04;
	
	private int const_height,const_width;

	private float h_multi;
	private float w_multi;

	public float Music_level;
	public float Sound_level;
	public float Mute_level;

	private float Mute_x;


	public float Mute_x_size;
	public float Mute_y_size;

	public float Music_level_size;
	public float Sound_level_size;



	public float left_toggle;
	public float right_toggle;
	public float free_toggle;

	public bool left_toggle_bool;
	public bool right_toggle_bool;
	public bool free_toggle_bool; 

	
	public string ActiveTab;
	
	public GameObject[] Tab;
	public SpriteRenderer[] eachRend;
	
	public Transform[] gui_b;
	
	public int qualityLevel;
	
	void Awake()
	{
		// Tab needs at least three entries, each with a SpriteRenderer. GetComponentsInChildren
		// also returns the tab's own renderer.
		for(int i = 0; i <= 2; i++)
		{
			if(Tab[i].name == ActiveTab)
			{
				Tab[i].GetComponent<SpriteRenderer>().enabled = true;
				eachRend = Tab[i].GetComponentsInChildren<SpriteRenderer>();
				
				foreach( SpriteRenderer rend in eachRend)
					rend.enabled = true;
			}
			else
			{
				Tab[i].GetComponent<SpriteRenderer>().enabled = false;
				eachRend = Tab[i].GetComponentsInChildren<SpriteRenderer>();
				
				foreach( SpriteRenderer rend in eachRend)
					rend.enabled = false;
			}
		}

		// The joystick rect is 100 by 100 and sits a tenth of the screen width in from both edges;
		// a width of 1280 gives x = y = 128.
		if(Controller != null)
		Controller.GetComponent<Joystick>().ResetJoystick( new Rect(Screen.width/10,Screen.width/10, 100, 100) );

	}

	void Start () {

		// Left placement is the starting selection of the Tab02 radio group.
		left_toggle_bool = true;

		qualityLevel = QualitySettings.GetQualityLevel();
	}
	
	public void ActivateTab(string Name)
	{

			// ActiveTab is assigned inside the renderer loop, so it changes only when the matched
			// tab or its children hold a SpriteRenderer.
			for(int i = 0; i <= 2; i++)
			{
				if(Tab[i].name == Name)
				{
					Tab[i].GetComponent<Renderer>().enabled = true;
					eachRend = Tab[i].GetComponentsInChildren<SpriteRenderer>();
					
					foreach( SpriteRenderer rend in eachRend)
					{
						rend.enabled = true;
						ActiveTab = Name;
					}
				}
				else
				{
					Tab[i].GetComponent<Renderer>().enabled = false;
					eachRend = Tab[i].GetComponentsInChildren<SpriteRenderer>();
					
					foreach( SpriteRenderer rend in eachRend)
						rend.enabled = false;
				}
			}
			
	}
	
	// Update is called once per frame
	void Update () {
		// GameLogic is looked up by tag on demand, so it may appear after this object starts;
		// OnGUI dereferences it without a null check.
		if (GameLogicObject == null)
			GameLogicObject = GameObject.FindGameObjectWithTag ("GameLogic");


		// All OnGUI rects are built from const_width; a 1920 by 1080 screen gives const_width 576
		// and const_height 432.
		const_height = Mathf.FloorToInt(Screen.height*0.4f);
		const_width = Mathf.FloorToInt(Screen.width*0.3f);

		qualityLevel = QualitySettings.GetQualityLevel();
	
		// While Tab02 is open, the selection is rewritten and ControllerHasChanged is set on every
		// frame. The left flag sets IsJoysticOnLeft to false and the right flag sets it to true.
		// Free mode leaves IsJoysticOnLeft as it was.
		if (ActiveTab == "Tab02") 
		{
			if (left_toggle_bool) 
			{
				GameLogicObject.GetComponent<GameLogic>().IsJoysticOnLeft = false;
				GameLogicObject.GetComponent<GameLogic>().GameControllerType = true;
				GameLogicObject.GetComponent<GameLogic>().ControllerHasChanged = true;
			}
			if (right_toggle_bool) 
			{
				GameLogicObject.GetComponent<GameLogic>().IsJoysticOnLeft = true;
				GameLogicObject.GetComponent<GameLogic>().GameControllerType = true;
				GameLogicObject.GetComponent<GameLogic>().ControllerHasChanged = true;
			}
			if (free_toggle_bool) 
			{
				GameLogicObject.GetComponent<GameLogic>().GameControllerType = false;
				GameLogicObject.GetComponent<GameLogic>().ControllerHasChanged = true;
			}
		}
	}

	void OnGUI(){
		// Controls are drawn only while this object's own Renderer is enabled.
		if (GetComponent<Renderer> ().enabled) {
		

			//MUSIC LEVEL : 
			GUI.skin = hSlider;
			// hSlider is applied first and MSlider replaces it only on Tab01, so the Tab02 toggles
			// draw with hSlider.
			if (ActiveTab == "Tab01") {
				GUI.skin = MSlider;			
				// Each scrollbar reads the current level and writes back the dragged value within
				// 0 to 2. With const_width 576, x is 576 + 129.4 = 705.4, the width is 447.2 and
				// the height is 115 from integer division. The music bar sits at y = height / 1.52
				// (710.5 at 1080), below the ambient bar at height / 2.05 (526.8).
				GameLogicObject.GetComponent<GameLogic>().MusicLevel =
					GUI.HorizontalScrollbar (new Rect (const_width+(const_width/4.45f), Screen.height/1.52f, const_width/1.288f, const_width/5),  GameLogicObject.GetComponent<GameLogic>().MusicLevel , Music_level_size, 0.0f, 2.0f);
				GameLogicObject.GetComponent<GameLogic>().AmbientLevel =
					GUI.HorizontalScrollbar (new Rect ( const_width+(const_width/4.45f), Screen.height/2.05f, const_width/1.288f, const_width/5),  GameLogicObject.GetComponent<GameLogic>().AmbientLevel , Sound_level_size, 0.0f, 2.0f);
				
				GameLogicObject.GetComponent<GameLogic>().IsMuted =
					
					GUI.Toggle (new Rect (const_width+(const_width/8.6f), Screen.height/1.34f, const_width/8f, const_width/7f), GameLogicObject.GetComponent<GameLogic>().IsMuted, "");
				
			}
		
			// The three toggles share x and size and differ only in y, which is Screen.height
			// divided by left_toggle, right_toggle or free_toggle. Any toggle returning true
			// clears the other two flags. Because the selected toggle returns true on every call,
			// its branch reruns each OnGUI pass, and a newly clicked toggle later in the order
			// wins that pass.
			if (ActiveTab == "Tab02") { 
				//low mute_X_size the bigger toggle is : 
				
				if (GUI.Toggle (new Rect (const_width+(const_width/8.6f), Screen.height/left_toggle, const_width/Mute_x_size, const_width/Mute_y_size),left_toggle_bool, "")) {
					left_toggle_bool = true; 
					right_toggle_bool = false; 
					free_toggle_bool = false; 

					// With at least two GUI_buttons, the first two move to local x 8 for left and
					// free placement, or to -8 for right placement, keeping their y and z.
					if(GUI_buttons.Length > 1)
					{
						GUI_buttons[0].gameObject.transform.localPosition = new Vector3(8.0f,GUI_buttons[0].gameObject.transform.localPosition.y,GUI_buttons[0].gameObject.transform.localPosition.z);
						GUI_buttons[1].gameObject.transform.localPosition = new Vector3(8.0f,GUI_buttons[1].gameObject.transform.localPosition.y,GUI_buttons[1].gameObject.transform.localPosition.z);
						
					}
				}
				if (GUI.Toggle (new Rect (const_width+(const_width/8.6f), Screen.height/right_toggle, const_width/Mute_x_size, const_width/Mute_y_size),right_toggle_bool, "")) {
					left_toggle_bool = false; 
					right_toggle_bool = true; 
					free_toggle_bool = false; 

					if(GUI_buttons.Length > 1)
					{
						GUI_buttons[0].gameObject.transform.localPosition = new Vector3(-8.0f,GUI_buttons[0].gameObject.transform.localPosition.y,GUI_buttons[0].gameObject.transform.localPosition.z);
						GUI_buttons[1].gameObject.transform.localPosition = new Vector3(-8.0f,GUI_buttons[1].gameObject.transform.localPosition.y,GUI_buttons[1].gameObject.transform.localPosition.z);
						
					}
				}
				
				if (GUI.Toggle (new Rect (const_width+(const_width/8.6f), Screen.height/free_toggle, const_width/Mute_x_size, const_width/Mute_y_size),free_toggle_bool, "")) {
					left_toggle_bool = false; 
					right_toggle_bool = false; 
					free_toggle_bool = true; 

					if(GUI_buttons.Length > 1)
					{
						GUI_buttons[0].gameObject.transform.localPosition = new Vector3(8.0f,GUI_buttons[0].gameObject.transform.localPosition.y,GUI_buttons[0].gameObject.transform.localPosition.z);
						GUI_buttons[1].gameObject.transform.localPosition = new Vector3(8.0f,GUI_buttons[1].gameObject.transform.localPosition.y,GUI_buttons[1].gameObject.transform.localPosition.z);
						
					}
				}

			}
		}
	}
}
