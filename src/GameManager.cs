/*
 * Runs one scene of a point-and-click stage. Awake reads the stage number from the scene name, and
 * Start initializes the UI, item, screen and close-up ("up screen") managers, then applies
 * stage-dependent object states. Update sends clicks to Gimmic, which opens close-ups and runs the
 * per-object switch in CommonGimmic. Screen travel goes through LocationMove and LocationFade,
 * which both end in LocationEvent. Text events advance through TextShow, TextChange and TextRun
 * using the shared text_pointer. stage_num, ads_limiter and the two blocker objects are read
 * almost everywhere, and most scripted sequences bracket themselves with EventMode(true/false) to
 * lock input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Awake, Start, StageUpdate, Gimmic, LocationEvent, TapBtnAction, BackBtnAction and
/// Sc01_Flog_Awake are virtual and can be overridden. Many branches below compare stage_num against
/// thresholds, so a given object behaves differently from stage to stage.
/// </summary>
public class GameManager : SingletonMonoBehaviour<GameManager>
{
	//本文
	#region //メンバに使うクラスなどを定義
	//ゲーム内データ
	public GameObject main_camera; //メインカメラ
	/// <summary>
	/// Update uses this camera to convert the mouse position to world space for the 2D overlap
	/// test; the 3D raycast uses Camera.main instead.
	/// </summary>
	public GameObject ui_camera; //uiカメラ
	public GameObject up_camera; //upカメラ
	//スクリプトたち
	public UIManager ui;
	public BtnManager btn;
	public ScreenManager screen;
	public UpscreenManager up_screen;
	public ItemManager item;

	//テキスト用
	public List<TextEvent> stage_text;

	//位置指定
	public int start_location;
	/// <summary>
	/// HintTextInit fills these three strings in order and passes them together to the hint panel.
	/// </summary>
	public string hint_dl { get; set; }
	public string answer_dl { get; set; }
	public string hint2_dl { get; set; }
	/// <summary>
	/// Seconds spent with the Sc04_Wall close-up open. StageUpdate resets it to 0 whenever another
	/// close-up (or none) is showing, and Sc04_WallTimer fires the sign at 4 or more.
	/// </summary>
	[HideInInspector]
	public float wall_cnt;
	//ステージ番号
	public int stage_num { get; set; }
	//テキストポインタ
	public int text_pointer { get; set; }
	//オブジェクト連打用のリミッタ
	public bool gimmic_limiter { get; set; }
	//広告表示用のリミッタ
	public bool ads_limiter { get; set; }
	//オープニングフラグ
	public int intro_flg { get; set; }
	//クリアフラグ
	public int clear_flg { get; set; }
	//時間計測用のフラグ
	public bool wall_flg { get; set; }
	#endregion //メンバに使うクラスなどを定義
	#region //各ステージメソッド
	/// <summary>
	/// Any scene whose name contains "Stage" has its number parsed from index 5 on, so "Stage03"
	/// gives "03" and then 3. A matching name with non-numeric text there makes int.Parse throw.
	/// Every other scene gets -1, which makes Update skip StageUpdate.
	/// </summary>
	protected virtual void Awake()
	{
		if(SceneManager.GetActiveScene().name.Contains("Stage"))
		{
			this.stage_num = int.Parse(SceneManager.GetActiveScene().name.Substring(5));
		}
		else
		{
			this.stage_num = -1;
		}
		this.ui.SetBlackScreen();
	}
	//オープニング
	protected virtual IEnumerator Start()
	{
		// The order matters: managers are initialized before anything else uses them. The main
		// screen is blocked, and the player is placed on start_location. After a 1 s wait, ads
		// start without being awaited, and the hint text download is awaited before the
		// stage-specific objects are adjusted.
		this.ui.InitUI();
		this.item.InitItem();
		this.screen.InitScreen();
		this.up_screen.InitUpscreen();
		this.screen.blocker.SetActive(true);
		// Concatenating with "" turns the int into a string, so LocationMove takes its default
		// branch and parses it back into a screen number.
		this.LocationMove(""+this.start_location);
		yield return new WaitForSeconds(1.0f);
		StartCoroutine(this.AdsInit());
		yield return StartCoroutine(this.HintTextInit(this.stage_num));
		InitStage();
		if(this.stage_num != 1)
		{
			AudioController.PlayMusic("stage");
		}
		// Thresholds stack. For stage 5, the frog objects are hidden, then the door and cabinet
		// locks are hidden, and the frog is not put to sleep. For stage 3, none of these are
		// hidden and Sc01_Flog_Sleep runs.
		if(this.stage_num > 3)
		{
			this.up_screen.sc01_kaeru[0].SetActive(false);
			this.up_screen.sc01_kaeru[1].SetActive(false);
		}
		if(this.stage_num > 4)
		{
			this.screen.sc04_door.SetActive(false);
			this.up_screen.sc01_cabinet_lock[0].SetActive(false);
			this.up_screen.sc01_cabinet_lock[1].SetActive(false);
		}
		else
		{
			this.Sc01_Flog_Sleep();
		}
		if(this.stage_num == 6)
		{
			this.screen.sc01_osen.SetActive(true);
		}
	}

	protected void InitStage()
	{
	}

	protected IEnumerator AdsInit()
	{
		// Init is only called when an AdManager instance exists, so scenes without one skip ad
		// setup.
		if(AdExtension.Singleton<AdManager>.Instance != null)
		{
			AdExtension.Singleton<AdManager>.Instance.Init();
		}
		yield return null;
	}

	/// <summary>
	/// text_dl is shared, so each Init must finish before its GetData reads the result. The three
	/// rounds run strictly in sequence, and each overwrites what the previous round loaded.
	/// </summary>
	protected IEnumerator HintTextInit(int num)
	{
		yield return this.ui.text_dl.Init(num, new string[]{"hint01"});
		this.hint_dl = this.ui.text_dl.GetData("hint");
		yield return this.ui.text_dl.Init(num, new string[]{"answer"});
		this.answer_dl = this.ui.text_dl.GetData("answer");
		yield return this.ui.text_dl.Init(num, new string[]{"hint02"});
		this.hint2_dl = this.ui.text_dl.GetData("hint");
		this.ui.hint.SetHintText(this.hint_dl,this.answer_dl,this.hint2_dl);
	}
	
	//更新
	void Update()
	{
		// A 2D collider under the pointer takes priority. The 3D raycast only runs when no 2D
		// collider is hit, and a 2D hit reaches Gimmic as obj2d only.
		if (Input.GetMouseButtonDown(0))
		{
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			Camera uiCamera = this.ui_camera.GetComponent<Camera>();
			Vector3 screen_position = uiCamera.ScreenToWorldPoint(Input.mousePosition);
			Collider2D hit_2d = Physics2D.OverlapPoint(screen_position);
			if(hit_2d)
			{
				Gimmic(null,hit_2d.transform);
			}
			else if (Physics.Raycast(ray, out hit, Mathf.Infinity))
			{
				Gimmic(hit.transform);
			}
		}
		if(this.stage_num != -1)
		{
			StageUpdate();
		}
	}
	/// <summary>
	/// Any close-up other than Sc04_Wall clears the timer and its flag. Leaving the wall and
	/// returning therefore restarts the 4-second count and lets the sign play again.
	/// </summary>
	protected virtual void StageUpdate()
	{
		if(this.up_screen.now_up == "Sc04_Wall")
		{
			Sc04_WallTimer();
		}
		else
		{
			this.wall_flg = false;
			this.wall_cnt = 0;
		}
	}
	#endregion //各ステージメソッド
	#region //個別ギミック
	/// <summary>
	/// While gimmic_limiter is true, every click is ignored. For a 3D hit, a close-up opens for
	/// each up_screen object with the same name. CommonGimmic then always runs with that name,
	/// whether or not a close-up matched, and the limiter is started last.
	/// </summary>
	protected virtual void Gimmic(Transform obj3d=null,Transform obj2d=null)
	{
		//判定をとるオブジェクト名
		string obj_name = "";
		string obj_name_2d = "";
		//ギミック処理している場合Gimmicそのもの呼び出し処理静止
		if(this.gimmic_limiter)
		{
			return;
		}
		//上スクリーンの生成
		if(obj3d != null)
		{
			obj_name = obj3d.name;
			// The loop does not break, so two up_screen objects sharing one name would each play
			// the sound and call UpscreenShow.
			for(int i=0;i<this.up_screen.objects.Count;i++)
			{
				if(this.up_screen.objects[i].transform.name == obj_name)
				{
					AudioController.Play("upscreen");
					this.UpscreenShow(obj_name);
				}
			}
			CommonGimmic(obj_name);
			StartCoroutine(GimmicLimiter());
		}
		if(obj2d != null)
		{
			obj_name_2d = obj2d.name;
		}
	}

	/// <summary>
	/// Maps a clicked object's name to its action. Names with no case do nothing in the switch, but
	/// the tea-shop sleep-sound check after it still runs for every call.
	/// </summary>
	public void CommonGimmic(string obj_name)
	{
		switch(obj_name)
		{
			//移動
			case "Sc00_Move":
				StartCoroutine(this.LocationFade(1,0.6f));
				break;
			case "Sc02_Move_01":
				StartCoroutine(this.LocationFade(3,0.6f));
				break;
			case "Sc02_Move_02":
				StartCoroutine(this.LocationFade(4,0.6f));
				break;
			// Unlike the other moves, this one switches to screen 5 immediately with a short sound
			// instead of a 0.6 s fade.
			case "Sc04_Move_01":
				AudioController.Play("btn_move");
				LocationMove("5");
				break;
			// Stages 5 and up fade to screen 6. Earlier stages open the Sc04_Wall close-up
			// instead, which is what starts the wall timer in StageUpdate.
			case "Sc04_Move_02":
				if(this.stage_num > 4)
				{
					StartCoroutine(this.LocationFade(6,0.6f));
				}
				else
				{
					this.UpscreenShow("Sc04_Wall");
				}
				break;
			case "Sc05_Move":
				StartCoroutine(this.LocationFade(7,0.6f));
				break;
			case "Sc00_Faucet_Open":
				this.Sc00_Fauset_Open(false);
				break;
			case "Sc00_Faucet_Close":
				// Example: on stage 1 the faucet stays closed and text event Common_01 runs from
				// entry 4. From stage 2 on, any text is closed and the faucet closes.
				if(this.stage_num > 1)
				{
					TextClose();
					this.Sc00_Fauset_Open(true);
				}
				else
				{
					AudioController.Play("upscreen");
					TextShow("Common_01",4);
				}
				break;
			case "Sc00_Handle_Open":
				this.Sc00_Handle_Open(false);
				break;
			case "Sc00_Handle_Close":
				TextClose();
				this.Sc00_Handle_Open(true);
				break;
			case "Sc01_Garbage_Open":
				this.Sc01_Garbage_Open(false);
				break;
			case "Sc01_Garbage_Close":
				if(this.stage_num > 2)
				{
					TextClose();
					this.Sc01_Garbage_Open(true);
				}
				else
				{
					AudioController.Play("upscreen");
					TextShow("Common_02",8);
				}
				break;
			case "Sc05_Drawer_Open":
				this.Sc05_Drawer_Open(false);
				break;
			case "Sc05_Drawer_Close":
				TextClose();
				this.Sc05_Drawer_Open(true);
				break;
			case "Sc07_Drawer_Open":
				this.Sc07_Drawer_Open(false);
				break;
			case "Sc07_Drawer_Close":
				TextClose();
				this.Sc07_Drawer_Open(true);
				break;
			case "Sc01_Osen":
				this.UpscreenShow("TextUp");
				TextShow("Character",16);
				break;
			case "Sc01_Crows":
				AudioController.Play("upscreen");
				TextShow("Character",0);
				break;
			case "Sc01_Flog":
				if(this.stage_num > 4)
				{
					AudioController.Play("upscreen");
					this.up_screen.sc01_flog_face.GetComponent<SpriteController>().ChangeNum(1);
					TextShow("Character",12);
				}
				else
				{
					AudioController.Play("upscreen");
					this.up_screen.sc01_flog_face.GetComponent<SpriteController>().ChangeNum(1);
					TextShow("Character",10);
				}
				break;
			case "Sc03_Kusuri":
				this.UpscreenShow("TextUp");
				TextShow("Character",4);
				break;
			// From stage 4 on, the two fortune-teller objects swap for the conversation, and
			// BackBtnAction swaps them back.
			case "Sc04_Fortuneteller":
				if(this.stage_num > 3)
				{
					this.screen.sc04_fortunereller[0].SetActive(false);
					this.screen.sc04_fortunereller[1].SetActive(true);
				}
				this.UpscreenShow("TextUp");
				TextShow("Character",6);
				break;
			case "Sc05_Kushiya":
				this.UpscreenShow("TextUp");
				TextShow("Character",8);
				break;
			case "Sc01_Kanzashi":
				this.UpscreenShow("TextUp");
				TextShow("Character",18);
				break;
			case "Sc01_Flog_Face":
				StartCoroutine(this.Sc01_Flog_Awake());
				break;
			// Below stage 4, closing the cabinet plays the kaeru event. From stage 4 on, it does
			// nothing here.
			case "Sc01_Cabinet_Close":
				if(this.stage_num < 4)
				{
					StartCoroutine(this.Sc01_Kaeru());
				}
				break;
			case "Sc01_TeaCabinet":
				// The frog body's collider is off while the frog sleeps (Sc01_Flog_Sleep) and on
				// after Sc01_Flog_Awake. So the cabinet opens only while the frog is asleep, and
				// otherwise Character text 14 runs.
				if(this.up_screen.sc01_flog.GetComponent<Collider>().enabled == false)
				{
					this.UpscreenShow("Sc01_Cabinet");
				}
				else
				{
					AudioController.Play("upscreen");
					this.TextShow("Character",14);
				}
				break;
			case "Sc04_Lock":
				AudioController.Play("upscreen");
				this.TextShow("Common_02",0);
				break;
			case "Sc01_Sign":
				this.TextShow("Common_02",10);
				break;
			case "Sc01_Lamp":
				this.TextShow("Common_02",12);
				break;
			case "Sc02_Board":
				this.TextShow("Common_02",14);
				break;
			case "Sc04_Board":
				this.TextShow("Common_02",16);
				break;
			case "Sc06_Lamp":
				this.TextShow("Common_02",18);
				break;
			case "Sc07_Board":
				this.TextShow("Common_02",20);
				break;
			default:
				break;
		}
		// While the tea-shop close-up is open, the frog face is clickable and the stage is below
		// 5, the looping sleep sound is started if it is not already playing.
		if(this.up_screen.now_up == "Sc01_TeaShop")
		{
			if(this.up_screen.sc01_flog_face.GetComponent<Collider>().enabled && this.stage_num < 5 && !AudioController.IsPlaying("st04_sleep"))
			{
				AudioController.Play("st04_sleep");
			}
		}
	}

	/// <summary>
	/// Holds the limiter for 0.05 s, so a click within that window after a 3D hit is dropped.
	/// </summary>
	IEnumerator GimmicLimiter()
	{
		this.gimmic_limiter = true;
		yield return new WaitForSeconds(0.05f);
		this.gimmic_limiter = false;
	}
	#endregion //個別ギミック
	#region //夜行系
	/// <summary>
	/// "left" and "right" only act between screens 2 and 1. "center" steps back from sub-screens:
	/// 1→0, 3 or 4→2, 6→4 and 7→5 use fades, while 5→4 is instant. Any other string is parsed as a
	/// screen number, and non-numeric text makes int.Parse throw.
	/// </summary>
	public void LocationMove(string move)
	{
		int now_location = this.screen.now_screen;
		switch(move)
		{
			case "left":
				if(now_location == 2)
				{
					// Stopping first restarts the move sound from the beginning when moves come in
					// quick succession.
					if(AudioController.IsPlaying("btn_move"))
						AudioController.Stop("btn_move");
					AudioController.Play("btn_move");
					this.screen.ScreenMove(1);
				}
				break;
			case "right":
				if(now_location == 1)
				{
					if(AudioController.IsPlaying("btn_move"))
						AudioController.Stop("btn_move");
					AudioController.Play("btn_move");
					this.screen.ScreenMove(2);
				}
				break;
			case "center":
				switch(now_location)
				{
					case 1:
						StartCoroutine(this.LocationFade(0,0.6f));
						break;
					case 3:
					case 4:
						StartCoroutine(this.LocationFade(2,0.6f));
						break;
					case 5:
						if(AudioController.IsPlaying("btn_move"))
							AudioController.Stop("btn_move");
						AudioController.Play("btn_move");
						this.screen.ScreenMove(4);
						break;
					case 6:
						StartCoroutine(this.LocationFade(4,0.6f));
						break;
					case 7:
						StartCoroutine(this.LocationFade(5,0.6f));
						break;
					default:
						break;
				}
				break;
			default:
				int now_move = int.Parse(move);
				this.screen.ScreenMove(now_move);
				break;
		}
		// The screen is re-read after the move. For the fade cases, ScreenMove inside LocationFade
		// runs only after its fade-in, so LocationFade refreshes the buttons and calls
		// LocationEvent again itself.
		now_location = this.screen.now_screen;
		this.ui.tool.ChangeBtnMove(this.screen.now_screen);
		LocationEvent(now_location);
	}

	/// <summary>
	/// The door sound plays only between screens 2 and 3, in either direction. Both toolbars are
	/// hidden for the whole transition so no buttons can be pressed mid-fade.
	/// </summary>
	public IEnumerator LocationFade(int move,float time=0.6f)
	{
		AudioController.Stop("btn_move");
		if((this.screen.now_screen == 2 && move == 3) || (this.screen.now_screen == 3 && move == 2))
		{
			AudioController.Play("btn_move_door");
		}
		else
		{
			AudioController.Play("btn_move_long");
		}

		//移動中のボタン押下のリミッタ
		this.ui.tool.top.obj.SetActive(false);
		this.ui.tool.bottom.obj.SetActive(false);
		yield return StartCoroutine(this.ui.top_fade.FadeIn(time,0));
		this.screen.ScreenMove(move);
		int now_location = this.screen.now_screen;
		// With the default time of 0.6, the sequence is a 0.6 s fade-in, then the move, a 0.5 s
		// hold, and the fade-out.
		yield return new WaitForSeconds(time - 0.1f);
		yield return StartCoroutine(this.ui.top_fade.FadeOut(time,1));
		this.ui.tool.top.obj.SetActive(true);
		this.ui.tool.bottom.obj.SetActive(true);
		this.ui.tool.ChangeBtnMove(this.screen.now_screen);
		LocationEvent(now_location);
	}

	/// <summary>
	/// The switch has no effect in this class. Below stage 5, any arrival on a screen while the
	/// frog face collider is off (that is, after it was woken) puts the frog back to sleep.
	/// </summary>
	public virtual void LocationEvent(int screen_num)
	{
		switch(screen_num)
		{
			case 0:
				break;
			default:
				break;
		}
		if(this.up_screen.sc01_flog_face.GetComponent<Collider>().enabled == false && this.stage_num < 5)
		{
			Sc01_Flog_Sleep();
		}
	}
	#endregion //夜行系
	#region //クリア系
	/// <summary>
	/// Music stops and the close-up closes before input is blocked and the bottom bar hidden. The
	/// upper banner is hidden only when use_terminal is not "ios_tablet". The server send is not
	/// awaited, the save is immediate, and ads_limiter is cleared before waiting for the clear
	/// display.
	/// </summary>
	public IEnumerator StageClear()
	{
		AudioController.StopMusic();
		UpscreenClose();
		ScreenActive(false);
		this.ui.tool.bottom.obj.SetActive(false);
		if(PlayerPrefs.GetString("use_terminal",string.Empty) != "ios_tablet")
		{
			AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"上段バナー"});
		}
		AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナー"});
		AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナーUP"});
		StartCoroutine(this.ui.clear.ServerSend());
		this.ui.clear.StageSave();
		this.ads_limiter = false;
		yield return StartCoroutine(this.ui.clear.ClearShow());
	}
	#endregion //クリア系
	#region //上スクリーン系
	/// <summary>
	/// Blocks the main screen, switches the toolbar to action mode with a back button, and plays
	/// the sound for the given situation. Unless ads_limiter is set, it also swaps the bottom
	/// banner for its close-up variant.
	/// </summary>
	public void UpscreenShow(string upscreen_name,string situation="upscreen")
	{
		if(this.screen!=null)this.screen.blocker.SetActive(true);
		this.ui.tool.ChangeBtnMode("action");
		this.ui.tool.ChangeBtnAction("back");
		this.up_screen.Show(upscreen_name);
		UpscreenSituation(situation);
		if(!this.ads_limiter)
		{
			AdsUpBanner(true);
		}
	}

	/// <summary>
	/// With no close-up open, this behaves like UpscreenShow. Otherwise only the content changes,
	/// leaving the toolbar, blocker and banners as they are.
	/// </summary>
	public void UpscreenChange(string upscreen_name,string situation="upscreen")
	{
		if(this.up_screen.now_up == string.Empty)
		{
			UpscreenShow(upscreen_name,situation);
		}
		else
		{
			this.up_screen.Change(upscreen_name);
		}
	}

	/// <summary>
	/// When there is no previous close-up to return to, this closes completely instead.
	/// </summary>
	public void UpscreenBack()
	{
		if(this.up_screen.prev_up == string.Empty)
		{
			UpscreenClose();
		}
		else
		{
			this.up_screen.Back();
		}
	}

	/// <summary>
	/// Reverses UpscreenShow, and also resets any running text through TextClose.
	/// </summary>
	public void UpscreenClose()
	{
		if(this.screen!=null)this.screen.blocker.SetActive(false);
		this.ui.tool.ChangeBtnAction("all");
		this.ui.tool.ChangeBtnMode("move");
		this.up_screen.Close();
		TextClose();
		if(!this.ads_limiter)
		{
			AdsUpBanner(false);
		}
	}

	void UpscreenSituation(string situation)
	{
		//状況別処理条件分岐
		switch(situation)
		{
			// Only "upscreen" makes a sound. "item" and "soundoff" open silently, which is what
			// ItemSelect relies on.
			case "upscreen":
				AudioController.Play("upscreen");
				break;
			case "item":
				break;
			case "soundoff":
				break;
			default:
				break;
		}
	}
	#endregion //上スクリーン系
	#region //テキスト系
	/// <summary>
	/// A text_num of -1 starts at entry 0. Only the first TextEvent whose name matches is run. If
	/// no name matches, the frames still appear and the toolbar still switches to tap mode, but no
	/// text is shown.
	/// </summary>
	public void TextShow(string text_name,int text_num=-1)
	{
		//text_numが指定されていなかったら0をポインタに格納
		if(text_num == -1)
		{
			this.text_pointer = 0;
		}
		else
		{
			this.text_pointer = text_num;
		}
		this.ui.tool.bottom.text_frame.SetActive(true);
		this.ui.tool.bottom.chara_frame.SetActive(true);
		this.ui.tool.ChangeBtnAction("tap");
		if(this.up_screen!=null)this.up_screen.blocker.SetActive(true);
		//ステージテキストイベントにアクセスし、指定名と一致したらルーチン
		for(int i=0;i<this.stage_text.Count;i++)
		{
			if(this.stage_text[i].event_name == text_name)
			{
				StartCoroutine(TextRun(this.stage_text[i],this.text_pointer,"scroll"));
				break;
			}
		}
	}

	/// <summary>
	/// One tap either finishes the line being scrolled ("skip") or, once it is complete, advances
	/// the pointer and scrolls the next entry of the same event.
	/// </summary>
	public void TextChange()
	{
		TextEvent text_data = this.ui.text.now_event;
		if(this.ui.text.text_completed)
		{
			this.text_pointer += 1;
			StartCoroutine(TextRun(text_data,this.text_pointer,"scroll"));
		}
		else if(!this.ui.text.text_completed)
		{
			StartCoroutine(TextRun(text_data,this.text_pointer,"skip"));
		}
	}

	/// <summary>
	/// Resets the pointer to 0 and clears now_event, so the next TextChange has no event until
	/// TextShow sets one.
	/// </summary>
	public void TextClose()
	{
		this.text_pointer = 0;
		this.ui.tool.bottom.text_frame.SetActive(false);
		this.ui.tool.bottom.chara_frame.SetActive(false);
		this.ui.text.now_event = null;
		this.ui.chara.CharacterHide("all");
	}

	/// <summary>
	/// Only the assignment is guarded by the if. Once the text is complete, text_gimmic is emptied,
	/// so the switch falls to default. While text is still running, its gimmic value selects the
	/// action.
	/// </summary>
	public virtual void TapBtnAction()
	{
		if(this.ui.text.text_completed)
		this.ui.text.text_gimmic = string.Empty;
		switch(this.ui.text.text_gimmic)
		{
			case "text_only":
				this.UpscreenChange("TextUp");
				break;
			case "item_block":
				this.item.ItemBtnActive(false);
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// If text has finished, the TextUp close-up or the text itself is closed. Each opened prop is
	/// then reset silently (sound false), the wall sign hidden, and the fortune teller restored.
	/// The sleep sound is stopped and then restarted only if the tea-shop close-up is still
	/// current.
	/// </summary>
	public virtual void BackBtnAction()
	{
		if(this.ui.text.text_completed)
		{
			CommonText(this.up_screen.now_up);
		}
		if(this.up_screen.sc00_faucet_open[0].activeSelf)
		{
			this.Sc00_Fauset_Open(false,false);
		}
		if(this.up_screen.sc00_handle_open[0].activeSelf)
		{
			this.Sc00_Handle_Open(false,false);
		}
		if(this.up_screen.sc01_garbage_open[0].activeSelf)
		{
			this.Sc01_Garbage_Open(false,false);
		}
		if(this.up_screen.sc04_wall_sign[0].activeSelf)
		{
			this.Sc04_SignHide();
		}
		if(this.up_screen.sc05_drawer_open[0].GetComponent<Collider>())
		{
			this.Sc05_Drawer_Open(false,false);
		}
		if(this.up_screen.sc07_drawer_open[0].GetComponent<Collider>())
		{
			this.Sc07_Drawer_Open(false,false);
		}
		if(this.stage_num > 3)
		{
			if(this.screen.sc04_fortunereller[1].activeSelf)
			{
				this.screen.sc04_fortunereller[0].SetActive(true);
				this.screen.sc04_fortunereller[1].SetActive(false);
			}
		}
		if(AudioController.IsPlaying("st04_sleep"))
		{
			AudioController.Stop("st04_sleep");
		}
		if(this.up_screen.now_up == "Sc01_TeaShop")
		{
			if(this.up_screen.sc01_flog_face.GetComponent<Collider>().enabled && this.stage_num < 5 && !AudioController.IsPlaying("st04_sleep"))
			{
				AudioController.Play("st04_sleep");
			}
		}
	}

	/// <summary>
	/// A TextUp close-up exists only to host text, so it is closed entirely. Any other close-up
	/// just loses its text.
	/// </summary>
	public void CommonText(string obj_name)
	{
		switch(obj_name)
		{
			case "TextUp":
				UpscreenClose();
				break;
			default:
				TextClose();
				break;
		}
	}
	#endregion //テキスト系
	#region //テキスト基礎部分
	/// <summary>
	/// Reads entry text_num and peeks at entry text_num+1. An event's parameters therefore need an
	/// End entry after the last real line for endmode to be detected.
	/// </summary>
	IEnumerator TextRun(TextEvent text_event,int text_num,string mode)
	{
		UILabel label = this.ui.text.text_labels;
		SelectCharacter chara = text_event.parameters[text_num].character;
		int pos = text_event.parameters[text_num].text_position;
		SelectSituation situ = text_event.parameters[text_num].situation;
		Color text_color = text_event.parameters[text_num].text_color;
		bool endmode = text_event.parameters[text_num+1].character == SelectCharacter.End;
		Color chara_color = this.ui.chara.GetCharacterColor(chara);
		TextCharacter(chara,situ);
		this.ui.text.now_event = text_event;

		//文章色指定、色指定があるならそちらに変更
		label.color = text_color;
		// The entry's text_color applies unless the character has its own non-white color, which
		// then wins.
		if(chara_color != Color.white)
		{
			label.color = chara_color;
		}

		//顔の表情を変更
		if(text_event.parameters[text_num].face != null)
		{
			Sprite face = text_event.parameters[text_num].face;
			this.ui.chara.CharacterFace(chara,face);
		}
		//最終テキストならアイテムを有効化
		if(endmode)
		{
			this.item.ItemBtnActive(true);
		}
		else
		{
			this.item.ItemBtnActive(false);
		}

		//文字位置をずらす
		switch(pos)
		{
			case 0:
				label.GetComponent<UIWidget>().pivot = UIWidget.Pivot.TopLeft;
				break;
			case 1:
				label.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Top;
				break;
			case 2:
				label.GetComponent<UIWidget>().pivot = UIWidget.Pivot.TopRight;
				break;
		}

		//テキストの表示
		if(mode == "scroll")
		{
			yield return StartCoroutine(this.ui.text.TextScrollShow(label,text_event,text_num));
		}
		else if(mode == "skip")
		{
			this.ui.text.TextSkipShow(label,text_event,text_num);
		}

		
		// On the last line the close-up is unblocked and the toolbar shows back, so the back
		// button then reaches BackBtnAction's text-close path.
		if(endmode)
		{
			if(this.up_screen!=null)this.up_screen.blocker.SetActive(false);
			this.ui.tool.ChangeBtnAction("back");
		}
	}
	#endregion //テキスト基礎部分
	#region //テキスト応用

	/// <summary>
	/// The Single_* and TextOnly situations hide every character before showing this one. The
	/// Multi_* situations hide only the same slot, so characters in the other slots stay visible.
	/// </summary>
	void TextCharacter(SelectCharacter select_chara,SelectSituation select_situ)
	{
		//文字色取得用
		string character_name = string.Empty;
		//テキストのキャラネーム判定
		character_name = this.ui.chara.CharacterName(select_chara);
		
		//テキストのキャラクター位置判定
		switch(select_situ)
		{
			case SelectSituation.None:
				this.ui.chara.CharacterShow(select_chara,"None");
				break;
			case SelectSituation.Single_Left:
				this.ui.chara.CharacterHide("all");
				this.ui.chara.CharacterShow(select_chara,"Left");
				break;
			case SelectSituation.Single_Right:
				this.ui.chara.CharacterHide("all");
				this.ui.chara.CharacterShow(select_chara,"Right");
				break;
			case SelectSituation.Single_Center:
				this.ui.chara.CharacterHide("all");
				this.ui.chara.CharacterShow(select_chara,"Center");
				break;
			case SelectSituation.Multi_Left:
				this.ui.chara.CharacterHide("left");
				this.ui.chara.CharacterShow(select_chara,"Left");
				break;
			case SelectSituation.Multi_Right:
				this.ui.chara.CharacterHide("right");
				this.ui.chara.CharacterShow(select_chara,"Right");
				break;
			case SelectSituation.Multi_Center:
				this.ui.chara.CharacterHide("center");
				this.ui.chara.CharacterShow(select_chara,"Center");
				break;
			case SelectSituation.TextOnly:
				this.ui.chara.CharacterHide("all");
				this.ui.chara.CharacterShow(select_chara,"TextOnly");
				break;
			default:
				break;
		}
	}
	#endregion //テキスト応用
	#region //アイテム系
	/// <summary>
	/// Passing use as false adds the item without the pickup sound and forwards the same flag to
	/// ItemEnable.
	/// </summary>
	public void ItemGet(string item_name,bool use=true)
	{
		if(use)AudioController.Play("item_get");
		this.item.ItemEnable(item_name,use);
	}

	/// <summary>
	/// Selection is cleared first. If the resulting item_state contains "_up", a silent close-up
	/// named after the item's atlas sprite opens, replacing any item close-up via Back or any other
	/// via Close. The matching item text is then written straight into the label, bypassing
	/// TextRun.
	/// </summary>
	public void ItemSelect(int item_num)
	{
		//選択中解除のためstringにnoneを渡し選択中状態解除
		this.item.ChangeItemState(item_num,string.Empty);
		AudioController.Play("btn_item");
		//変化しているアイテムサムネがupならUPが有効
		if(this.item.item_state.Contains("_up"))
		{
			string upscreen_name = this.item.item_sprite[item_num].GetAtlasSprite().name;
			//現在アイテムがアクティブならBack
			if(this.up_screen.now_up.Contains("item"))
			{
				this.UpscreenBack();
				this.UpscreenShow(upscreen_name,"soundoff");
			}
			//nowUpがアイテムではなかったらClose->Show
			else
			{
				this.UpscreenClose();
				this.UpscreenShow(upscreen_name,"soundoff");
			}
			UILabel label = this.ui.text.text_labels;
			ItemDataList itemdatalist = item.item_setting.data;
			string text = string.Empty;
			for(int i=0;i<itemdatalist.Count;i++)
			{
				if(itemdatalist[i].sprite_name == this.item.box_state[item_num])
				{
					text = itemdatalist[i].text;
					break;
				}
			}
			// Stopping the scroll first keeps a running TextScrollShow from overwriting the item
			// text.
			this.ui.text.StopScroll();
			this.up_screen.blocker.SetActive(false);
			label.color = Color.white;
			label.text = string.Empty;
			label.text = text;
			label.GetComponent<UIWidget>().pivot = UIWidget.Pivot.Left;
			this.ui.tool.bottom.text_frame.SetActive(true);
			this.ui.tool.bottom.chara_frame.SetActive(true);
			this.ui.tool.ChangeBtnAction("back");
		}
	}

	public void ItemUse(string item_name)
	{
		this.item.ItemDisable(item_name);
	}
	#endregion //アイテム系
	#region //シーン系
	/// <summary>
	/// All buttons are locked and rectangle ads are hidden before the optional fade coroutine is
	/// awaited. Names containing "Stage" are loaded as given. "Next" on stage 8 goes to Result, and
	/// other stages go to the following stage.
	/// </summary>
	public IEnumerator SceneMove(string scene_name,IEnumerator fade=null)
	{
		this.btn.AllBtnLimiter(true);
		//AdMob終了
		if(AdExtension.Singleton<AdManager>.Instance!=null)
		{
			AdExtension.Singleton<AdManager>.Instance.RectangleHide("レクタングル");
			AdExtension.Singleton<AdManager>.Instance.RectangleHide("上段レクタングル");
		}
		if(fade!=null)
			yield return StartCoroutine(fade);
		if(scene_name.Contains("Stage"))
		{
			SceneManager.LoadScene(scene_name);
		}
		else
		{
			switch(scene_name)
			{
				case "Title":
					SceneManager.LoadScene("Title");
					break;
				case "Select":
					SceneManager.LoadScene("Select");
					break;
				case "Next":
					if(this.stage_num == 8)
					{
						SceneManager.LoadScene("Result");
					}
					else
					{
						this.Next_Retry("next");
					}
					break;
				case "Retry":
					this.Next_Retry("retry");
					break;
				case "Result":
					SceneManager.LoadScene("Result");
					break;
				case "Ending":
					SceneManager.LoadScene("Ending");
					break;
				case "Start":
					SceneManager.LoadScene("Opening");
					break;
				case "Stage01":
					SceneManager.LoadScene("Stage01");
					break;
				case "Omake":
					SceneManager.LoadScene("Mini");
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Builds a two-digit name. Next from stage 7 gives "Stage08", and retry on stage 12 gives
	/// "Stage12". Numbers of 100 or more lose their hundreds digit, so 100 becomes "Stage00".
	/// </summary>
	void Next_Retry(string mode)
	{
		int scene_num_01 = 0;
		int scene_num_02 = 0;
		if(mode == "next")
		{
			scene_num_01 = (this.stage_num+1)/10%10;
			scene_num_02 = (this.stage_num+1)%10;
		}
		else if(mode == "retry")
		{
			scene_num_01 = this.stage_num/10%10;
			scene_num_02 = this.stage_num%10;
		}
		SceneManager.LoadScene("Stage"+scene_num_01+""+scene_num_02);
	}
	#endregion //シーン系
	#region //広告周り
	/// <summary>
	/// Acts only when AdUtility.IsAd is true. Pausing halts all audio. On resume, audio restarts
	/// and an interstitial shows unless ads_limiter is set, but only when stage_num is above 0, so
	/// scenes with 0 or -1 do not unpause here.
	/// </summary>
	void OnApplicationPause(bool Pause)
	{
		if(AdUtility.IsAd)
		{
			if(Pause == true)
			{
				//一時停止
				if(SingletonMonoBehaviour<AudioController>.Instance!=null)
				{
					AudioController.PauseAll();
				}
			}
			else
			{
				//再開
				if(this.stage_num > 0)
				{
					//オーディオを再開
					if(SingletonMonoBehaviour<AudioController>.Instance!=null)
					{
						AudioController.UnpauseAll();
					}
					//AdMob
					if(!this.ads_limiter)
					{
						AdExtension.Singleton<AdInterstitial>.Instance.InterstitialShow();
					}
				}
			}
		}
	}

	/// <summary>
	/// Both screens are blocked while the menu is open, and the banners give way to the rectangle
	/// ad unless ads_limiter is set.
	/// </summary>
	public void MenuShow()
	{
		//広告表示
		if(!this.ads_limiter)
		{
			AdsBanner(false);
			AdsRectangle(true);
		}
		this.screen.blocker.SetActive(true);
		this.up_screen.blocker.SetActive(true);
		this.ui.menu.MenuChange(true);
	}

	public void MenuClose()
	{
		//広告表示
		if(!this.ads_limiter)
		{
			AdsBanner(true);
			AdsRectangle(false);
		}
		this.up_screen.blocker.SetActive(false);
		// The main screen stays blocked if a close-up is still open, because UpscreenShow's block
		// must persist until UpscreenClose.
		if(this.up_screen.now_up == string.Empty)this.screen.blocker.SetActive(false);
		this.ui.menu.MenuChange(false);
	}

	public IEnumerator ShowJoint()
	{
		// With clear_mode 0 (also the default when unset), the clear panel's hide animation is
		// awaited before the joint panel appears.
		if(PlayerPrefs.GetInt("clear_mode",0)==0)
		{
			yield return StartCoroutine(this.ui.clear.ClearHide_A());
		}
		this.btn.system_limiter = false;
		this.ui.joint.obj.SetActive(true);

		if(!this.ads_limiter)
		{
			AdsBanner(false);
			AdsRectangle(true);
		}

	}

	public void HintMenuShow()
	{
		//広告表示
		if(!this.ads_limiter)
		{
			AdsBanner(false);
			AdsHint(true);
		}
		this.screen.blocker.SetActive(true);
		this.up_screen.blocker.SetActive(true);
		ui.hint.obj.SetActive(true);
		// The flag makes HintLabelMolding run only the first time the hint panel opens.
		if(!ui.hint.OnceMolding[0])
		{
			ui.hint.OnceMolding[0] = true;
			StartCoroutine(ui.hint.HintLabelMolding());
		}
		ScreenActive(false);
	}

	public void HintMenuClose()
	{
		if(!this.ads_limiter)
		{
			AdsBanner(true);
			AdsHint(false);
		}
		this.up_screen.blocker.SetActive(false);
		if(this.up_screen.now_up == string.Empty)this.screen.blocker.SetActive(false);
		ui.hint.obj.SetActive(false);
	}

	public void HintTabChange(int tab_num)
	{
		this.ui.hint.TabChange(tab_num);
	}
	#endregion //広告周り
	#region //イベント
	/// <summary>
	/// The argument is inverted: ScreenActive(false) activates both blockers, which stops input on
	/// both screens.
	/// </summary>
	public void ScreenActive(bool enable)
	{
		this.screen.blocker.SetActive(!enable);
		this.up_screen.blocker.SetActive(!enable);
	}
	/// <summary>
	/// When enabled, banners are hidden, both toolbars vanish and both screens are blocked for a
	/// scripted sequence. Disabling shows the upper and normal bottom banners but not the close-up
	/// bottom variant.
	/// </summary>
	public void EventMode(bool enabled)
	{
		//AdMob
		if(!this.ads_limiter)
		{
			if(enabled)
			{
				if(PlayerPrefs.GetString("use_terminal",string.Empty) != "ios_tablet")
				{
					AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"上段バナー"});
				}
				AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナー"});
				AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナーUP"});
			}
			else
			{
				if(PlayerPrefs.GetString("use_terminal",string.Empty) != "ios_tablet")
				{
					AdExtension.Singleton<AdManager>.Instance.BannerShow(new string[]{"上段バナー"});
				}
				AdExtension.Singleton<AdManager>.Instance.BannerShow(new string[]{"下段バナー"});
			}
		}
		this.ui.tool.top.obj.SetActive(!enabled);
		this.ui.tool.bottom.obj.SetActive(!enabled);
		ScreenActive(!enabled);
	}

	public void AdsBanner(bool show)
	{
		if(show)
		{
			if(PlayerPrefs.GetString("use_terminal") != "ios_tablet")
			{
				AdExtension.Singleton<AdManager>.Instance.BannerShow(new string[]{"上段バナー"});
			}
			AdExtension.Singleton<AdManager>.Instance.BannerShow(new string[]{"下段バナー"});
		}
		else
		{
			if(PlayerPrefs.GetString("use_terminal") != "ios_tablet")
			{
				AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"上段バナー"});
			}
			AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナー"});
			AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナーUP"});
		}
	}

	/// <summary>
	/// Exactly one of the two bottom banner variants is shown: the "UP" variant while a close-up is
	/// open, the normal one otherwise.
	/// </summary>
	public void AdsUpBanner(bool show)
	{
		if(show)
		{
			AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナー"});
			AdExtension.Singleton<AdManager>.Instance.BannerShow(new string[]{"下段バナーUP"});
		}
		else
		{
			AdExtension.Singleton<AdManager>.Instance.BannerHide(new string[]{"下段バナーUP"});
			AdExtension.Singleton<AdManager>.Instance.BannerShow(new string[]{"下段バナー"});
		}
	}

	public void AdsRectangle(bool show)
	{
		if(show)
		{
			AdExtension.Singleton<AdManager>.Instance.RectanShow("レクタングル");
		}
		else
		{
			AdExtension.Singleton<AdManager>.Instance.RectangleHide("レクタングル");
		}
	}

	public void AdsHint(bool show)
	{
		if(show)
		{
			AdExtension.Singleton<AdManager>.Instance.RectanShow("上段レクタングル");
		}
		else
		{
			AdExtension.Singleton<AdManager>.Instance.RectangleHide("上段レクタングル");
		}
	}

	/// <summary>
	/// Each prop is a pair: index 0 is the open state and index 1 the closed state, and exactly one
	/// of them is active after the call.
	/// </summary>
	public void Sc00_Fauset_Open(bool open,bool sound=true)
	{
		if(sound)AudioController.Play("comm_open_01");
		this.up_screen.sc00_faucet_open[0].SetActive(open);
		this.up_screen.sc00_faucet_open[1].SetActive(!open);
	}

	public void Sc00_Handle_Open(bool open,bool sound=true)
	{
		// The water loop runs only while the handle is open and is stopped on close, even when
		// sound is false.
		if(sound)AudioController.Play("comm_fauset");
		if(open)
		{
			AudioController.Play("comm_water");
		}
		else
		{
			AudioController.Stop("comm_water");
		}
		this.up_screen.sc00_handle_open[0].SetActive(open);
		this.up_screen.sc00_handle_open[1].SetActive(!open);
	}

	public void Sc01_Garbage_Open(bool open,bool sound=true)
	{
		if(sound)AudioController.Play("comm_open_02");
		this.up_screen.sc01_garbage_open[0].SetActive(open);
		this.up_screen.sc01_garbage_open[1].SetActive(!open);
	}

	public void Sc05_Drawer_Open(bool open,bool sound=true)
	{
		if(sound)AudioController.Play("comm_drawer_01");
		this.up_screen.sc05_drawer_open[0].SetActive(open);
		this.up_screen.sc05_drawer_open[1].SetActive(!open);
	}

	public void Sc07_Drawer_Open(bool open,bool sound=true)
	{
		if(sound)AudioController.Play("comm_drawer_01");
		this.up_screen.sc07_drawer_open[0].SetActive(open);
		this.up_screen.sc07_drawer_open[1].SetActive(!open);
	}

	/// <summary>
	/// The face collider is turned off first so further taps cannot restart the sequence, and
	/// EventMode locks input. The face cycles through frames 1,0,1,0,1,2 over a total of 3.0 s of
	/// waits. The frog body then becomes clickable, and Character text 2 runs.
	/// </summary>
	public virtual IEnumerator Sc01_Flog_Awake()
	{
		Collider face_col = up_screen.sc01_flog_face.GetComponent<Collider>();
		SpriteController face_sprit = up_screen.sc01_flog_face.GetComponent<SpriteController>();
		//起床中は気絶
		face_col.enabled = false;
		EventMode(true);
		AudioController.Play("st02_pan");
		AudioController.Stop("st04_sleep");
		this.up_screen.sc01_flog_bubble[0].SetActive(false);
		this.up_screen.sc01_flog_bubble[1].SetActive(true);
		yield return new WaitForSeconds(0.1f);
		this.up_screen.sc01_flog_bubble[1].SetActive(false);
		face_sprit.ChangeNum(1);
		yield return new WaitForSeconds(1f);
		face_sprit.ChangeNum(0);
		yield return new WaitForSeconds(0.1f);
		face_sprit.ChangeNum(1);
		yield return new WaitForSeconds(0.1f);
		face_sprit.ChangeNum(0);
		yield return new WaitForSeconds(0.1f);
		face_sprit.ChangeNum(1);
		yield return new WaitForSeconds(1f);
		face_sprit.ChangeNum(2);
		yield return new WaitForSeconds(0.5f);
		this.up_screen.sc01_flog.GetComponent<Collider>().enabled = true;
		EventMode(false);
		TextShow("Character",2);
	}


	/// <summary>
	/// The inverse of waking: the face becomes clickable and the body does not, which is the state
	/// CommonGimmic's Sc01_TeaCabinet check and the sleep-sound checks test for.
	/// </summary>
	public void Sc01_Flog_Sleep()
	{
		Collider face_col = up_screen.sc01_flog_face.GetComponent<Collider>();
		SpriteController face_sprit = up_screen.sc01_flog_face.GetComponent<SpriteController>();
		face_col.enabled = true;
		face_sprit.ChangeNum(0);
		
		this.up_screen.sc01_flog.GetComponent<Collider>().enabled = false;
		this.up_screen.sc01_flog_bubble[0].SetActive(true);
	}


	IEnumerator Sc01_Kaeru()
	{
		EventMode(true);
		AudioController.Play("comm_kaeru");
		// Resetting before PlayForward makes the fade replay from its start on every trigger.
		this.up_screen.sc01_kaeru[2].GetComponent<TweenAlpha>().ResetToBeginning();
		this.up_screen.sc01_kaeru[2].GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(2.0f);
		EventMode(false);
		TextShow("Common_02",22);
	}

	void Sc04_WallTimer()
	{
		// Counts frame time until it reaches 4 s, at about 240 frames at 60 fps, then starts the
		// sign once. wall_flg blocks further starts until StageUpdate clears it on leaving the
		// wall.
		if(this.wall_cnt >= 4 && !this.wall_flg)
		{
			this.wall_flg = true;
			StartCoroutine(Sc04_SignShow());
		}
		else
		{
			this.wall_cnt += Time.deltaTime;
		}
	}

	/// <summary>
	/// Input is locked while the sign appears. The first part shows, and after 0.5 s it fades and
	/// rotates in, then after 1 s the second part fades in. After another 1 s input returns and
	/// Common_02 text 4 runs.
	/// </summary>
	public IEnumerator Sc04_SignShow()
	{
		TweenAlpha alpha_01 = this.up_screen.sc04_wall_sign[0].GetComponent<TweenAlpha>();
		TweenRotation rot_01 = this.up_screen.sc04_wall_sign[0].GetComponent<TweenRotation>();
		TweenAlpha alpha_02 = this.up_screen.sc04_wall_sign[1].GetComponent<TweenAlpha>();
		EventMode(true);
		AudioController.Play("st03_uranai");
		this.up_screen.sc04_wall_sign[0].SetActive(true);
		yield return new WaitForSeconds(0.5f);
		alpha_01.PlayForward();
		rot_01.PlayForward();
		yield return new WaitForSeconds(1f);
		alpha_02.PlayForward();
		yield return new WaitForSeconds(1f);
		EventMode(false);
		TextShow("Common_02",4);
	}

	/// <summary>
	/// Resetting all three tweens lets a later Sc04_SignShow replay the full animation. Only index
	/// 0 is deactivated here.
	/// </summary>
	public void Sc04_SignHide()
	{
		TweenAlpha alpha_01 = this.up_screen.sc04_wall_sign[0].GetComponent<TweenAlpha>();
		TweenRotation rot_01 = this.up_screen.sc04_wall_sign[0].GetComponent<TweenRotation>();
		TweenAlpha alpha_02 = this.up_screen.sc04_wall_sign[1].GetComponent<TweenAlpha>();
		alpha_01.ResetToBeginning();
		rot_01.ResetToBeginning();
		alpha_02.ResetToBeginning();
		this.up_screen.sc04_wall_sign[0].SetActive(false);
	}
	#endregion //イベント
}
