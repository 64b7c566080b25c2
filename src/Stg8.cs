/*
 * Runs one stage of a point-and-click scene: StartStg registers the stage's sounds, restores saved
 * charm flags, loads stage data and builds background 6. The stage then waits for the title
 * sequence, which ends by starting talk 1. Each background is drawn in two steps: a setObjBaseBgN
 * method loads its prefab into goBg and its title sprite, then setObjOpteBgN shows or hides
 * children from the stage's progress flags, so a revisited room matches what the player has
 * already done. Taps arrive in setBgCollider, keyed by collider name, and mostly start numbered
 * talks through ctrlTalk. setNextTalkOpt, setEndTalkOption and ctrlSkip then apply each talk's
 * side effects by number, with strSkipNum recording which talk a skip must finish. Timed sequences
 * run as coroutines that raise GC_GameManager.goAllNotActive and hide the footer buttons, then
 * restore them at their end.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MyLib;

public class Stg8 : StgBase
{
    //ステージ固有ローカル変数===========================================================================

    string strSkipNum = null;
    /// <summary>
    /// bScTobira09Open and bScTobira11Open are declared here and are not read or written anywhere
    /// in this class.
    /// </summary>
    bool bScTobira09Open = false;
    bool bScTobira11Open = false;
    /// <summary>
    /// The three shelf-slot flags guard resetHondana, which returns at once while all three are
    /// true. StartStg sets all three to true, and each case of resetHondana clears only the flag
    /// for its own book.
    /// </summary>
    public bool bHondanaKakunou1 = false;
    public bool bHondanaKakunou2 = false;
    public bool bHondanaKakunou3 = false;
    bool bScHondanaComp = false;
    /// <summary>
    /// Holds the current effect prefab created through setBottomObj in scTetuzankou. It is
    /// destroyed and nulled before the same field is reused for the Flash object.
    /// </summary>
    GameObject goEffect = null;
    bool b102KyousituTalk = false;
    bool bGarekiTalk = false;
    bool bTenbinMove = false;
    /// <summary>
    /// Becomes true on the fifth mirror tap. From then on, rebuilding background 8 and closing its
    /// zoom both hide "kagami", and the kagami zoom opens on its back view.
    /// </summary>
    bool bKagamiUraView = false;
    /// <summary>
    /// Counts taps inside the mirror zoom. closeBgZoomOpt resets it to 0 on background 8 until the
    /// mirror has turned, so all five taps must land within one visit to the zoom.
    /// </summary>
    int iKagamiTapCounter = 0;
    /// <summary>
    /// Set when item23 is used on "ita". It gates bg2ita and bg06tobira, and on rebuild background
    /// 6 hides ita1, ita2 and the itacol collider.
    /// </summary>
    bool bItaTalk = false;
    /// <summary>
    /// Set once by bg2ita. Background 2 then keeps ita2 hidden and shows "puraiya" until bItem24Get
    /// is true.
    /// </summary>
    bool bBg2ItaHgasu = false;
    /// <summary>
    /// Makes destroyZmItemOpt play talk 32 only once, the first time a zoom item closes on
    /// background 2 after item24 has been obtained.
    /// </summary>
    bool bPuraiyaGetTalk = false;
    /// <summary>
    /// bTakeTukaebou and bTakeKusari record removed scene objects, so setObjOpteBg6 keeps them
    /// hidden when background 6 is built again. bg06tobira also needs bTakeTukaebou to open the
    /// door.
    /// </summary>
    bool bTakeTukaebou = false;
    bool bTakeKusari = false;
    /// <summary>
    /// Set by cancelEnding. It hides the background 6 "tobira" and, while bKirisimaTalk is false,
    /// makes background 10 stand character "4".
    /// </summary>
    bool bEndingQuestion = false;
    /// <summary>
    /// Set at the end of talk 52 or by skip case 50, so that rebuilding background 5 shows
    /// "anasakuhikkurikaeru".
    /// </summary>
    bool bAnasakuDown = false;
    /// <summary>
    /// Set when the lottery fires on the drain lid. It is one of three conditions for showing
    /// seitotetyou7 in the same tap.
    /// </summary>
    bool bKamadoumaTobiTwo = false;

    /// <summary>
    /// Lists the bookshelf slots in order: index 0, 1 and 2 choose a book's position in setHondana.
    /// resetHondana overwrites a taken book's entry with "0", which setHondana then skips, so the
    /// list keeps three entries and the other books keep their slots.
    /// </summary>
    public List<string> hondanaListItem = new List<string>() { "item17", "item15", "item18" };

    /// <summary>
    /// Receives each book that setHondana spawns through setBottomObj's ref parameter; the same
    /// field is reassigned on every loop pass.
    /// </summary>
    GameObject goHondanaBook = null;

    //初期化用メソッド群==========================================================================

    #region 初期化 
    protected override void AwakeStg()
    {

    }

    /// <summary>
    /// iNowBg is set first because setObjBaseBg6 and setFooterBtnParamOpt read it: with 6, the
    /// footer buttons bind left to view 5 and right to view 7.
    /// </summary>
    protected override void StartStg()
    {
        //背景表示
        iNowBg = 6;

        //SE絵音設定テスト。ファイル名単位でTrue。
        AudioManager.instance._SetData("bgm", enumSoundType.BGM, false, 1, true);
        // Registers each effect under its file name before anything plays it. Later calls such as
        // _Play("gareki"), _Play("ita") and _StopEffect("stone", 1.0f) refer to these same keys.
        AudioManager.instance._SetData("gareki", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("kuzure", enumSoundType.SE, false, 0.8f, false);
        AudioManager.instance._SetData("number", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("gasa3", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("gasa2", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("gasa1", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("dota", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("chikachika", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("puraiya", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("fumikomi", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("clash", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("stone", enumSoundType.SE, false, 0.5f, true);
        AudioManager.instance._SetData("bar", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("ita", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("chikatobira", enumSoundType.SE, false, 0.5f, false);

        // Reads the saved charm state before any background is built, so later calls to
        // setObjOpteBg11 already see bItem37Get and bScOfudaStart.
        chkSyuukaiItem();
        setCsvData();
        // Header and fog stay hidden while the title shows. scShowTitle turns the fog on at its
        // start and the header back on after the title sprite is hidden.
        GC_GameManager.goHeader.SetActive(false);
        GC_GameManager.goFogs.SetActive(false);
        setObjBaseBg6();
        setObjOpteBg6();
        setFooterBtnParamOpt();
        // Starts the title sequence with a 6 second display of title "07". Talk 1 only begins once
        // that sequence ends, about 8 seconds after start.
        StartCoroutine(scShowTitle(6.0f, "07"));
        bHondanaKakunou1 = true;
        bHondanaKakunou2 = true;
        bHondanaKakunou3 = true;
    }
    #endregion

    //個別背景入れ替え用メソッド
    #region 個別背景入れ替え用メソッド

    #region メインの背景メソッド

    #region 背景1
    protected override void setObjBaseBg1()
    {
        // setBottomObj loads the background prefab into goBg through its ref parameter, and the
        // header title sprite is switched to match the room. Backgrounds 2 to 13 repeat this same
        // pattern with their own numbers.
        setBottomObj("Bg/Bg01", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
    }

    protected override void setObjOpteBg1()
    {
        // Background 1 always starts with the door shown and the doorless variant hidden.
        goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
        goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
    }
    #endregion

    #region 背景2
    protected override void setObjBaseBg2()
    {
        setBottomObj("Bg/Bg02", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
    }

    protected override void setObjOpteBg2()
    {
        // Resets background 2 to its base layout first, so the flag checks below only have to undo
        // parts of it.
        goBg.transform.FindChild("fusagi").gameObject.SetActive(false);
        goBg.transform.FindChild("ita1").gameObject.SetActive(true);
        goBg.transform.FindChild("ita2").gameObject.SetActive(true);
        goBg.transform.FindChild("tonikai").gameObject.SetActive(true);

        // Once bBg2ItaHgasu is set, a revisit hides ita2 again. The pliers reappear only while
        // bItem24Get is false, so they stay gone after pickup.
        if (bBg2ItaHgasu)
        {
            goBg.transform.FindChild("ita2").gameObject.SetActive(false);
            
            if (!bItem24Get)
            {
                goBg.transform.FindChild("puraiya").gameObject.SetActive(true);
            }
        }
    }
    #endregion

    #region 背景3
    protected override void setObjBaseBg3()
    {
        setBottomObj("Bg/Bg03", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
    }

    protected override void setObjOpteBg3()
    {

    }
    #endregion

    #region 背景4
    protected override void setObjBaseBg4()
    {
        setBottomObj("Bg/Bg04", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
    }

    protected override void setObjOpteBg4()
    {
        // Removes BgTobira-tagged objects before hiding this room's book and key. Backgrounds 5, 9
        // and 11 make the same call on build, and ScGoToRoom makes it as well.
        MyMethod.setDestroyTag("BgTobira");
        goBg.transform.FindChild("book1").gameObject.SetActive(false);
        goBg.transform.FindChild("key").gameObject.SetActive(false);
    }
    #endregion

    #region 背景5
    protected override void setObjBaseBg5()
    {
        setBottomObj("Bg/Bg05", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";
    }

    protected override void setObjOpteBg5()
    {
        MyMethod.setDestroyTag("BgTobira");
        goBg.transform.FindChild("torimaki").gameObject.SetActive(true);
        goBg.transform.FindChild("reika").gameObject.SetActive(true);
        goBg.transform.FindChild("suitcase").gameObject.SetActive(false);

        // "anasaku" appears only in the window after the bKirisimaTalk talk and before
        // bAnasakuTalk. Tapping the character (setCharaTap case "5") sets bAnasakuTalk and hides
        // it, so it does not return.
        if (bKirisimaTalk && !bAnasakuTalk)
        {
            goBg.transform.FindChild("anasaku").gameObject.SetActive(true);
        }

        if (bAnasakuDown)
        {
            goBg.transform.FindChild("anasakuhikkurikaeru").gameObject.SetActive(true);
        }
    }
    #endregion

    #region 背景6
    protected override void setObjBaseBg6()
    {
        setBottomObj("Bg/Bg06", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";
    }

    protected override void setObjOpteBg6()
    {
        // Each flag undoes one base child on background 6, so objects removed earlier stay removed
        // when the room is rebuilt.
        if (bItaTalk)
        {
            goBg.transform.FindChild("ita1").gameObject.SetActive(false);
            goBg.transform.FindChild("ita2").gameObject.SetActive(false);
            goBg.transform.FindChild("itacol").gameObject.SetActive(false);
        }

        if (bTakeKusari)
        {
            goBg.transform.FindChild("kusari").gameObject.SetActive(false);
        }

        if (bTakeTukaebou)
        {
            goBg.transform.FindChild("tukaebou").gameObject.SetActive(false);
        }

        if (bEndingQuestion)
        {
            goBg.transform.FindChild("tobira").gameObject.SetActive(false);
        }
    }
    #endregion

    #region 背景7
    protected override void setObjBaseBg7()
    {
        setBottomObj("Bg/Bg07", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
    }

    protected override void setObjOpteBg7()
    {
    }
    #endregion

    #region 背景8
    protected override void setObjBaseBg8()
    {
        setBottomObj("Bg/Bg08", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot08";
    }

    protected override void setObjOpteBg8()
    {
        goBg.transform.FindChild("toikkai").gameObject.SetActive(true);
        goBg.transform.FindChild("gareki2").gameObject.SetActive(true);

        if (bKagamiUraView)
        {
            goBg.transform.FindChild("kagami").gameObject.SetActive(false);
        }
    }
    #endregion

    #region 背景9
    protected override void setObjBaseBg9()
    {
        setBottomObj("Bg/Bg09", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot09";
    }

    protected override void setObjOpteBg9()
    {
        MyMethod.setDestroyTag("BgTobira");
    }
    #endregion

    #region 背景10
    protected override void setObjBaseBg10()
    {
        setBottomObj("Bg/Bg10", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot10";
    }

    protected override void setObjOpteBg10()
    {
        // bDaiyaruLockOpen is set by scDaiyaruLockOpen, so once the dial is solved the door is
        // drawn open and its collider stays off on every later visit.
        if (bDaiyaruLockOpen)
        {
            goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
            goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
        }

        // After the ending has been cancelled, character "4" stands here until setCharaTap case
        // "4" sets bKirisimaTalk.
        if (bEndingQuestion && !bKirisimaTalk)
        {
            setStandChara("4");
        }
    }
    #endregion

    #region 背景11
    protected override void setObjBaseBg11()
    {
        setBottomObj("Bg/Bg11", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot11";
    }
    protected override void setObjOpteBg11()
    {
        MyMethod.setDestroyTag("BgTobira");
        // Background 11 always starts with both number locks and the dial collider hidden; the
        // charm checks below then decide harigami, kagami and ofuda.
        goBg.transform.FindChild("numberrock3").gameObject.SetActive(false);
        goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);
        goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);

        //ステージ開始と御札の位置判定
        if (bScOfudaStart && bItem37Get)
        {
            //終了後
            goBg.transform.FindChild("harigami").gameObject.SetActive(false);
        }
        else if (bScOfudaStart)
        {
            //終了後かつ御札を取られている場合
            goBg.transform.FindChild("harigami").gameObject.SetActive(false);
            // In this branch bScOfudaStart is true and bItem37Get is false, the same state
            // scOfudaGet leaves behind, so the mirror is shown. If bScOfudaStart is false and
            // bItem37Get is true, none of the three branches runs and the base layout stays.
            goBg.transform.FindChild("kagami").gameObject.SetActive(true);
        }
        else if (!bScOfudaStart && !bItem37Get)
        {
            //御札移動前
            goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
        }

    }
    #endregion

    #region 背景12
    protected override void setObjBaseBg12()
    {
        setBottomObj("Bg/Bg12", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot12";
    }

    protected override void setObjOpteBg12()
    {

    }
    #endregion

    #region 背景13
    protected override void setObjBaseBg13()
    {
        setBottomObj("Bg/Bg13", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot13";
    }

    protected override void setObjOpteBg13()
    {
        //蒲の字実行時判定
        if (setLotteryGimmik(5))
        {
            // Whenever setLotteryGimmik(5) returns true on a build of background 13, "kamadouma"
            // is shown.
            goBg.transform.FindChild("kamadouma").gameObject.SetActive(true);
            return;
        }
    }
    #endregion

    #region 背景18
    protected override void setObjBaseBg18()
    {
        // Background 18 loads only its prefab and does not change goBgTitle, so whatever title
        // state was already set remains.
        setBottomObj("Bg/Bg18", ref goBg);
    }

    protected override void setObjOpteBg18()
    {
    
    }
    #endregion

    #endregion

    #region 背景選択メソッド
    /// <summary>
    /// Binds the footer arrows for the current view as two separate rings, 1 to 7 and 8 to 13. Each
    /// ring wraps at its ends: at 7 the right arrow goes to 1, at 13 it goes to 8, and at 8 the
    /// left arrow goes to 13. Any other iNowBg, such as 18, matches no case and leaves the previous
    /// bindings in place.
    /// </summary>
    protected override void setFooterBtnParamOpt()
    {
        switch (iNowBg)
        {
            case 1:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "7" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "2" }, false);
                break;

            case 2:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "1" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "3" }, false);
                break;

            case 3:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "2" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "4" }, false);
                break;

            case 4:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "3" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "5" }, false);
                break;

            case 5:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "4" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "6" }, false);
                break;

            case 6:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "5" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "7" }, false);
                break;

            case 7:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "6" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "1" }, false);
                break;

            case 8:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "13" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "9" }, false);
                break;

            case 9:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "8" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "10" }, false);
                break;

            case 10:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "9" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "11" }, false);
                break;

            case 11:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "10" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "12" }, false);
                break;

            case 12:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "11" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "13" }, false);
                break;

            case 13:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "12" }, false);
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyLib.MyDT.EnumBtnTarget.SceneManager, new string[] { "8" }, false);
                break;
        }

    }
    #endregion 
    #endregion

    //タップメソッド===========================================================================

    #region  タップメソッド
    /// <summary>
    /// クリックメソッド
    /// </summary>
    /// <param name="strArrArg"></param>

    protected override void setBgCollider(string[] strArrArg)
    {
        //御鎮め時はスキップ
        if (bOdokasiEvent)
        {
            // While bOdokasiEvent is true every background tap is ignored;
            // scObakeReturnNonSelfYoyaku clears it.
            return;
        }

        // A standing full-body character is dismissed by any tap outside background 10, as long as
        // bCharaStandBg is set.
        if ((GC_GameManager.goFullBody.activeSelf && iNowBg != 10) && bCharaStandBg)
        {
            GC_GameManager.goFullBody.SetActive(false);
        }

        // Dispatches on the tapped collider's name. Cases ending in return skip
        // chkSyuukaiKeyActive at the bottom, while cases ending in break run it.
        switch (strArrArg[0])
        {
            //コモン===========================================================================
            #region コモン

            case "mado":
                ctrlTalk(54, true, false);       
                break;

            case "bg01tobira":
                // The coroutine is started by name with the collider name as its argument, so the
                // door child with that same name is the one that shakes.
                StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
 
                break;

            case "bg05tobira":
                StartCoroutine("scTobiraAkanaiTalkBg5", strArrArg[0]);

                break;
            #endregion

            //zm_01===========================================================================
            #region zm_01

            case "getabako":
                // Opening the shoe-box zoom shows the ofuda; openFuta case "5" then hides or
                // reshows it as the lid sprite is toggled.
                setBgZm(strArrArg[0]);
                goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
                goZmBg.transform.FindChild("ofuda").gameObject.SetActive(true);
                break;
            #endregion 

            //zm_02===========================================================================
            #region zm_02

            case "kositu":
                setBgZm(strArrArg[0]);
                goZmBg.transform.FindChild("kositufuda").gameObject.SetActive(false);
                break;
            #endregion 

            //zm_03===========================================================================
            #region zm_03

            case "senmendai":
                setBgZm(strArrArg[0]);
                // When the sink zoom opens, the tap is set to its second sprite and the water and
                // key children are hidden. If setLotteryGimmik(5) returns true, startHand runs and
                // the return skips chkSyuukaiKeyActive.
                goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
                goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
                goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
                goZmBg.transform.FindChild("key").gameObject.SetActive(false);

                if (setLotteryGimmik(5))
                {
                    startHand();
                    return;
                }
                else
                {
                    break;
                }

            case "tukue":
                setBgZm(strArrArg[0]);
                break;

            case "tukue203":
                setBgZm(strArrArg[0]);
                break;

            case "kokuban":
                setBgZm(strArrArg[0]);
                // Blanks the chalk-box sprite and hides the key inside its open child, using
                // goTmp2 as a scratch reference.
                goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
                goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
                goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
                goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);

                break;

            case "tyoukuafureru":
                // Acts as a toggle: if the open child is showing, it is closed with a sound and
                // the method returns. Otherwise ScTyoukuireOpen opens it and blocks input for 0.5
                // seconds.
                if (goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf)
                {
                    AudioManager.instance._Play("gasa3");
                    goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
     
                    return;
                }

                StartCoroutine("ScTyoukuireOpen");

                break;

            case "hikidasi1":
                // Flips the drawer sprite between its two names. book2 reads the same sprite and
                // gives item17 only while it is not "bg04_hikidashi1_2". goTmp is left pointing at
                // this drawer.
                goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
                AudioManager.instance._Play("open");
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
                // Toggles hikidasi2's visibility. Opening it also runs setDestroyTag("Item").
                if (!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf)
                {
                    goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);

                    MyMethod.setDestroyTag("Item");
                }
                else
                {
                    if (goBg.transform.FindChild("hikidasi2").gameObject)
                    {
                        goBg.transform.FindChild("hikidasi2").gameObject.SetActive(false);
                    }
                }
                break;

            case "book2":
                if (goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
                {
                    return;
                }
                ctrlGetItem(new string[] { "item17" });
                
                break;

            case "ofuda":
                // With the tool on, the first tap starts scOfudaGet and sets bScOfudaStart right
                // away, so any further tap during the 4 second animation takes the empty second
                // branch. With the tool off, talk 32 plays instead.
                if (bSyuukaiToolOn && !bScOfudaStart)
                {
                    StartCoroutine("scOfudaGet");
                    bScOfudaStart = true;
                    return;
                }
                else if (bSyuukaiToolOn)
                {
                    return;
                }
                ctrlTalk(32, true, false);
                break;

            #endregion 

            //zm_05===========================================================================
            #region zm_05

            case "jyaguti":
                ctrlTalk(14, true, false);
                break;

            case "fusagi":
                ctrlTalk(10, true, false);
                break;

            case "ita":
                // Needs item23 owned, currently selected, and not used here before. strSkipNum
                // "17" lets a skip hide both board pieces. Disabling itacol stops the board from
                // being tapped again while the talk runs.
                if (bItem23Get && !bItaTalk && strItemNameForUse == "item23")
                {
                    ctrlTalk(17, true, true);
                    strSkipNum = "17";
                    bItaTalk = true;
                    strItemNameForUse = string.Empty;
                    goBg.transform.FindChild("itacol").gameObject.GetComponent<BoxCollider>().enabled = false;
                    return;
                }
                else
                {
                    ctrlTalk(12, true, false);
                }
                break;

            case "book1":
                ctrlTalk(13, true, false);
                break;

            case "benki":
                ctrlTalk(16, true, false);
                break;

            case "gomibako":
                // If setLotteryGimmik(5) returns true the trash can starts startKamadouma;
                // otherwise it plays talk 17 without a skip.
                if (setLotteryGimmik(5))
                {
                    startKamadouma();
                    return;
                }
                else
                {
                    ctrlTalk(17, true, false);
                    break;
                }

            case "rakugaki":
                ctrlTalk(33, true, false);
                break;
            #endregion 

            //zm_06===========================================================================
            #region zm_06
            case "tukue_futa":
                AudioManager.instance._Play("tukue");
                // Swaps the desk top between its two sprites on each tap.
                if (goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1")
                {
                    goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
                }
                else
                {
                    goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
                }

                break;
            #endregion 

            //zm_07===========================================================================
            #region zm_07
            case "hondanazoom":
                ctrlTalk(6, true, false);
                break;

            case "hondana":
                // The zoom must exist first, because setHondana then places a book object for each
                // slot of hondanaListItem that is still filled.
                setBgZm(strArrArg[0]);
                setHondana();

                break;
            #endregion 

            //zm_11===========================================================================
            #region zm_11
            case "todana":
                setBgZm(strArrArg[0]);
                goZmBg.transform.FindChild("driver").gameObject.SetActive(false);
                goZmBg.transform.FindChild("book").gameObject.SetActive(false);
                break;

            case "todanadoor":
                StartCoroutine("scTodanaOpen");
                break;

            case "daiyaru":
                // While a character is standing the dial tap does nothing; otherwise talk 78 plays
                // and the dial zoom opens.
                if (bCharaStandBg)
                {
                    return;
                }
                ctrlTalk(78, true, false);
                setBgZm(strArrArg[0]);
                break;

            case "daiyarutosyo":
                //脱出条件達成時は動かない
                if (bAnasakuTalk && bReikaTalk && bKirisimaTalk && bAnasakuTalk)
                {
                    setBgZm(strArrArg[0]);
                    return;
                }
                ctrlTalk(147, true, true);
                break;

            case "nagasidai":
                setBgZm(strArrArg[0]);
                goZmBg.transform.FindChild("musisigai").gameObject.SetActive(false);
                break;

            case "haisuikoufuta":
                // A non-empty lid sprite is the untouched state. The first tap blanks it, plays
                // the sound and returns; a later tap sees the empty sprite and falls through to
                // break.
                if (goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName != string.Empty)
                {
                    goZmBg.transform.FindChild("haisuikoufuta").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
                    AudioManager.instance._Play("gasa2");
                    
                    //蒲の字くんトビイベントは起動後一回
                    if (setLotteryGimmik(5))
                    {
                        startKamadoumaTobi();
                        bKamadoumaTobiTwo = true;
                        
                    }

                    //単独演出のみ周回2以降でも起動
                    if (PlayerPrefs.GetString("NormalEndClear") == "1" && PlayerPrefs.GetString("ProfileKaihou").Substring(2, 1) == "0" && bKamadoumaTobiTwo)
                    {
                        goZmBg.transform.FindChild("seitotetyou7").gameObject.SetActive(true);
                        goZmBg.transform.FindChild("seitotetyou7").gameObject.GetComponent<UISprite>().depth = 13;
                    }
                    return;
                }
                break;
            #endregion 

            //zm_12===========================================================================
            #region zm_12

            case "kagami":
                // After the mirror has turned, the front view is hidden and the back view is shown
                // only while bItem23Get is false, so the item is not offered twice.
                setBgZm(strArrArg[0]);
                if (bKagamiUraView)
                {
                    goZmBg.transform.FindChild("kagamizoom").gameObject.SetActive(false);
                    
                    if (bItem23Get)
                    {
                        goZmBg.transform.FindChild("kagamizoombackbal").gameObject.SetActive(false);
                    }
                    else
                    {
                        goZmBg.transform.FindChild("kagamizoombackbal").gameObject.SetActive(true);
                    }
                    
                }
                break;

            case "kagamitap":
                // Every tap plays the shake tween. On the fifth tap of a zoom visit the mirror
                // turns and talk 8 plays; taps one to four, and all taps after it has turned, only
                // play "gasa2". For example, closing after three taps resets the counter to 0, so
                // five new taps are needed.
                MyMethod.setTweenPTag("kagami");
                iKagamiTapCounter++;
                if (iKagamiTapCounter == 5 && !bKagamiUraView)
                {
                    AudioManager.instance._Play("ita");
                    goZmBg.transform.FindChild("kagamizoom").gameObject.SetActive(false);
                    goZmBg.transform.FindChild("kagamizoombackbal").gameObject.SetActive(true);
                    ctrlTalk(8, true, true);
                    bKagamiUraView = true;
                }
                else
                {
                    AudioManager.instance._Play("gasa2");
                }
                break;

            case "todanabook":
                ctrlGetItem(new string[] { "item18" });
                break;
            #endregion 

            //zm_13===========================================================================
            #region zm_13

            case "tenbin":
                ctrlTalk(26, true, false);
                break;

            case "garasu":
                ctrlTalk(25, true, false);
                break;

            case "kabe":
                ctrlTalk(11, true, false);
                break;
            #endregion 

            //zm_203==========================================================================
            #region zm_203

            case "jyagutibg12":
                ctrlTalk(15, true, false);
                break;

            case "bookSecond":
                ctrlGetItem(new string[] { "item15" });
                // After item15 is granted, its book object in the zoom is destroyed, so returning
                // to the zoom cannot grant it twice.
                Destroy(goZmBg.transform.FindChild("book2_203").gameObject);
                break;

            case "tosyocard":
                ctrlGetItem(new string[] { "item16" });
                // The library card works the same way: item16 is granted, then the tapped object
                // itself is destroyed.
                Destroy(goZmBg.transform.FindChild("tosyocard").gameObject);
                break;

            case "harigami":
                ctrlTalk(21, true, true);
                break;

            case "yaburetaofuda":

                break;

            case "bg08gareki":
                ctrlTalk(82, true, true);
                break;

            case "reika":
                ctrlTalk(7, true, true);
                break;

            case "bg2ita":
                // Once the board is off, further taps return early. Removing it needs item23
                // selected and bItaTalk already true. strSkipNum "29" lets a skip consume item23
                // the way the talk would.
                if (bBg2ItaHgasu)
                {
                    return;
                }
                if (strItemNameForUse == "item23" && bItaTalk && !bBg2ItaHgasu)
                {
                    AudioManager.instance._Play("ita");
                    goBg.transform.FindChild("ita2").gameObject.SetActive(false);
                    bBg2ItaHgasu = true;
                    ctrlTalk(29, true, true);
                    strSkipNum = "29";
                    goBg.transform.FindChild("puraiya").gameObject.SetActive(true);
                    return;
               }
                else
                {
                    ctrlTalk(28, true, true);
                }
                break;

            case "kusari":
                // Breaking the chain needs item24 selected. Talk 38 ends in setEndTalkOption case
                // "38", which clears the item selection.
                if (strItemNameForUse == "item24" && !bTakeKusari)
                {
                    AudioManager.instance._Play("puraiya");
                    goBg.transform.FindChild("kusari").gameObject.SetActive(false);
                    ctrlTalk(38, true, true);
                    bTakeKusari = true;
                    return;
                }
                else
                {
                    ctrlTalk(26, true, true);
                }
                break;

            case "bg06tobira":
                // With bItaTalk but no bar, talk 25 explains the door. With both, the door is
                // hidden and talk 39 plays, and its end shows the door still through setBg6Tobira.
                // Without bItaTalk no talk plays and the tap falls through to break.
                if (bItaTalk && !bTakeTukaebou)
                {
                    ctrlTalk(25, true, true);
                    return;
                }
                else if (bItaTalk && bTakeTukaebou)
                {
                    AudioManager.instance._Play("chikatobira");
                    goBg.transform.FindChild("tobira").gameObject.SetActive(false);
                    ctrlTalk(39, true, true);
                    return;
                }
                break;

            case "tukaebou":
                // Taking the bar hides it and sets bTakeTukaebou, which both the door tap and the
                // background 6 rebuild read.
                AudioManager.instance._Play("gasa1");
                goBg.transform.FindChild("tukaebou").gameObject.SetActive(false);
                bTakeTukaebou = true;

                break;
            #endregion 
        }
        // Runs after every case that ends with break, including a name that matches no case.
        chkSyuukaiKeyActive();
    }
    #endregion

    //御札入手
    #region  御札入手メソッド

    private IEnumerator scOfudaGet()
    {
        // Timeline: at 0 s the ofuda starts its position tween, at 3 s it starts fading, and at 4
        // s the tween stops and ctrlSyuukaiTool runs. The scene is then left in the bScOfudaStart
        // layout that setObjOpteBg11 rebuilds: ofuda and harigami hidden, kagami shown. Input and
        // footer are blocked for the whole run.
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = true;
        AudioManager.instance._Play("kotodama");
        yield return new WaitForSeconds(3.0f);
        goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = false;
        ctrlSyuukaiTool();
        goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
        goBg.transform.FindChild("harigami").gameObject.SetActive(false);
        goBg.transform.FindChild("kagami").gameObject.SetActive(true);
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
    }
    #endregion

    //戸棚開ける
    #region  戸棚開けるメソッド
    private IEnumerator scTodanaOpen()
    {
        AudioManager.instance._Play("open");
        GC_GameManager.goAllNotActive.SetActive(true);

        //御首当選時
        if (setLotteryGimmik(5))
        {
            // The lottery is drawn before the tween starts, and the activeSelf check below reads
            // its result back from the object.
            goZmBg.transform.FindChild("namakubi").gameObject.SetActive(true);
        }
        // Configures the cupboard door's tween to slide to x = -529.27 once over 2 seconds. The 2
        // second wait below matches that duration.
        goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().duration = 2;
        goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().to.x = -529.27f;
        goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().style = UITweener.Style.Once;
        goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = true;
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);

        if (goZmBg.transform.FindChild("namakubi").gameObject.activeSelf)
        {
            // On a lottery hit, the scare starts 1.5 s into the slide and this coroutine stops
            // early, leaving the tween running. scStartOdokasiNamakubi disables the tween 0.2 s
            // later.
            yield return new WaitForSeconds(1.5f);
            StartCoroutine("scStartOdokasiNamakubi");
            goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
            GC_GameManager.goAllNotActive.SetActive(false);
            yield break;
        }
        // Without the scare, waiting the full tween duration before turning it and the door
        // collider off keeps the door from being opened a second time.
        yield return new WaitForSeconds(2f);
        goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        goZmBg.transform.FindChild("todanazoom").gameObject.GetComponent<BoxCollider>().enabled = false;
    }
    #endregion

    #region 個別アイテム使用発動メソッド群
    //個別アイテム使用発動メソッド
    protected override void setItemTalkCommon(string strItemName)
    {

        // While an item is selected in the item zoom, this method does nothing, including the tap
        // and cross changes below.
        if (GC_GameManager.bZmItemSelect)
        {
            return;
        }

        switch (strItemName)
        {

            case "item23":   //べとべと
                ctrlTalk(10, false, true);

                break;

            case "item24":   //ツカエ棒
                ctrlTalk(31, false, true);

                break;

            case "item38":   //穏便に済ますかどうか
                // item38 picks talk 29 when every hidden item has been collected and talk 28
                // otherwise.
                if (bKakusiItemAllComp)
                {
                    ctrlTalk(29, false, false);                    
                }
                else if (!bKakusiItemAllComp)
                {
                    ctrlTalk(28, false, false);
                }

                break;
        }
        // For any item name, including ones with no case, the tap layer is hidden and the close
        // cross of the item zoom is shown.
        GC_GameManager.goTap.SetActive(false);
        GC_GameManager.goZmItemBgBatu.SetActive(true);
    }

    protected override void setEndTalkOption(string[] strArrArg)
    {
        // Runs follow-ups once a numbered talk finishes; the string key selects the action and
        // unknown numbers do nothing.
        switch (strArrArg[0].ToString())
        {

            // Calls the base scObakeReturn with goObake and 2.
            case "1":
                //タカの子イベント
                StartCoroutine(scObakeReturn(goObake, 2));

                break;

            case "3":
                StartCoroutine("scObakeReturnNonSelf");

                break;

            case "19":
                chkOffSelectItemHide();
                GC_GameManager.bItemSelect = false;
                break;

            case "30":
                //アイテム使用後消去
                destroyZmItem();
                // Consumes item23 in four steps: remove the zoom item, drop it from listItem,
                // destroy the icons, then rebuild the item box so it reflects the shorter list.
                // Skip case "29" repeats the same steps.
                listItem.Remove("item23");
                MyMethod.setDestroyTag("ItemIcon");
                setFirstItemBox();
                break;

            case "38":
                chkOffSelectItemHide();
                GC_GameManager.bItemSelect = false;
                break;

            case "39":
                // Talk 39 is the door-opening talk from bg06tobira. Its end shows the door still
                // and hides the footer until cancelEnding restores it.
                setBg6Tobira();
                break;

            case "43":
                // Ending talk 43 clears bCharaStandBg, which turns off the stand-character guards
                // in setBgCollider, daiyaru and startYoyaku.
                bCharaStandBg = false;
                break;

            case "48":
                StartCoroutine("scTetuzankou");
                break;

            case "52":
                // The end of talk 52 and skip case "50" both show the fallen character and set
                // bAnasakuDown, so a later rebuild of background 5 shows it too.
                goBg.transform.FindChild("anasakuhikkurikaeru").gameObject.SetActive(true);
                bAnasakuDown = true;
                break;

            case "58":
                // The three talks of the peephole chain each hide the footer before their
                // sequence: end of 58 starts scYoyakuOdokasi, end of 60 starts scOdokasi, and end
                // of 61 starts scObakeReturnNonSelfYoyaku.
                GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
                StartCoroutine("scYoyakuOdokasi");
                break;

            case "60":
                GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
                StartCoroutine("scOdokasi");
                break;

            case "61":
                GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
                StartCoroutine("scObakeReturnNonSelfYoyaku");
                break;
        }
    }
    #endregion 

    #region 個別演出メソッド群
    /// <summary>
    /// Timeline: at 0 s the effect prefab appears, at 1.2 s its four parts are hidden, and at 2.0 s
    /// the effect is replaced by a flash with vibration, the looping "stone" sound and the first
    /// still. At 3.0 s the still is swapped and input returns with talk 50. Talk 51 and skip case
    /// "50" later stop "stone" and remove the still.
    /// </summary>
    private IEnumerator scTetuzankou()
    {
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goHeaderOff.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        setBottomObj("Common/tetuzankou_anasaku", ref goEffect);
        AudioManager.instance._Play("fumikomi");
        yield return new WaitForSeconds(1.2f);
        goEffect.transform.FindChild("tetuzankou").gameObject.SetActive(false);
        goEffect.transform.FindChild("tetuzankoutika").gameObject.SetActive(false);
        goEffect.transform.FindChild("tetuzankouback").gameObject.SetActive(false);
        goEffect.transform.FindChild("tetuzankouasi").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.8f);
        Destroy(goEffect);
        goEffect = null;
        startVibe(0.02f, 0.5f);
        setBottomObj("Common/Flash", ref goEffect);
        AudioManager.instance._Play("stone");
        setBottomObj("still/event_kirisimahantenstangun", ref goStillEvent);
        yield return new WaitForSeconds(1.0f);
        Destroy(goStillEvent);
        goStillEvent = null;
        setBottomObj("still/event_anasakudown", ref goStillEvent);
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(50, true, true);
        strSkipNum = "50";
    }

    private IEnumerator scGarekiSound()
    {
        // Unlike the other sequences this one sets goAllNotActive to false, then waits 3 seconds
        // of rubble sound and shaking before talk 81.
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        AudioManager.instance._Play("gareki");
        startVibe(0.02f, 0.5f);
        yield return new WaitForSeconds(3.0f);
        ctrlTalk(81, true, true);
    }

    /// <summary>
    /// A non-empty strBgNum plays the white fade and, 1.5 s in, switches to "Bg" plus that number;
    /// for example "08" loads "Bg08". An empty strBgNum skips the fade and destroys goBg instead,
    /// but if goBg is already null the else branch runs and calls setBg("Bg"). The talk starts 3.5
    /// s after the call.
    /// </summary>
    private IEnumerator scStartWhiteFadeTalk(int iTalkNum, string strBgNum)
    {
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        if (strBgNum != string.Empty)
        {
            setBottomObj("Common/WhiteFadeInOut");
        }
        yield return new WaitForSeconds(1.5f);

        if (strBgNum == string.Empty && goBg != null)
        {
            Destroy(goBg);
            goBg = null;
        }
        else
        {
            setBg("Bg" + strBgNum);
        }
        yield return new WaitForSeconds(2.0f);
        ctrlTalk(iTalkNum, true, true);
    }

    /// <summary>
    /// A black fade with two "view" sounds 0.5 s apart. At 1.5 s the view moves to 8 and the still
    /// is removed, and talk 22 starts at 2.5 s with its skip key set.
    /// </summary>
    private IEnumerator scGoToNikaiEvent()
    {
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        setBottomObj("Common/BlackFadeInOut");
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("view");
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("view");
        yield return new WaitForSeconds(0.5f);
        autoMoveView(new string[] { "8" });
        Destroy(goStill);
        goStill = null;
        yield return new WaitForSeconds(1.0f);
        ctrlTalk(22, true, true);
        strSkipNum = "22";
    }

    /// <summary>
    /// After a button sound and a 2.5 s fade, the chosen ending name is stored on AppManager before
    /// moving to the scene named "Load".
    /// </summary>
    private IEnumerator scGoToEnding(string strGoToEndingName)
    {
        AudioManager.instance._Play("button");
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        GC_GameManager.goFade.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        AppManager.instance.strLoadScene = strGoToEndingName;
        AppManager.instance.setMoveScene("Load");
    }

    protected override void destroyZmItemOpt()
    {
        // The pliers remark is played the first time a zoom item is closed on background 2 after
        // item24 was obtained; bPuraiyaGetTalk keeps it from repeating.
        if (iNowBg == 2 && bItem24Get && !bPuraiyaGetTalk)
        {
            ctrlTalk(32, true, true);
            bPuraiyaGetTalk = true;
        }

        // A pending hidden-item notice shows the all-complete panel for 8 seconds when
        // bKakusiItemAllComp is true, otherwise the normal panel for 4 seconds. Either way the
        // pending flag is cleared so the panel shows once.
        if (bKakusiItemGetCtrlFlg)
        {
            if (!bKakusiItemAllComp)
            {
                StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel", 4.0f));
                bKakusiItemGetCtrlFlg = false;
            }
            else if (bKakusiItemAllComp)
            {
                StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel", 8.0f));
                bKakusiItemGetCtrlFlg = false;
            }
        }

        if (bProfileItemGetCtrlFlg)
        {
            StartCoroutine(scKakusiItemGetPanel("Common/ProfileItemGetPanel7", 4.0f));
            bProfileItemGetCtrlFlg = false;
        }
    }

    /// <summary>
    /// Blocks input for fInterVal seconds while the panel is shown. The footer comes back
    /// afterwards only if no zoom background is open, since a zoom keeps the footer hidden.
    /// </summary>
    private IEnumerator scKakusiItemGetPanel(string strPanelPath, float fInterVal)
    {
        AudioManager.instance._Play("kaifuku");
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(true);
        setMiddleObj(strPanelPath);
        yield return new WaitForSeconds(fInterVal);
        GC_GameManager.goAllNotActive.SetActive(false);
        if (!GC_GameManager.bZmBgSelect)
        {
            GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
        }
    }

    /// <summary>
    /// Timeline for StartStg's call (6.0, "07"): fog on at once; at 2 s the fade object is removed
    /// and sprite "stagetitle07" is shown; at 8 s the title hides, header and input return, and the
    /// BGM and talk 1 start with skip key "1".
    /// </summary>
    protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
    {
        GC_GameManager.goFogs.SetActive(true);
        yield return new WaitForSeconds(2.0f);
        Destroy(goFadeInOut);
        goFadeInOut = null;
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle" + strStgTitleNum;
        yield return new WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.goHeader.SetActive(true);

        // When AppManager.bkakinNoAd is true, the first ad button is hidden and the second one is
        // shown.
        if (AppManager.instance.bkakinNoAd)
        {
            GC_GameManager.goAdButton.SetActive(false);
            GC_GameManager.goAdButton2.SetActive(true);
        }
        AudioManager.instance._Play("bgm");
        ctrlTalk(1, true, true);
        strSkipNum = "1";
    }

    private IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
    {
        // The named door shakes for 1 second under an input block with the footer hidden, then
        // talk 18 plays without skip.
        AudioManager.instance._Play("akanai");
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(18, true, false);
    }

    private IEnumerator scTobiraAkanai(string strTargetTobira)
    {
        // Same shake as scTobiraAkanaiTalkTwo but without sound, talk or footer change.
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1.0f);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
    }
    #endregion

    #region キャラタップメソッド
    protected override void setCharaTap(string[] strCharaNum)
    {
        // setStandChara with no argument runs before the switch. Case "5" also hides "anasaku", so
        // its bAnasakuTalk flag and the rebuild rule in setObjOpteBg5 agree.
        setStandChara();

        switch (strCharaNum[0])
        {
            case "5":
                ctrlTalk(44, true, true);
                bAnasakuTalk = true;
                strSkipNum = "44";
                goBg.transform.FindChild("anasaku").gameObject.SetActive(false);
                break;

            case "4":
                ctrlTalk(43, true, true);
                strSkipNum = "43";
                bKirisimaTalk = true;
                break;
        }
        // The ad button is shown again after every character tap, whichever number was tapped.
        ctrlAdButtonShow(true);
    }
    #endregion

    #region 蓋開閉メソッド
    protected override void openFuta(string[] strArrArgs)
    {
        // Each lid is the zoom child "futa" plus the tapped number, and it toggles between an
        // empty sprite and "bg01_zoom_getabako_futa" plus the number. For example "5" switches
        // "futa5" between "" and "bg01_zoom_getabako_futa5". Only lid 5 also hides the ofuda when
        // its sprite is blanked and shows it when the sprite returns.
        switch (strArrArgs[0])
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
                    goZmBg.transform.FindChild("futa" + strArrArgs[0].ToString()).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0].ToString();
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
                // Only the default branch calls tmpNull after toggling.
                tmpNull();
                break;
        }
    }
    #endregion

    #region 移動メソッド
    protected void setGoToRoom()
    {
        StartCoroutine("ScGoToRoom");
    }

    /// <summary>
    /// Timeline: a black fade, then at 1.5 s the BgTobira objects and "inroom" are removed, and on
    /// background 11 "numberrock1" too. At 2.5 s background 5 starts talk 127 and sets bGoToRoom,
    /// while background 11 restores the footer and sets bDaiyaruLockOpenTosyo. On any other
    /// background the footer is not re-enabled here.
    /// </summary>
    private IEnumerator ScGoToRoom()
    {
        AudioManager.instance._Play("view");
        setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
        yield return new WaitForSeconds(1.5f);
        MyMethod.setDestroyTag("BgTobira");
        goBg.transform.FindChild("inroom").gameObject.SetActive(false);

        if (iNowBg == 11)
        {
            goBg.transform.FindChild("numberrock1").gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(1.0f);

        if (iNowBg == 5)
        {
            ctrlTalk(127, true, true);
            strSkipNum = "127";
            bGoToRoom = true;
        }
        else if (iNowBg == 11)
        {
            GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
            bDaiyaruLockOpenTosyo = true;
        }
        GC_GameManager.goHeaderOff.SetActive(false);
    }

    protected void setGoToIkkai()
    {
        StartCoroutine("ScGoToIkkai");
    }

    private IEnumerator ScGoToIkkai()
    {
        setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("view");
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("view");
        yield return new WaitForSeconds(0.5f);
        // bFirstShowPlaceBg02 is set before moveView so that it is already true when view 2 is
        // shown.
        bFirstShowPlaceBg02 = true;
        moveView(new string[] { "2" });
        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
    }

    protected void setGoToNikai()
    {
        StartCoroutine("ScGoToNikai");
    }

    private IEnumerator ScGoToNikai()
    {
        // Same 1.5 s fade-and-sound pattern as ScGoToIkkai, moving to view 8 without setting any
        // flag.
        setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("view");
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("view");
        yield return new WaitForSeconds(0.5f);
        moveView(new string[] { "8" });
        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
    }
    #endregion

    #region 会話送り時個別メソッド
    protected override void setNextTalkOpt(string[] strArrArgs)
    {
        // Runs as a talk advances, keyed by talk number, to sync the scene with the dialogue.
        switch (strArrArgs[0].ToString())
        {
            // Talks 18 and 19 each take down one board piece; skip case "17" hides both at once
            // for when these steps are skipped.
            case "18":
                AudioManager.instance._Play("ita");
                goBg.transform.FindChild("ita2").gameObject.SetActive(false);
                break;

            case "19":
                AudioManager.instance._Play("ita");
                goBg.transform.FindChild("ita1").gameObject.SetActive(false);
                break;

            // During talk 30, the selected item23 in the zoom is swapped for its broken form
            // "item23kowareru"; skip case "29" makes the same swap.
            case "30":
                AudioManager.instance._Play("bar");
                GC_ItemManager.setZmItem("item23kowareru");
                break;

            case "51":
                // Fades the looping "stone" sound out over 1 second and removes the still left by
                // scTetuzankou. Skip case "50" does the same with a null check.
                AudioManager.instance._StopEffect("stone", 1.0f);
                Destroy(goStillEvent);
                goStillEvent = null;
                break;

            case "60":
                goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(false);
                break;

            default:
                break;
        }
    }

    protected override void showStandChara()
    {
        // The full-body character is shown again only while bCharaStandBg is set and no zoom
        // background is open.
        if (bCharaStandBg && !GC_GameManager.bZmBgSelect)
        {
            GC_GameManager.goFullBody.SetActive(true);
        }
    }
    #endregion

    #region 個別スキップ用メソッド
    /// <summary>
    /// スキップボタンメソッド
    /// </summary>
    private void ctrlSkip()
    {
        // Finishes a skipped talk. It clears the talking flag and resets all talk state, then
        // applies what the skipped talk's own steps and end option would have done. strSkipNum
        // selects the branch, and each case mirrors its talk: 29 consumes item23 like end case 30,
        // 44 starts scTetuzankou like end case 48, and 50 does the work of talk 51 and end case
        // 52.
        bTalkingFlg = false;
        AudioManager.instance._Play("cancel");
        GC_GameManager.goSkip.SetActive(false);

        resetAllTalk();

        switch (strSkipNum)
        {
            


            case "17":
                goBg.transform.FindChild("ita1").gameObject.SetActive(false);
                goBg.transform.FindChild("ita2").gameObject.SetActive(false);
                chkOffSelectItemHide();
                GC_GameManager.bItemSelect = false;

                break;

            case "29":
                GC_ItemManager.setZmItem("item23kowareru");
                //アイテム使用後消去
                destroyZmItem();
                listItem.Remove("item23");
                MyMethod.setDestroyTag("ItemIcon");
                setFirstItemBox();

                break;

            case "44":
                StartCoroutine("scTetuzankou");
                break;

            case "50":
                if (goStillEvent != null)
                {
                    Destroy(goStillEvent);
                    goStillEvent = null;
                }
                AudioManager.instance._StopEffect("stone", 1.0f);
                goBg.transform.FindChild("anasakuhikkurikaeru").gameObject.SetActive(true);
                bAnasakuDown = true;
                break;

            case "58":
                // Skipping peephole talk 58 resets the frame depth to 40, the value ScStartYoyaku
                // otherwise restores, and jumps straight to the gauge-loss sequence.
                GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
                StartCoroutine("scObakeReturnNonSelfYoyaku");

                break;

            default:
                break;
        }

        //アイテム部屋の時のスキップ
        if (GC_GameManager.bZmItemSelect)
        {
            // In the item zoom the talk layers are left as they are and only the skip key is
            // cleared.
            strSkipNum = string.Empty;
            return;
        }

        //文字をけす
        GC_GameManager.goTyperText.SetActive(false);
        GC_GameManager.goTalkCommon.SetActive(false);
        // Rebinds the footer arrows for iNowBg, since the skipped sequence may have moved the
        // view.
        setFooterBtnParamOpt();

        // After 44 and 58 the footer stays hidden, because the coroutines those cases start hide
        // it and scObakeReturnNonSelfYoyaku shows it again at its own end.
        if (strSkipNum != "44" && strSkipNum != "58")
        {
            GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
        
        }

        GC_GameManager.goMask.SetActive(false);
        GC_GameManager.goHeaderOff.SetActive(false);
        // strSkipNum is cleared only after the footer check above, because that check reads it.
        strSkipNum = string.Empty;
        InitFirstSeconFlg();
        Resources.UnloadUnusedAssets();
    }
    #endregion 

    #region 個別ズーム専用メソッド
    /// <summary>
    /// ズーム画面を閉じる処理の個別メソッド
    /// </summary>
    protected override void closeBgZoomOpt()
    {
        // On background 8 a turned mirror is hidden when the zoom closes. An unturned one has its
        // tap counter reset instead, so partial taps are lost.
        if (iNowBg == 8 && bKagamiUraView)
        {
            goBg.transform.FindChild("kagami").gameObject.SetActive(false);
        }
        else if(iNowBg == 8 && !bKagamiUraView)
        {
            iKagamiTapCounter = 0;
        }

        if (iNowBg == 11)
        {
            // Books spawned by setHondana are destroyed whenever a zoom on background 11 closes,
            // so the next shelf visit spawns them again from hondanaListItem.
            MyMethod.setDestroyTag("hondanabook");
        }

        // Undoes the header cover that the short path of ScStartYoyaku turns on when the peephole
        // zoom on background 10 is closed.
        if (GC_GameManager.goHeaderOff.activeSelf && iNowBg == 10 && bYoyakuTalk)
        {
            GC_GameManager.goHeaderOff.SetActive(false);
        }
        // InitDaiyaruCounter runs on every zoom close, whatever the background.
        InitDaiyaruCounter();
    }
    #endregion

    #region オデコキ予約
    protected override void startYoyaku(string[] strArrArg)
    {
        // The peephole cannot be entered while a character is standing.
        if (bCharaStandBg)
        {
            return;
        }
        StartCoroutine("ScStartYoyaku");
    }

    /// <summary>
    /// Raises the frame to depth 90 during the fade, then loads the peephole zoom into goZmBg at
    /// 1.5 s. If the event has already played (bYoyakuTalk), it shows the end state at once,
    /// restores depth 40 and stops. Otherwise talk 58 starts a second later, and its end option
    /// leads to scYoyakuOdokasi, then scOdokasi, then scObakeReturnNonSelfYoyaku, which sets
    /// bYoyakuTalk.
    /// </summary>
    private IEnumerator ScStartYoyaku()
    {
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        GC_GameManager.goWaku.GetComponent<UISprite>().depth = 90;
        setBottomObj("Common/BlackFadeInOut");
        yield return new WaitForSeconds(1.5f);
        setBottomObj("Bg/yoyakuStg3", ref goZmBg);

        //警報イベント発生済みか判定
        if (bYoyakuTalk)
        {
            GC_GameManager.goHeaderOff.SetActive(true);
            goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
            goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
            goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(true);
            GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
            yield break;
        }

        //穴からのぞく
        yield return new WaitForSeconds(1.0f);
        ctrlTalk(58, true, true);
        strSkipNum = "58";
    }

    private IEnumerator scYoyakuOdokasi()
    {
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        // Shows the peephole hole and the stair image before talk 59; setNextTalkOpt case "60"
        // later hides the stairs again.
        goZmBg.transform.FindChild("nozokuana").gameObject.SetActive(true);
        goZmBg.transform.FindChild("kaidanbg").gameObject.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        ctrlTalk(59, true, true);
    }

    /// <summary>
    /// Timeline: the still appears, its sprite animation starts at 0.5 s, and at 1.1 s the scare
    /// sound and vibration play. The still and peephole zoom are then destroyed, the view
    /// auto-moves to 10 with the frame back at depth 40, and the flashing layer runs under talk 61.
    /// </summary>
    private IEnumerator scOdokasi()
    {
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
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
        GC_GameManager.goWaku.GetComponent<UISprite>().depth = 40;
        GC_GameManager.goTikatika.SetActive(true);
        MyMethod.setTweenTag("tikatika");
        ctrlTalk(61, true, true);
    }

    /// <summary>
    /// Continues from scTodanaOpen: the flash starts, the still-running cupboard tween is stopped
    /// at 0.2 s, and the scare mask goes up. At 0.7 s the scare sound and talk 1 play while the
    /// head is hidden.
    /// </summary>
    private IEnumerator scStartOdokasiNamakubi()
    {
        GC_GameManager.goTikatika.SetActive(true);
        MyMethod.setTweenTag("tikatika");
        yield return new WaitForSeconds(0.2f);
        goZmBg.transform.FindChild("todanazoom").GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goOdokasiMask.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("kaiki");
        ctrlTalk(1, true, false);
        goZmBg.transform.FindChild("namakubi").gameObject.SetActive(false);

        startVibe(0.02f, 0.5f);
    }
    #endregion

    /// <summary>
    /// Spawns one book per filled slot and places it by slot index. For example, after item15 has
    /// been taken the list reads {"item17", "0", "item18"}: hondanabook1 goes to (16.2, 153.5),
    /// slot 1 is skipped, and hondanabook3 goes to (63.6, -150.7). The prefab choice depends only
    /// on the item name, and the position depends only on the index.
    /// </summary>
    private void setHondana()
    {
        for (int i = 0; i < hondanaListItem.Count; i++)
        {
            if (hondanaListItem[i].ToString() == "0")
            {
                continue;
            }
            if (hondanaListItem[i].ToString() == "item17")
            {
                setBottomObj("BgZm/hondanabook1", ref goHondanaBook);
            }
            else if (hondanaListItem[i].ToString() == "item15")
            {
                setBottomObj("BgZm/hondanabook2", ref goHondanaBook);
            }
            else if (hondanaListItem[i].ToString() == "item18")
            {
                setBottomObj("BgZm/hondanabook3", ref goHondanaBook);
            }

            // goHondanaBook is not cleared between passes, so this check only skips when no book
            // has been assigned to the field yet.
            if (goHondanaBook == null)
            {
                continue;
            }

            switch (i)
            {
                case 0:
                    goHondanaBook.transform.localPosition = new Vector3(16.2f, 153.5f, 0f);
                    break;
                case 1:
                    goHondanaBook.transform.localPosition = new Vector3(-46.3f, -0.8f, 0f);
                    break;
                case 2:
                    goHondanaBook.transform.localPosition = new Vector3(63.6f, -150.7f, 0f);
                    break;

                default:
                    break;
            }

        }
    }

    #region 予約札を開ける
    /// <summary>
    /// Opens the chalk box under a 0.5 second input block, hiding its key child through the goTmp2
    /// scratch reference before tmpNull runs.
    /// </summary>
    private IEnumerator ScTyoukuireOpen()
    {
        AudioManager.instance._Play("gasa3");
        GC_GameManager.goAllNotActive.SetActive(true);
        goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
        goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
        goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
        tmpNull();
        yield return new WaitForSeconds(0.5f);
        GC_GameManager.goAllNotActive.SetActive(false);
    }
    #endregion

    //アイテム切り替えメソッド
    private void resetHondana(string[] strArrArgs)
    {
        //全部のアイテムを(アイテムが入っている場合は)取ったら解除
        if (bHondanaKakunou1 && bHondanaKakunou2 && bHondanaKakunou3)
        {
            // Returns at once while all three slot flags are true; each case below clears one
            // flag.
            return;
        }

        // Falls back to a scene search by name. Unity names instantiated copies with a "(Clone)"
        // suffix, so an argument of "hondanabook2" finds "hondanabook2(Clone)".
        if (goTmp == null)
        {
            //特殊　インスペクター側で生成したオブジェクトがわからず、nullになるので仕方なく
            goTmp = GameObject.Find(strArrArgs[1].ToString() + "(Clone)");
        }

        int index;
        switch (strArrArgs[0].ToString())
        {
            case "item17":

                Destroy(goTmp);
                goTmp = null;
                ctrlGetItem(new string[] { "item17" });

                //終わったらオフ作業
                index = hondanaListItem.IndexOf("item17");
                // The item must still be in hondanaListItem for IndexOf to find it. Its slot
                // becomes "0" so setHondana leaves that position empty while the other books keep
                // their places.
                hondanaListItem[index] = "0";
                bHondanaKakunou1 = false;
                break;

            case "item15":

                Destroy(goTmp);
                goTmp = null;
                ctrlGetItem(new string[] { "item15" });

                //終わったらオフ作業
                index = hondanaListItem.IndexOf("item15");
                hondanaListItem[index] = "0";
                bHondanaKakunou2 = false;
                break;

            case "item18":

                Destroy(goTmp);
                goTmp = null;
                ctrlGetItem(new string[] { "item18" });

                //終わったらオフ作業
                index = hondanaListItem.IndexOf("item18");
                hondanaListItem[index] = "0";
                bHondanaKakunou3 = false;
                break;
            default:
                break;
        }
        index = 0;
    }

    private void startEnding()
    {
        // chkEndingSaveData runs before the coroutine starts, so EndingNum is written to
        // PlayerPrefs at once and the returned scene name is passed in.
        StartCoroutine("scGoToEnding", chkEndingSaveData());

    }

    /// <summary>
    /// Declines the ending: the door still is removed, bEndingQuestion is set so backgrounds 6 and
    /// 10 show their post-question state, and the footer returns.
    /// </summary>
    public void cancelEnding()
    {
        AudioManager.instance._Play("cancel");
        Destroy(goStill);
        goStill = null;
        bEndingQuestion = true;
        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
    }

    public void setBg6Tobira()
    {
        // Shows the door still as a middle-layer object in goStill with the footer hidden;
        // cancelEnding removes it.
        setMiddleObj("still/event_bg6tobira", ref goStill);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
    }

    /// <summary>
    /// Each wheel counts from 0 to 9 and wraps, so a tap at 9 gives 10, which is reset to 0 and
    /// shown as sprite "number0". The dial is checked only after all three wheels have been tapped
    /// at least once, and it opens only when wheel one reads 4, wheel two 8 and wheel three 9.
    /// </summary>
    public void setDaiyaruNum(string[] strArrArgs)
    {
        AudioManager.instance._Play("number");
        switch (strArrArgs[0].ToString())
        {
            case "3":
                iDaiyaruCounterThree++;
                if (iDaiyaruCounterThree == 10)
                {
                    iDaiyaruCounterThree = 0;
                }
                goZmBg.transform.FindChild("three").gameObject.GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterThree.ToString();
                bDaiyaruThree = true;
                break;
            case "2":
                iDaiyaruCounterTwo++;
                if (iDaiyaruCounterTwo == 10)
                {
                    iDaiyaruCounterTwo = 0;
                }
                goZmBg.transform.FindChild("two").gameObject.GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterTwo.ToString();
                bDaiyaruTwo = true;
                break;
            case "1":
                iDaiyaruCounterOne++;
                if (iDaiyaruCounterOne == 10)
                {
                    iDaiyaruCounterOne = 0;
                }
                goZmBg.transform.FindChild("one").gameObject.GetComponent<UISprite>().spriteName = "number" + iDaiyaruCounterOne.ToString();
                bDaiyaruOne = true;
                break;

            default:
                break;

        }

        //全部数字を押さないと判定スルー
        if (!bDaiyaruThree || !bDaiyaruTwo || !bDaiyaruOne)
        {
            return;
        }

        if (iDaiyaruCounterOne == 4 && iDaiyaruCounterTwo == 8 && iDaiyaruCounterThree == 9)
        {
            StartCoroutine("scDaiyaruLockOpen");
        }
    }

    private IEnumerator scDaiyaruLockOpen()
    {
        // At 0.5 s the door is drawn open and its collider hidden, and the dial zoom is destroyed
        // with bZmBgSelect cleared. bDaiyaruLockOpen is set so setObjOpteBg10 keeps the door open
        // on later visits.
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild("bgzoom_batu").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("unlock");
        goBg.transform.FindChild("dooropen").gameObject.SetActive(true);
        goBg.transform.FindChild("daiyarucol").gameObject.SetActive(false);

        Destroy(goZmBg);
        goZmBg = null;
        GC_GameManager.bZmBgSelect = false;
        bDaiyaruLockOpen = true;
       
        ctrlTalk(79, true, false);
    }

    
    //タマ園使用時独自演出メソッド
    protected IEnumerator scObakeReturnNonSelfYoyaku()
    {
        // Lowers the power gauge by fOdokasiDownPower and marks bYoyakuTalk, so the next peephole
        // visit takes the short path. The flashing gauge frame stays for 3 s. Clearing
        // bOdokasiEvent then lets setBgCollider accept taps again. At 3.2 s chkPower receives the
        // reduced fill amount, input and footer return, and talk 63 starts.
        GC_GameManager.goAllNotActive.SetActive(true);
        AudioManager.instance._Play("jyousyou");
        Destroy(goZmBg);
        goZmBg = null;
        bYoyakuTalk = true;
        InitDaiyaruCounter();

        setMiddleObj("Common/sinpakuUp", ref goSinpakuUp);
        GC_GameManager.goPowerGaugeEXPTika.SetActive(true);
        GC_GameManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(true);
        MyMethod.setTweenTag("ExpTika");

        GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount -= fOdokasiDownPower;
     
        yield return new WaitForSeconds(3f);
        Destroy(goSinpakuUp);
        goSinpakuUp = null;
        bOdokasiEvent = false;
        yield return new WaitForSeconds(0.2f);

        GC_GameManager.goPowerGaugeEXPTika.SetActive(false);
        GC_GameManager.goHeader.transform.FindChild("PowerPinchFrame").gameObject.SetActive(false);
        chkPower(GC_GameManager.goEXP.GetComponent<UISprite>().fillAmount);
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
        ctrlTalk(63, true, true);

        strSkipNum = "63";
    }

    /// <summary>
    /// Maps the two character-talk flags to an ending. Both set gives EndingNum "1" and NormalEnd1,
    /// bKirisimaTalk alone gives "2" and NormalEnd2, and neither gives "3" and BadEnd. bAnasakuTalk
    /// without bKirisimaTalk saves nothing and returns "Title".
    /// </summary>
    private string chkEndingSaveData()
    {
        if (bKirisimaTalk && bAnasakuTalk)
        {
            PlayerPrefs.SetString("EndingNum", "1");
            return "NormalEnd1";
        }
        else if (bKirisimaTalk && !bAnasakuTalk)
        {
            PlayerPrefs.SetString("EndingNum", "2");
            return "NormalEnd2";
        }
        else if (!bKirisimaTalk && !bAnasakuTalk)
        {
            PlayerPrefs.SetString("EndingNum", "3");
            return "BadEnd";
        }

        return "Title";
    }

    private void chkSyuukaiItem()
    {
        // The seventh character of the saved ItemGeted string marks item37. When it is "1", both
        // charm flags are set together, so background 11 opens in its finished charm layout. The
        // string must hold at least seven characters.
        string strGeted = PlayerPrefs.GetString("ItemGeted");
        if (strGeted.Substring(6, 1) == "1")
        {
            bItem37Get = true;
            bScOfudaStart = true;
        }
    }

}
