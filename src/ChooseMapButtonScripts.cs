/*
 * Drives a two-step level picker: a region coverflow (slide) and a stage coverflow (mapSilde),
 * each on its own panel, with one panel shown at a time. Start sets the difficulty label and hides
 * region locks earned through progress in RamboState. When a game is being resumed, Start jumps
 * straight to the stage panel of RamboState.state_continue. Update copies each coverflow's
 * selection into the static stateIndex and mapIndex every frame, and the click handlers read those
 * copies. ChooseStateButtonClick fills the stage panel for stateIndex, and ChooseMapButtonClick
 * turns mapIndex and state_continue into RamboState.level before loading a scene. playedStages is
 * shared by Start, ChooseStateButtonClick, BackMapClick and AchievementOnClick, and it must be
 * zero before each count.
 */
using UnityEngine;
public class ChooseMapButtonScripts : MonoBehaviour
{
    /// <summary>
    /// Region selector. Update copies its selectedIndex into stateIndex, and the state arrow
    /// buttons keep it within 0 to stateLock.
    /// </summary>
    public dfCoverflow slide;
    /// <summary>
    /// Stage selector within the chosen region. Update copies its selectedIndex into mapIndex, and
    /// the map arrow buttons keep it within 0 to mapLock.
    /// </summary>
    public dfCoverflow mapSilde;
    public GameObject ChooseMapPanel;
    public GameObject ChooseStatePanel;
    /// <summary>
    /// Covers for regions 2 to 5 on the region panel. Start hides one when the last stage of the
    /// region before it has progress in the current mode.
    /// </summary>
    public GameObject lockmap2, lockmap3, lockmap4, lockmap5;
    /// <summary>
    /// Static copies of the two coverflow selections, which Update overwrites every frame. The
    /// click handlers read these rather than the coverflows themselves.
    /// </summary>
    public static int stateIndex;
    public static int mapIndex;
    /// <summary>
    /// True while the region panel is showing. BackMapClick only switches panels when this is
    /// false.
    /// </summary>
    bool isShowStatePanel;
    /// <summary>
    /// The ten stage buttons. Their sprites are swapped to the chosen region's set whenever the
    /// stage panel opens.
    /// </summary>
    public dfButton btn0, btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9;
    public GameObject panelRotation;
  
    /// <summary>
    /// Made visible only when the stage panel is opened, and hidden again by Start and
    /// BackMapClick.
    /// </summary>
    public dfLabel labelMission;
    /// <summary>
    /// Highest index the arrow buttons allow: 0 to 4 for the five regions and 0 to 9 for the ten
    /// stages.
    /// </summary>
    private static int stateLock = 4;
    private static int mapLock = 9;
    /// <summary>
    /// Degrees added to panelRotation's z rotation on each Update call.
    /// </summary>
    public float rotateSpeed = 4;
    // Use this for initialization
     void Start()
    {

        // All nine stage locks start visible. They are declared lower in the class, and
        // BackMapClick resets them in the same way.
        lock1.SetActive(true);
        lock2.SetActive(true);
        lock3.SetActive(true);
        lock4.SetActive(true);
        lock5.SetActive(true);
        lock6.SetActive(true);
        lock7.SetActive(true);
        lock8.SetActive(true);
        lock9.SetActive(true);

        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Screen ChooooseMap");
        }
        // playedStages must start at zero because the continue branch below only adds to it.
        playedStages = 0;
        // Both coverflows open on their first item, unless the continue branch below moves the
        // stage coverflow.
        slide.selectedIndex = 0;
        mapSilde.selectedIndex=0;
        isShowStatePanel = true;
        labelMission.IsVisible = false;
        
