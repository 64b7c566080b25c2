/*
 * Runs a scripted ending scene as a subclass of StgBaseEnd: StartStg registers every sound, builds
 * background 14 and starts scShowTitle, which opens talk 1 and stores "1" in strSkipNum. From
 * there the scene advances either when a talk ends (setEndTalkOption) or when it is skipped
 * (ctrlSkip, keyed on strSkipNum), and both routes start the same coroutines by name. Each
 * coroutine in the chain tears down goBg, builds the next background and stores the next skip
 * number, ending on the BadEndLogo popup. Backgrounds are built in pairs: setObjBaseBgN loads the
 * prefab into goBg and its title sprite, then setObjOpteBgN adjusts that prefab's children, so the
 * base call must come first.
 */
using UnityEngine;
using System.Collections;
using MyLib;
using System;
using System.Collections.Generic;
using UnityPrototype.Manager;

public class BadEnd : StgBaseEnd {

	[SerializeField]
	private string strSkipNum;

	/// <summary>
	/// Delay in seconds between ticks of startJikanseigenFunc, passed to Invoke each time it
	/// reschedules itself.
	/// </summary>
	private float fJikanSeigenTime = 0.1f;

	/// <summary>
	/// Holds the current full-screen effect (Common/Flash or Common/Houka) so later steps can
	/// destroy it; scBadEndClose clears it before loading the final background.
	/// </summary>
	private GameObject goEffect;

	/// <summary>
	/// Set by cancelEnding; once true, setObjOpteBg10 shows stand character "4" unless
	/// bKirisimaTalk is set.
	/// </summary>
	private bool bEndingQuestion;

	private bool bAnasakuDown;

	/// <summary>
	/// Guards the inKousyacol branch of setBgCollider so item24 opens the door only once, and lets
	/// destroyZmItemOpt stop hiding the footer after that.
	/// </summary>
	private bool bItem24Use;

    private GameObject goMenuPopUp;

    private GameObject goHelp;

	protected override void AwakeStg()
	{
	}

