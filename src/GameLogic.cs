/*
 * Runs one scene's survival loop and its saved settings. Awake loads control, audio and progress
 * values from PlayerPrefs into the static LifeAmount, LightAmount, FoodAmount and TourchAmount. It
 * mirrors them into LfAm, FdAm, ToAm and LtAm for other components to read, and fills the HUD
 * images. Each frame Update derives pause from MenuToggle, drains or refills light, drains life,
 * swaps in a spare torch, and either ends the run or grades the finish against the medal times. UI
 * callbacks such as FireButtons, the audio setters, SaveConfig and LoadLevel change that shared
 * state between frames, and LoadLevel("NextLevel") writes progress back before the next scene
 * loads.
 */
using UnityEngine;
using System;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Text;

public class GameLogic : MonoBehaviour {

    public bool saveit;
    public bool loadit;

    /// <summary>
    /// Torch whose Light intensity Update lowers as LightAmount drains; Awake finds it by the
    /// "Tourch_obj" tag when it is left unassigned.
    /// </summary>
    public GameObject TourchObj;

    /// <summary>
    /// Set in Awake on MainMenu when a saved ContinueFromLevel exists; while it is false, Update
    /// hides ContinueButton.
    /// </summary>
    public bool ContinueGame;

    /// <summary>
    /// When true, Update forces GameState to 0, so time stays stopped whatever MenuToggle says.
    /// </summary>
    public bool IntermissonLevel;

    /// <summary>
    /// Scene name read from PlayerPrefs by LoadProgress, or empty when no key is saved;
    /// LoadLevel("LastPlayed") loads it.
    /// </summary>
    public string ContinueFromLevel;

    /// <summary>
    /// The four HUD arrays are walked with GUIHealth.Length as the bound, so GUILight,
    /// GUIFoodAmount and GUITourchAmonut need at least as many entries.
    /// </summary>
    public UnityEngine.UI.Image[] GUIHealth;
    
    public UnityEngine.UI.Image[] GUILight;

    public UnityEngine.UI.Image[] GUIFoodAmount;

    public UnityEngine.UI.Image[] GUITourchAmonut;

    /// <summary>
    /// Caps applied in Update: a count above its cap is cut to the cap, and the matching meter is
    /// refilled to 1.
    /// </summary>
    public  static int MaxFoodAmount=3;
    public static  int MaxTourchAmount =5;

    public string NextLevelName;

    public Toggle Lefthand;
    public Toggle Righthand;
    public Toggle FreeHand;

    /// <summary>
    /// Indexed directly by FoodAmount, so it needs an entry for each count from 0 to MaxFoodAmount;
    /// TourchSprites likewise needs one up to MaxTourchAmount.
    /// </summary>
    public Sprite[] FoodSprites;

    public Sprite[] TourchSprites;

    public Slider GUIMusicLevel;

    public Slider GUISoundLevel;

    public Toggle GUIIsMute;

    public Toggle MenuToggle;

    public GameObject DeathScreen;

    public GameObject GuiSummaryScreen;
    public GameObject MedalItem;
    public Sprite[] MedalSprites;
    
    public GameObject TimeValueObject;

    public GameObject ContinueButton;

    /// <summary>
    /// Static, so the values outlive a scene load until the next Awake replaces them with
    /// PlayerPrefs values or defaults. Life and light run from 0 to 1, where 1 means full.
    /// </summary>
    public static float LifeAmount;
    public static float LightAmount;

    /// <summary>
    /// Instance copies of the static values, refreshed in Awake and Update; GenericMeter reads
    /// these rather than the statics.
    /// </summary>
    public float LfAm;
    public float FdAm;
    public int ToAm;
    public float LtAm;

    public static int FoodAmount;
    public static int TourchAmount;

    /// <summary>
    /// Seconds since level load, taken at death or at the finish line; SaveProgress stores it per
    /// scene.
    /// </summary>
    private static float TimeToFinish;

    public GameObject SimpleGUI;