        // RamboState.mode picks the label and the progress array that is read: 1 uses
        // state_level1, 2 uses state_level2, 3 uses state_level3. Indices 9, 19, 29 and 39 are the
        // last stage slot of regions 0 to 3. Progress there, or lockmapvip equal to 1, hides the
        // lock on the next region; for example, state_level1[19] above zero in mode 1 hides
        // lockmap3.
        if (RamboState.mode == 1)
        {
            // Needs an object named Textmode that carries a dfLabel. Find returns null when no
            // such object exists.
            UnityEngine.GameObject.Find("Textmode").GetComponent<dfLabel>().Text="EASY";
            if (RamboState.state_level1[9] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap2.SetActive(false);
            }
            
            if (RamboState.state_level1[19] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap3.SetActive(false);
            }
            
            if (RamboState.state_level1[29] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap4.SetActive(false);
            }
            if (RamboState.state_level1[39] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap5.SetActive(false);
            }
        }
        // Same four checks as mode 1, read from state_level2.
        if (RamboState.mode == 2)
        {
            UnityEngine.GameObject.Find("Textmode").GetComponent<dfLabel>().Text = "MEDIUM"; 
            
            if (RamboState.state_level2[9] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap2.SetActive(false);
            }
            if (RamboState.state_level2[19] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap3.SetActive(false);
            }
            if (RamboState.state_level2[29] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap4.SetActive(false);
            }
            if (RamboState.state_level2[39] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap5.SetActive(false);
            }
        }
        // Same four checks, read from state_level3.
        if (RamboState.mode == 3)
        {
            UnityEngine.GameObject.Find("Textmode").GetComponent<dfLabel>().Text = "NIGHTMARE"; 
            
            if (RamboState.state_level3[9] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap2.SetActive(false);
            }
            if (RamboState.state_level3[19] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap3.SetActive(false);
            }
            if (RamboState.state_level3[29] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap4.SetActive(false);
            }
            if (RamboState.state_level3[39] > 0 || RamboState.lockmapvip == 1)
            {
                lockmap5.SetActive(false);
            }
        }
		
