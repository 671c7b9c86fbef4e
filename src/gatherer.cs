/*
 * Reacts to the trigger volumes and colliders this object touches. Surface triggers set the
 * footstep sound on the attached footsteps component while they overlap. Torch and food pickups
 * raise static GameLogic counters, play their sound through the camera's AudioSource and are
 * destroyed. Other tags switch scenes, arm traps or set end and finish flags on GameManagerObj's
 * components, which Awake and Start look up first.
 */
using UnityEngine;

public class gatherer : MonoBehaviour
{
	public int TourchNumber;
	public int FoodPices;
    public GameObject CameraObject;
    public GameObject GameManagerObj;
   

    // Use this for initialization
    void Start () 
	{
		    // Looked up by tag on every Start, replacing any inspector value; the Light, DeadZone,
		    // Finish and scene-switch triggers reach GameLogic and alpha_controller through it.
		    GameManagerObj = GameObject.FindGameObjectWithTag("GameLogic");
       
	}

    void Awake()
    {
        //Wyszukaj bierz¹ce obiekt do dŸwiêku jeœli nie posiadasz main camer ju¿
        if (CameraObject == null)
        {
            // Pickup sounds are played through the AudioSource on this object.
            CameraObject = GameObject.FindGameObjectWithTag("MainCamera");

        }
    }

	// Update is called once per frame
	void Update () 
	   
	{
		    
	}

	void OnTriggerStay(Collider other)
    {
		// Runs every physics step during an overlap, so the matching sound is set again for as
		// long as the player stays in the zone.
		if (other.tag == "FootStepsToggle")
        {
            GetComponent<footsteps>().enable_footsteps = false;
        }

		if (other.tag == "skala")
        {
            GetComponent<footsteps>().ChangeFootStepsSound("skala");
        }

        if (other.tag == "trawa")
        {
            GetComponent<footsteps>().ChangeFootStepsSound("trawa");
        }

        if (other.tag == "snieg")
        {
            GetComponent<footsteps>().ChangeFootStepsSound("snieg");
        }

        if ( other.tag == "woda")
        {
            GetComponent<footsteps>().ChangeFootStepsSound("woda");
        }
       
    }

    void OnTriggerExit(Collider other)
    {
		if (other.tag == "Light")
        {
			 GameManagerObj.GetComponent<GameLogic>().IsInLight(false);
		}
		
		// Leaving the toggle zone undoes the disable made in OnTriggerStay.
		if (other.tag == "FootStepsToggle")
        {
            GetComponent<footsteps>().enable_footsteps = true;
        }
    }
	
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Light")
        {
			 GameManagerObj.GetComponent<GameLogic>().IsInLight(true);
		}
		if (other.tag == "Tourch")
		{
			// At the torch cap the pickup refills light to 1 instead of adding torches; below the
			// cap the added number is cut at the maximum.
			if (GameLogic.TourchAmount == GameLogic.MaxTourchAmount)
			{
				GameLogic.LightAmount = 1;
			} 

            else
            {
            GameLogic.TourchAmount = Mathf.Min(GameLogic.TourchAmount + other.gameObject.GetComponent<ObjectComponent>().TourchNumber, GameLogic.MaxTourchAmount);

            }

            CameraObject.GetComponent<AudioSource>().PlayOneShot(other.gameObject.GetComponent<ObjectComponent>().Sound);

            Destroy(other.gameObject);
		}
		if (other.tag == "Food")
		{
            // Works like the torch pickup: at the cap, life is set to 1; otherwise, with
            // FoodAmount 3, cap 5 and FoodPices 4, the sum of 7 is cut to 5.
            if (GameLogic.FoodAmount == GameLogic.MaxFoodAmount)
            {
                GameLogic.LifeAmount = 1;
            }

            else
            {
            GameLogic.FoodAmount = Mathf.Min(GameLogic.FoodAmount + other.gameObject.GetComponent<ObjectComponent>().FoodPices, GameLogic.MaxFoodAmount);

            }
			CameraObject.GetComponent<AudioSource>().PlayOneShot(other.gameObject.GetComponent<ObjectComponent>().Sound);

            Destroy(other.gameObject);
		}

		if (other.tag == "intocave")
		{
            GameManagerObj.GetComponent<alpha_controller>().SwitchScene("intocave");
		}

		if (other.tag == "outside")
		{
            GameManagerObj.GetComponent<alpha_controller>().SwitchScene("outside");
        }
		
		if (other.tag == "trap")
		{ 
            other.gameObject.GetComponent<TrapActivator>().EnableTrap();
		}

        if (other.tag == "EXTRA")
        { //disable footsteps sound
            GetComponent<footsteps>().ChangeFootStepsSound(" ");
        }
		
        if(other.tag == "DeadZone")
        {
            GameManagerObj.GetComponent<GameLogic>().GameState = 0;
			 GameManagerObj.GetComponent<GameLogic>().EndGame = true;
        }
		
		if (other.tag == "Finish")
        {

            GameManagerObj.GetComponent<GameLogic>().FinishLine = true;
		}
    }
	
	void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "trap")
        {
            // Retagging makes each trap count once, because this callback repeats while the
            // controller keeps moving into the collider; each trap thus costs 0.1 life, for
            // example 1 down to 0.9.
            hit.gameObject.tag = "Untagged";
            GameLogic.LifeAmount -= 0.1f;
		}
    }
}