    //Game logic

    public bool EndGame;

    public bool InLight;

    public bool NewGameState;

    /// <summary>
    /// Seconds between 0.01 steps of LifeAmount, so a full meter empties after 100 steps; with
    /// LifeDecay 0.5 that is about 50 seconds of running time.
    /// </summary>
    public float LifeDecay;
    /// <summary>
    /// Time.time of the last life step. Time.time stops advancing while timeScale is 0, so decay
    /// pauses along with the game.
    /// </summary>
    private float LastLifeDecay;

    /// <summary>
    /// Seconds between 0.01 steps of LightAmount, down outside light and up inside it; both
    /// directions share LastLightDecay.
    /// </summary>
    public float LightDecay;
    private float LastLightDecay;

    

    private float LoadingTime;

    /// <summary>
    /// 0 means stopped (timeScale 0) and 1 means running; Update rewrites it every frame from
    /// MenuToggle, IntermissonLevel, EndGame and FinishLine.
    /// </summary>
    public int GameState;
   

    //GUIGameobjects

    public GameObject GUI_RootObject;
    /// <summary>
    /// Mirror of MenuToggle.isOn, rewritten each Update.
    /// </summary>
    public bool GuiVisibilityStatus;
    public GameObject Controller;
    public GameObject player;
    public bool GameControllerType;

    
    /// <summary>
    /// SetLeftRightFreeControls sets exactly one of the three; LoadConfig falls back to left when
    /// no hand key is saved.
    /// </summary>
    public bool IsJoysticOnLeft;
    public bool IsJoystickOnRight;
    public bool IsJoystickFree;

    public bool ControllerHasChanged;
    bool LastControllerState;

    public string LastLevelName;

    public float MusicLevel;
    public float AmbientLevel;

    public bool IsMuted;

    public bool NewGame;

    /// <summary>
    /// Upper limits in seconds for each medal, checked from gold to bronze in Update; a time above
    /// BronzeMedalTime earns no medal.
    /// </summary>
    public float GoldMedalTime;
    public float SilverMedalTime;
    public float BronzeMedalTime;

    /// <summary>
    /// Once this is true, every Update freezes time and shows the summary screen for the elapsed
    /// time.
    /// </summary>
    public bool FinishLine;

    public MusicManager MusicManagerScript;

