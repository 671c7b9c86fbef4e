/*
 * Draws a circular meter for life or light out of 180 instantiated segments and keeps it in step
 * with GameLogic. Awake reads GameLogic's mirrored LfAm or LtAm as a whole percent, along with the
 * food or torch count. Start spawns one segment every 2 degrees under GUI_parent. Each Update
 * rereads the percent and calls HPChange or MPChange when it differs from the last one, switching
 * segments on or off. A background sprite from SpriteGathere, indexed by the count, is swapped
 * whenever that count changes; HP_Bar or LIGHT_Bar selects which meter this instance shows.
 */
using UnityEngine;
using System.Collections.Generic;


public class GenericMeter : MonoBehaviour {


	public GameObject percent;
	/// <summary>
	/// Shared loop counter; Start and both change methods reset it before each use.
	/// </summary>
	public int iter;

   
   

	public GameObject GUI_parent;

    public int HP;
    public int MP;
    public int LastMP;
    public bool MP_CHANGED;
	public int LastHP;
	public bool HP_CHANGED;

	/// <summary>
	/// turned is the angle left unfilled, and turn_off is the angle where the filled segments end,
	/// roughly 3.6 times the percent.
	/// </summary>
	float turned;
	float turn_off;

   

    public bool HP_Bar;
    public bool LIGHT_Bar;

	public int LifeAmount;

	/// <summary>
	/// Segment lists indexed by angle / 2, so index i sits at 2i degrees; only the list matching
	/// HP_Bar or LIGHT_Bar is filled.
	/// </summary>
	public List<GameObject> LifeObjList = new List<GameObject>();
    public List<GameObject> LightObjList = new List<GameObject>();

	public int LightAmount;

    public int NumberOfTourch;
    public int NumberOfFood;

	public GameObject LogicOBJ;

	/// <summary>
	/// Name prefix for the spawned segments, set in Awake to "Life_" or "Light_" before Start uses
	/// it.
	/// </summary>
	public string Intermission;

	public bool InMainMenu;

	public GameObject FoodBGObj;
	public GameObject LightBGObj;

	/// <summary>
	/// Indexed by the food or torch count, so it needs an entry for every count the game allows.
	/// </summary>
	public Sprite[] SpriteGathere;

	/// <summary>
	/// Last count applied to the background sprite, for whichever meter this is.
	/// </summary>
	public int SpriteTextureNumber;
	

	// Use this for initialization
	void Start () {
        if (InMainMenu == false)
        {
            iter = 0;
            // Even angles from 0 to 358 give 180 segments, each covering 2 degrees, about 0.56
            // percent.
            while (iter < 360)
            {
                if (iter % 2 == 0)
                {
                    GameObject Instance = Instantiate(percent, GUI_parent.transform.position, Quaternion.Euler(0, 0, iter)) as GameObject;
                    Instance.name = "percent_" + Intermission + iter;
                    Instance.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    Instance.transform.parent = GUI_parent.gameObject.transform;

                    if (HP_Bar == true)
                    {
                        LifeObjList.Add(Instance);
                    }
                    if (LIGHT_Bar == true)
                    {
                        LightObjList.Add(Instance);
                    }
                }


                iter++;


            }
        }

	
	}