	protected override void StartStg()
	{
		// Set before any builder runs because setFooterBtnParamOpt reads it; 14 has no footer
		// case, so the footer buttons keep whatever they had.
		this.iNowBg = 14;
		GC_EndingManager.strEndingName = "BadEnd";
		// Each sound is registered here before any _Play call can use it; names played elsewhere
		// but not listed here ("open", "view", "akanai" and so on) must already be registered by
		// other code.
		AudioManager.instance._SetData("door_close", enumSoundType.BGM, false, 0.5f, false);
		AudioManager.instance._SetData("kuzure", enumSoundType.SE, false, 0.8f, true);
		AudioManager.instance._SetData("dassyutu", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("gasa3", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("gasa2", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("gasa1", enumSoundType.SE, false, 1f, false);
		AudioManager.instance._SetData("tobira", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("fumikomi", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("clash", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("chikatobira", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("sen", enumSoundType.SE, false, 0.5f, false);
		AudioManager.instance._SetData("libor", enumSoundType.BGM, false, 0.5f, true);
		AudioManager.instance._SetData("hand", enumSoundType.BGM, false, 0.5f, true);
		AudioManager.instance._SetData("badend", enumSoundType.BGM, false, 0.5f, false);
		// Started right away; scInKousya later fades this loop out with _StopEffect.
		AudioManager.instance._Play("libor");
		this.setCsvDataEnding();
		// Header and fog are hidden while the title waits; scShowTitle turns the fog back on.
		GC_EndingManager.goHeader.SetActive(false);
        GC_EndingManager.goFogs.SetActive(false);
        // Builder pair for the starting background: base first, because the opte step reads goBg.
        this.setObjBaseBg14();
		this.setObjOpteBg14();
		this.setFooterBtnParamOpt();
		// Waits 4 seconds, then opens talk 1; the "07" argument is accepted by the override.
		base.StartCoroutine(this.scShowTitle(4f, "07"));
	}

	protected override void setObjBaseBg1()
	{
		// Loads the Bg01 prefab into goBg and shows the "spot01" title sprite; the other numbered
		// base builders follow the same pattern with their own prefab and sprite.
		base.setBottomObj("Bg/Bg01", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
	}

	protected override void setObjOpteBg1()
	{
		// Keeps the bg01tobira object active, so its collider still reaches setBgCollider, while
		// the empty sprite name leaves it with no image.
		this.goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
		this.goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
		this.goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg2()
	{
		base.setBottomObj("Bg/Bg02", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
	}

	protected override void setObjOpteBg2()
	{
		this.goBg.transform.FindChild("fusagi").gameObject.SetActive(false);
		this.goBg.transform.FindChild("ita1").gameObject.SetActive(true);
		this.goBg.transform.FindChild("tonikai").gameObject.SetActive(false);
		this.goBg.transform.FindChild("ita2").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg3()
	{
		base.setBottomObj("Bg/Bg03", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
	}

	protected override void setObjOpteBg3()
	{
	}

	protected override void setObjBaseBg4()
	{
		base.setBottomObj("Bg/Bg04", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
	}

	protected override void setObjOpteBg4()
	{
		// Removes every object tagged BgTobira before the room is shown; backgrounds 5, 9 and 11
		// do the same.
		MyMethod.setDestroyTag("BgTobira");
		this.goBg.transform.FindChild("book1").gameObject.SetActive(false);
		this.goBg.transform.FindChild("key").gameObject.SetActive(false);
	}

	protected override void setObjBaseBg5()
	{
		base.setBottomObj("Bg/Bg05", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";
	}

	protected override void setObjOpteBg5()
	{
		MyMethod.setDestroyTag("BgTobira");
		this.goBg.transform.FindChild("suitcase").gameObject.SetActive(false);
		// Both characters appear only while neither talk flag is set; setCharaTap sets both
		// together, so after one tap neither comes back when this background is rebuilt.
		if (!this.bReikaTalk && !this.bTorimakiTalk)
		{
			this.goBg.transform.FindChild("reika").gameObject.SetActive(true);
			this.goBg.transform.FindChild("torimaki").gameObject.SetActive(true);
		}
	}

	protected override void setObjBaseBg6()
	{
		base.setBottomObj("Bg/Bg06", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";
	}

	protected override void setObjOpteBg6()
	{
		this.goBg.transform.FindChild("ita1").gameObject.SetActive(false);
		this.goBg.transform.FindChild("ita2").gameObject.SetActive(false);
		this.goBg.transform.FindChild("itacol").gameObject.SetActive(false);
		this.goBg.transform.FindChild("kusari").gameObject.SetActive(false);
		this.goBg.transform.FindChild("tukaebou").gameObject.SetActive(false);
		this.goBg.transform.FindChild("tobira").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg7()
	{
		base.setBottomObj("Bg/Bg07", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
	}

	protected override void setObjOpteBg7()
	{
	}

	protected override void setObjBaseBg8()
	{
		base.setBottomObj("Bg/Bg08", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot08";
	}

	protected override void setObjOpteBg8()
	{
		this.goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
		this.goBg.transform.FindChild("gareki2").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg9()
	{
		base.setBottomObj("Bg/Bg09", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot09";
	}

	protected override void setObjOpteBg9()
	{
		MyMethod.setDestroyTag("BgTobira");
	}

	protected override void setObjBaseBg10()
	{
		base.setBottomObj("Bg/Bg10", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot10";
	}

	protected override void setObjOpteBg10()
	{
		// bDaiyaruLockOpen is set by scDaiyaruLockOpen, so rebuilding background 10 later restores
		// the opened door instead of the locked dial.
		if (this.bDaiyaruLockOpen)
		{
			this.goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
			this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		}
		if (this.bEndingQuestion && !this.bKirisimaTalk)
		{
			this.setStandChara("4");
		}
	}

	protected override void setObjBaseBg11()
	{
		base.setBottomObj("Bg/Bg11", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot11";
	}

	protected override void setObjOpteBg11()
	{
		MyMethod.setDestroyTag("BgTobira");
		this.goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
		this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		this.goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		this.goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
	}

	protected override void setObjBaseBg12()
	{
		base.setBottomObj("Bg/Bg12", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot12";
	}

	protected override void setObjOpteBg12()
	{
	}

	protected override void setObjBaseBg13()
	{
		base.setBottomObj("Bg/Bg13", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot13";
	}

	protected override void setObjOpteBg13()
	{
		// The lottery decides whether this visit shows the extra object; the same call with 5 also
		// gates the gomibako event and the todana surprise.
		if (this.setLotteryGimmik(5))
		{
			this.goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);
			return;
		}
	}

	protected override void setObjBaseBg14()
	{
		base.setBottomObj("Bg/Bg14", ref this.goBg);
		GC_EndingManager.goBgTitle.SetActive(true);
		GC_EndingManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot14";
	}

	protected override void setObjOpteBg14()
	{
	}

	/// <summary>
	/// Backgrounds 18 and 21 load a prefab only, with no title sprite.
	/// </summary>
	protected override void setObjBaseBg18()
	{
		base.setBottomObj("Bg/Bg18", ref this.goBg);
	}

	protected override void setObjOpteBg18()
	{
	}

	protected override void setObjBaseBg21()
	{
		base.setBottomObj("Bg/Bg21", ref this.goBg);
	}

	protected override void setObjOpteBg21()
	{
		// Enables the collider that setBgCollider handles as "inKousyacol"; scTobiraClose builds
		// background 21 without this step.
		this.goBg.transform.FindChild("inKousyacol").gameObject.SetActive(true);
	}

	/// <summary>
	/// Wires the left and right footer buttons to moveView. Backgrounds 1 to 7 form one ring and 8
	/// to 13 another; each end wraps to the other end of its own ring. Example: on 7, left goes to
	/// "6" and right to "1"; on 8, left goes to "13". Any other background, including the starting
	/// 14, leaves the buttons unchanged.
	/// </summary>
	protected override void setFooterBtnParamOpt()
	{
		switch (this.iNowBg)
		{
		case 1:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"7"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"2"
			}, false);
			return;
		case 2:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"1"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"3"
			}, false);
			return;
		case 3:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"2"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"4"
			}, false);
			return;
		case 4:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"3"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"5"
			}, false);
			return;
		case 5:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"4"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"6"
			}, false);
			return;
		case 6:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"5"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"7"
			}, false);
			return;
		case 7:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"6"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"1"
			}, false);
			return;
		case 8:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"13"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"9"
			}, false);
			return;
		case 9:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"8"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"10"
			}, false);
			return;
		case 10:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"9"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"11"
			}, false);
			return;
		case 11:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"10"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"12"
			}, false);
			return;
		case 12:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"11"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"13"
			}, false);
			return;
		case 13:
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"12"
			}, false);
			MyMethod.setBm(ref GC_EndingManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]
			{
				"8"
			}, false);
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Handles a tap on a background or zoom collider, keyed by the collider name in strArrArg[0].
	/// Zoom cases call setBgZm first and then edit children of goZmBg, so goZmBg must hold the new
	/// zoom before those FindChild calls.
	/// </summary>
	protected override void setBgCollider(string[] strArrArg)
	{
		// While a surprise event is running, every tap is ignored.
		if (this.bOdokasiEvent)
		{
			return;
		}
		// A standing character is hidden on any tap except on background 10, where setObjOpteBg10
		// can place one.
		if (GC_EndingManager.goFullBody.activeSelf && this.iNowBg != 10 && this.bCharaStandBg)
		{
			GC_EndingManager.goFullBody.SetActive(false);
		}
		switch (strArrArg[0])
		{
		case "bg06tobira":
			this.ctrlTalk(136, true, true);
			return;
		case "mado":
			this.ctrlTalk(54, true, false);
			return;
		case "bg01tobira":
			// The exit is taken only after the character talk has set both flags; until then the
			// door only gives talk 23.
			if (this.bReikaTalk && this.bTorimakiTalk)
			{
				base.StartCoroutine("scDassyutu");
				return;
			}
			this.ctrlTalk(23, true, true);
			return;
		case "getabako":
			base.setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
			return;
		case "kositu":
			base.setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
			return;
		case "senmendai":
			base.setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
			this.goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
			this.goZmBg.transform.FindChild("key").gameObject.SetActive(false);
			return;
		case "tukue":
			base.setBgZm(strArrArg[0]);
			return;
		case "tukue203":
			base.setBgZm(strArrArg[0]);
			return;
		case "kokuban":
			base.setBgZm(strArrArg[0]);
			this.goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
			this.goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
			// goTmp2 keeps the open-case object so its key child can be hidden; ScTyoukuireOpen
			// does the same when it opens the case.
			this.goTmp2 = this.goZmBg.transform.FindChild("tyoukuireopen").gameObject;
			this.goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
			return;
		case "tyoukuafureru":
			// Toggles the case: if it is already open this closes it at once, otherwise
			// ScTyoukuireOpen opens it.
			if (this.goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf)
			{
				AudioManager.instance._Play("gasa3");
				this.goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
				return;
			}
			base.StartCoroutine("ScTyoukuireOpen");
			return;
		case "hikidasi1":
			this.goTmp = this.goBg.transform.FindChild("hikidasi1").gameObject;
			AudioManager.instance._Play("open");
			// The drawer sprite name doubles as its open or closed state, switching between
			// "bg04_hikidashi1" and "bg04_hikidashi1_2"; book2 reads the same name.
			if (this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
			{
				this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1";
				return;
			}
			this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1_2";
			return;
		case "hikidasi2":
			AudioManager.instance._Play("open");
			// Opening the drawer the first time also destroys every object tagged Item; later taps
			// only switch the drawer on and off.
			if (!this.goBg.transform.FindChild("hikidasi2").gameObject.activeSelf)
			{
				this.goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
				MyMethod.setDestroyTag("Item");
				return;
			}
			if (this.goBg.transform.FindChild("hikidasi2").gameObject)
			{
				this.goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
				return;
			}
			break;
		case "book2":
			if (this.goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
			{
				return;
			}
			break;
		case "ofuda":
			this.ctrlTalk(71, true, false);
			return;
		case "jyaguti":
			this.ctrlTalk(14, true, false);
			return;
		case "fusagi":
			this.ctrlTalk(10, true, false);
			return;
		case "book1":
			this.ctrlTalk(13, true, false);
			return;
		case "benki":
			this.ctrlTalk(16, true, false);
			return;
		case "gomibako":
			// With the lottery won, the gomibako tap starts the kamadouma event in place of talk
			// 17.
			if (this.setLotteryGimmik(5))
			{
				this.startKamadouma();
				return;
			}
			this.ctrlTalk(17, true, false);
			return;
		case "rakugaki":
			this.ctrlTalk(33, true, false);
			return;
		case "tukue_futa":
			AudioManager.instance._Play("tukue");
			// The desk lid sprite name is its state and flips between tenban1 and tenban2 on each
			// tap.
			if (this.goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1")
			{
				this.goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
				return;
			}
			this.goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
			return;
		case "inKousyacol":
			// Only a held item24 that has not been used opens the door: the item is dropped from
			// listItem, its icons are destroyed and the item box is rebuilt before talk 20. Any
			// other tap gives talk 16 and marks "16" for skipping.
			if (this.strItemNameForUse == "item24" && !this.bItem24Use)
			{
				this.goBg.transform.FindChild("tobira").gameObject.SetActive(true);
				this.bItem24Use = true;
				this.listItem.Remove("Item24");
				MyMethod.setDestroyTag("ItemIcon");
				this.setFirstItemBox();
				this.ctrlTalk(20, true, true);
				return;
			}
			this.ctrlTalk(16, true, true);
			this.strSkipNum = "16";
			return;
		case "reika":
			// Both character colliders lead to setCharaTap, which handles "2" and "3" the same
			// way.
			this.setCharaTap(new string[]
			{
				"2"
			});
			return;
		case "torimaki":
			this.setCharaTap(new string[]
			{
				"3"
			});
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Slides the todana zoom along x to -529.27 over 2 seconds. If the lottery shows namakubi, it
	/// waits only 1.5 seconds and hands off to scStartOdokasiNamakubi, which stops the tween
	/// itself; otherwise it stops the tween after the full slide. The collider is disabled in both
	/// branches, so the slide cannot be started again.
	/// </summary>
	private IEnumerator scTodanaOpen()
	{
		AudioManager.instance._Play("open");
		GC_EndingManager.goAllNotActive.SetActive(true);
		if (this.setLotteryGimmik(5))
		{
			this.goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);
		}
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration = 2f;
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x = -529.27f;
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style = UITweener.Style.Once;
		this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		if (this.goZmBg.transform.FindChild("namakubi").gameObject.activeSelf)
		{
			yield return new WaitForSeconds(1.5f);
			base.StartCoroutine("scStartOdokasiNamakubi");
			this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
			GC_EndingManager.goAllNotActive.SetActive(false);
		}
		else
		{
			yield return new WaitForSeconds(2f);
			this.goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
			GC_EndingManager.goAllNotActive.SetActive(false);
			this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
		}
		yield break;
	}

	/// <summary>
	/// Runs when an item is picked for a zoom; nothing happens while a zoom item is already
	/// selected. item24 adds talk 41 before the tap hint is hidden and the close mark is shown.
	/// </summary>
	protected override void setItemTalkCommon(string strItemName)
	{
		if (GC_EndingManager.bZmItemSelect)
		{
			return;
		}
		if (strItemName == "item24")
		{
			this.ctrlTalk(41, false, true);
		}
		GC_EndingManager.goTap.SetActive(false);
		GC_EndingManager.goZmItemBgBatu.SetActive(true);
	}

	/// <summary>
	/// Maps the option argument at the end of a talk to the next coroutine. "2", "12", "16" and
	/// "20" start the same coroutines as ctrlSkip's "1", "3", "13" and "17". The coroutines are
	/// found by their name strings, so renaming one needs this string changed too.
	/// </summary>
	protected override void setEndTalkOption(string[] strArrArg)
	{
		switch (strArrArg[0].ToString())
		{
		case "2":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scTobiraClose");
			return;
		case "12":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scDeadBodyPukaPuka");
			return;
		case "16":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scBadEndClose");
			return;
		case "20":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scEnding");
			return;
		default:
			return;
		}
	}

	/// <summary>
	/// Rebuilds background 14 from scratch, then shows awa after 1 second and fades in sitai after
	/// 2.5 seconds. It opens talk 13 after 5.5 seconds and marks "13" so a skip goes on to
	/// scBadEndClose.
	/// </summary>
	private IEnumerator scDeadBodyPukaPuka()
	{
		// goBg must be destroyed and cleared before the builder, which loads the new prefab into
		// goBg by reference.
		UnityEngine.Object.Destroy(this.goBg);
		this.goBg = null;
		this.setObjBaseBg14();
		this.setObjOpteBg14();
		yield return new WaitForSeconds(1f);
		AudioManager.instance._Play("sen");
		this.goBg.transform.FindChild("awa").gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		this.goBg.transform.FindChild("sitai").gameObject.SetActive(true);
		this.goBg.transform.FindChild("sitai").gameObject.GetComponent<TweenAlpha>().enabled = true;
		yield return new WaitForSeconds(3f);
		this.ctrlTalk(13, true, true);
		this.strSkipNum = "13";
		yield break;
	}

	/// <summary>
	/// Hides the footer, plays kuzure with a 60-second shake and opens talk 12 four seconds later.
	/// </summary>
	private IEnumerator scHoukaStart()
	{
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		AudioManager.instance._Play("kuzure");
		this.startVibePingPong(0.002f, 60f);
		yield return new WaitForSeconds(2f);
		AudioManager.instance._Play("dassyutu");
		yield return new WaitForSeconds(2f);
		this.ctrlTalk(12, true, true);
		this.strSkipNum = "12";
		yield break;
	}

	/// <summary>
	/// Builds only background 21's base prefab, waits 2 seconds, hides its tobira with the door
	/// sound, then after 2 more seconds opens talk 3 and marks "3" for skipping.
	/// </summary>
	private IEnumerator scTobiraClose()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		UnityEngine.Object.Destroy(this.goBg);
		this.goBg = null;
		this.setObjBaseBg21();
		yield return new WaitForSeconds(2f);
		AudioManager.instance._Play("door_close");
		this.goBg.transform.FindChild("tobira").gameObject.SetActive(false);
		yield return new WaitForSeconds(2f);
		this.ctrlTalk(3, true, true);
		this.strSkipNum = "3";
		yield break;
	}

	/// <summary>
	/// Last step of the chain: it reads moeru from the event_buckmoeru prefab that scBadEndClose
	/// loaded, so it must run after that coroutine. The logo appears after 2 seconds and the
	/// popup's collider is enabled after 4, so the popup only takes taps once the logo has had time
	/// to show.
	/// </summary>
	private IEnumerator scEnding()
	{
		this.goBg.transform.FindChild("moeru").gameObject.SetActive(false);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		base.setBottomObj("Common/BadEndLogo", ref this.goPopUpObj);
		yield return new WaitForSeconds(2f);
		this.goPopUpObj.transform.FindChild("Logo").gameObject.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(2f);
		this.goPopUpObj.GetComponent<BoxCollider>().enabled = true;
		yield break;
	}

	/// <summary>
	/// Starts a black fade and waits 1.5 seconds before swapping backgrounds, so the swap happens
	/// behind the fade. It passes zeros to startVibePingPong, unlike the 0.002 and 60 used to start
	/// the shake. After that it destroys goBg and goEffect, loads event_buckmoeru, stops every
	/// sound for the badend track, shows moeru and opens talk 17.
	/// </summary>
	private IEnumerator scBadEndClose()
	{
		this.startVibePingPong(0f, 0f);
		base.setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy(this.goBg);
		this.goBg = null;
		UnityEngine.Object.Destroy(this.goEffect);
		this.goEffect = null;
		base.setBottomObj("Bg/event_buckmoeru", ref this.goBg);
		AudioManager.instance._ALLSoundStop();
		AudioManager.instance._Play("badend");
		yield return new WaitForSeconds(2.5f);
		this.goBg.transform.FindChild("moeru").gameObject.SetActive(true);
		yield return new WaitForSeconds(1f);
		this.ctrlTalk(17, true, true);
		this.strSkipNum = "17";
		yield break;
	}

	/// <summary>
	/// Plays the crash sound over a Flash effect for 2 seconds, then removes the effect and the
	/// bg01tobira object before opening talk 181.
	/// </summary>
	private IEnumerator scTobiraOpen()
	{
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("clash");
		base.setBottomObj("Common/Flash", ref this.goEffect);
		yield return new WaitForSeconds(2f);
		UnityEngine.Object.Destroy(this.goEffect);
		this.goEffect = null;
		this.goBg.transform.FindChild("bg01tobira").gameObject.SetActive(false);
		this.ctrlTalk(181, true, true);
		this.strSkipNum = "181";
		yield break;
	}

	/// <summary>
	/// The footer is rebuilt only after iNowBg is set to 6 and background 6 is built, so the
	/// buttons match the 5 and 7 neighbours. The time-limit ticks start last, once control is back
	/// with the player.
	/// </summary>
	private IEnumerator scInKousya()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		base.setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		UnityEngine.Object.Destroy(this.goBg);
		this.goBg = null;
		AudioManager.instance._StopEffect("libor", 1f);
		AudioManager.instance._Play("view");
		this.iNowBg = 6;
		this.setObjBaseBg6();
		this.setObjOpteBg6();
		base.setBottomObj("Common/Houka", ref this.goEffect);
		yield return new WaitForSeconds(1f);
		this.setFooterBtnParamOpt();
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		GC_EndingManager.goAllNotActive.SetActive(false);
		this.startJikanseigenFunc();
		yield break;
	}

	/// <summary>
	/// Locks input and fades out. ClearStgNum is only ever raised: for example, a stored 3 and a
	/// challenge of 5 stores 5, while a stored 6 stays 6. The load scene then goes on to Result.
	/// </summary>
	private IEnumerator scGoToResult()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		GC_EndingManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2f);
		if (PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum)
		{
			PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
		}
		base.upDateStringPrefs("StageCreared", 0, 6);
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");
		yield break;
	}

	/// <summary>
	/// Same sequence as scGoToResult: fade, raise ClearStgNum if lower, update StageCreared and
	/// load Result.
	/// </summary>
	private IEnumerator scGoToEnding()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		GC_EndingManager.goFade.SetActive(true);
		yield return new WaitForSeconds(2f);
		if (PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum)
		{
			PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
		}
		base.upDateStringPrefs("StageCreared", 0, 6);
		AppManager.instance.strLoadScene = "Result";
		AppManager.instance.setMoveScene("Load");
		yield break;
	}

	/// <summary>
	/// While item24 is still unused, closing a zoom item keeps the footer hidden.
	/// </summary>
	protected override void destroyZmItemOpt()
	{
		if (!this.bItem24Use)
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		}
	}

	/// <summary>
	/// Destroys any leftover goFadeInOut, waits fInterval seconds and opens talk 1, marking "1" for
	/// skipping. StartStg passes 4.
	/// </summary>
	protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
	{
		GC_EndingManager.goFogs.SetActive(true);
		UnityEngine.Object.Destroy(this.goFadeInOut);
        this.goFadeInOut = null;
		yield return new WaitForSeconds(fInterval);
		GC_EndingManager.goAllNotActive.SetActive(false);
		this.ctrlTalk(1, true, true);
		this.strSkipNum = "1";
		yield break;
	}

	/// <summary>
	/// Plays the akanai sound and runs bg01tobira's TweenPosition for 1 second, then unlocks input
	/// and opens talk 149 with "149" marked for skipping.
	/// </summary>
	private IEnumerator scTobiraAkanaiTalkThree()
	{
		AudioManager.instance._Play("akanai");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild("bg01tobira").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_EndingManager.goAllNotActive.SetActive(false);
		this.ctrlTalk(149, true, true);
		this.strSkipNum = "149";
		yield break;
	}

	/// <summary>
	/// Same door shake on the named child, followed by talk 141; no skip number is stored.
	/// </summary>
	private IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
	{
		AudioManager.instance._Play("akanai");
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_EndingManager.goAllNotActive.SetActive(false);
		this.ctrlTalk(141, true, true);
		yield break;
	}

	/// <summary>
	/// Shakes the named door for 1 second; only the blocker is turned on here, and nothing in this
	/// coroutine turns it off.
	/// </summary>
	private IEnumerator scTobiraAkanai(string strTargetTobira)
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = true;
		yield return new WaitForSeconds(1f);
		this.goBg.transform.FindChild(strTargetTobira).gameObject.GetComponent<TweenPosition>().enabled = false;
		yield break;
	}

	/// <summary>
	/// Both character numbers lead to the same result: talk 24, both talk flags set, and both
	/// characters hidden. This opens the bg01tobira exit in setBgCollider and keeps setObjOpteBg5
	/// from showing them again.
	/// </summary>
	protected override void setCharaTap(string[] strCharaNum)
	{
		this.setStandChara();
		switch (strCharaNum[0])
		{
		case "2":
			this.ctrlTalk(24, true, true);
			this.bReikaTalk = true;
			this.bTorimakiTalk = true;
			this.strSkipNum = "24";
			this.goBg.transform.FindChild("torimaki").gameObject.SetActive(false);
            this.goBg.transform.FindChild("reika").gameObject.SetActive(false);
			break;
		case "3":
			this.ctrlTalk(24, true, true);
			this.strSkipNum = "24";
			this.bReikaTalk = true;
			this.bTorimakiTalk = true;
			this.goBg.transform.FindChild("torimaki").gameObject.SetActive(false);
            this.goBg.transform.FindChild("reika").gameObject.SetActive(false);
			break;
		default:
			return;
		}
	}

	/// <summary>
	/// Toggles a shoe-box lid by its sprite: a named sprite becomes empty, and an empty one becomes
	/// "bg01_zoom_getabako_futa" plus the argument. For example, "3" toggles child futa3 to
	/// bg01_zoom_getabako_futa3. Lid "5" also hides or shows ofuda along with it.
	/// </summary>
	protected override void openFuta(string[] strArrArgs)
	{
		switch (strArrArgs[0])
		{
		case "5":
			AudioManager.instance._Play("tukue");
			if (this.goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
			{
				this.goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
				this.goZmBg.transform.FindChild("ofuda").gameObject.SetActive(false);
				return;
			}
			if (this.goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
			{
				this.goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0].ToString();
				this.goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
				return;
			}
			break;
		default:
			AudioManager.instance._Play("tukue");
			if (this.goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
			{
				this.goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
			}
			else if (this.goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
			{
				this.goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
			}
			this.tmpNull();
			break;
		}
	}

	protected void setGoToRoom()
	{
		// The coroutine is started by its name string, so the string must match the method name
		// exactly, including its capital S.
		base.StartCoroutine("ScGoToRoom");
	}

	/// <summary>
	/// Under a 1.5-second fade it removes the BgTobira objects and the inroom child; on background
	/// 11 it also hides numberrock1. After 1 more second the outcome depends on iNowBg: 5 opens
	/// talk 127 and sets bGoToRoom, and 11 brings the footer back and sets bDaiyaruLockOpenTosyo.
	/// </summary>
	private IEnumerator ScGoToRoom()
	{
		AudioManager.instance._Play("view");
		base.setBottomObj("Common/BlackFadeInOut", ref this.goFadeInOut);
		yield return new WaitForSeconds(1.5f);
		MyMethod.setDestroyTag("BgTobira");
		this.goBg.transform.FindChild("inroom").gameObject.SetActive(false);
		if (this.iNowBg == 11)
		{
			this.goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(1f);
		if (this.iNowBg == 5)
		{
			this.ctrlTalk(127, true, true);
			this.strSkipNum = "127";
			this.bGoToRoom = true;
		}
		else if (this.iNowBg == 11)
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
			this.bDaiyaruLockOpenTosyo = true;
		}
		GC_EndingManager.goHeaderOff.SetActive(false);
		yield break;
	}

	protected void setGoToIkkai()
	{
		base.StartCoroutine("ScGoToIkkai");
	}

	/// <summary>
	/// Plays view twice, half a second apart, under the fade, then moves to background 2 with
	/// bFirstShowPlaceBg02 set and shows the footer again.
	/// </summary>
	private IEnumerator ScGoToIkkai()
	{
		base.setBottomObj("Common/BlackFadeInOut", ref this.goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		this.bFirstShowPlaceBg02 = true;
		this.moveView(new string[]
		{
			"2"
		});
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		yield break;
	}

	protected void setGoToNikai()
	{
		base.StartCoroutine("ScGoToNikai");
	}

	/// <summary>
	/// Same fade-and-step sequence, ending on background 8, the first background of the second
	/// footer ring.
	/// </summary>
	private IEnumerator ScGoToNikai()
	{
		base.setBottomObj("Common/BlackFadeInOut", ref this.goFadeInOut);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("view");
		yield return new WaitForSeconds(0.5f);
		this.moveView(new string[]
		{
			"8"
		});
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		yield break;
	}

	protected override void setNextTalkOpt(string[] strArrArgs)
	{
		// Talk option "8" starts the collapse effect in the middle of a talk, storing the Houka
		// effect in goEffect so scBadEndClose can remove it.
		if (strArrArgs[0].ToString() == "8")
		{
			AudioManager.instance._Play("kuzure");
			base.setBottomObj("Common/Houka", ref this.goEffect);
			this.startVibePingPong(0.002f, 60f);
			return;
		}
	}

	protected override void showStandChara()
	{
		// The full-body character is shown only on a standing-character background and never while
		// a zoom background is open.
		if (this.bCharaStandBg && !GC_EndingManager.bZmBgSelect)
		{
			GC_EndingManager.goFullBody.SetActive(true);
		}
	}

	/// <summary>
	/// Skips the running talk and resumes the chain from strSkipNum. The four chain numbers start
	/// their coroutines and keep the footer hidden; any other value just closes the talk UI and
	/// shows the footer again.
	/// </summary>
	private void ctrlSkip()
	{
		this.bTalkingFlg = false;
		AudioManager.instance._Play("cancel");
		GC_EndingManager.goSkip.SetActive(false);
		this.resetAllTalk();
		
		switch (this.strSkipNum)
		{
		case "1":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scTobiraClose");
			break;
		case "3":
			AudioManager.instance._Play("kuzure");
			base.setBottomObj("Common/Houka", ref this.goEffect);
			this.startVibePingPong(0.002f, 60f);
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scDeadBodyPukaPuka");
			break;
		case "13":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scBadEndClose");
			break;
		case "17":
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
			base.StartCoroutine("scEnding");
			break;
		}
		// With a zoom item selected, the talk UI is left as it is and only the skip number is
		// cleared.
		if (GC_EndingManager.bZmItemSelect)
		{
			this.strSkipNum = string.Empty;
			return;
		}
		GC_EndingManager.goTyperText.SetActive(false);
		GC_EndingManager.goTalkCommon.SetActive(false);
		this.setFooterBtnParamOpt();
		// This check still needs strSkipNum, so clearing it has to stay below; moving the clear up
		// would show the footer during the chain coroutines.
		if (this.strSkipNum != "1" && this.strSkipNum != "3" && this.strSkipNum != "13" && this.strSkipNum != "17")
		{
			GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		}
		GC_EndingManager.goMask.SetActive(false);
		GC_EndingManager.goHeaderOff.SetActive(false);
		this.strSkipNum = string.Empty;
		this.InitFirstSeconFlg();
		// Unloads assets left unreferenced by the prefabs destroyed during the talk and its
		// follow-up.
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Ignored while a standing character is on screen.
	/// </summary>
	protected override void startYoyaku(string[] strArrArg)
	{
		if (this.bCharaStandBg)
		{
			return;
		}
		base.StartCoroutine("ScStartYoyaku");
	}

	/// <summary>
	/// The frame depth is raised to 90 for the fade and set back to 40 only on the bYoyakuTalk
	/// path. A first visit instead opens talk 58 after 1 second and marks "58".
	/// </summary>
	private IEnumerator ScStartYoyaku()
	{
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 90;
		base.setBottomObj("Common/BlackFadeInOut");
		yield return new WaitForSeconds(1.5f);
		base.setBottomObj("Bg/yoyakuStg3", ref this.goZmBg);
		if (this.bYoyakuTalk)
		{
			GC_EndingManager.goHeaderOff.SetActive(true);
			this.goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
			this.goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
			this.goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
			GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 40;
		}
		else
		{
			yield return new WaitForSeconds(1f);
			this.ctrlTalk(58, true, true);
			this.strSkipNum = "58";
		}
		yield break;
	}

	/// <summary>
	/// Plays event_yoyaku7 as a still, then after 1.1 seconds removes both the still and the zoom,
	/// moves automatically to background 10, starts the tikatika flashing and opens talk 61.
	/// </summary>
	private IEnumerator scOdokasi()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(false);
		base.setBottomObj("still/event_yoyaku7", ref this.goStillEvent);
		yield return new WaitForSeconds(0.5f);
		this.goStillEvent.GetComponent<UISpriteAnimation>().enabled = true;
		yield return new WaitForSeconds(0.6f);
		AudioManager.instance._Play("kaiki");
		base.startVibe(0.02f, 0.5f);
		UnityEngine.Object.Destroy(this.goStillEvent);
		this.goStillEvent = null;
		UnityEngine.Object.Destroy(this.goZmBg);
		this.goZmBg = null;
		this.autoMoveView(new string[]
		{
			"10"
		});
		GC_EndingManager.goWaku.GetComponent<UISprite>().depth = 40;
		GC_EndingManager.goTikatika.SetActive(true);
		MyMethod.setTweenTag("tikatika");
		this.ctrlTalk(61, true, true);
		yield break;
	}

	/// <summary>
	/// Stops the todana slide 0.2 seconds in, raises the surprise mask, and half a second later
	/// plays kaiki, hides namakubi, shakes the screen and opens talk 1 marked "1".
	/// </summary>
	private IEnumerator scStartOdokasiNamakubi()
	{
		GC_EndingManager.goTikatika.SetActive(true);
		MyMethod.setTweenTag("tikatika");
		yield return new WaitForSeconds(0.2f);
		this.goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<TweenPosition>().enabled = false;
		GC_EndingManager.goOdokasiMask.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("kaiki");
		this.ctrlTalk(1, true, false);
		this.strSkipNum = "1";
		this.goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);
		base.startVibe(0.02f, 0.5f);
		yield break;
	}

	private IEnumerator ScTyoukuireOpen()
	{
		// Shows the open case but hides its key child; input is blocked for 0.5 seconds.
		AudioManager.instance._Play("gasa3");
		GC_EndingManager.goAllNotActive.SetActive(true);
		this.goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
		this.goTmp2 = this.goZmBg.transform.FindChild("tyoukuireopen").gameObject;
		this.goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
		this.tmpNull();
		yield return new WaitForSeconds(0.5f);
		GC_EndingManager.goAllNotActive.SetActive(false);
		yield break;
	}

	private void startEnding()
	{
		// Started by name; it is the same fade-and-load sequence that scGoToResult runs.
		base.StartCoroutine("scGoToEnding");
	}

	/// <summary>
	/// Closes the ending still and brings the footer back; the bEndingQuestion flag makes
	/// background 10 place character "4" the next time it is built.
	/// </summary>
	public void cancelEnding()
	{
		UnityEngine.Object.Destroy(this.goStill);
		this.goStill = null;
		this.bEndingQuestion = true;
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
	}

	public void setBg6Tobira()
	{
		this.ctrlTalk(136, true, true);
	}

	/// <summary>
	/// Turns one of three dial digits by one, wrapping from 9 back to 0 (9 becomes 10, which resets
	/// to 0), and shows it as sprite "number" plus the digit. The combination is checked only after
	/// every dial has been turned at least once. It opens when dial one reads 4, dial two 8 and
	/// dial three 9.
	/// </summary>
	public void setDaiyaruNum(string[] strArrArgs)
	{
		AudioManager.instance._Play("number");
		switch (strArrArgs[0].ToString())
		{
		case "3":
			this.iDaiyaruCounterThree++;
			if (this.iDaiyaruCounterThree == 10)
			{
				this.iDaiyaruCounterThree = 0;
			}
			this.goZmBg.transform.FindChild("three").GetComponent<UISprite>().spriteName = "number" + this.iDaiyaruCounterThree.ToString();
			this.bDaiyaruThree = true;
			break;
		case "2":
			this.iDaiyaruCounterTwo++;
			if (this.iDaiyaruCounterTwo == 10)
			{
				this.iDaiyaruCounterTwo = 0;
			}
			this.goZmBg.transform.FindChild("two").GetComponent<UISprite>().spriteName = "number" + this.iDaiyaruCounterTwo.ToString();
			this.bDaiyaruTwo = true;
			break;
		case "1":
			this.iDaiyaruCounterOne++;
			if (this.iDaiyaruCounterOne == 10)
			{
				this.iDaiyaruCounterOne = 0;
			}
			this.goZmBg.transform.FindChild("one").GetComponent<UISprite>().spriteName = "number" + this.iDaiyaruCounterOne.ToString();
			this.bDaiyaruOne = true;
			break;
		}
		if (!this.bDaiyaruThree || !this.bDaiyaruTwo || !this.bDaiyaruOne)
		{
			return;
		}
		if (this.iDaiyaruCounterOne == 4 && this.iDaiyaruCounterTwo == 8 && this.iDaiyaruCounterThree == 9)
		{
			base.StartCoroutine("scDaiyaruLockOpen");
		}
	}

	/// <summary>
	/// Closes the dial zoom, opens the door on the background and sets bDaiyaruLockOpen so later
	/// rebuilds of background 10 keep it open, then opens talk 79.
	/// </summary>
	private IEnumerator scDaiyaruLockOpen()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		this.goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		AudioManager.instance._Play("unlock");
		this.goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
		this.goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
		UnityEngine.Object.Destroy(this.goZmBg);
		this.goZmBg = null;
		GC_EndingManager.bZmBgSelect = false;
		this.bDaiyaruLockOpen = true;
		this.ctrlTalk(79, true, false);
		yield break;
	}

	/// <summary>
	/// Penalty path after a surprise: the zoom is closed, the dial counters reset and
	/// fOdokasiDownPower is taken off the gauge fill. After 3 seconds of the sinpakuUp effect
	/// bOdokasiEvent is cleared, so setBgCollider takes taps again. chkPower then reads the reduced
	/// fill before talk 63 opens with "63" marked.
	/// </summary>
	protected IEnumerator scObakeReturnNonSelfYoyaku()
	{
		GC_EndingManager.goAllNotActive.SetActive(true);
		AudioManager.instance._Play("jyousyou");
		UnityEngine.Object.Destroy(this.goZmBg);
		this.goZmBg = null;
		this.bYoyakuTalk = true;
		this.InitDaiyaruCounter();
		base.setMiddleObj("Common/sinpakuUp", ref this.goSinpakuUp);
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(true);
		GC_EndingManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(true);
		MyMethod.setTweenTag("ExpTika");
		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= this.fOdokasiDownPower;
		yield return new WaitForSeconds(3f);
		UnityEngine.Object.Destroy(this.goSinpakuUp);
		this.goSinpakuUp = null;
		this.bOdokasiEvent = false;
		yield return new WaitForSeconds(0.2f);
		GC_EndingManager.goPowerGaugeEXPTika.SetActive(false);
		GC_EndingManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(false);
		this.chkPower(GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount);
		GC_EndingManager.goAllNotActive.SetActive(false);
		GC_EndingManager.C_FooterBtn.goParrent.SetActive(true);
		this.ctrlTalk(63, true, true);
		this.strSkipNum = "63";
		yield break;
	}

	/// <summary>
	/// Removes the current popup (such as the logo) before the profile panel starts, so the two
	/// never overlap.
	/// </summary>
	public void setProfileKaihouPanel()
	{
		UnityEngine.Object.Destroy(this.goPopUpObj);
		this.goPopUpObj = null;
		base.StartCoroutine("scProfileKaihou");
	}

	private IEnumerator scProfileKaihou()
	{
		// Shows the profileKaihou panel for 4 seconds, then starts scGoToTitle by name.
		base.setBottomObj("Common/profileKaihou");
		AudioManager.instance._Play("kaifuku");
		yield return new WaitForSeconds(4f);
		base.StartCoroutine("scGoToTitle");
		yield break;
	}

	/// <summary>
	/// Self-rescheduling timer: each call takes a tick off the gauge, lets chkPower react to the
	/// new fill, and queues the next call fJikanSeigenTime seconds later. Once bGameOver is set,
	/// the next call cancels any pending Invoke and stops the chain. scInKousya makes the first
	/// call.
	/// </summary>
	public void startJikanseigenFunc()
	{
		if (this.bGameOver)
		{
			base.CancelInvoke("startJikanseigenFunc");
			return;
		}
		// Each tick takes 0.002 off a 0..1 gauge. With fJikanSeigenTime at 0.1 s, a full gauge
		// lasts about 500 ticks, which is roughly 50 seconds.
		GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount -= 0.002f;
		this.chkPower(GC_EndingManager.goEXP.GetComponent<UISprite>().fillAmount);
		base.Invoke("startJikanseigenFunc", this.fJikanSeigenTime);
	}

    /// <summary>
    /// Plays the button sound and loads the Help prefab into goHelp; closeHelp destroys the same
    /// reference.
    /// </summary>
    private void showHelp()
    {
        AudioManager.instance._Play("button");
        base.setBottomObj("Common/Help", ref this.goHelp);
    }

    // ヘルプのバツベタン
    private void closeHelp()
    {
        // Clears goHelp after destroying it, so the field does not keep pointing at the destroyed
        // help object.
        AudioManager.instance._Play("cancel");
        UnityEngine.Object.Destroy(this.goHelp);
        this.goHelp = null;
    }
}