    void Awake()
    {
        MusicManagerScript = FindObjectOfType<MusicManager>();
        gameObject.tag = "GameLogic";
      
        if (Controller == null)
        {
            Controller = GameObject.FindGameObjectWithTag("joysticks");
        }
        // The player is looked up only when a controller object exists.
        if (Controller != null && player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        if (TourchObj == null) { TourchObj = GameObject.FindGameObjectWithTag("Tourch_obj"); }
        if(GUI_RootObject==null){GUI_RootObject=GameObject.FindGameObjectWithTag("GuiRoot");}

        GameState = 1;
        // Config and progress load before the mirrored fields and HUD below are filled, since
        // those read the loaded values.
        LoadConfig(true);
        LoadProgress();
    
        FinishLine = false;
      
        EndGame = false;
        LfAm = LifeAmount;
        FdAm = FoodAmount;
        ToAm = TourchAmount;
        LtAm = LightAmount;
        
        // In game scenes the HUD images are filled at once, so they show the saved values before
        // the first Update.
        if (Application.loadedLevelName != "MainMenu")
        {
            MusicManagerScript.musicVolume = MusicLevel;
            MusicManagerScript.playerVolume = AmbientLevel;
           
            for(int i=0;i<GUIHealth.Length;i++)
            {
                GUIHealth[i].fillAmount = LifeAmount;
                GUILight[i].fillAmount = LightAmount;
                GUIFoodAmount[i].sprite = FoodSprites[FoodAmount];
                GUITourchAmonut[i].sprite = TourchSprites[TourchAmount];
            }

        }

       
        // Records the current scene as the continue point, writing nothing on MainMenu. It runs
        // after LoadProgress, so ContinueFromLevel still holds the value saved before this scene.
        SaveLastPlayedLevel();

        if (Application.loadedLevelName == "MainMenu")
        {
            MusicManagerScript.musicVolume = MusicLevel;
            MusicManagerScript.playerVolume = AmbientLevel;
           
            GUIMusicLevel.value = MusicLevel;
            GUISoundLevel.value = AmbientLevel;
            GUIIsMute.isOn = IsMuted;
            
            // A non-empty saved level enables the continue button; otherwise Update hides it.
            if (!string.IsNullOrEmpty(ContinueFromLevel))
            {

                ContinueGame = true;
     
            }
           
            
            
        }
        
        
    }
    /// <summary>
    /// "LastPlayed", "Exit" and "NextLevel" are special names; any other value is treated as a scene name.
    /// </summary>
    public void LoadLevel( string LevelName)
    {

        

        // Loads whatever scene name LoadProgress read in Awake.
        if (LevelName == "LastPlayed")
        {


            Debug.Log("ContinueFromLevel= " + ContinueFromLevel);
            Application.LoadLevel(ContinueFromLevel);
        }
        if (LevelName == "Exit")
        {

            Application.Quit();

           
            
        }
        // Only this path saves progress. With NextLevelName null, nothing is saved and nothing is
        // loaded.
        if (LevelName == "NextLevel")
        {
            
            if(NextLevelName != null)
            {
                SaveProgress();
                Debug.Log("NextLevel:" + NextLevelName);
                Application.LoadLevel(NextLevelName);
            }
            
        }
        
        
        // The special names are excluded here so they never reach Application.LoadLevel as scene
        // names.
        if (LevelName != "LastPlayed" && LevelName != "Exit" && LevelName != "NextLevel")
        Application.LoadLevel(LevelName);
        

       
    }

    public void ReloadLevel(bool SaveIt)
    {
      

        // Reloads the active scene by name; the statics keep their values until the new Awake
        // reloads them from PlayerPrefs.
        Application.LoadLevel(Application.loadedLevelName);
       
    }
	
  /// <summary>
  /// Writes the hand choice, read from the three toggles, plus the audio levels and mute state;
  /// with zamkniecie true nothing is written. If several toggles are on, FreeHand, being checked
  /// last, wins. No PlayerPrefs.Save call follows here, unlike in SaveProgress.
  /// </summary>
  public  void SaveConfig( bool zamkniecie)
    {
        Debug.Log(zamkniecie);
        if (zamkniecie==false)
        {
               
            if (Lefthand.isOn)
            {
                PlayerPrefs.SetInt("IsJoysticOnLeft", 1);
                PlayerPrefs.SetInt("IsJoysticOnRight", 0);
                PlayerPrefs.SetInt("IsJoystickFree", 0);
            }
            if (Righthand.isOn)
            {
                    PlayerPrefs.SetInt("IsJoysticOnLeft", 0);
                    PlayerPrefs.SetInt("IsJoysticOnRight", 1);
                    PlayerPrefs.SetInt("IsJoystickFree", 0);
            }
            if (FreeHand.isOn)
            {
                    PlayerPrefs.SetInt("IsJoysticOnLeft", 0);
                    PlayerPrefs.SetInt("IsJoysticOnRight", 0);
                    PlayerPrefs.SetInt("IsJoystickFree", 1);
            }


            PlayerPrefs.SetFloat("MusicLevel", MusicLevel);
            PlayerPrefs.SetFloat("AmbientLevel", AmbientLevel);

            if (IsMuted)
            {
                PlayerPrefs.SetInt("IsMuted",1);
                
            }
            else
            {
                
                PlayerPrefs.SetInt("IsMuted",0);
            }
            
        }
    }

/// <summary>
/// Maps 0, 1 and 2 to left, right and free; any other number leaves all three flags as they were.
/// Nothing is written to PlayerPrefs here, because SaveConfig reads the toggles instead.
/// </summary>
public void SetLeftRightFreeControls(int number)
    {
        

        if (number==0)
        {
            
                IsJoysticOnLeft = true;
                IsJoystickOnRight = false;
                IsJoystickFree = false;
        }
        if (number == 1)
        {
           
                IsJoysticOnLeft = false;
                IsJoystickOnRight = true;
                IsJoystickFree = false;
        }
        if (number == 2)
        {
            
                IsJoysticOnLeft = false;
                IsJoystickOnRight = false;
                IsJoystickFree = true;
        }

        
    }


  /// <summary>
  /// Each key is read only if present, so missing keys fall back to defaults: left hand, both
  /// volumes at 1, unmuted. The values are then pushed into whichever UI controls are assigned.
  /// </summary>
  public  void LoadConfig( bool loadit)
    {
        bool handKeyFound = false;
        Debug.Log("LoadConfig");
        if (PlayerPrefs.HasKey("IsJoysticOnLeft"))
        {


            IsJoysticOnLeft = Convert.ToBoolean(PlayerPrefs.GetInt("IsJoysticOnLeft"));
            handKeyFound = true;
        }

        if (PlayerPrefs.HasKey("IsJoysticOnRight"))
        {


            IsJoystickOnRight = Convert.ToBoolean(PlayerPrefs.GetInt("IsJoysticOnRight"));
            handKeyFound = true;
        }

        if (PlayerPrefs.HasKey("IsJoystickFree"))
        {
            IsJoystickFree = Convert.ToBoolean(PlayerPrefs.GetInt("IsJoystickFree"));
            handKeyFound = true;
        }



       // Left is the default only when none of the three keys exists; if any key exists, its
       // stored values are kept even when all read false.
       if (handKeyFound == false)
        {

            IsJoysticOnLeft = true;
        }
        

        if (PlayerPrefs.HasKey("MusicLevel"))
        {
            MusicLevel = PlayerPrefs.GetFloat("MusicLevel");
        }
        else
        {
            MusicLevel = 1;
        }

        if (PlayerPrefs.HasKey("AmbientLevel"))
        {
            AmbientLevel = PlayerPrefs.GetFloat("AmbientLevel");
        }
        else
        {
            AmbientLevel = 1;
        }

        if (PlayerPrefs.HasKey("IsMuted"))
        {
            IsMuted=Convert.ToBoolean(PlayerPrefs.GetInt("IsMuted"));
        }
        else
        {
            IsMuted = false;
        }

        if (GUIMusicLevel != null)
        {
            GUIMusicLevel.value = MusicLevel;
        }
        if (GUISoundLevel != null)
        {
            GUISoundLevel.value = AmbientLevel;
        }

        if (GUIIsMute != null)
        {
            GUIIsMute.isOn = IsMuted;
        }

        if(Lefthand!=null || Righthand!=null || FreeHand != null)
        {
            Lefthand.isOn = IsJoysticOnLeft;
            Righthand.isOn = IsJoystickOnRight;
            FreeHand.isOn = IsJoystickFree;
        }
    }

    /// <summary>
    /// Writes the static meters and counts, the finish time under "level_" plus the scene name, and
    /// ContinueFromLevel, then flushes with PlayerPrefs.Save.
    /// </summary>
    void SaveProgress()
    {
        



        PlayerPrefs.SetFloat("LifeAmount", LifeAmount);
        PlayerPrefs.SetFloat("LightAmount", LightAmount);
        PlayerPrefs.SetInt("FoodAmount", FoodAmount);
        PlayerPrefs.SetInt("TourchAmount", TourchAmount);

        PlayerPrefs.SetFloat("level_" + Application.loadedLevelName, TimeToFinish);

        PlayerPrefs.SetString("ContinueFromLevel", ContinueFromLevel);

        PlayerPrefs.Save();
        
    }
   
    void SaveLastPlayedLevel()
    {
        // MainMenu is never stored as the continue point.
        if (Application.loadedLevelName != "MainMenu")
        {
            PlayerPrefs.SetString("ContinueFromLevel", Application.loadedLevelName);
            PlayerPrefs.Save();
        }
        else
        {
            Debug.Log("Znajdujesz sie w MainMenu! nie chcesz nadpisac pregresu co nie?");
        }
    }

    /// <summary>
    /// Each value falls back to a default when its key is missing: empty continue level, full life
    /// and light, one torch and one food.
    /// </summary>
    void LoadProgress()
    {
        
        if (!PlayerPrefs.HasKey("ContinueFromLevel"))
        {
           
            
            ContinueFromLevel = string.Empty;
           
        }
        else
        {
            ContinueFromLevel = PlayerPrefs.GetString("ContinueFromLevel");
        }

        if (!PlayerPrefs.HasKey("LifeAmount"))
        {
           
               
            
                LifeAmount = 1;
           
        }
        else
        {
            LifeAmount=PlayerPrefs.GetFloat("LifeAmount");
        }
        if (!PlayerPrefs.HasKey("LightAmount"))
        {
           
           
                LightAmount = 1;
            
        }
        else
        {
            LightAmount=PlayerPrefs.GetFloat("LightAmount");
        }

        if (!PlayerPrefs.HasKey("TourchAmount"))
        {
            
                TourchAmount = 1;
            
        }
        else
        {
            TourchAmount=PlayerPrefs.GetInt("TourchAmount");
        }


        if (!PlayerPrefs.HasKey("FoodAmount"))
        {
           
                FoodAmount=1;
            
        }
        else
        {
            FoodAmount=PlayerPrefs.GetInt("FoodAmount");
        }

    }

    /// <summary>
    /// Only shows or hides the summary panel, leaving the medal and time as they are.
    /// </summary>
    public void ShowSummaryScreen(bool SetTo)
    {
        GuiSummaryScreen.SetActive(SetTo);
    }

    /// <summary>
    /// MedalSprites is read in the order gold, silver, bronze, no medal, at indices 0 to 3. An
    /// unrecognised SetTo still activates the panel but changes neither the sprite nor the time.
    /// </summary>
    public void ShowSummaryScreen(string SetTo, float TimeValue)
    {
        GuiSummaryScreen.SetActive(true);
        if (SetTo == "Gold")
        {
            MedalItem.GetComponent<Image>().sprite = MedalSprites[0];

           

            TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);

           
        }
        if (SetTo == "Silver")
        {
            MedalItem.GetComponent<Image>().sprite = MedalSprites[1];
            
            TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);

           

            
        }