    /// <summary>
    /// Awake runs before Start, so the segments do not exist yet here; Awake caches the starting
    /// values and background sprites, and LastHP and LastMP start at 100, as the segments Start
    /// creates all lit, so the first Update darkens them down to the starting value.
    /// </summary>
    void Awake()
    {
        if (LogicOBJ == null) { LogicOBJ = GameObject.FindGameObjectWithTag("GameLogic"); }

        if (InMainMenu == false)
        {
            // Meter values arrive as fractions and are floored to whole percents: 0.857 becomes
            // 85.
            LightAmount = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().LtAm*100);
            LifeAmount = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().LfAm*100);
            NumberOfFood = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().FdAm);
            NumberOfTourch = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().ToAm);

            if (HP_Bar == true)
            {
                HP = LifeAmount;
                LastHP = 100;
                Intermission = "Life_";
                HP_CHANGED = true;

                SpriteTextureNumber = NumberOfFood;
                FoodBGObj.GetComponent<SpriteRenderer>().sprite = SpriteGathere[NumberOfFood];
            }
            if (LIGHT_Bar == true)
            {
                MP = LightAmount;
                LastMP = 100;
                Intermission = "Light_";
                MP_CHANGED = true;
                SpriteTextureNumber = NumberOfTourch;
                LightBGObj.GetComponent<SpriteRenderer>().sprite = SpriteGathere[NumberOfTourch];
            }
        }
    }

	/// <summary>
	/// For HP = 50, turned is 360 - 180 = 180 and turn_off is 180. Falling to 50 disables even
	/// angles above 180, list indices 91 to 179; rising to 50 enables even angles below 180,
	/// indices 0 to 89. A fall only turns segments off, and a rise only turns them on.
	/// </summary>
	public void HPChange()
	{
        if (InMainMenu == false)
        {
            if (HP < LastHP)
            {
                turned = 360 - 3.6f * HP;
                turn_off = 360 - Mathf.FloorToInt(turned);

                iter = 0;
                while (iter < 360)
                {
                    if (iter > turn_off)
                    {
                        if (iter % 2 == 0)
                        {
                            if (HP_Bar == true)
                            {
                                LifeObjList[iter / 2].SetActive(false);

                            }
                        }
                    }
                    iter++;
                }

            }

            if (HP > LastHP)
            {
                turned = 360 - 3.6f * HP;
                turn_off = 360 - Mathf.FloorToInt(turned);
                iter = 0;
                while (iter < 360)
                {
                    if (iter < turn_off)
                    {
                        if (iter % 2 == 0)
                        {
                            if (HP_Bar == true)
                            {

                                LifeObjList[iter / 2].SetActive(true);
                            }
                        }
                    }

                    iter++;
                }

            }

            // Stored so the next call can tell a rise from a fall.
            LastHP = HP;
        }
	}

    /// <summary>
    /// Uses the same angle arithmetic as HPChange, applied to MP and LightObjList.
    /// </summary>
    public void MPChange()
    {
        if (InMainMenu == false)
        {
            if (MP < LastMP)
            {
                turned = 360 - 3.6f * MP;
                turn_off = 360 - Mathf.FloorToInt(turned);

                iter = 0;

                while (iter < 360)
                {
                    if (iter > turn_off)
                    {
                        if (iter % 2 == 0)
                        {
                            if (LIGHT_Bar == true)
                            {
                                LightObjList[iter / 2].SetActive(false);
                            }
                        }
                    }

                    iter++;
                }
            }


            if (MP > LastMP)
            {

                turned = 360 - 3.6f * MP;
                turn_off = 360 - Mathf.FloorToInt(turned);

                iter = 0;

                while (iter < 360)
                {
                    if (iter < turn_off)
                    {
                        if (iter % 2 == 0)
                        {
                            if (LIGHT_Bar == true)
                            {
                                LightObjList[iter / 2].SetActive(true);
                            }
                        }
                    }

                    iter++;
                }
            }

            LastMP = MP;
        }
	}


	void Update () {

        if (InMainMenu == false)
        {
            LightAmount = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().LtAm*100);
            LifeAmount = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().LfAm*100);

            NumberOfFood = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().FdAm);
            NumberOfTourch = Mathf.FloorToInt(LogicOBJ.GetComponent<GameLogic>().ToAm);

            if (LIGHT_Bar == true)
            {
                MP = LightAmount;
                // Segments are rebuilt only when the floored percent changes, not every frame.
                if (LightAmount != LastMP) { MPChange(); }

                if (NumberOfTourch != SpriteTextureNumber)
                {
                    // A negative count keeps the old sprite but is still recorded, so it is not
                    // retried on the next frame.
                    if (NumberOfTourch >= 0)
                    {
                        LightBGObj.GetComponent<SpriteRenderer>().sprite = SpriteGathere[NumberOfTourch];
                    }
                    SpriteTextureNumber = NumberOfTourch;
                }
            }

            if (HP_Bar == true)
            {
                HP = LifeAmount;
                if (LifeAmount != LastHP) { HPChange(); }

                if (NumberOfFood != SpriteTextureNumber)
                {
                    if (NumberOfFood >= 0)
                    {
                        FoodBGObj.GetComponent<SpriteRenderer>().sprite = SpriteGathere[NumberOfFood];
                    }
                    SpriteTextureNumber = NumberOfFood;
                }
            }
        }
	}
}
