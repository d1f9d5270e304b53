/*
 * Runs the first stage's puzzle flow on top of GameManager, reacting to four kinds of input: taps
 * on 3D objects (Gimmic, by object name), the end of a text (TapBtnAction, by the text's gimmic
 * tag), the back button closing a text (BackBtnAction), and the character reaching a screen
 * (LocationEvent). Progress is kept in small int flags that step upward and are never reset here.
 * Most story steps set a flag, and the next back press sees it and starts a coroutine. That
 * coroutine locks input with EventMode for a short wait, swaps scene objects and shows the next
 * text. A food-picking minigame and a two-step clear sequence that ends in StageClear complete the
 * stage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Manager01 : GameManager {

    /// <summary>
    /// Fade components of the tool's top and bottom panels, fetched in Awake, faded in by Start and
    /// faded out by ClearEvent_01.
    /// </summary>
    UI_Fade top_fade;
    UI_Fade bottom_fade;

    // Gimmic GameObject
    public GameObject st01_flyer;
	public GameObject[] sc00_light;
	public GameObject st01_dark;
	public GameObject sc00_move;
	public GameObject sc01_stand;
	public GameObject st01_guest;
	public GameObject st01_event;
    public GameObject[] st01_firefly;
    /// <summary>
    /// 0 until the poster is first tapped, 1 while the Intro_02 text from CheckPoster is open, 2
    /// once a back press has started ShowNeko; UseBottle_01 picks Stage text 2 when it is 2.
    /// </summary>
    int check_poster;
    /// <summary>
    /// Set to 1 by DrinkBottle_01; the next back press sets it to 2 and starts MoveNeko.
    /// </summary>
    int drink_bottle;
    /// <summary>
    /// Set to 1 by MoveNeko, 2 when a back press starts RemoveNeko, and 3 when the following back
    /// press starts ShowLight.
    /// </summary>
    int move_neko;
    /// <summary>
    /// 0 until UseItem_Kusuri is used with bottle 03 held, then 1; arriving at screen 2 moves it to
    /// 2 and shows Event_06 once. Several texts switch on whether it is still 0.
    /// </summary>
    int use_bottle_03;
	/// <summary>
	/// 0 → 1 on first reaching screen 1, 1 → 2 on then reaching screen 2, 2 → 3 on the next back
	/// press (ShowGuide), 3 → 4 on the one after.
	/// </summary>
	int event_flg;
	/// <summary>
	/// Set to 1 by UseBottle_03; it changes the stand's text from Stage 14 to Stage 34.
	/// </summary>
	int use_bottle;

    public GameObject[] st01_ototo;
    public GameObject[] st01_neko;
    public GameObject[] st01_guide;
    /// <summary>
    /// 0 until the guide is first talked to without food, which shows Event_05 once.
    /// </summary>
    int first_guide;

    public GameObject st01_use_bottle_03;

    public GameObject[] st01_food;
    public GameObject st01_food_02_dummy;
    /// <summary>
    /// Two stacked dummies each for foods 3 and 5: the first tap hides element 0, the second hides
    /// element 1 and disables that food's collider, so those foods can be picked twice while food 1
    /// can be picked once.
    /// </summary>
    public GameObject[] st01_food_04_dummy;
    public GameObject[] st01_food_06_dummy;
    public GameObject[] st01_dish;
    
    /// <summary>
    /// Three result slots, filled in order by InputAction01; filling the third triggers CheckInput.
    /// </summary>
    public GameObject[] st01_get_food;
    
    protected override void Awake()
    {
    	base.Awake();
    	// Both panel fades are initialized with 0 here so that Start can fade them in after the
    	// panels are activated.
    	top_fade = ui.tool.top.obj.GetComponent<UI_Fade>();
    	bottom_fade = ui.tool.bottom.obj.GetComponent<UI_Fade>();
    	top_fade.Init(0f);
    	bottom_fade.Init(0f);
    }
    
    // start manager
    protected override IEnumerator Start()
    {
        yield return StartCoroutine(base.Start());
        // Grants the firework item that UseFireWork checks for; pickups later in this class pass
        // true as the second argument.
        ItemGet("item_firework_01", false);
		
		AudioController.PlayMusic("bad");
		// The top UI fade is awaited before the tool panels are switched on, so they only appear
		// after it finishes.
		yield return StartCoroutine(ui.top_fade.FadeOut(2f, 1f));
		ui.tool.top.obj.SetActive(true);
		ui.tool.bottom.obj.SetActive(true);
		
		// The top fade is started without waiting while the bottom one is awaited; both take 1
		// second, so the lines after this run once both panels are faded in.
		StartCoroutine(top_fade.FadeIn(1f, 0f));
		yield return StartCoroutine(bottom_fade.FadeIn(1f, 0f));
		AdsBanner(true);
        ScreenActive(true);
        UpscreenShow("TextUp", "upscreen");
	    TextShow("Intro_01", 0);
	}

    // Execute in each stage
    protected override void StageUpdate()
    {
    	base.StageUpdate();
    }
    
    // touch gimmic
    protected override void Gimmic(Transform obj3d = null, Transform obj2d = null)
    {
    	base.Gimmic(obj3d, obj2d);
       	string text = string.Empty;
        string text_2d = string.Empty;
    	
    	if(obj3d != null)
    	{
    		text = obj3d.name;
    		
    		// Each tappable object is identified only by its GameObject name, so renaming an
    		// object in the scene silently drops its case into default.
    		switch(text)
            {
                case "St01_Ototo_01" :
                {
                    UseBottle_01();
                    break;
                }
                case "St01_Ototo_02" :
                {
                    UseFoods_A();
                    break;
                }
                case "St01_Ototo_03" :
                {
                    UseBottle_02();
                    break;
                }
                case "St01_Guide" :
                {
                    // npc talk 
                    UseFoods_B();
                    break;
                }
                case "St01_Neko_01" :
                {
                    // firework
                    UseFireWork();
                    break;
                }
                case "Sc03_Kusuri" :
                {
                    UseItem_Kusuri();
                    break;
                }
                case "St01_Guest" :
                {
                    UpscreenShow("TextUp", "upscreen");
                    TextShow("Stage", 10);
                    break;
                }
			    case "St01_Dark" :
                {
					UpscreenShow("TextUp", "upscreen");
                    TextShow("Stage", 28);
			    	break;
			    }
                case "Sc00_Poster" :
                {
                	// Only the first tap starts CheckPoster, because it sets check_poster to 1 at
                	// once and later values never return to 0.
                	if(check_poster == 0)
                	{
                		StartCoroutine(CheckPoster());
                	}
                    break;
                }
                case "St01_Event" :
                {
					UpscreenShow("TextUp", "upscreen");
                    TextShow("Stage", 6);
                    break;
                }
                case "Sc01_Stand" :
                {
                    // The stand answers only while item_foods_01 is not held; after UseBottle_03
                    // it shows Stage 34 instead of 14.
                    if(!item.ItemHaving("item_foods_01"))
                    {
						if(use_bottle == 1)
						{
							TextShow("Stage", 34);
						}
						else
						{
							TextShow("Stage", 14);
						}
					}
                    break;
                }
                case "Sc02_Bench" :
                {
                    // The bench reacts only while the first firefly is active, which ends when
                    // CatchFly hides it.
                    if(st01_firefly[0].activeSelf)
                    {
                        TextShow("Event_03", 0);
                    }
                    break;
                }
                case "St01_Flyer" :
                {
                    GetFlyer();
                    break;
                }
                case "St01_Use_Bottle_03":
                {
                	UseBottle_03();
                	break;
                }
                case "Sc01_Eaves":
                {
					TextShow("Stage", 30);
					break;
				}
				case "St01_Key_Chain":
				{
					TextShow("Stage", 32);
					break;
				}
				case "St01_Lock":
				{
					AudioController.Play("upscreen");
					TextShow("Common_02", 8);
					break;
				}
				case "St01_Dust_Top":
				{
					TextShow("Stage", 36);
					break;
				}
    			default :
                {
                    break;
                }
    		}
    	}
    	
    	if(obj2d != null)
    	{
    		text_2d = obj2d.name;
            // The 2D switch has only a default case, so 2D taps do nothing beyond what base.Gimmic
            // does.
            switch(text_2d)
            {
                default :
                {
                    break;
                }
            }
        }
    }
	
    // Execute when Text End or Input End
    public override void TapBtnAction()
    {
    	base.TapBtnAction();
	    // The gimmic tag carried by the text that just ended selects a follow-up action; untagged
	    // texts fall through to default.
	    switch(ui.text.text_gimmic)
	    {
            case "get_bottle_01" :
            {
                // Re-enables the first ototo's collider, which CheckPoster disabled, so the bottle
                // can then be used on it.
                st01_ototo[0].GetComponent<Collider>().enabled = true;
                GetBottle_01();
                break;
            }
            case "get_foods_01" :
            {
                GetFoods();
                break;
            }
            case "catch_fly" :
            {
                StartCoroutine(CatchFly());
                break;
            }
            case "set_input" :
            {
                // Opens the food minigame by making every food tappable and showing the dishes;
                // ClearAction01 undoes both.
                for(int i = 0; i < st01_food.Length; i++)
                {
                    st01_food[i].GetComponent<Collider>().enabled = true;
                }
                for(int j = 0; j < st01_dish.Length; j++)
                {
                    st01_dish[j].SetActive(true);
                }
                break;
            }
	        default : 
	        {
	            break;
	        }
	    }
	    // Shows the guide's second object only while the current text line's speaker is the Guide;
	    // BackBtnAction hides it again.
	    if(ui.text.now_event.parameters[text_pointer].character == SelectCharacter.Guide)
	    {
	    	st01_guide[1].SetActive(true);
	    
	    }
	    else
	    {
	    	st01_guide[1].SetActive(false);
	    }
    }
    
    // Execute when Canvas_Back Button Pressed
    public override void BackBtnAction()
    {
    	base.BackBtnAction();
    	// clear_flg 1 comes from ClearEvent_01 and starts ClearEvent_02, which sets 2 at once; the
    	// else-if keeps that same press from also starting StageClear, so StageClear needs one
    	// more back press.
    	if(clear_flg == 1)
		{
			StartCoroutine(ClearEvent_02());
		}
		else if(clear_flg == 2)
		{
			StartCoroutine(StageClear());
		}
    	
    	if(st01_guide[1].activeSelf)
    	{
    		st01_guide[1].SetActive(false);
    	}
    	// Each flag is advanced before its coroutine starts, so a later back press cannot start
    	// the same step twice.
    	if(check_poster == 1)
    	{
    		check_poster = 2;
    		StartCoroutine(ShowNeko());
    	}
    	// This if/else-if chain runs at most one intro step per back press. For example, after
    	// DrinkBottle_01, one press starts MoveNeko (which sets move_neko to 1 before its first
    	// wait), the next starts RemoveNeko and a third starts ShowLight.
    	if(drink_bottle == 1)
    	{
    		drink_bottle = 2;
    		StartCoroutine(MoveNeko());
    	}
    	else if(move_neko == 1)
    	{
    		move_neko = 2;
    		StartCoroutine(RemoveNeko());
    	}
    	else if(move_neko == 2)
    	{
    		move_neko = 3;
			StartCoroutine(ShowLight());
    	}
    	if(event_flg == 2)
    	{
    		event_flg = 3;
        	StartCoroutine(ShowGuide());
    	}
    	else if(event_flg == 3)
    	{
    		event_flg = 4;
    		// The fourth event_flg step activates the second ototo directly, with no coroutine or
    		// text.
    		st01_ototo[1].SetActive(true);
    	}
    }
    
    // Execute when main chara is in position
    public override void LocationEvent(int screen_num)
    {
    	base.LocationEvent(screen_num);
    	// Screen 1 runs its event only on the first visit, and screen 2 only after screen 1's
    	// event (event_flg 1), so the two events happen in that order.
    	switch(screen_num)
    	{
    		case 1:
    		{
    			if(event_flg == 0)
    			{
    				event_flg = 1;
    				StartCoroutine(MoveSc01Event());
    			}
    			break;
    		}
    		case 2:
    		{
    			if(event_flg == 1)
    			{
    				event_flg = 2;
    				StartCoroutine(MoveSc02Event());
    			}
				// Shows Event_06 once, on the first arrival at screen 2 after the medicine was
				// used.
				if(use_bottle_03 == 1)
				{
					use_bottle_03 = 2;
					UpscreenShow("TextUp", "upscreen");
					TextShow("Event_06", 0);
				}
    			break;
    		}
    		default :
    		{
    			break;
    		}
    	}

    }

    public void GetBottle_01()
    {
        ItemGet("item_bottle_01", true);
        UpscreenChange("item_bottle_01", "upscreen");
    }

    public void GetBottle_03()
    {
        // Swaps the ototo back from the state CatchFly left, showing element 1 with its collider
        // on and hiding element 2.
        st01_ototo[1].SetActive(true);
        st01_ototo[1].GetComponent<Collider>().enabled = true;
        st01_ototo[2].SetActive(false);
        ItemGet("item_bottle_03", true);
		UpscreenClose();
		UpscreenShow("item_bottle_03", "item");
        TextShow("Item", 0);
    }

    public void GetFlyer()
    {
        st01_flyer.SetActive(false);
        ItemGet("item_flyer_01", true);
		UpscreenClose();
        UpscreenShow("item_flyer_01", "item");
        TextShow("Item", 2);
    }
    
    public void GetFoods()
    {
        ItemGet("item_foods_01", true);
        UpscreenChange("item_foods_01", "upscreen");
    }

    public void UseFireWork()
    {
        if(item.item_state.Contains("item_firework_01"))
        {
        	st01_neko[0].GetComponent<Collider>().enabled = false;
            ItemUse("item_firework_01");
            UpscreenShow("TextUp", "upscreen");
            TextShow("Item_01", 0);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 4);
        }
    }

    public void UseBottle_01()
    {
        // Holding bottle 01 swaps it for bottle 02 and plays the drinking scene; otherwise the
        // text depends on whether the poster sequence reached step 2.
        if(item.item_state.Contains("item_bottle_01"))
        {
            ItemUse("item_bottle_01");
            ItemGet("item_bottle_02", false);
            StartCoroutine(DrinkBottle_01());
        }
        else if(check_poster == 2)
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 2);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
            TextShow("Stage", 0);
        }
    }
    
    public void UseBottle_02()
    {
        if(item.item_state.Contains("item_bottle_02"))
        {
            ItemUse("item_bottle_02");
            GetBottle_03();
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
		    TextShow("Stage", 8);
        }
    }

    public void UseItem_Kusuri()
    {
        // Only the first use with bottle 03 held hides the guest, enables the stand and plays
        // Event_04; bottle 03 is not used up here, and UseBottle_03 consumes it later.
        if(use_bottle_03 == 0 && item.item_state.Contains("item_bottle_03"))
        {
            use_bottle_03 = 1;
            st01_guest.SetActive(false);
            sc01_stand.GetComponent<Collider>().enabled = true;
			UpscreenShow("TextUp", "upscreen");
            TextShow("Event_04", 0);
        }
        else if(item.item_state.Contains("item_bottle_03"))
        {
			UpscreenShow("TextUp", "upscreen");
			TextShow("Stage", 12);
        }
        else if(item.item_state.Contains("item_foods_01"))
        {
			UpscreenShow("TextUp", "upscreen");
			TextShow("Stage", 12);
        }
        else
        {
			UpscreenShow("TextUp", "upscreen");
			TextShow("Character", 4);
        }
    }
    
    public void UseBottle_03()
    {
    	if(item.item_state.Contains("item_bottle_03"))
    	{
    		// Marks the bottle as used so the stand switches to its other text, then consumes
    		// bottle 03.
    		use_bottle = 1;
    		st01_use_bottle_03.SetActive(false);
			AudioController.Play("upscreen");
	        ItemUse("item_bottle_03");
	        TextShow("Event_07", 0);
    	}
    	else
    	{
    		TextShow("Stage", 16);
    	}
    }
    
    public void UseFoods_A()
    {
        // Giving the food here or to the guide in UseFoods_B takes the same path: the food is
        // consumed and ClearEvent_01 starts the clear sequence.
        if(item.item_state.Contains("item_foods_01"))
        {
            ItemUse("item_foods_01");
            StartCoroutine(ClearEvent_01());
        }
        else if(use_bottle_03 == 0)
        {
            UpscreenShow("TextUp", "upscreen");
	        TextShow("Stage", 20);
        }
        else
        {
            UpscreenShow("TextUp", "upscreen");
	        TextShow("Stage", 24);
        }
    }
    
    public void UseFoods_B()
    {
        if(item.item_state.Contains("item_foods_01"))
        {
            ItemUse("item_foods_01");
            StartCoroutine(ClearEvent_01());
        }
        else if(first_guide == 0)
        {
            first_guide = 1;
            UpscreenShow("TextUp", "upscreen");
            TextShow("Event_05", 0);
        }
        else if(use_bottle_03 == 0)
        {
		    UpscreenShow("TextUp", "upscreen");
		    TextShow("Stage", 22);
		}
		else
		{
			UpscreenShow("TextUp", "upscreen");
		    TextShow("Stage", 26);
		}
    }

    public void InputAction01(int num)
    {
    	// num is the index of the tapped food; only indices 1, 3 and 5 have dummies, and other
    	// foods keep their colliders and can fill slots repeatedly.
    	AudioController.Play("st01_food");
        if(num == 1)
        {
            st01_food_02_dummy.SetActive(false);
            st01_food[1].GetComponent<Collider>().enabled = false;
        }
        else if(num == 3)
        {
            if(st01_food_04_dummy[0].activeSelf)
            {
                st01_food_04_dummy[0].SetActive(false);

            }
            else
            {
                st01_food_04_dummy[1].SetActive(false);
                st01_food[3].GetComponent<Collider>().enabled = false;
            }
        }
        // Food 5 is checked in its own if, but num cannot be both 3 and 5, so this behaves like
        // another else-if.
        if(num == 5)
        {
            if(st01_food_06_dummy[0].activeSelf)
            {
                st01_food_06_dummy[0].SetActive(false);
            }
            else
            {
                st01_food_06_dummy[1].SetActive(false);
                st01_food[5].GetComponent<Collider>().enabled = false;
            }
        }

        // The food number goes into the first inactive slot. Once all three are active, further
        // taps only play the sound until ResetFood clears them.
        if(!st01_get_food[0].activeSelf)
        {
            st01_get_food[0].SetActive(true);
            st01_get_food[0].GetComponent<SpriteController>().ChangeNum(num);
        }
        else if(!st01_get_food[1].activeSelf)
        {
            st01_get_food[1].SetActive(true);
            st01_get_food[1].GetComponent<SpriteController>().ChangeNum(num);
        }
        else if(!st01_get_food[2].activeSelf)
        {
            st01_get_food[2].SetActive(true);
            st01_get_food[2].GetComponent<SpriteController>().ChangeNum(num);
            CheckInput();
        }
    }

    public void CheckInput()
    {
        int num00 = st01_get_food[0].GetComponent<SpriteController>().GetNowSpriteNum();
        int num01 = st01_get_food[1].GetComponent<SpriteController>().GetNowSpriteNum();
        int num02 = st01_get_food[2].GetComponent<SpriteController>().GetNowSpriteNum();

        // Passes only if every slot holds 1 or 5. For example, picking 1, 5, 5 passes (food 1
        // once, food 5 twice through its two dummies), while 1, 3, 5 fails and ResetFood puts
        // everything back.
        if((num00 == 1 || num00 == 5) && (num01 == 1 || num01 == 5) && (num02 == 1 || num02 == 5))
        {
            InputClear01();
        }
        else
        {
            InputFaild01();
        }
    }

    public void InputClear01()
    {
        StartCoroutine(ClearAction01());
    }

    public void InputFaild01()
    {
        StartCoroutine(FaildAction01());
    }
    
    IEnumerator ClearAction01()
    {
    	EventMode(true);
        yield return new WaitForSeconds(1f);
        EventMode(false);

        // Locks the minigame on success by disabling every food and hiding the dishes that
        // set_input enabled.
        for(int i = 0; i < st01_food.Length; i++)
        {
            st01_food[i].GetComponent<Collider>().enabled = false;
        }

        for(int j = 0; j < st01_dish.Length; j++)
        {
            st01_dish[j].SetActive(false);
        }

        TextShow("Item_02", 0);
    }

    IEnumerator FaildAction01()
    {
    	EventMode(true);
        yield return new WaitForSeconds(1f);
        EventMode(false);
        ResetFood();

        TextShow("Stage", 18);
    }

    void ResetFood()
    {
        // Restores both dummy layers, empties the three slots and re-enables the colliders that
        // InputAction01 disables for foods 1, 3 and 5, so the puzzle can be tried again.
        st01_food_02_dummy.SetActive(true);
        st01_food_04_dummy[0].SetActive(true);
        st01_food_04_dummy[1].SetActive(true);
        st01_food_06_dummy[0].SetActive(true);
        st01_food_06_dummy[1].SetActive(true);

        st01_get_food[0].SetActive(false);
        st01_get_food[1].SetActive(false);
        st01_get_food[2].SetActive(false);

        st01_food[1].GetComponent<Collider>().enabled = true;
        st01_food[3].GetComponent<Collider>().enabled = true;
        st01_food[5].GetComponent<Collider>().enabled = true;
    }

    IEnumerator CheckPoster()
    {
    	// The flag is set before the wait so a second poster tap is ignored, and the first ototo
    	// is made untappable until the get_bottle_01 tag re-enables it.
    	check_poster = 1;
		st01_ototo[0].GetComponent<Collider>().enabled= false;
		EventMode(true);
		yield return new WaitForSeconds(1f);
		EventMode(false);
         TextShow("Intro_02", 0);
    }

    IEnumerator ShowNeko()
    {
    	EventMode(true);
		AudioController.Play("btn_move_long");

        st01_neko[0].SetActive(true);
        yield return new WaitForSeconds(2f);
        EventMode(false);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro_03", 0);
    }

    IEnumerator DrinkBottle_01()
    {
    	drink_bottle = 1;
		EventMode(true);
		yield return new WaitForSeconds(0.5f);
		AudioController.Play("st01_drink");
        yield return new WaitForSeconds(2f);
        EventMode(false);
        // The first ototo is hidden only after the 2.5 seconds of drinking delay, when input is
        // unlocked again.
        st01_ototo[0].SetActive(false);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro_04", 0);
    }
    
    IEnumerator MoveNeko()
    {
    	TweenAlpha tween_01 = st01_neko[0].GetComponent<TweenAlpha>();
    	
        move_neko = 1;
        EventMode(true);
        tween_01.duration = 0.5f;
        // Fades the first cat out over 0.5 seconds while the second appears in its place; the
        // first is deactivated once the 1 second wait ends.
        tween_01.PlayReverse();
        st01_neko[1].SetActive(true);
        yield return new WaitForSeconds(1f);
        EventMode(false);
        st01_neko[0].SetActive(false);

        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro_05", 0);
    }

    IEnumerator RemoveNeko()
    {
    	TweenAlpha tween_02 = st01_neko[1].GetComponent<TweenAlpha>();
    	
        EventMode(true);
		AudioController.Play("btn_move_long");
        tween_02.duration = 1.5f;
        tween_02.PlayReverse();
        yield return new WaitForSeconds(2f);
        EventMode(false);
        st01_neko[1].SetActive(false);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro_06", 0);
    }

    IEnumerator ShowLight()
    {
		AudioController.StopMusic(1f);
        EventMode(true);
        // Lights come on in pairs from index 5 down to 0, one second apart, with the effect volume
        // rising 0.3, 0.6, 1; it stays at 1 afterwards.
        sc00_light[5].SetActive(true);
        sc00_light[4].SetActive(true);
		AudioController.SetCategoryVolume("SE", 0.3f);
		AudioController.Play("st01_fire");
        yield return new WaitForSeconds(1f);
        sc00_light[3].SetActive(true);
        sc00_light[2].SetActive(true);
		AudioController.SetCategoryVolume("SE", 0.6f);
		AudioController.Play("st01_fire");
        yield return new WaitForSeconds(1f);
        sc00_light[1].SetActive(true);
        sc00_light[0].SetActive(true);
		AudioController.SetCategoryVolume("SE", 1f);
		AudioController.Play("st01_fire");
        yield return new WaitForSeconds(1f);
		AudioController.PlayMusic("stage");
        // The dark overlay's tween is played, and after 2 seconds the overlay is turned off and
        // sc00_move is shown, opening the stage for movement.
        st01_dark.GetComponent<TweenAlpha>().PlayForward();
        yield return new WaitForSeconds(2f);
        EventMode(false);
        st01_dark.SetActive(false);
        sc00_move.SetActive(true);

        UpscreenShow("TextUp", "upscreen");
        TextShow("Intro_07", 0);
    }

    IEnumerator MoveSc01Event()
    {	
    	EventMode(true);
        yield return new WaitForSeconds(1f);
        EventMode(false);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Event_01", 0);
    }
    
    IEnumerator MoveSc02Event()
    {
    	// Hides the event trigger object before the text is shown.
    	st01_event.SetActive(false);
    	EventMode(true);
		yield return new WaitForSeconds(1f);
		EventMode(false);
    	UpscreenShow("TextUp", "upscreen");
        TextShow("Event_02", 0);
    }
    
    IEnumerator ShowGuide()
    {
    	EventMode(true);
    	AudioController.Play("btn_move_long");
		// Element 0 of the guide appears first and element 1 after the 2 second wait, just before
		// the guide's text starts at index 10.
		st01_guide[0].SetActive(true);
		yield return new WaitForSeconds(2f);
        EventMode(false);
        st01_guide[1].SetActive(true);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Event_02", 10);
    }

    IEnumerator CatchFly()
    {
        EventMode(true);
        yield return new WaitForSeconds(1f);
		AudioController.Play("st01_catch");
        st01_firefly[0].SetActive(false);
        st01_firefly[1].SetActive(false);
        yield return new WaitForSeconds(1f);
        EventMode(false);
        // Replaces the first ototo with the third, which GetBottle_03 later reverses.
        st01_ototo[1].SetActive(false);
        st01_ototo[2].SetActive(true);
        UpscreenClose();

        UpscreenShow("TextUp", "upscreen");
        TextShow("Event_03", 10);
    }

    IEnumerator ClearEvent_01()
    {
        clear_flg = 1;
        // Both button limiters are set and the screen deactivated before the fades start, so
        // nothing can be pressed while the stage fades out.
        btn.top_limiter = true;
        btn.bottom_limiter = true;
        ScreenActive(false);
        StartCoroutine(top_fade.FadeOut(1.5f, 1f));
        yield return StartCoroutine(bottom_fade.FadeOut(1.5f, 1f));
        // The bottom panel is faded straight back in and its limiter lifted, while the top stays
        // faded and limited, so the Clear text can be read and closed with back.
        yield return StartCoroutine(bottom_fade.FadeIn(0.01f, 0f));
        btn.bottom_limiter = false;
        
        UpscreenShow("TextUp", "upscreen");
        TextShow("Clear", 0);
    }


    IEnumerator ClearEvent_02()
    {
    	// Setting 2 here means the next back press goes to StageClear; the guide's third object
    	// and the fourth ototo are shown for the closing text.
    	clear_flg = 2;
        st01_ototo[1].SetActive(false);
        st01_ototo[3].SetActive(true);
        st01_guide[2].SetActive(true);
        
        EventMode(true);
        yield return new WaitForSeconds(1f);
        EventMode(false);
        UpscreenShow("TextUp", "upscreen");
        TextShow("Clear", 10);
    }
}