        if (SetTo == "Bronze")
        {
            MedalItem.GetComponent<Image>().sprite = MedalSprites[2];

            TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);

           

            
        }

        if (SetTo == "NoMedal")
        {
            MedalItem.GetComponent<Image>().sprite = MedalSprites[3];

            TimeValueObject.GetComponent<DisplayController>().ApplyText(TimeValue);

        }
    }
   

    /// <summary>
    /// Update reads InLight to decide whether light drains or refills.
    /// </summary>
    public void IsInLight(bool state)
    {
        InLight = state;
    }

       

    /// <summary>
    /// Pushes the stored levels into the sliders and into the cached MusicManager.
    /// </summary>
    public void ReadMusicLevel(bool isOn)
    {
        GUIMusicLevel.value = MusicLevel;
        GUISoundLevel.value = AmbientLevel;

        MusicManagerScript.musicVolume = MusicLevel;
        MusicManagerScript.playerVolume = AmbientLevel;
       
        
    }

    /// <summary>
    /// Sets the volume on both the cached MusicManager and MusicManager.getInstance(); it is saved
    /// to PlayerPrefs only when SaveConfig runs.
    /// </summary>
    public void SetMusicLevel(float value)
    {
        MusicLevel = value;

        MusicManagerScript.musicVolume = MusicLevel;
        MusicManager.getInstance().musicVolume = MusicLevel;
    }
    /// <summary>
    /// Mutes the AudioSource on the MusicManager instance's object; it is saved to PlayerPrefs only
    /// when SaveConfig runs.
    /// </summary>
    public void SetMuteValue(bool value)
    {
        IsMuted = value;

        MusicManager.getInstance().GetComponent<AudioSource>().mute = IsMuted;

    }
    /// <summary>
    /// Writes the level into ambientVolume once for each entry of ambient, so ambientVolume must be
    /// at least as long as ambient.
    /// </summary>
    public void SetAmbientLevel(float value)
    {
        AmbientLevel = value;

        MusicManagerScript.playerVolume = AmbientLevel;
        for (int i = 0;i<MusicManager.getInstance().ambient.Count;i++)
        {
            MusicManager.getInstance().ambientVolume[i] = AmbientLevel;
        }
        MusicManager.getInstance().playerVolume = AmbientLevel;
    }
   

    /// <summary>
    /// true eats one food and false lights one torch. Adding 1 and then clamping always refills the
    /// meter fully: life at 0.4 becomes 1.4, then 1. With no stock, the meter is only clamped.
    /// Afterwards, the counter sprites of active HUD images are refreshed.
    /// </summary>
    public void FireButtons(bool button)
    {
        if (button == true)
        {
            if(FoodAmount>0)
            {
                LifeAmount++;
                FoodAmount--;
                for (int i = 0; i < GUIHealth.Length; i++)
                {
                    // The click sound plays from an AudioSource on the image or one of its
                    // parents, and only for images that are currently active.
                    if(GUIHealth[i].GetComponentInParent<AudioSource>()!=null && GUIHealth[i].IsActive())
                    {
                        GUIHealth[i].GetComponentInParent<AudioSource>().Play();
                    }
                }
            }
            if (LifeAmount > 1)
            {
                LifeAmount = 1;
                      
            }

        }
        if (button == false)
        {

            if (TourchAmount > 0)
            {
                LightAmount++;
                TourchAmount--;

                for (int i = 0; i < GUILight.Length; i++)
                {
                    if(GUILight[i].GetComponentInParent<AudioSource>()!=null && GUILight[i].IsActive())
                    {
                        GUILight[i].GetComponentInParent<AudioSource>().Play();
                    }
                }
            }
            if (LightAmount > 1)
            {
                LightAmount = 1;
            }

        }

        for(int i =0; i<GUIFoodAmount.Length;i++)
        {
            if(GUIFoodAmount[i].isActiveAndEnabled==true)
            {
                GUIFoodAmount[i].sprite = FoodSprites[FoodAmount];
                GUITourchAmonut[i].sprite = TourchSprites[TourchAmount];
            }
        }
    }

    void Update()
    {
        // Game scenes refresh the active HUD images from the statics; MainMenu only manages the
        // continue button.
        if (Application.loadedLevelName != "MainMenu")
        {
           
            for(int i =0; i<GUIHealth.Length;i++)
            {
                if(GUIHealth[i].isActiveAndEnabled==true)
                {
                    GUIHealth[i].fillAmount = LifeAmount;
                    GUILight[i].fillAmount = LightAmount;
                    GUIFoodAmount[i].sprite = FoodSprites[FoodAmount];
                    GUITourchAmonut[i].sprite = TourchSprites[TourchAmount];
                }
            }
            
           

            
        }
        else
        {
            if (ContinueGame == false)
            {
                ContinueButton.SetActive(false);
            }
        }

        // The menu toggle decides pause: open sets timeScale to 0, closed sets it to 1.
        if (MenuToggle.isOn)
        {
            GuiVisibilityStatus = true;
        }
        else
        {
            GuiVisibilityStatus = false;
        }
	
		if (GuiVisibilityStatus == true)
        {
            GameState = 0;
        }
        else
        {
            GameState = 1;
        }

        // An intermission level always runs with time stopped, whatever the menu toggle says.
        if (IntermissonLevel == true)
        {
            GameState = 0;
        }

        if (GameState == 0)
        {
            Time.timeScale = 0;
           
        }
        else
        {
            Time.timeScale = 1;
            
        }


		LfAm = LifeAmount;
        FdAm = FoodAmount;
        ToAm = TourchAmount;
         LtAm = LightAmount;

        // The meter logic runs only while alive and outside MainMenu; after death, the else branch
        // holds the pause and the death screen every frame.
        if (EndGame == false)
        {

            if (Application.loadedLevelName != "MainMenu")
            {
                if (FoodAmount > MaxFoodAmount)
                {
                    FoodAmount = MaxFoodAmount;
                    LifeAmount = 1;
                }

                if (TourchAmount > MaxTourchAmount)
                {
                    TourchAmount = MaxTourchAmount;
                    LightAmount = 1;
                }


                

                // One step per LifeDecay seconds rather than per frame, so frame rate does not
                // change drain speed.
                if (Time.time >= LastLifeDecay + (LifeDecay))
                {

                    LifeAmount -= 0.01f;
                    LastLifeDecay = Time.time;
                }


                if (Time.time >= LastLightDecay + (LightDecay) && InLight == false)
                {

                    LightAmount -= 0.01f;
                    LastLightDecay = Time.time;
                    // Intensity follows 3 + ln(LightAmount + 0.01): full light gives about 3.01,
                    // and LightAmount 0.09 gives 3 + ln(0.1), about 0.70. It is updated only on
                    // draining steps.
                    TourchObj.GetComponent<Light>().intensity = 3 + Mathf.Log(LightAmount + 0.01f);
                }

                // In light, LightAmount climbs 0.01 per LightDecay seconds up to 1. At 1,
                // LastLightDecay is no longer moved, so this check stays true each frame without
                // effect.
                if (Time.time >= LastLightDecay + (LightDecay) && InLight == true)
                {
                    if (LightAmount < 1)
                    {
                        LightAmount += 0.01f;
                        LastLightDecay = Time.time;
                    }
                }

                // An empty torch is swapped for a spare, refilling the meter to 1 and using one
                // torch, before the death check below sees it.
                if (LightAmount <= 0 && TourchAmount > 0)
                {
                    LightAmount = 1;
                    TourchAmount--;
                }


                // Death comes from empty life, or from empty light with no torch left to swap in.
                if (LifeAmount <= 0 || (LightAmount <= 0 && TourchAmount == 0))
                {
                    EndGame = true;
                    Time.timeScale = 0;
                    TimeToFinish = Time.timeSinceLevelLoad;
                }

                LfAm = LifeAmount;
                FdAm = FoodAmount;
                ToAm = TourchAmount;


            }


        }
        else
        { GameState = 0; Time.timeScale = 0; DeathScreen.SetActive(true);
            Debug.Log("EndGame!");}


        // With ascending thresholds, one screen results: for 60, 90 and 120, a time of 75 is above
        // 60 and at most 90, so silver shows, while the bronze and no-medal branches need more
        // than 90 and 120. Unordered thresholds can make several calls in one frame, and the last
        // one sets the sprite.
        if (FinishLine == true)
        {
            GameState = 0;
            Time.timeScale = 0;
            TimeToFinish = Time.timeSinceLevelLoad;
            if (TimeToFinish <= GoldMedalTime)
            {
                ShowSummaryScreen("Gold", TimeToFinish);
            }
            if (TimeToFinish > GoldMedalTime)
            {
                if (TimeToFinish <= SilverMedalTime)
                {
                    ShowSummaryScreen("Silver", TimeToFinish);
                }

                
            }

            if (TimeToFinish > SilverMedalTime)
            {
                if (TimeToFinish <= BronzeMedalTime)
                {
                    ShowSummaryScreen("Bronze", TimeToFinish);
                }

                
            }

            if(TimeToFinish > BronzeMedalTime)
            {
                ShowSummaryScreen("NoMedal", TimeToFinish);
            }

        }
           

      

    }
        

    }