  // ---------------------------->>continue game<----------------------------
        if (RamboState.check_continue_map && RamboState.level!=10&& RamboState.level!=20 && RamboState.level!=30 && RamboState.level!=40 && RamboState.level!=50)
        {
            // The resume path is skipped for levels 10, 20, 30, 40 and 50, the last stage of each
            // region, so the region panel stays up. The flag is cleared so that a later visit to
            // this scene starts on the region panel.
            RamboState.check_continue_map = false;
            labelMission.IsVisible = true;
            ChooseStatePanel.SetActive(false);
            ChooseMapPanel.SetActive(true);
            isShowStatePanel = false;

            // state_continue selects the region. playedStages counts the stages in that region's ten
            // slots with progress above zero, and the stage coverflow opens at that index. For
            // example, slots 10 to 13 above zero give playedStages = 4, which selects the fifth stage.
            if (RamboState.state_continue == 0)
            {
                // Update replaces this value with slide.selectedIndex each frame.
                stateIndex = 0;
				for (int i = 0; i < 10; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				// With no stage played in the region the count stays 0, so the first stage is
				// selected.
				mapSilde.selectedIndex=playedStages;
                // Sprite set for region 0. ChooseStateButtonClick assigns the same names in the
                // same order.
                btn0.BackgroundSprite = "City_10";
                btn1.BackgroundSprite = "City_9";
                btn2.BackgroundSprite = "City_3";
                btn3.BackgroundSprite = "City_4";
                btn4.BackgroundSprite = "City_5";
                btn5.BackgroundSprite = "City_6";
                btn6.BackgroundSprite = "City_7";
                btn7.BackgroundSprite = "City_8";
                btn8.BackgroundSprite = "City_2";
                btn9.BackgroundSprite = "City_1";

            }
            else if (RamboState.state_continue == 1)
            {  
                // Regions 1 to 4 repeat the same steps over slots 10 to 19, 20 to 29, 30 to 39 and
                // 40 to 49, each with its own sprite set.
                stateIndex = 1;
			
				for (int i = 10; i < 20; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                btn0.BackgroundSprite = "Jungle_1";
                btn1.BackgroundSprite = "Jungle_2";
                btn2.BackgroundSprite = "Jungle_3";
                btn3.BackgroundSprite = "Jungle_4";
                btn4.BackgroundSprite = "Jungle_5";
                btn5.BackgroundSprite = "Jungle_6";
                btn6.BackgroundSprite = "Jungle_7";
                btn7.BackgroundSprite = "Jungle_8";
                btn8.BackgroundSprite = "Jungle_9";
                btn9.BackgroundSprite = "Jungle_10";
                            
            }
            else if (RamboState.state_continue == 2)
            {
                stateIndex = 2;
		
				for (int i = 20; i < 30; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                btn0.BackgroundSprite = "Park_1";
                btn1.BackgroundSprite = "Park_2";
                btn2.BackgroundSprite = "Park_3";
                btn3.BackgroundSprite = "Park_4";
                btn4.BackgroundSprite = "Park_5";
                btn5.BackgroundSprite = "Park_6";
                btn6.BackgroundSprite = "Park_7";
                btn7.BackgroundSprite = "Park_8";
                btn8.BackgroundSprite = "Park_9";
                btn9.BackgroundSprite = "Park_10";
            }
            else if (RamboState.state_continue == 3)
            {
                stateIndex = 3;
				for (int i = 30; i < 40; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                btn0.BackgroundSprite = "Garage_1";
                btn1.BackgroundSprite = "Garage_2";
                btn2.BackgroundSprite = "Garage_3";
                btn3.BackgroundSprite = "Garage_4";
                btn4.BackgroundSprite = "Garage_5";
                btn5.BackgroundSprite = "Garage_6";
                btn6.BackgroundSprite = "Garage_7";
                btn7.BackgroundSprite = "Garage_8";
                btn8.BackgroundSprite = "Garage_9";
                btn9.BackgroundSprite = "Garage_10";
            }
            else if (RamboState.state_continue == 4)
            {
                stateIndex = 4;
				for (int i = 40; i < 50; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                btn0.BackgroundSprite = "mare_1";
                btn1.BackgroundSprite = "mare_2";
                btn2.BackgroundSprite = "mare_3";
                btn3.BackgroundSprite = "mare_4";
                btn4.BackgroundSprite = "mare_5";
                btn5.BackgroundSprite = "mare_6";
                btn6.BackgroundSprite = "mare_7";
                btn7.BackgroundSprite = "mare_8";
                btn8.BackgroundSprite = "mare_9";
                btn9.BackgroundSprite = "mare_10";
            }
        }


    }

    //-----------------------------
    public GameObject lock1, lock2, lock3, lock4, lock5, lock6, lock7, lock8, lock9;
    Vector2 input;
    /// <summary>
    /// Last touch read in Update, which the click handlers test against a fixed screen rectangle.
    /// Touch is a struct, so before any touch is read it holds default values with position (0, 0).
    /// </summary>
    Touch touch;
    /// <summary>
    /// Stage count for the open region. Start and BackMapClick zero it, the counting loops add to
    /// it, and AchievementOnClick reads it.
    /// </summary>
    int playedStages = 0;
    /// <summary>
    /// Handles dfGUI clicks on the lock covers. A click counts only when the last touch lies within
    /// x 275 to 521 and y 158 to 345; the single &amp; evaluates every comparison. Lockmap2 to
    /// Lockmap5 each start a purchase of the unlockmap product through OpenIAB.
    /// </summary>
    public void OnClick( dfControl control, dfMouseEventArgs mouseEvent )
	{
        // Needs an object named Click with a SoundClick component. Most handlers in this class
        // play it before doing anything else.
        GameObject.Find("Click").GetComponent<SoundClick>().play();
        
        if (touch.position.x <= 521 & touch.position.x >= 275 & touch.position.y <= 345 & touch.position.y >= 158)
        {

            if (control.name == "Lockmap2")
            {
                OnePF.OpenIAB.purchaseProduct("unlockmap", "");
                RamboState.check_start_inapp = true;
                OpenIABTest.time = 0;
            }
            if (control.name == "Lockmap3")
            {
                OnePF.OpenIAB.purchaseProduct("unlockmap", "");
                
            }
            // These flag updates sit outside the name checks, so they run for any control that
            // passes the touch test.
            RamboState.check_start_inapp = true;
            OpenIABTest.time = 0;
            if (control.name == "Lockmap4")
            {
                OnePF.OpenIAB.purchaseProduct("unlockmap", "");
                
            }
            RamboState.check_start_inapp = true;
            OpenIABTest.time = 0;
            if (control.name == "Lockmap5")
            {
                OnePF.OpenIAB.purchaseProduct("unlockmap", "");
                
            }
            RamboState.check_start_inapp = true;
            OpenIABTest.time = 0;
        }
       
	}

    /// <summary>
    /// Plays the tween on the IAB_dola object and changes no state here.
    /// </summary>
    public void  AddCoinButtonClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        UnityEngine.GameObject.Find("IAB_dola").GetComponent<dfTweenVector3>().Play();
    }
    public void NextMapClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        // Stops at mapLock (9), so repeated presses on the last stage keep it selected; the
        // assignment in the true branch leaves the value as it was.
        if (mapSilde.selectedIndex == mapLock)
        {
            mapSilde.selectedIndex = mapLock;
        }
        else
        {
            mapSilde.selectedIndex++;
        }
    }
    public void PrevMapClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        // Mirror of NextMapClick, with the floor at 0.
        if (mapSilde.selectedIndex == 0)
        {
            mapSilde.selectedIndex = 0;
        }
        else
        {
            mapSilde.selectedIndex--;
        }
    }

    public void NextStateClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        // Same clamp for the region coverflow, with the cap at stateLock (4).
        if (slide.selectedIndex == stateLock)
        {
            slide.selectedIndex = stateLock;
        }
        else
        {
            slide.selectedIndex++;
        }

    }
    public void PrevStateClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        // Floors the region index at 0.
        if (slide.selectedIndex == 0)
        {
            slide.selectedIndex = 0;
        }
        else
        {
            slide.selectedIndex--;
        }
    }

    /// <summary>
    /// Goes back from the stage panel to the region panel. It zeroes playedStages so the next
    /// region's count starts fresh, and it shows all locks again at one shared local position.
    /// </summary>
    public void BackMapClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        labelMission.IsVisible = false;
        // On the region panel the click only plays the sound and hides the mission label.
        if (!isShowStatePanel)
        {
            ChooseMapPanel.SetActive(false);
            ChooseStatePanel.SetActive(true);
            isShowStatePanel = true;
            playedStages = 0; 

 
         
            lock1.SetActive(true);
            lock2.SetActive(true);
            lock3.SetActive(true);
            lock4.SetActive(true);
            lock5.SetActive(true);
            lock6.SetActive(true);
            lock7.SetActive(true);
            lock8.SetActive(true);
            lock9.SetActive(true);
            lock1.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock2.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock3.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock4.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock5.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock6.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock7.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock8.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);
            lock9.transform.localPosition = new Vector3(-0.4895f, 0.4083f, 0);

        }

    }
    /// <summary>
    /// Leaves for the Mode scene with 0.7 fade timings, the same call Update makes on Escape.
    /// </summary>
    public void BackStateButtonClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        AutoFade.LoadLevel("Mode", 0.7f, 0.7f, Color.black);
      
    }

    /// <summary>
    /// Sets RamboState.level and then loads the Shop scene. When check_huongdan is not 1, the level
    /// falls back to 1.
    /// </summary>
    public void AchievementOnClick() {
        if (RamboState.check_huongdan == 1)
        {
            // Uses the played-stage count rather than the selected stage. For example,
            // playedStages = 4 in region 1 gives level 4 + 1 + 10 = 15.
            RamboState.level = playedStages + 1 + RamboState.state_continue * 10;
        }
        else
        {
            RamboState.level = 1;
        }
    
		UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
		UnityEngine.Application.LoadLevel("Shop");
	}


    /// <summary>
    /// Opens the stage panel for the region in stateIndex, stores it in state_continue, and counts
    /// playedStages the same way Start does. It relies on playedStages already being zero.
    /// </summary>
    public void ChooseStateButtonClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        
        // Same touch rectangle as OnClick. Outside it, nothing happens but the click sound.
        if (touch.position.x <= 521 & touch.position.x >= 275 & touch.position.y <= 345 & touch.position.y >= 158)
        {
            labelMission.IsVisible = true;
            ChooseStatePanel.SetActive(false);
            ChooseMapPanel.SetActive(true);
            isShowStatePanel = false;
            // Each branch counts the region's ten progress slots for the current mode and opens
            // the stage coverflow at that count. It records the region in state_continue, which
            // ChooseMapButtonClick and AchievementOnClick read, and loads the region's sprites. A
            // stateIndex outside 0 to 4 still swaps the panels but leaves the sprites and
            // state_continue as they were.
            if (stateIndex == 0)
            {
                for (int i = 0; i < 10; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                RamboState.state_continue = 0;
               
                btn0.BackgroundSprite = "City_10";
                btn1.BackgroundSprite = "City_9";
                btn2.BackgroundSprite = "City_3";
                btn3.BackgroundSprite = "City_4";
                btn4.BackgroundSprite = "City_5";
                btn5.BackgroundSprite = "City_6";
                btn6.BackgroundSprite = "City_7";
                btn7.BackgroundSprite = "City_8";
                btn8.BackgroundSprite = "City_2";
                btn9.BackgroundSprite = "City_1";
            }
            else if (stateIndex == 1)
            {
                for (int i = 10; i < 20; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                RamboState.state_continue = 1;
                
                btn0.BackgroundSprite = "Jungle_1";
                btn1.BackgroundSprite = "Jungle_2";
                btn2.BackgroundSprite = "Jungle_3";
                btn3.BackgroundSprite = "Jungle_4";
                btn4.BackgroundSprite = "Jungle_5";
                btn5.BackgroundSprite = "Jungle_6";
                btn6.BackgroundSprite = "Jungle_7";
                btn7.BackgroundSprite = "Jungle_8";
                btn8.BackgroundSprite = "Jungle_9";
                btn9.BackgroundSprite = "Jungle_10";
            }
            else if (stateIndex == 2)
            {
                for (int i = 20; i < 30; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                RamboState.state_continue = 2;
               
                btn0.BackgroundSprite = "Park_1";
                btn1.BackgroundSprite = "Park_2";
                btn2.BackgroundSprite = "Park_3";
                btn3.BackgroundSprite = "Park_4";
                btn4.BackgroundSprite = "Park_5";
                btn5.BackgroundSprite = "Park_6";
                btn6.BackgroundSprite = "Park_7";
                btn7.BackgroundSprite = "Park_8";
                btn8.BackgroundSprite = "Park_9";
                btn9.BackgroundSprite = "Park_10";
            }
            else if (stateIndex == 3)
            {
                for (int i = 30; i < 40; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                RamboState.state_continue = 3;
               
                btn0.BackgroundSprite = "Garage_1";
                btn1.BackgroundSprite = "Garage_2";
                btn2.BackgroundSprite = "Garage_3";
                btn3.BackgroundSprite = "Garage_4";
                btn4.BackgroundSprite = "Garage_5";
                btn5.BackgroundSprite = "Garage_6";
                btn6.BackgroundSprite = "Garage_7";
                btn7.BackgroundSprite = "Garage_8";
                btn8.BackgroundSprite = "Garage_9";
                btn9.BackgroundSprite = "Garage_10";
            }
            else if (stateIndex == 4)
            {
                for (int i = 40; i < 50; i++)
				{
				if(RamboState.mode==1 && RamboState.state_level1[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==2 && RamboState.state_level2[i]>0)
				    {
				   		 playedStages++;
				    }
				if(RamboState.mode==3 && RamboState.state_level3[i]>0)
				    {
				   		 playedStages++;
				    }
				
				}
				
				mapSilde.selectedIndex=playedStages;
                RamboState.state_continue = 4;
               
                btn0.BackgroundSprite = "mare_1";
                btn1.BackgroundSprite = "mare_2";
                btn2.BackgroundSprite = "mare_3";
                btn3.BackgroundSprite = "mare_4";
                btn4.BackgroundSprite = "mare_5";
                btn5.BackgroundSprite = "mare_6";
                btn6.BackgroundSprite = "mare_7";
                btn7.BackgroundSprite = "mare_8";
                btn8.BackgroundSprite = "mare_9";
                btn9.BackgroundSprite = "mare_10";
            }

        }
    }

    /// <summary>
    /// Starts the selected stage. The level is mapIndex + 1 + state_continue * 10; for example,
    /// stage index 0 in region 2 gives 21.
    /// </summary>
    public void ChooseMapButtonClick()
    {
        UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
        if (touch.position.x <= 521 & touch.position.x >= 275 & touch.position.y <= 345 & touch.position.y >= 158)
        {
            // Accepts only stage indices 0 through 9; any other index does nothing beyond the
            // click sound.
            if (mapIndex == 0 || mapIndex == 1 || mapIndex == 2 || mapIndex == 3 || mapIndex == 4 || mapIndex == 5 || mapIndex == 6 || mapIndex == 7 || mapIndex == 8 || mapIndex == 9)
            {
                UnityEngine.GameObject.Find("Click").GetComponent<SoundClick>().play();
                // When check_huongdan is anything other than 1, the player goes to level 1
                // whatever stage was chosen.
                if (RamboState.check_huongdan == 1)
                {
                    RamboState.level = mapIndex + 1 + RamboState.state_continue * 10;
                }
                else
                {
                    RamboState.level = 1;
                }

                // The first stage of regions 0 to 3 (levels 1, 11, 21 and 31) goes through the
                // Story scene with check_story set to 1 to 4. Every other level, 41 included,
                // loads the Loading scene.
                if (RamboState.level == 1)
                {
                    AutoFade.LoadLevel("Story", .5f, .5f, Color.black);
                    RamboState.check_story = 1;
                }

                else if (RamboState.level == 11)
                {
                    AutoFade.LoadLevel("Story", .5f, .5f, Color.black);
                    RamboState.check_story = 2;
                }

                else if (RamboState.level == 21)
                {
                    AutoFade.LoadLevel("Story", .5f, .5f, Color.black);
                    RamboState.check_story = 3;
                }

                else if (RamboState.level == 31)
                {
                    AutoFade.LoadLevel("Story", .5f, .5f, Color.black);
                    RamboState.check_story = 4;
                }
                else AutoFade.LoadLevel("Loading", .5f, .5f, Color.black);
                
            }
            
        }
    }
    
    /// <summary>
    /// Runs once per frame. Escape returns to Mode, the money label is refreshed, the panel spins,
    /// and the coverflow selections are copied into the statics the click handlers read.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {

            AutoFade.LoadLevel("Mode", 0.7f, 0.7f, Color.black);
        }

        // Looks up Money by name each frame and writes RamboState.dola with digit grouping.
        UnityEngine.GameObject.Find("Money").GetComponent<dfLabel>().Text = formatString(RamboState.dola);

        panelRotation.transform.Rotate(new Vector3(0, 0, rotateSpeed));

        input = Input.mousePosition;
        // The Unity object check skips the copy when a coverflow is unassigned or has been
        // destroyed.
        if (slide)
        {
            stateIndex = slide.selectedIndex;
        }
        if (mapSilde)
        {
            mapIndex = mapSilde.selectedIndex;
        }
		
		// touch is only refreshed on Android while a finger is down. Otherwise it keeps whatever
		// value it last had.
		if (Application.platform == RuntimePlatform.AndroidPlayer && Input.touchCount > 0) {
				touch = Input.GetTouch (0);
		}
    }

    /// <summary>
    /// Inserts a comma after every third digit counted from the right by walking the digit string
    /// backwards, then reversing the result. For 1234567 the first pass builds 765,432,1 and the
    /// reverse gives 1,234,567. The i != txt.Length test keeps 123456 from getting a leading comma,
    /// so it becomes 123,456.
    /// </summary>
    public string formatString(int numb)
    {
        string txt = "" + numb;
        string result = "";
        int i;
        i = 0;
        for (int j = txt.Length - 1; j >= 0; j--)
        {
            i++;
            if (i % 3 == 0 && i != txt.Length)
            {
                result = result + txt[j] + ",";
            }
            else result += txt[j];
        }

        string result2 = "";
        // result was built back to front, so reversing it one character at a time restores reading
        // order.
        for (int j = result.Length - 1; j >= 0; j--)
        {
            result2 += result[j];
        }
        return result2;
    }
}
