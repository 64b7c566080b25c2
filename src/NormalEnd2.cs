/*
 * Runs one scripted ending stage as a subclass of StgBaseEnd. StartStg registers the clips, picks
 * background 14, builds it and starts the title timer, which then opens talk 1. Each background N
 * is built in two steps: setObjBaseBgN creates the prefab into goBg and sets the title plate, then
 * setObjOpteBgN toggles that prefab's children to match the story flags. Taps come in through
 * setBgCollider, and finished talks come in through setEndTalkOption. Skipped talks go through
 * ctrlSkip, which uses strSkipNum to start the same follow-up coroutines as setEndTalkOption.
 * Those coroutines chain the story: door close, collapse, item grant, entering background 6 with a
 * draining time-limit gauge, escape, and the ending logo.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using MyLib;
using MyLib.MyDT;

public class NormalEnd2 : StgBaseEnd
{
	
	/// <summary>
	/// Holds the number of the talk most recently started by a sequence. ctrlSkip switches on it to
	/// decide which follow-up to run, then empties it.
	/// </summary>
	[SerializeField]
	string strSkipNum;
	/// <summary>
	/// Holds the current flash or Houka effect instance. Each path that removes it destroys it and
	/// then sets it to null, so a later setBottomObj call fills it fresh.
	/// </summary>
	GameObject goEffect;
	/// <summary>
	/// Set by cancelEnding. While it is true and bKirisimaTalk is false, setObjOpteBg10 shows stand
	/// character "4" whenever background 10 is built.
	/// </summary>
	bool bEndingQuestion = false;
	bool bAnasakuDown = false;
	/// <summary>
	/// Once true, startJikanseigenFunc stops rescheduling itself. scDassyutu sets it first, so the
	/// gauge stops draining during the escape.
	/// </summary>
	bool bJikanSeigenTimeKaijyo = false;
	/// <summary>
	/// Makes item24 work only once at inKousyacol. It also tells destroyZmItemOpt to keep the
	/// footer hidden until the item has been used.
	/// </summary>
	bool bItem24Use = false;

	/// <summary>
	/// Delay in seconds between gauge ticks in startJikanseigenFunc. It is set to 0 when the time
	/// limit is lifted.
	/// </summary>
	float fJikanSeigenTime = 0.07f;

	//menu
	GameObject goMenuPopUp;
	/// <summary>
	/// Help popup instance. showHelp creates it and closeHelp destroys it and clears the reference.
	/// </summary>
	GameObject goHelp;
    #region 初期化と背景
	protected override void AwakeStg()
	{

    }

	/// <summary>
	/// The order matters here. iNowBg must be set before setObjBaseBg14 and setFooterBtnParamOpt,
	/// because the footer switch reads it. Clips are registered with _SetData before any _Play uses
	/// their names.
	/// </summary>
	protected override void StartStg()
    {

		// setFooterBtnParamOpt has no case for 14, so the footer arrows are not rebound on this
		// opening background.
		iNowBg = 14;

		GC_EndingManager.strEndingName = "NormalEnd2";


		AudioManager.instance._SetData("door_close", enumSoundType.BGM, false, 0.5f, false);

		AudioManager.instance._SetData("gareki", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("kuzure", enumSoundType.SE, false, 0.8f, true);

		AudioManager.instance._SetData("dassyutu", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("gasa3", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("gasa2", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("gasa1", enumSoundType.SE, false, 1f, false);

		AudioManager.instance._SetData("tobira", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("fumikomi", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("clash", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("chikatobira", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("door_close", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("sen", enumSoundType.SE, false, 0.5f, false);

		AudioManager.instance._SetData("libor", enumSoundType.BGM, false, 0.5f, true);

		AudioManager.instance._SetData("hand", enumSoundType.BGM, false, 0.5f, true);

		AudioManager.instance._SetData("normal", enumSoundType.BGM, false, 0.5f, false);

		// Only "libor" starts here. The coroutines play the other registered clips later, for
		// example "kuzure" in scHoukaStart and "normal" in scDassyutu.
		AudioManager.instance._Play("libor");

		setCsvDataEnding();

		// The header stays hidden until talk 12 is done: either end option "15" or skip "12" turns
		// it back on and grants Item24. scShowTitle turns the fog back on.
		GC_EndingManager.goHeader.SetActive(false);

		GC_EndingManager.goFogs.SetActive(false);

        setObjBaseBg14();

        setObjOpteBg14();

        setFooterBtnParamOpt();

		// After the 4 second interval, scShowTitle starts talk 1 and sets strSkipNum to "1".
		StartCoroutine(scShowTitle(4f, "07"));

	}

	/// <summary>
	/// All setObjBaseBgN methods follow the same pattern. They instantiate the numbered prefab into
	/// goBg and point the shared title plate at the matching spot sprite. The matching
	/// setObjOpteBgN looks up children on goBg, so it must run after this.
	/// </summary>
	protected override void setObjBaseBg1()
    {

		setBottomObj("Bg/Bg01", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";


	}
	protected override void setObjOpteBg1()
	{
		// The door stays active but gets an empty sprite name, so its object remains while showing
		// no image. The door-less variant is switched off.
		goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);

		goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<UISprite>().spriteName = string.Empty;

		goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);


	}
	protected override void setObjBaseBg2()
    {

		setBottomObj("Bg/Bg02", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";

	}
	protected override void setObjOpteBg2()
	{
		goBg.transform.FindChild("fusagi").gameObject.SetActive(false);

		goBg.transform.FindChild("ita1").gameObject.SetActive(true);

		goBg.transform.FindChild("tonikai").gameObject.SetActive(false);

		goBg.transform.FindChild("ita2").gameObject.SetActive(false);

	}
	protected override void setObjBaseBg3()
    {

		setBottomObj("Bg/Bg03", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";


	}
	protected override void setObjOpteBg3()
    {

    }
	protected override void setObjBaseBg4()
    {

		setBottomObj("Bg/Bg04", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";


	}
	protected override void setObjOpteBg4()
    {
		MyMethod.setDestroyTag("BgTobira");

		goBg.transform.FindChild("book1").gameObject.SetActive(false);

		goBg.transform.FindChild("key").gameObject.SetActive(false);

	}
	protected override void setObjBaseBg5()
    {

		setBottomObj("Bg/Bg05", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";


	}
	protected override void setObjOpteBg5()
	{
		MyMethod.setDestroyTag("BgTobira");

		goBg.transform.FindChild("suitcase").gameObject.SetActive(false);

		// The two characters appear only while neither talk flag is set. setCharaTap sets both
		// flags together, so after one tap neither character comes back when background 5 is
		// rebuilt.
		if (!bReikaTalk && !bTorimakiTalk)
		{
			goBg.transform.FindChild("reika").gameObject.SetActive(true);
			
			goBg.transform.FindChild("torimaki").gameObject.SetActive(true);
		}

	}
	protected override void setObjBaseBg6()
    {

		setBottomObj("Bg/Bg06", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";


	}
	protected override void setObjOpteBg6()
	{
		goBg.transform.FindChild("ita1").gameObject.SetActive(false);


		goBg.transform.FindChild("ita2").gameObject.SetActive(false);

		goBg.transform.FindChild("itacol").gameObject.SetActive(false);

		goBg.transform.FindChild("kusari").gameObject.SetActive(false);

		goBg.transform.FindChild("tukaebou").gameObject.SetActive(false);

		goBg.transform.FindChild("tobira").gameObject.SetActive(true);



	}
	protected override void setObjBaseBg7()
    {

		setBottomObj("Bg/Bg07", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";

	}
	protected override void setObjOpteBg7()
    {

    }
	protected override void setObjBaseBg8()
    {

		setBottomObj("Bg/Bg08", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot08";


	}
	protected override void setObjOpteBg8()
	{
		goBg.transform.FindChild("toikkai").gameObject.SetActive(true);

		goBg.transform.FindChild("gareki2").gameObject.SetActive(true);

	}
	protected override void setObjBaseBg9()
    {

		setBottomObj("Bg/Bg09", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot09";


	}
	protected override void setObjOpteBg9()
    {
		MyMethod.setDestroyTag("BgTobira");

	}
	protected override void setObjBaseBg10()
    {

		setBottomObj("Bg/Bg10", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot10";


	}
	protected override void setObjOpteBg10()
    {
		// Brings back the opened-door state once scDaiyaruLockOpen has set bDaiyaruLockOpen,
		// because a rebuilt prefab starts closed.
		if (bDaiyaruLockOpen)
		{
			goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
			
			goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}

		// After the player declines the ending through cancelEnding, character 4 stands here until
		// the Kirisima talk flag is set.
		if (bEndingQuestion && !bKirisimaTalk)
		{
			setStandChara("4");
		}

    }
	protected override void setObjBaseBg11()
    {

		setBottomObj("Bg/Bg11", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot11";


	}
	protected override void setObjOpteBg11()
	{
		MyMethod.setDestroyTag("BgTobira");

		goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		
		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		
		goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);

		goBg.transform.FindChild("ofuda").gameObject.SetActive(true);


	}
	protected override void setObjBaseBg12()
    {

		setBottomObj("Bg/Bg12", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot12";

	}
	protected override void setObjOpteBg12()
    {

    }
	protected override void setObjBaseBg13()
    {

		setBottomObj("Bg/Bg13", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot13";


	}
	protected override void setObjOpteBg13()
	{
		// The kamadouma object is shown only when setLotteryGimmik(5) returns true. Otherwise the
		// method leaves the prefab as built.
		if(setLotteryGimmik(5))
        {

			goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);

			return;
        }

	}
	protected override void setObjBaseBg14()
    {

		setBottomObj("Bg/Bg14", ref goBg);

		GC_EndingManager.goBgTitle.SetActive(true);

		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot14";

	}
	protected override void setObjOpteBg14()
    {

    }
	/// <summary>
	/// Backgrounds 18 and 21 set no title plate. scTobiraClose builds 21 directly, without changing
	/// iNowBg.
	/// </summary>
	protected override void setObjBaseBg18()
    {

		setBottomObj("Bg/Bg18", ref goBg);

    }
	protected override void setObjOpteBg18()
    {

    }
	protected override void setObjBaseBg21()
    {

		setBottomObj("Bg/Bg21", ref goBg);

	}
	protected override void setObjOpteBg21()
	{
		// Turns on the inKousyacol child. Its name matches the setBgCollider case that consumes
		// item24 and leads to scInKousya.
		goBg.transform.FindChild("inKousyacol").gameObject.SetActive(true);

	}
    #endregion
	#region StandardCommon
	/// <summary>
	/// フッターボタン更新メソッド
	/// </summary>
	protected override void setFooterBtnParamOpt()
    {

        // Binds the left and right footer arrows to moveView targets. Backgrounds 1 to 7 form a
        // loop: 1 goes left to 7 and 7 goes right to 1. Backgrounds 8 to 13 form a second loop: 8
        // goes left to 13 and 13 goes right to 8. For example, at 6 the arrows lead to 5 and 7.
        // Indexes with no case, such as 14, 18 and 21, leave the previous bindings in place.
        switch (iNowBg)
        {
			case 1:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "7" });

				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "2" });

				break;

			case 2:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "1" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "3" });

				break;

			case 3:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "2" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "4" });

				break;

			case 4:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "3" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "5" });

				break;

			case 5:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "4" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "6" });

				break;

			case 6:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "5" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "7" });

				break;

			case 7:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "6" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "1" });

				break;

			case 8:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "13" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "9" });

				break;

			case 9:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "8" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "10" });

				break;

			case 10:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "9" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "11" });

				break;

			case 11:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "10" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "12" });

				break;

			case 12:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "11" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "13" });

				break;

			case 13:
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", EnumBtnTarget.SceneManager, new string[] { "12" });
				
				MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", EnumBtnTarget.SceneManager, new string[] { "8" });

				break;

        }

	}
	/// <summary>
	/// 触れた背景のコライダーの名前でタッチ時の処理を分別するメソッド
	/// </summary>
	/// <param name="strArrArg"></param>
	protected override void setBgCollider(string[] strArrArg)
    {
		//演出中アクションを行わせないようにしてるフラグチェック
		if (bOdokasiEvent)
			return;

		//キャラクター立ち絵がtrueの場合disableにするためのfalseのメソッド
		if (GC_EndingManager.goFullBody.activeSelf && iNowBg != 10 && bCharaStandBg)
        {
            GC_EndingManager.goFullBody.SetActive(false);
        }

		// The first element is the tapped collider's name. Any name without a case does nothing.
		switch (strArrArg[0])
        {
			case "bg06tobira":
				ctrlTalk(22, true, true);
				break;

			case "mado":
				ctrlTalk(54, true, false);
				break;

			case "bg01tobira":
				// Once both characters have been talked to, tapping the door starts the escape
				// instead of talk 23. The return skips the break.
				if(bReikaTalk && bTorimakiTalk)
                {
					StartCoroutine("scDassyutu");

					return;
                }

				ctrlTalk(23, true, true);
				break;

			// Each zoom case calls setBgZm first, because the lines after it look up children on
			// the new goZmBg.
			case "getabako":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
				goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);

				break;

			case "kositu":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);

				break;

			case "senmendai":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
				goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
				goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
				goZmBg.transform.FindChild("key").gameObject.SetActive(false);

				break;

			case "tukue":
				setBgZm(strArrArg[0]);
				
				break;

			case "tukue203":
				setBgZm(strArrArg[0]);
				
				break;

			case "kokuban":
				setBgZm(strArrArg[0]);
				goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
				goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
				goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);

				break;

			// Works as a toggle. If the open chalk box is showing, it is closed with a sound and
			// the method returns. Otherwise ScTyoukuireOpen opens it.
			case "tyoukuafureru":
				if(goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf)
                {
					AudioManager.instance._Play("gasa3");
					goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
					return;

                }

				StartCoroutine("ScTyoukuireOpen");
				
				break;

			case "hikidasi1":
				goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
				
				AudioManager.instance._Play("open");
				
				// Flips the drawer between its two sprites. Any sprite name other than
				// "bg04_hikidashi1_2" switches to "_2".
				if (goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
				{
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1";
				}
				else
                {
					goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1_2";
				}

				break;

			case "hikidasi2":
				AudioManager.instance._Play("open");
				
				//アイテム入り引き出し処理
				if (!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf)
				{
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
					MyMethod.setDestroyTag("Item");
				}
				else if (goBg.transform.FindChild("hikidasi2").gameObject)
                {
					goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
				}

				break;

			case "book2":
				if (goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
				{
					return;
				}

				break;

			case "ofuda":
				ctrlTalk(71, true, false);

				break;

			case "jyaguti":
				ctrlTalk(14, true, false);

				break;

			case "fusagi":
				ctrlTalk(10, true, false);

				break;

			case "book1":
				ctrlTalk(13, true, false);

				break;

			case "benki":
				ctrlTalk(16, true, false);

				break;

			case "gomibako":

				// When setLotteryGimmik(5) returns true, the kamadouma event replaces talk 17 and
				// the method returns early.
				if (setLotteryGimmik(5))
                {
					startKamadouma();

					return;
                }

				ctrlTalk(17, true, false);

				break;

			case "rakugaki":
				ctrlTalk(33, true, false);

				break;

			case "tukue_futa":
				AudioManager.instance._Play("tukue");
				
				if (goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1")
				{
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
				}
				else
				{
					goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
				}

				break;

			case "inKousyacol":

				// Runs only when item24 is the selected item and has not been used yet. It shows
				// the door, removes Item24 from the list, clears the item icons and rebuilds the
				// box. It then starts talk 20 and sets skip number "20", so skipping that talk
				// still runs scInKousya.
				if (strItemNameForUse == "item24" && !bItem24Use)
				{
					AudioManager.instance._Play("chikatobira");
					
					goBg.transform.FindChild("tobira").gameObject.SetActive(true);

					bItem24Use = true;

					listItem.Remove("Item24");

					MyMethod.setDestroyTag("ItemIcon");

					setFirstItemBox();
					ctrlTalk(20, true, true);
					strSkipNum = "20";

					return;
				}

				// Without the item, talk 16 plays. Skip number "16" has no case in ctrlSkip, but
				// ctrlSkip still leaves the footer hidden for it.
				ctrlTalk(16, true, true);

				strSkipNum = "16";

				break;

			case "reika":
				// Tapping either character leads to the same talk 24 and the same flag changes.
				setCharaTap(new string[] { "2" });

				break;

			case "torimaki":
				setCharaTap(new string[] { "3" });

				break;
        }
    }
	/// <summary>
	/// 戸棚が開くイベント
	/// </summary>
	/// <returns></returns>
	IEnumerator scTodanaOpen()
    {
		// Opens the cupboard with a 2 second tween to x = -529.27, with input blocked. If the
		// namakubi scare was chosen, the scare starts after 1.5 seconds and the coroutine exits
		// early. scStartOdokasiNamakubi then stops the tween itself. In both paths the cupboard
		// collider is disabled at the end, so the sequence runs once.
		AudioManager.instance._Play("open");

		GC_EndingManager.goAllNotActive.SetActive(true);

		if (setLotteryGimmik(5))
		{
			goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);

		}

		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration = 2f;

		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x = -529.27f;

		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style = UITweener.Style.Once;

		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		if (goZmBg.transform.FindChild("namakubi").gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1.5f);

			StartCoroutine("scStartOdokasiNamakubi");

			goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
			
			GC_EndingManager.goAllNotActive.SetActive(false);
			
			yield break;
		}

		yield return new WaitForSeconds(2f);

		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;

		//オブジェクトを非表示にする
		GC_EndingManager.goAllNotActive.SetActive(false);

		goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	/// <summary>
	/// アイテム選択時の会話を処理するメソッド
	/// </summary>
	/// <param name="strItemName"></param>
	protected override void setItemTalkCommon(string strItemName)
    {
		// Does nothing while a zoomed item is selected. Only item24 starts a talk (41), but every
		// other name still switches the tap hint off and the close button on.
		if (GC_EndingManager.bZmItemSelect)
			return;

		switch (strItemName)
		{
			case "item24":
				ctrlTalk(41, false, true);
				break;
		}

		GC_EndingManager.goTap.SetActive(false);

		GC_EndingManager.goZmItemBgBatu.SetActive(true);
	}
	/// <summary>
	/// 会話終了時に渡ってくる値　パターン分けしてメソッドを実行したりオブジェクトにアクションを付ける
	/// </summary>
	/// <param name="strArrArg"></param>
	protected override void setEndTalkOption(string[] strArrArg)
    {
		// Maps talk-end options to follow-ups, and ctrlSkip mirrors this map. End option "4"
		// matches skip "1" (scTobiraClose), "10" matches "5" (scHoukaStart), "15" matches "12"
		// (grant Item24), "21" matches "20" (scInKousya), and "36" matches "25" (scEnding). Option
		// "19" only hides the footer.
		switch (strArrArg[0].ToString())
		{
			case "4":
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scTobiraClose");
				break;

			case "10":
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scHoukaStart");
				break;

			case "15":
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

				GC_EndingManager.goHeader.SetActive(true);

				GC_EndingManager.goAdButton.SetActive(false);

				listItem.Add("Item24");

				setFirstItemBox();

				break;

			case "19":

				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

				break;

			case "21":
				StartCoroutine("scInKousya");
				break;

			case "36":
				StartCoroutine("scEnding");
				break;

		}


	}
	/// <summary>
	/// The collapse sequence. The shake and "kuzure" start, then "dassyutu" plays after 2 seconds.
	/// Talk 12 starts after another 2 seconds, with skip number "12".
	/// </summary>
	IEnumerator scHoukaStart()
    {
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		GC_EndingManager.goAllNotActive.SetActive(true);

		AudioManager.instance._Play("kuzure");

		startVibePingPong(0.002f, 60f);

		yield return new WaitForSeconds(2f);

		AudioManager.instance._Play("dassyutu");

		yield return new WaitForSeconds(2f);

		ctrlTalk(12, true, true);

		strSkipNum = "12";

	}
	/// <summary>
	/// The door-closing scene. The old background is destroyed and the reference cleared so
	/// setObjBaseBg21 fills goBg with the new prefab. After 2 seconds the door sound plays and the
	/// door hides. After 2 more seconds talk 5 starts.
	/// </summary>
	IEnumerator scTobiraClose()
    {
		GC_EndingManager.goAllNotActive.SetActive(true);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		Destroy(goBg);

		goBg = null;

		setObjBaseBg21();

		yield return new WaitForSeconds(2f);

		AudioManager.instance._Play("door_close");

		goBg.transform.FindChild("tobira").gameObject.SetActive(false);

		yield return new WaitForSeconds(2f);

		ctrlTalk(5, true, true);

		strSkipNum = "5";

	}
	/// <summary>
	/// Shows the ending logo, then waits 4 seconds. On the first clear it stores "1" under
	/// NormalEndClear and shows the jyubakunokagi prefab, leaving the logo collider off until
	/// scProfileKaihou enables it. On later clears the collider is enabled right away.
	/// </summary>
	IEnumerator scEnding()
    {
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		setBottomObj("Common/EndLogoNormal2", ref goPopUpObj);

		yield return new WaitForSeconds(4f);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		if (PlayerPrefs.GetString("NormalEndClear") != "1")
        {
			PlayerPrefs.SetString("NormalEndClear", "1");

			setBottomObj("Common/jyubakunokagi", ref goJyubakunoKagi);

			yield break;
        }

		goPopUpObj.GetComponent<BoxCollider>().enabled = true;

	}
	/// <summary>
	/// 脱出演出のイベント
	/// </summary>
	/// <returns></returns>
	IEnumerator scDassyutu()
    {
		// Setting this flag first makes the next time-limit tick stop the chain. The whole escape
		// takes 3.5 + 2.5 + 3 = 9 seconds before talk 25.
		bJikanSeigenTimeKaijyo = true;

		GC_EndingManager.goEXPTika.SetActive(false);

		startVibePingPong(0.0f, 0.0f);

		AudioManager.instance._ALLSoundStop();

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		AudioManager.instance._Play("tobira");

		setBottomObj("Common/WhiteFadeInOutEnding");

		yield return new WaitForSeconds(3.5f);

		// Clears the effect, the still and the background together, so event_buckmoeru is the only
		// scene left before the "moeru" child is shown.
		Destroy(goEffect);

		goEffect = null;

		Destroy(goStill);

		goStill = null;

		Destroy(goBg);

		goBg = null;

		GC_EndingManager.goHeader.SetActive(false);

		setBottomObj("Bg/event_buckmoeru", ref goBg);

		yield return new WaitForSeconds(2.5f);

		goBg.transform.FindChild("moeru").gameObject.SetActive(true);

		yield return new WaitForSeconds(3f);

		AudioManager.instance._Play("normal");

		ctrlTalk(25, true, true);

		strSkipNum = "25";

	}
	/// <summary>
	/// 扉が開くイベント
	/// </summary>
	/// <returns></returns>
	IEnumerator scTobiraOpen()
    {
		// A 2 second flash hides the door on background 1 and then starts talk 181.
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		GC_EndingManager.goAllNotActive.SetActive(true);

		AudioManager.instance._Play("clash");

		setBottomObj("Common/Flash", ref goEffect);

		yield return new WaitForSeconds(2f);

		Destroy(goEffect);

		goEffect = null;

		goBg.transform.FindChild("bg01tobira").gameObject.SetActive(false);
		
		ctrlTalk(181, true, true);

		strSkipNum = "181";
	}
	/// <summary>
	/// 背景6に切り替わった時の演出メソッド
	/// </summary>
	/// <returns></returns>
	IEnumerator scInKousya()
    {
		// Moves into background 6. iNowBg must be 6 before setFooterBtnParamOpt, so the arrows
		// bind to 5 and 7. Input and the footer come back after the Houka effect has had 1 second,
		// and then the time limit starts.
		GC_EndingManager.goAllNotActive.SetActive(true);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		setBottomObj("Common/BlackFadeInOut");

		yield return new WaitForSeconds(1.5f);

		Destroy(goBg);

		goBg = null;

		AudioManager.instance._StopEffect("libor", 1f);

		AudioManager.instance._Play("view");

		iNowBg = 6;

		setObjBaseBg6();

		setObjOpteBg6();

		setBottomObj("Common/Houka", ref goEffect);

		yield return new WaitForSeconds(1f);

		setFooterBtnParamOpt();

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);

		GC_EndingManager.goAllNotActive.SetActive(false);

		startJikanseigenFunc();
	}
	/// <summary>
	/// リザルトに移動させる時のseと演出
	/// </summary>
	/// <returns></returns>
	IEnumerator scGoToResult()
    {
		GC_EndingManager.goAllNotActive.SetActive(true);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		yield return new WaitForSeconds(.5f);

		GC_EndingManager.goFade.SetActive(true);

		yield return new WaitForSeconds(2f);

		// Only raises the stored clear count, never lowers it. For example, a stored 3 with a
		// challenge of 5 becomes 5, while a stored 7 stays 7.
		if(PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum)
        {
			PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
        }

		upDateStringPrefs("StageCreared", 0, 6);

		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");

	}
	/// <summary>
	/// Follows the same steps and timings as scGoToResult, loading "Result" through the "Load"
	/// scene.
	/// </summary>
	IEnumerator scGoToEnding()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		yield return new WaitForSeconds(.5f);

		GC_EndingManager.goFade.SetActive(true);

		yield return new WaitForSeconds(2f);

		if (PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum)
		{
			PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
		}

		upDateStringPrefs("StageCreared", 0, 6);

		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");

	}
	/// <summary>
	/// ズームアイテムを閉じた時にフッターの表示を制御するメソッド
	/// </summary>
	protected override void destroyZmItemOpt()
    {
		// While item24 is still unused, closing a zoomed item keeps the footer hidden.
		if (!bItem24Use)
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		}
	}
	/// <summary>
	/// ステージタイトル再生後に会話を始めるメソッド
	/// </summary>
	/// <param name="fInterval"></param>
	/// <param name="strStgTitleNum"></param>
	/// <returns></returns>
	protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
	{
		// The previous fade is destroyed and the fog restored before the wait. Input stays blocked
		// for fInterval seconds, 4 when called from StartStg.
		GC_EndingManager.goFogs.SetActive(true);

		Destroy(goFadeInOut);

		goFadeInOut = null;

		yield return new WaitForSeconds(fInterval);

		//オブジェクトを非表示にする
		GC_EndingManager.goAllNotActive.SetActive(false);

		//会話を始める★
		ctrlTalk(1, true, true);

		strSkipNum = "1";

	}
	/// <summary>
	/// Shakes the background 1 door for 1 second with input blocked, then starts talk 149.
	/// </summary>
	IEnumerator scTobiraAkanaiTalkThree()
    {
		AudioManager.instance._Play("akanai");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		GC_EndingManager.goAllNotActive.SetActive(true);

		goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = true;

		yield return new WaitForSeconds(1f);

		goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = false;

		GC_EndingManager.goAllNotActive.SetActive(false);

		ctrlTalk(149, true, true);

		strSkipNum = "149";

	}
	/// <summary>
	/// Same shake as scTobiraAkanaiTalkThree, but on the named door, followed by talk 141. It does
	/// not set strSkipNum.
	/// </summary>
	IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		
		GC_EndingManager.goAllNotActive.SetActive(true);

		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;

		yield return new WaitForSeconds(1f);

		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;

		GC_EndingManager.goAllNotActive.SetActive(false);

		ctrlTalk(141, true, true);

		
		

	}
	/// <summary>
	/// Enables the named door's tween for 1 second and then disables it again.
	/// </summary>
	IEnumerator scTobiraAkanai(string strTargetTobira)
    {
		GC_EndingManager.goAllNotActive.SetActive(true);
		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;

		yield return new WaitForSeconds(1f);

		goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;


	}
	/// <summary>
	/// キャラ絵タップ時の処理
	/// </summary>
	/// <param name="strCharaNum"></param>
	protected override void setCharaTap(string[] strCharaNum)
    {
		//キャラインスタンス呼び出しメソッド
		setStandChara();

		switch(strCharaNum[0])
		{
			case "2":
				ctrlTalk(24, true, true);
				bReikaTalk = true;
				bTorimakiTalk = true;
				strSkipNum = "24";
				goBg.transform.FindChild("torimaki").gameObject.SetActive(false);
				goBg.transform.FindChild("reika").gameObject.SetActive(false);

				break;

			case "3":
				
				ctrlTalk(24, true, true);
				strSkipNum = "24";
				bReikaTalk = true;
				bTorimakiTalk = true;
				goBg.transform.FindChild("torimaki").gameObject.SetActive(false);
				goBg.transform.FindChild("reika").gameObject.SetActive(false);

				break;
		}

	}
	/// <summary>
	/// ズームした机・ケース・金庫の蓋を開けるメソッド
	/// </summary>
	/// <param name="strArrArgs"></param>
	protected override void openFuta(string[] strArrArgs)
    {
        // Each lid toggles between an empty sprite and "bg01_zoom_getabako_futa" plus its number.
        // For example, "3" drives child futa3 with sprite bg01_zoom_getabako_futa3. Lid "5" also
        // hides ofuda when it empties the sprite and shows it again when the sprite is restored.
        switch(strArrArgs[0])
        {
			case "5":
				AudioManager.instance._Play("tukue");

				if (goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
				{
					goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
					goZmBg.transform.FindChild("ofuda").gameObject.SetActive(false);
				}
				else if (goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
				{
					goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
					goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
				}

				break;

            default:
                
				AudioManager.instance._Play("tukue");
                
				if (goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
                {
					goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				}
                else if (goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
                {
					goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
				}
                
				tmpNull();

				break;

        }

    }
	/// <summary>
	/// 部屋に移動する時演出のメソッド
	/// </summary>
	protected void setGoToRoom()
    {
		StartCoroutine("ScGoToRoom");
	}
	/// <summary>
	/// After a 1.5 second fade the door objects and the inroom entry are removed. One second later
	/// the result depends on the background: background 5 starts talk 127 and sets bGoToRoom, and
	/// background 11 restores the footer and sets the dial-lock room flag.
	/// </summary>
	IEnumerator ScGoToRoom()
    {
		AudioManager.instance._Play("view");

		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);

		yield return new WaitForSeconds(1.5f);

		MyMethod.setDestroyTag("BgTobira");

		goBg.transform.FindChild("inroom").gameObject.SetActive(false);

		if(iNowBg == 11)
        {
			goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		
		}

		yield return new WaitForSeconds(1f);

		if(iNowBg == 5)
        {

			ctrlTalk(127, true, true);

			strSkipNum = "127";

			bGoToRoom = true;

		}
        //ダイヤルロックから行った場合のみ処理
        else if (iNowBg == 11)
        {
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);

			bDaiyaruLockOpenTosyo = true;

		}

		GC_EndingManager.goHeaderOff.SetActive(false);

	}
	/// <summary>
	/// 背景2に移動する時演出のメソッド
	/// </summary>
	protected void setGoToIkkai()
    {
		StartCoroutine("ScGoToIkkai");
	}
	/// <summary>
	/// Plays "view" twice, 0.5 seconds apart, under the fade. bFirstShowPlaceBg02 is set before
	/// moveView so the move to background 2 can read it.
	/// </summary>
	IEnumerator ScGoToIkkai()
    {
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);

		yield return new WaitForSeconds(0.5f);

		AudioManager.instance._Play("view");

		yield return new WaitForSeconds(0.5f);

		AudioManager.instance._Play("view");

		yield return new WaitForSeconds(0.5f);

		bFirstShowPlaceBg02 = true;

		moveView(new string[] { "2" });

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);

	}
	/// <summary>
	/// 背景8に移動する時演出のメソッド
	/// </summary>
	protected void setGoToNikai()
    {
		StartCoroutine("ScGoToNikai");
	}
	/// <summary>
	/// Same timing as ScGoToIkkai, moving to background 8 without setting a first-visit flag.
	/// </summary>
	IEnumerator ScGoToNikai()
    {
		setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);

		yield return new WaitForSeconds(0.5f);

		AudioManager.instance._Play("view");

		yield return new WaitForSeconds(0.5f);

		AudioManager.instance._Play("view");

		yield return new WaitForSeconds(0.5f);

		moveView(new string[] { "8" });

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);

	}
	/// <summary>
	/// 会話終了時にも会話を切り替えたい場合に使用　パターン分けして会話を切り替える
	/// </summary>
	/// <param name="strArrArgs"></param>
	protected override void setNextTalkOpt(string[] strArrArgs)
    {
		// There are no cases yet, so every value falls through to the empty default.
		switch (strArrArgs[0].ToString())
		{
			default:

				break;
		}

	}
	/// <summary>
	/// 立ち絵を表示するメソッド
	/// </summary>
	protected override void showStandChara()
    {
		// The character appears only when the background allows a stand and no zoom background is
		// selected.
		if (bCharaStandBg && !GC_EndingManager.bZmBgSelect)
		{
			GC_EndingManager.goFullBody.SetActive(true);
		}

	}
	/// <summary>
	/// 会話をスキップするメソッド
	/// </summary>
	void ctrlSkip()
    {
		// Stops the talk and resets it before running the follow-up for strSkipNum. If a zoomed
		// item is selected, it only clears the skip number. Otherwise it hides the talk UI and
		// rebinds the footer. The footer is shown again only for numbers whose follow-up does not
		// hide it. For example, "58" hits the default case and the footer returns, while "20"
		// leaves it to scInKousya.
		bTalkingFlg = false;

		AudioManager.instance._Play("cancel");

		GC_EndingManager.goSkip.SetActive(false);
		

        resetAllTalk();

		switch (strSkipNum)
		{
			case "1":
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scTobiraClose");
				break;

			case "5":
				GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
				StartCoroutine("scHoukaStart");
				break;

			case "12":

				GC_EndingManager.goHeader.SetActive(true);

				GC_EndingManager.goAdButton.SetActive(false);

				listItem.Add("Item24");

				setFirstItemBox();

				break;

			case "20":

				StartCoroutine("scInKousya");

				break;

			case "25":
				StartCoroutine("scEnding");

				break;

			default:
				break;
		}


		if (GC_EndingManager.bZmItemSelect)
		{
			strSkipNum = string.Empty;

			return;
		}

		GC_EndingManager.goTyperText.SetActive(false);

		GC_EndingManager.goTalkCommon.SetActive(false);

		setFooterBtnParamOpt();

		if (strSkipNum != "1" && strSkipNum != "5" && strSkipNum != "12" && strSkipNum != "16" && strSkipNum != "20" && strSkipNum != "25")
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		}


		GC_EndingManager.goMask.SetActive(false);

		GC_EndingManager.goHeaderOff.SetActive(false);

		// Cleared so that a later skip does not repeat this follow-up.
		strSkipNum = string.Empty;

		InitFirstSeconFlg();

		// Frees assets that are no longer referenced after the talk objects were hidden.
		Resources.UnloadUnusedAssets();
	}
	protected override void startYoyaku(string[] strArrArg)
    {
		// Ignored while a stand-character background is active.
		if (bCharaStandBg)
			return;

		StartCoroutine("ScStartYoyaku");
	}
	/// <summary>
	/// Raises the frame depth to 90 and fades into the yoyakuStg3 zoom. On a return visit
	/// (bYoyakuTalk) it shows the peephole, the stair background and the close button, and puts the
	/// depth back to 40. On the first visit it waits another second and starts talk 58.
	/// </summary>
	IEnumerator ScStartYoyaku()
    {
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 90;

		setBottomObj("Common/BlackFadeInOut");

		yield return new WaitForSeconds(1.5f);

		setBottomObj("Bg/yoyakuStg3", ref goZmBg);

		

		if (bYoyakuTalk)
		{
			GC_EndingManager.goHeaderOff.SetActive(true);

			goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);

			goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);

			goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);

			GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 40;

			yield break;
		}

		yield return new WaitForSeconds(1f);
		ctrlTalk(58, true, true);

		strSkipNum = "58";
	}
	/// <summary>
	/// The scare sequence. The still animation starts after 0.5 seconds. 0.6 seconds later the
	/// still and zoom are destroyed with a sound and a shake, and the view moves to background 10
	/// with the frame depth back at 40. Talk 61 then starts.
	/// </summary>
	IEnumerator scOdokasi()
    {
		//オブジェクトを非表示にする
		GC_EndingManager.goAllNotActive.SetActive(true);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);

		setBottomObj("still/event_yoyaku7", ref goStillEvent);

		yield return new WaitForSeconds(0.5f);

		goStillEvent.GetComponent<UISpriteAnimation>().enabled = true;

		yield return new WaitForSeconds(0.6f);

		AudioManager.instance._Play("kaiki");

		startVibe(0.02f, 0.5f);

		Destroy(goStillEvent);

		goStillEvent = null;

		Destroy(goZmBg);

		goZmBg = null;

		autoMoveView(new string[] { "10" });

		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 40;

		GC_EndingManager.goTikatika.SetActive(true);

		MyMethod.setTweenTag("tikatika");
		

		ctrlTalk(61, true, true);

	}
	/// <summary>
	/// Starts 1.5 seconds into scTodanaOpen's 2 second tween and stops that tween after another 0.2
	/// seconds. It shows the scare mask, then after 0.5 seconds plays the sound, starts talk 1,
	/// hides namakubi and shakes.
	/// </summary>
	IEnumerator scStartOdokasiNamakubi()
    {
		GC_EndingManager.goTikatika.SetActive(true);
		
		MyMethod.setTweenTag("tikatika");

		yield return new WaitForSeconds(0.2f);

		goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;

		GC_EndingManager.goOdokasiMask.SetActive(true);
		
		yield return new WaitForSeconds(0.5f);
		
		AudioManager.instance._Play("kaiki");

		ctrlTalk(1, true, false);

		strSkipNum = "1";

		goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);

		startVibe(0.02f, 0.5f);
	}
	/// <summary>
	/// ズーム画像のチョーク入れを開けるメソッド
	/// </summary>
	/// <returns></returns>
	IEnumerator ScTyoukuireOpen()
    {
		// Opens the chalk box with its key hidden, blocking input for only 0.5 seconds.
		AudioManager.instance._Play("gasa3");

		GC_EndingManager.goAllNotActive.SetActive(true);

		goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);

		goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;

		goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);

		tmpNull();

		yield return new WaitForSeconds(0.5f);

		GC_EndingManager.goAllNotActive.SetActive(false);

	}
	/// <summary>
	/// エンディングを開始させるメソッド
	/// </summary>
	void startEnding()
    {
		StartCoroutine("scGoToEnding");
	}
	/// <summary>
	/// リザルトに行かない場合にスチルを閉じて操作を戻すメソッド
	/// </summary>
	public void cancelEnding()
    {
		
		// Declining the ending removes the still, sets bEndingQuestion so background 10 shows
		// character 4, and gives the footer back.
		Destroy(goStill);

		goStill = null;

		bEndingQuestion = true;

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);


	}
	/// <summary>
	/// 背景6の扉の会話を始めるメソッド
	/// </summary>
	public void setBg6Tobira()
    {
		ctrlTalk(136, true, true);

	}
	/// <summary>
	/// パスワード式のダイヤルロックキーを回すメソッド
	/// </summary>
	/// <param name="strArrArgs"></param>
	public void setDaiyaruNum(string[] strArrArgs)
    {
		// Each wheel counts 0 to 9 and wraps, so a wheel at 9 becomes 10 and is reset to 0. Every
		// wheel must be turned at least once before the combination is checked. The lock opens
		// when wheel one is 4, wheel two is 8 and wheel three is 9.
		AudioManager.instance._Play("number");

		switch (strArrArgs[0].ToString())
        {
			//3番の数字アニメーションをインクリメントし9の次は0に戻す
			case "3":
				iDaiyaruCounterThree++;

				if (iDaiyaruCounterThree == 10)
					iDaiyaruCounterThree = 0;

				goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterThree.ToString();

				bDaiyaruThree = true;

				break;

			//2番の数字アニメーションをインクリメントし9の次は0に戻す
			case "2":
				iDaiyaruCounterTwo++;

				if (iDaiyaruCounterTwo == 10)
					iDaiyaruCounterTwo = 0;

				goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterTwo.ToString();

				bDaiyaruTwo = true;

				break;

			//1番の数字アニメーションをインクリメントし9の次は0に戻す
			case "1":
				iDaiyaruCounterOne++;

				if (iDaiyaruCounterOne == 10)
					iDaiyaruCounterOne = 0;

				goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterOne.ToString();

				bDaiyaruOne = true;

				break;

        }

		//全ての数字が回されていない場合は処理を止める
		if(!bDaiyaruThree || !bDaiyaruTwo || !bDaiyaruOne)
        {
			return;
        }

		//ダイヤルロックが正しい番号になったら次へ進むメソッド
		if(iDaiyaruCounterOne == 4 && iDaiyaruCounterTwo == 8 && iDaiyaruCounterThree == 9)
        {
			StartCoroutine("scDaiyaruLockOpen");
        }
	}
	/// <summary>
	/// 正しい番号のダイヤルロックを解除して背景の扉を開けるメソッド
	/// </summary>
	/// <returns></returns>
	IEnumerator scDaiyaruLockOpen()
    {
		// After 0.5 seconds the lock sound plays and the door opens. The zoom is destroyed and the
		// zoom-selected flag cleared. bDaiyaruLockOpen is set so setObjOpteBg10 keeps the door
		// open when the background is rebuilt.
		GC_EndingManager.goAllNotActive.SetActive(true);

		goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);

		yield return new WaitForSeconds(0.5f);

		AudioManager.instance._Play("unlock");

		goBg.transform.FindChild("dooropen").gameObject.SetActive(true);

		goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);

		Destroy(goZmBg);

		goZmBg = null;

		GC_EndingManager.bZmBgSelect = false;

		bDaiyaruLockOpen = true;

		ctrlTalk(79, true, false);
	}
	protected IEnumerator scObakeReturnNonSelfYoyaku()
    {
		// Removes the zoom, marks the yoyaku talk as done and resets the dial. It then lowers the
		// gauge by fOdokasiDownPower, so a fill of 0.6 with a drop of 0.1 becomes 0.5. After 3.2
		// seconds it clears bOdokasiEvent, which setBgCollider checks, re-checks the power and
		// starts talk 63.
		GC_EndingManager.goAllNotActive.SetActive(true);

		AudioManager.instance._Play("jyousyou");

		Destroy(goZmBg);

		goZmBg = null;

		bYoyakuTalk = true;

		InitDaiyaruCounter();
		
		//シンパクゲージが上下するプレファブ
		setMiddleObj("Common/sinpakuUp", ref goSinpakuUp);

		GC_EndingManager.goPowerGaugeEXPTika.SetActive(true);

		GC_EndingManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(true);

		//gageの増減させる
		MyMethod.setTweenTag("ExpTika");

		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= fOdokasiDownPower;

		yield return new WaitForSeconds(3f);

		Destroy(goSinpakuUp);

		goSinpakuUp = null;

		bOdokasiEvent = false;

		yield return new WaitForSeconds(0.2f);

		GC_EndingManager.goPowerGaugeEXPTika.SetActive(false);

		GC_EndingManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(false);

		chkPower(GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount);

		GC_EndingManager.goAllNotActive.SetActive(false);

		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);

		ctrlTalk(63, true, true);

		strSkipNum = "63";
	}
	/// <summary>
	/// プロフィール解放演出を始めるメソッド
	/// </summary>
	public void setProfileKaihouPanel()
    {
		// The key prefab is destroyed before the profile animation starts, so only the new panel
		// is left.
		Destroy(goJyubakunoKagi);

		goJyubakunoKagi = null;

		StartCoroutine("scProfileKaihou");
	}
    #endregion

    /// <summary>
    /// プロフィール解放演出
    /// </summary>
    /// <returns></returns>
	IEnumerator scProfileKaihou()
    {
		// After the 4 second animation, the logo collider is enabled, which is the same final step
		// scEnding takes for returning players.
		setMiddleObj("Common/profileKaihou");

		AudioManager.instance._Play("kaifuku");

		yield return new WaitForSeconds(4f);

		goPopUpObj.GetComponent<BoxCollider>().enabled = true;
	}
	/// <summary>
	/// 時間制限でゲージを一定間隔で減らすメソッド
	/// </summary>
	public void startJikanseigenFunc()
	{
		// Once bGameOver is set, any pending scheduled call is cancelled and the chain ends.
		if (bGameOver)
		{
			CancelInvoke("startJikanseigenFunc");
			return;
		}

		// Lifting the time limit returns before the next Invoke, leaving the gauge at its current
		// fill.
		if (bJikanSeigenTimeKaijyo)
		{
			fJikanSeigenTime = 0;

			return;
		}

		// Each tick takes 0.002 off the fill and passes the new value to chkPower, so a fill of
		// 0.5 becomes 0.498.
		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= 0.002f;

		GC_EndingManager.goEXPTika.SetActive(true);

		chkPower(GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount);

		// Re-arms itself every fJikanSeigenTime seconds, so the gauge drops 0.002 per tick; at
		// 0.07 s a full gauge (1.0) empties in about 500 ticks, roughly 35 seconds. Setting
		// bJikanSeigenTimeKaijyo ends the chain, and so does bGameOver.
		Invoke("startJikanseigenFunc", fJikanSeigenTime);

	}
	#region MenuMethods
	/// <summary>
	/// メニューボタンに使用されるヘルプを開くメソッド
	/// </summary>
	void showHelp()
    {
		// Creates the help prefab into goHelp, which closeHelp later destroys.
		AudioManager.instance._Play("button");

		setBottomObj("Common/Help", ref goHelp);

	}
	/// <summary>
	/// メニューボタンに使用されるヘルプを閉じるメソッド
	/// </summary>
	void closeHelp()
    {
		// Destroys the help instance and clears the reference so showHelp can create it again.
		AudioManager.instance._Play("cancel");

		Destroy(goHelp);

		goHelp = null;
    }

	#endregion
}
