/*
 * Runs one escape-style stage as a subclass of StgBase, filling in the base class's hooks with
 * this stage's backgrounds, taps, items, talks and scripted sequences. StartStg registers the
 * sound keys and restores saved flags from PlayerPrefs. It then builds background 2 and its footer
 * arrows, and starts the title coroutine, which ends by opening talk 1. Every tap on a background
 * collider goes through setBgCollider, which opens a zoom, gives an item, starts a talk or starts
 * a coroutine; most coroutines raise goAllNotActive while their tweens run and lower it at the
 * end. After a talk, follow-up work is chosen by talk id in setEndTalkOption and setNextTalkOpt,
 * and ctrlSkip uses strSkipNum so that a skipped talk still finishes its event. Progress flags
 * (who has been talked to, which items are held, whether the dial is solved) decide what each
 * setObjOpteBgN method shows.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLib;

public class Stg3 : StgBase
{
    private bool bScOpenSirinda = false;
    private bool bTyoukuOpen = false;
    /// <summary>
    /// Talk id of the last skippable event, set right after the matching ctrlTalk call. ctrlSkip
    /// switches on it to finish that event and then clears it to an empty string.
    /// </summary>
    private string strSkipNum;
    /// <summary>
    /// Set when the suitcase in background 7 is tapped. From then on setObjOpteBg7 no longer shows
    /// the suitcase, and this flag is one of the five needed for the gathering scene in background
    /// 2.
    /// </summary>
    private bool bSuitCaseTalk = false;
    /// <summary>
    /// Set by scHikidasi1Open once item4 is used on drawer 1. Until then, tapping the drawer only
    /// plays the shake from scTobiraAkanaiTalkTwo; afterwards each tap toggles the drawer open and
    /// closed.
    /// </summary>
    private bool bHikidasi1Open = false;
    /// <summary>
    /// Makes destroyZmItemOpt play talk 183 only the first time it runs after item6 has been
    /// obtained.
    /// </summary>
    private bool bItem6GetTalk = false;
    /// <summary>
    /// Holds the effect object loaded by scTetuzankou. It is destroyed and set back to null before
    /// being reused for the flash, so the ref argument of setBottomObj receives a fresh object.
    /// </summary>
    private GameObject goEffect = null;
    /// <summary>
    /// Set at the end of scRakugakiClean. When it is true, every later opening of the kokuban zoom
    /// hides the kokubanmoji writing and returns early.
    /// </summary>
    private bool bRakugakiClean = false;

    /// <summary>
    /// 初期化
    /// </summary>
    protected override void AwakeStg()
    {

    }

    /// <summary>
    /// 初期化後処理
    /// </summary>
    protected override void StartStg()
    {
        //初期表示背景の設定
        iNowBg = 2;
        //背景のロード済みフラグの設定
        bFirstShowPlaceBg02 = true;

        //サウンドパラメータの設定
        AudioManager.instance._SetData("bgm", enumSoundType.BGM, false, 1f, true);
        // Each key registered here is the same string that _Play uses later in this class, for
        // example "nokogiri" in scNokogiriSound and "clash" in scTetuzankou.
        AudioManager.instance._SetData("sen", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("number", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("gasa2", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("gasa3", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("haken", enumSoundType.SE, false, 1f, false);
        AudioManager.instance._SetData("nokogiri", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("clash", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("fumikomi", enumSoundType.SE, false, 0.5f, false);

        // Runs before any background option method reads bItem32Get or bScOfudaStart, so
        // background 4 is built to match the saved progress.
        chkSyuukaiItem();

        //セルから必要データを抜き出して変数にセットする
        setCsvData();

        //ヘッダー非表示
        GC_GameManager.goHeader.SetActive(false);

        //画面に表示するオブジェクトを指定背景情報から取得
        setObjBaseBg2();

        // With iNowBg at 2, this sets the left arrow to move to view "1" and the right arrow to
        // view "3".
        setFooterBtnParamOpt();

        // Waits 2 seconds, shows title "02" for 6 seconds, then opens talk 1, which gives 8
        // seconds from start before the first talk.
        StartCoroutine(scShowTitle(6f, "02"));
    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg1()
    {
        // Each setObjBaseBgN follows the same pattern: it loads prefab Bg/BgNN into goBg and sets
        // the title sprite to spotNN. The matching setObjOpteBgN then adjusts the loaded children
        // according to the progress flags.
        setBottomObj("Bg/Bg01", ref goBg);

        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot01";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg1()
    {
        // Character 5 stands in background 1 only until any of the three characters checked here
        // has been talked to. Talking to character 5 sets bAnasakuTalk, so after that this branch
        // is skipped.
        if (!bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk)
        {
            setStandChara("5");
        }
        // In background 1 the ofuda is always hidden and the closed door is shown, whatever the
        // flags say.
        goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
        goBg.transform.FindChild("bg01tobira").gameObject.SetActive(true);
        goBg.transform.FindChild("bg01tobiraNasi").gameObject.SetActive(false);
    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg2()
    {
        setBottomObj("Bg/Bg02", ref goBg);

        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot02";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg2()
    {
        // The gathering scene needs all five flags. The charasyuugou collider is turned off while
        // reika is left active, so taps that reach setBgCollider come through the reika case,
        // where item6 is checked.
        if (bReikaTalk && bSuitCaseTalk && bTorimakiTalk && bAnasakuTalk && bItem6Get)
        {
            goBg.transform.FindChild("charasyuugou").gameObject.SetActive(true);
            goBg.transform.FindChild("reika").gameObject.SetActive(true);
            goBg.transform.FindChild("charasyuugou").gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg3()
    {
        setBottomObj("Bg/Bg03", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot03";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg3()
    {
        // Character 3 appears here only after talk 5 (anasaku) and before both torimaki and
        // kirisima have been talked to.
        if (bAnasakuTalk && !bTorimakiTalk && !bKirisimaTalk)
        {
            setStandChara("3");
        }
    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg4()
    {
        setBottomObj("Bg/Bg04", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot04";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg4()
    {
        // Entering background 4 or 5 destroys every object tagged BgTobira.
        MyMethod.setDestroyTag("BgTobira");
        // Character 2 stands here after both the anasaku and torimaki talks, and only until the
        // reika talk.
        if (bAnasakuTalk && bTorimakiTalk && !bReikaTalk)
        {
            setStandChara("2");
        }
        // Traced cases: started with item32 hides yukaita; started without item32 hides yukaita
        // and shows kagami; neither shows the ofuda. The fourth combination (item32 held but not
        // started) changes nothing. chkSyuukaiItem sets both flags together, and the ofuda tap
        // sets bScOfudaStart.
        if (bScOfudaStart && bItem32Get)
        {
            goBg.transform.FindChild("yukaita").gameObject.SetActive(false);
        }
        else if (bScOfudaStart && !bItem32Get)
        {
            goBg.transform.FindChild("yukaita").gameObject.SetActive(false);
            goBg.transform.FindChild("kagami").gameObject.SetActive(true);
        }
        else if (!bScOfudaStart && !bItem32Get)
        {
            goBg.transform.FindChild("ofuda").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg5()
    {
        setBottomObj("Bg/Bg05", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot05";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg5()
    {
        // Background 5 only clears the BgTobira-tagged objects, the same as background 4.
        MyMethod.setDestroyTag("BgTobira");
    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg6()
    {
        setBottomObj("Bg/Bg06", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot06";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg6()
    {

    }

    /// <summary>
    /// 背景初期値を取得
    /// </summary>
    protected override void setObjBaseBg7()
    {
        setBottomObj("Bg/Bg07", ref goBg);
        GC_GameManager.goBgTitle.SetActive(true);
        GC_GameManager.goBgTitle.GetComponent<UISprite>().spriteName = "spot07";
    }

    /// <summary>
    /// 背景オプション
    /// </summary>
    protected override void setObjOpteBg7()
    {
        // The suitcase shows up in background 7 once the anasaku, torimaki and reika talks are
        // done, and stays until it is tapped.
        if (bAnasakuTalk && bTorimakiTalk && bReikaTalk && !bSuitCaseTalk)
        {
            goBg.transform.FindChild("suitcase").gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// ボタンパラメータの上書き
    /// </summary>
    protected override void setFooterBtnParamOpt()
    {
        // The seven views form a ring: left points to iNowBg-1 and right to iNowBg+1, wrapping at
        // the ends. For example, view 7 goes right to "1" and view 1 goes left to "7". Any iNowBg
        // outside 1 to 7 leaves the footer buttons unchanged.
        switch (iNowBg)
        {
            case 1:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"7"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[] { "2" });
                break;
            case 2:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"1"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"3"});
                break;
            case 3:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"2"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"4"});
                break;
            case 4:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"3"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"5"});
                break;
            case 5:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"4"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"6"});
                break;
            case 6:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"5"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"7"});
                break;
            case 7:
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goLeft, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"6"});
                MyMethod.setBm(ref GC_GameManager.C_FooterBtn.goRight, "moveView", MyDT.EnumBtnTarget.SceneManager, new string[]{"1"});
                break;
        }
    }

    /// <summary>
    /// case内のcolliderタップ時の設定で必要なため、各stgクラスにオーバライド
    /// </summary>
    protected override void setBgCollider(string[] strArrArg)
    {
        // The full-body standing picture is hidden before any tap is handled, so a tap never
        // leaves it on screen above a zoom or a talk.
        if (GC_GameManager.goFullBody.activeSelf)
        {
            GC_GameManager.goFullBody.SetActive(false);
        }
    
        // strArrArg[0] names the tapped collider. Cases that return skip chkSyuukaiKeyActive at
        // the end; cases that break, and names not listed here, still reach it.
        switch (strArrArg[0])
        {
            case "bg01tobira":
                // The string form of StartCoroutine passes the collider name as the coroutine's
                // single argument, so the object that shakes is the one that was tapped.
                StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
                break;
            case "getabako":
                setBgZm(strArrArg[0]);
                // If the dial lock is already open, the padlock is hidden in the new zoom.
                // Otherwise its collider is turned on so that tapping it reaches the nankinjyou
                // case, which opens the dial zoom.
                if (bDaiyaruLockOpen)
                {
                    goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);
                }
                else
                {
                    goZmBg.transform.FindChild("nankinjyou").gameObject.GetComponent<BoxCollider>().enabled = true;
                }
                break;
            case "kositu":
                setBgZm(strArrArg[0]);
                break;
            case "senmendai":
                setBgZm(strArrArg[0]);
                // Every time this zoom opens, the sirinda sprite is forced and the two water
                // sprites and the key are hidden, before the lottery runs.
                goZmBg.transform.FindChild("sirinda").gameObject.GetComponent<UISprite>().spriteName = "bg03_zoom_senmen_sen2";
                goZmBg.transform.FindChild("bgzoom_mizu1").gameObject.SetActive(false);
                goZmBg.transform.FindChild("bgzoom_mizu2").gameObject.SetActive(false);
                goZmBg.transform.FindChild("key").gameObject.SetActive(false);
                // Only when setLotteryGimmik(5) returns true: seitotetyou2 is shown if
                // NormalEndClear is "1" and the fourth character of ProfileKaihou (index 3) is
                // "0". Then startHand runs and the return skips chkSyuukaiKeyActive.
                if (setLotteryGimmik(5))
                {
                    if (PlayerPrefs.GetString("NormalEndClear") == "1")
                    {
                        if (PlayerPrefs.GetString("ProfileKaihou").Substring(3, 1) == "0")
                        {
                            goZmBg.transform.FindChild("seitotetyou2").gameObject.SetActive(true);
                        }
                    }
                    startHand();
                    return;
                }
                break;
            case "tukue":
                setBgZm(strArrArg[0]);
                break;
            case "kokuban":
                setBgZm(strArrArg[0]);
                // Opening the blackboard zoom always blanks the tyoukuafureru sprite and hides the
                // key inside the chalk box, so the box starts looking closed and empty.
                goZmBg.transform.FindChild("tyoukuafureru").gameObject.GetComponent<UISprite>().spriteName = string.Empty;
                goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
                goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
                // After the writing has been cleaned, it stays hidden on every revisit, and the
                // early return skips chkSyuukaiKeyActive.
                if (bRakugakiClean)
                {
                    goZmBg.transform.FindChild("kokubanmoji").gameObject.SetActive(false);
                    return;
                }
                break;
            case "tyoukuafureru":
                // The tyoukuafureru tap toggles the chalk box. If it is open, it closes at once
                // with a sound; if it is closed, ScTyoukuireOpen opens it.
                if (goZmBg.transform.FindChild("tyoukuireopen").gameObject.activeSelf)
                {
                    AudioManager.instance._Play("gasa3");
                    goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(false);
                    return;
                }
                else
                {
                    //チョーク入れ開く仕掛け
                    StartCoroutine("ScTyoukuireOpen");
                }
                break;
            case "hikidasi1":
                // With item4 selected, the drawer unlocks through scHikidasi1Open. Without it, an
                // unlocked drawer flips between the bg04_hikidashi1 and bg04_hikidashi1_2 sprites,
                // and a locked drawer plays the shake followed by talk 18.
                if(strItemNameForUse == "item4")
                {
                    StartCoroutine("scHikidasi1Open");
                    return;
                }
                else
                {
                    // goTmp holds the drawer so that its child kokubankesi can be shown with the
                    // _2 sprite and hidden with the other one, but only while item5 has not been
                    // picked up.
                    goTmp = goBg.transform.FindChild("hikidasi1").gameObject;
                    if (bHikidasi1Open)
                    {
                        AudioManager.instance._Play("open");
                        if (goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
                        {
                            goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1";
                            if (!bItem5Get)
                            {
                                goTmp.transform.FindChild("kokubankesi").gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName = "bg04_hikidashi1_2";
                            if (!bItem5Get)
                            {
                                goTmp.transform.FindChild("kokubankesi").gameObject.SetActive(true);
                            }
                        }
                        return;
                    }
                    else
                    {
                        StartCoroutine("scTobiraAkanaiTalkTwo", strArrArg[0]);
                    }
                }
                break;
            case "hikidasi2":
                AudioManager.instance._Play("open");
                // Each tap flips hikidasi2 between active and inactive and plays the open sound.
                if (!goBg.transform.FindChild("hikidasi2").gameObject.activeSelf)
                {
                    goBg.transform.FindChild("hikidasi2").gameObject.SetActive(true);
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
                // While drawer 1 shows its _2 sprite, taps on book2 do nothing; otherwise they
                // open talk 24.
                if (goBg.transform.FindChild("hikidasi1").gameObject.GetComponent<UISprite>().spriteName == "bg04_hikidashi1_2")
                {
                    return;
                }
                ctrlTalk(24, true);
                break;
            case "ofuda":
                // The first tap with the tool on starts the ofuda sequence. bScOfudaStart is set
                // right after StartCoroutine, so a second tap during the 4-second sequence hits
                // the silent return. Tapping with the tool off shows talk 32.
                if (bSyuukaiToolOn && !bScOfudaStart)
                {
                    StartCoroutine("scOfudaGet");
                    bScOfudaStart = true;
                    return;
                }
                else
                {
                    if (bSyuukaiToolOn)
                    {
                        return;
                    }
                    ctrlTalk(32, true);
                }

                break;
            case "jyaguti":
                ctrlTalk(14, true);
                break;
            case "fusagi":
                ctrlTalk(10, true);
                break;
            case "ita":
                ctrlTalk(12, true);
                break;
            case "book1":
                ctrlTalk(13, true);
                break;
            case "benki":
                ctrlTalk(16, true);
                break;
            case "gomibako":
                // When setLotteryGimmik(5) is true, startKamadouma runs instead of talk 17 and the
                // return skips chkSyuukaiKeyActive.
                if (setLotteryGimmik(5))
                {
                    startKamadouma();
                    return;
                }
                else
                {
                    ctrlTalk(17, true);
                }
                break;
            case "kositufuda":
                ctrlTalk(22, true);
                break;
            case "rakugaki":
                // Using item5 on the graffiti starts the cleaning sequence. Any other tap shows
                // talk 33.
                if(strItemNameForUse == "item5")
                {
                    StartCoroutine("scRakugakiClean");
                    return;
                }
                else
                {
                    ctrlTalk(33, true);
                }
                break;
            case "tukue_futa":
                AudioManager.instance._Play("tukue");
                // The desk lid flips between tenban1 and tenban2. Any other sprite name also leads
                // to tenban1.
                if (goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName == "bg05_09_zoom_tenban1")
                {
                    goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban2";
                }
                else
                {
                    goZmBg.transform.FindChild("tukue_futa").gameObject.GetComponent<UISprite>().spriteName = "bg05_09_zoom_tenban1";
                }
                break;
            case "suitcase":
                // Talk 106 starts, and strSkipNum records it so that skipping still opens the
                // suitcase question. The flag also removes the suitcase from background 7 the next
                // time the view is built.
                ctrlTalk(106, true, true);
                strSkipNum = "106";
                bSuitCaseTalk = true;
                break;
            case "kokubankesi":
                ctrlGetItem(new string[]{"item5"});
                break;
            case "nankinjyou":
                // The padlock tap opens the dial zoom into goZmBg2, with goMask raised behind it.
                // setDaiyaru then updates digit sprites inside goZmBg2.
                GC_GameManager.goMask.SetActive(true);
                setBottomObj("BgZm/bgzoom_nankinjyou", ref goZmBg2);
                break;
            case "nokogiri":
                ctrlGetItem(new string[]{"item6"});
                break;
            case "reika":
                // Using item6 on reika hides the gathering scene and starts talk 186. Item6 is
                // then removed from listItem, and the icons are rebuilt by destroying every
                // ItemIcon-tagged object and calling setFirstItemBox.
                if(strItemNameForUse == "item6")
                {
                    goBg.transform.FindChild("charasyuugou").gameObject.SetActive(false);
                    goBg.transform.FindChild("reika").gameObject.SetActive(false);
                    ctrlTalk(186, true, true);
                    strSkipNum = "186";
                    bSyuugouTalk = true;
                    listItem.Remove("item6");
                    MyMethod.setDestroyTag("ItemIcon");
                    setFirstItemBox();
                    return;
                }
                else
                {
                    ctrlTalk(185, true, true);
                }
                break;
        }
        // Reached only by cases that break, and by names with no case.
        chkSyuukaiKeyActive();
    }

    /// <summary>
    /// お札ゲットの自動操作
    /// </summary>
    private IEnumerator scOfudaGet()
    {
        // Timeline: the ofuda tween runs for 3 seconds, then fades for 1 second, for 4 seconds in
        // all. After that the ofuda and yukaita are hidden and kagami is shown, which is the same
        // state setObjOpteBg4 rebuilds when bScOfudaStart is set without item32.
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = true;
        AudioManager.instance._Play("kotodama");
        yield return new WaitForSeconds(3f);
        goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenAlpha>().enabled = true;
        yield return new WaitForSeconds(1f);
        // The position tween is stopped before the object is hidden. goAllNotActive and the footer
        // are restored only at the very end of the sequence.
        goBg.transform.FindChild("ofuda").gameObject.GetComponent<TweenPosition>().enabled = false;
        ctrlSyuukaiTool();
        goBg.transform.FindChild("ofuda").gameObject.SetActive(false);
        goBg.transform.FindChild("yukaita").gameObject.SetActive(false);
        goBg.transform.FindChild("kagami").gameObject.SetActive(true);
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
    }

    /// <summary>
    /// 落書きの自動操作
    /// </summary>
    private IEnumerator scRakugakiClean()
    {
        GC_GameManager.goAllNotActive.SetActive(true);
        // Item5 is removed and the icons are rebuilt before the fade starts. strItemNameForUse is
        // cleared after the 1-second fade so that later taps are not treated as using item5.
        // bRakugakiClean is set last, after talk 180 has started.
        listItem.Remove("item5");
        MyMethod.setDestroyTag("ItemIcon");
        setFirstItemBox();
        goZmBg.transform.FindChild("kokubanmoji").gameObject.GetComponent<TweenAlpha>().enabled = true;
        yield return new WaitForSeconds(1f);
        strItemNameForUse = string.Empty;
        AudioManager.instance._Play("haken");
        ctrlTalk(180, true, true);
        bRakugakiClean = true;
    }

    /// <summary>
    /// 引き出し１の自動操作
    /// </summary>
    private IEnumerator scHikidasi1Open()
    {
        // Item4 is consumed and bHikidasi1Open is set before the 1-second wait. The unlock
        // therefore already holds when talk 178 opens.
        GC_GameManager.goAllNotActive.SetActive(true);
        strItemNameForUse = string.Empty;
        AudioManager.instance._Play("unlock");
        listItem.Remove("item4");
        MyMethod.setDestroyTag("ItemIcon");
        setFirstItemBox();
        bHikidasi1Open = true;
        yield return new WaitForSeconds(1f);
        ctrlTalk(178, true, true);
    }

    /// <summary>
    /// チョーク入れ内開くの自動操作
    /// </summary>
    private IEnumerator ScTyoukuireOpen()
    {
        // Opens the chalk box, hides its key, calls tmpNull, and lowers goAllNotActive after 0.5
        // seconds.
        AudioManager.instance._Play("gasa3");
        GC_GameManager.goAllNotActive.SetActive(true);
        goZmBg.transform.FindChild("tyoukuireopen").gameObject.SetActive(true);
        goTmp2 = goZmBg.transform.FindChild("tyoukuireopen").gameObject;
        goTmp2.transform.FindChild("tyoukukey").gameObject.SetActive(false);
        tmpNull();
        yield return new WaitForSeconds(0.5f);
        GC_GameManager.goAllNotActive.SetActive(false);
    }

    /// <summary>
    /// スキップ終了時の処理を各stgへオーバライド
    /// </summary>
    protected override void closePopUpOpt()
    {
        // When the pop-up closes, this stage goes back to talk 1.
        ctrlTalk(1, true, true);
    }

    /// <summary>
    /// アイテム選択時の各stgの条件分岐で必要
    /// </summary>
    protected override void setItemTalkCommon(string strItemName)
    {
        // Does nothing while a zoomed item is selected. Otherwise items 4, 5 and 6 map to talks
        // 177, 179 and 182, and item38 shows talk 29 when all hidden items are complete and talk
        // 28 when they are not.
        if (GC_GameManager.bZmItemSelect)
        {
            return;
        }
        switch (strItemName)
        {
            case "item4":
                ctrlTalk(177, false, true);
                break;
            case "item5":
                ctrlTalk(179, false, true);
                break;
            case "item6":
                ctrlTalk(182, false, true);
                break;
            case "item38":
                if (bKakusiItemAllComp)
                {
                    ctrlTalk(29, false, false);
                }
                else if(!bKakusiItemAllComp)
                {
                    ctrlTalk(28, false, false);
                }
                break;
        }
        // These two lines run for every item not stopped above, including items with no case,
        // which get no talk.
        GC_GameManager.goTap.SetActive(false);
        GC_GameManager.goZmItemBgBatu.SetActive(true);
    }

    /// <summary>
    /// アイテムの合成
    /// </summary>
    protected override void setItemGousei(string[] strArrArgs)
    {
        // strItemNameForGousei holds the first pick as a full name, such as "item4", while
        // strArrArgs[0] holds only the number of the second pick.
        if (strItemNameForGousei == null)
        {
            return;
        }
        // Removing "item" turns the first pick into its number, so "item4" hides the sprite on the
        // object named "select4".
        GameObject.Find("select" + strItemNameForGousei.Replace("item", string.Empty)).GetComponent<UISprite>().enabled = false;
        // Picking the same item twice (for example "item4" with "4") only clears goHeaderOff and
        // returns.
        if (strItemNameForGousei.Replace("item", string.Empty) == strArrArgs[0].ToString())
        {
            //ここでは選択できないからリターンする
            GC_GameManager.goHeaderOff.SetActive(false);
            return;
        }
        GC_GameManager.goHeaderOff.SetActive(false);
        // Only item1 combined with item4 gives a result (item3). Item1 is used up; item4 stays.
        switch ("item" + strArrArgs[0].ToString())
        {
            case "item1":
                if (strItemNameForGousei == "item4")
                {
                    ctrlTalk(26, true, true);
                    // The clone names are built from the item id. After item1's icon and zoom
                    // clone are destroyed, item3 goes into slot 0 and the zoom view switches to
                    // item3.
                    Destroy(GameObject.Find("item1icon(Clone)"));
                    Destroy(GameObject.Find("ZmItem_item1(Clone)"));
                    listItem.Remove("item1");
                    listItem.Add("item3");
                    setItem("item3", 0);
                    GC_GameManager.bZmItemSelect = false;
                    GC_ItemManager.setZmItem("item3");
                }
                break;
        }
    }

    /// <summary>
    /// 各bgzoomの合成時の条件分岐で使用
    /// </summary>
    protected override void setItemFind(string[] strArrArgs)
    {
        // Only argument "1" does anything. It replaces the zoomed item with item2, removes item1's
        // icon, places item3 at slot 0 and item2 at slot 1, updates listItem to match, and opens
        // talk 41.
        if (strArrArgs[0].ToString() == "1")
        {
            //いままでのを消して
            AudioManager.instance._Play("strap");
            Destroy(GC_ItemManager.goZmItem);
            GC_ItemManager.goZmItem = MyLib.MyMethod.setInstantiate("Game/ZmItem/ZmItem_item2");
            MyLib.MyMethod.setParrent(ref GC_ItemManager.goZmItem, ref GC_GameManager.goBottomObj);
            Destroy(GameObject.Find("item1icon(Clone)"));
            setItem("item3", 0);
            setItem("item2", 1);
            listItem.Add("item3");
            listItem.Add("item2");
            listItem.Remove("item1");
            ctrlTalk(41, false, false);
        }
    }

    /// <summary>
    /// 話の終わったあとに処理必要な場合はここ
    /// </summary>
    protected override void setEndTalkOption(string[] strArrArg)
    {
        // Follow-up work runs by the id of the talk that just ended. Ids 1 and 3 return the ghost,
        // 111 shows the suitcase question, 122 continues with talk 123, 166 gives item4, 197
        // starts the bar-breaking sequence, and 215 goes to the result screen.
        switch (strArrArg[0].ToString())
        {
            case "1":
                StartCoroutine(scObakeReturn(goObake, 2));
                break;
            case "3":
                StartCoroutine("scObakeReturnNonSelf");
                break;
            case "111":
                // This is the same still and question that ctrlSkip opens for "106", so finishing
                // the suitcase talk and skipping it both lead to the YES/NO choice.
                setMiddleObj("still/event_suitcase1", ref goStill);
                goStill.transform.FindChild("question").gameObject.SetActive(true);
                GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
                break;
            case "122":
                StartCoroutine(scObakeReturnForStg(123, 0.5f));
                break;
            case "166": 
                // Hiding the suitcase here matches the 122 and 137 paths in ctrlSkip, so each way
                // the suitcase event ends hands over item4 and removes the suitcase.
                ctrlGetItem(new string[]{"item4"});
                goBg.transform.FindChild("suitcase").gameObject.SetActive(false);
                break;
            case "197":
                StartCoroutine("scTetuzankou");
                break;
            case "215":
                StartCoroutine("scGoToResult");
                break;
        }
    }

    /// <summary>
    /// 鉄棒ぶち破る演出
    /// </summary>
    /// <returns>The tetuzankou.</returns>
    private IEnumerator scTetuzankou()
    {
        // Timeline: stomp sound, 1.2 seconds, four effect parts hidden, 0.2 seconds, clash sound,
        // effect destroyed. Then vibration and flash while fusagi fades and ita1 and ita2 appear,
        // and after 2 more seconds talk 208 opens, about 3.4 seconds in all.
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        setBottomObj("Common/tetuzankou",ref goEffect);

        AudioManager.instance._Play("fumikomi");
        yield return new WaitForSeconds(1.2f);

        goEffect.transform.FindChild("tetuzankou").gameObject.SetActive(false);
        goEffect.transform.FindChild("tetuzankoutika").gameObject.SetActive(false);
        goEffect.transform.FindChild("tetuzankouback").gameObject.SetActive(false);
        goEffect.transform.FindChild("tetuzankouasi").gameObject.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        AudioManager.instance._Play("clash");
        // The effect is destroyed and goEffect is set to null before the same field is handed to
        // setBottomObj for the flash.
        Destroy(goEffect);
        goEffect = null;

        startVibe(0.02f,0.5f);
        setBottomObj("Common/Flash", ref goEffect);
        goBg.transform.FindChild("fusagi").gameObject.GetComponent<TweenAlpha>().enabled = true;
        goBg.transform.FindChild("ita1").gameObject.SetActive(true);
        goBg.transform.FindChild("ita2").gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        ctrlTalk(208, true, true);
        // Marking talk 208 makes a skip run scGoToResult directly. Playing the talk through
        // reaches the result screen through the end-of-talk hook for 215.
        strSkipNum = "208";
    }

    /// <summary>
    /// 影を出す演出
    /// </summary>
    private IEnumerator ScStartKage()
    {
        // Shows kage, waits 2 seconds, then opens talk 178.
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild("kage").gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        ctrlTalk(178, true, true);
    }

    /// <summary>
    /// リザルト画面へ
    /// </summary>
    private IEnumerator scGoToResult()
    {
        // Input and footer are disabled, then there is a 0.5-second pause, the fade is shown, and
        // a 2-second wait follows before progress is saved.
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        GC_GameManager.goFade.SetActive(true);
        yield return new WaitForSeconds(2f);

        //クリア時にリザルト画面へ行きます
        if (PPManager.instance.iClearStgNum < AppManager.instance.iChallengeStgNum)
        {
            // The saved clear count only ever goes up. For example, cleared 2 and challenging 3
            // saves 3, while cleared 5 and challenging 3 keeps 5.
            PPManager.instance.setPP("ClearStgNum", AppManager.instance.iChallengeStgNum);
        }
        upDateStringPrefs("StageCreared", 0, 6);

        // The target scene name is stored before the Load scene is requested.
        AppManager.instance.strLoadScene = "Result";
        AppManager.instance.setMoveScene("Load");

    }

    /// <summary>
    /// アイテム獲得時に必要な処理場合はここ
    /// </summary>
    protected override void destroyZmItemOpt()
    {
        // Talk 183 plays once, the first time this hook runs after item6 has been obtained.
        if (bItem6Get && !bItem6GetTalk)
        {
            ctrlTalk(183, true, true);
            strSkipNum = "183";
            bItem6GetTalk = true;
        }

        // A hidden-item pickup shows the normal panel for 4 seconds, or the all-complete panel for
        // 8 seconds once every hidden item is held. The flag is cleared so the panel is not shown
        // again for the same pickup.
        if (bKakusiItemGetCtrlFlg)
        {
            if (!bKakusiItemAllComp)
            {
                StartCoroutine(scKakusiItemGetPanel("Common/kakusItemGetPanel", 4f));
            }
            else if (bKakusiItemAllComp)
            {
                StartCoroutine(scKakusiItemGetPanel("Common/kakusItemAllCompPanel",8f));
            }
            bKakusiItemGetCtrlFlg = false;
        }
        // A profile-item pickup shows its own panel for 4 seconds, and this is independent of the
        // hidden-item check above.
        if (bProfileItemGetCtrlFlg)
        {
            StartCoroutine(scKakusiItemGetPanel("Common/ProfileItemGetPanel2", 4f));
            bProfileItemGetCtrlFlg = false;
        }
    }

    /// <summary>
    /// 隠しアイテム・プロフィールアイテム　取得パネル処理
    /// </summary>
    private IEnumerator scKakusiItemGetPanel(string strPanelPath,float fInterVal)
    {
        // Footer and goAllNotActive are restored after the interval, but the footer comes back
        // only when no zoom is open, so it does not appear over a zoom view.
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
    /// タイトル表示
    /// </summary>
    /// <returns>The show title.</returns>
    protected override IEnumerator scShowTitle(float fInterval, string strStgTitleNum)
    {
        // Timeline: a 2-second wait, then the title sprite is built from the number ("02" gives
        // "stagetitle02") and shown for fInterval seconds. After that the header comes back, the
        // ad buttons are swapped when bkakinNoAd is set, the bgm starts and talk 1 opens.
        yield return new WaitForSeconds(2f);
        AudioManager.instance._Play("subtitle");
        GC_GameManager.goStgTitle.SetActive(true);
        GC_GameManager.goStgTitle.GetComponent<UISprite>().spriteName = "stagetitle" + strStgTitleNum;
        yield return new WaitForSeconds(fInterval);
        GC_GameManager.goStgTitle.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(false);
        GC_GameManager.goHeader.SetActive(true);
        if (AppManager.instance.bkakinNoAd)
        {
            GC_GameManager.goAdButton.SetActive(false);
            GC_GameManager.goAdButton2.SetActive(true);
        }
        AudioManager.instance._Play("bgm");
        ctrlTalk(1, true, true);
    }

    /// <summary>
    /// 扉開けようとして開かないところ
    /// </summary>
    /// <returns>The tobira akanai.</returns>
    private IEnumerator scTobiraAkanaiTalkTwo(string strTargetTobira)
    {
        // Shakes the named object for 1 second, then opens talk 18 without recording a skip id.
        // Compare scTobiraAkanaiTalkOne, which opens talk 33 and records "33".
        AudioManager.instance._Play("akanai");
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(18, true, false);
    }

    /// <summary>
    /// 扉開けようとして開かないところ
    /// </summary>
    /// <returns>The tobira akanai.</returns>
    private IEnumerator scTobiraAkanaiTalkOne(string strTargetTobira)
    {
        // Same shake as the method above, but it ends in talk 33 with strSkipNum set to "33".
        AudioManager.instance._Play("akanai");
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(33, true, true);
        strSkipNum = "33";
    }

    /// <summary>
    /// 扉開けようとして開かないところ
    /// </summary>
    /// <returns>The tobira akanai.</returns>
    private IEnumerator scTobiraAkanaiNextTalk()
    {
        // Always shakes bg01tobira. It has no talk and leaves the footer as it was.
        AudioManager.instance._Play("akanai");
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goBg.transform.FindChild("bg01tobira").GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
    }

    /// <summary>
    /// 扉開けようとして開かないところ
    /// </summary>
    /// <returns>The tobira akanai.</returns>
    private IEnumerator scTobiraAkanai(string strTargetTobira)
    {
        // A silent shake with no talk and no footer change.
        GC_GameManager.goAllNotActive.SetActive(true);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
    }

    /// <summary>
    /// 扉開ける演出
    /// </summary>
    /// <returns>The tobira open.</returns>
    private IEnumerator scTobiraOpen(string strTargetTobira)
    {
        AudioManager.instance._Play("hikido");
        GC_GameManager.goAllNotActive.SetActive(true);
        GC_GameManager.goHeaderOff.SetActive(true);
        // The tween is set to slide the door once to x 436.63 over 2 seconds. When it ends, inroom
        // is shown, while the footer stays hidden and goHeaderOff stays on; ScGoToRoom is the
        // method in this class that turns both back.
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().duration = 2f;
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().to.x = 436.63f;
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().style = UITweener.Style.Once;
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = true;
        GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
        yield return new WaitForSeconds(2f);
        goBg.transform.FindChild(strTargetTobira).GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        goBg.transform.FindChild("inroom").gameObject.SetActive(true);
    }

    /// <summary>
    /// 蓋を開けようとしたが開かないところ
    /// </summary>
    private IEnumerator scFutaAkanai()
    {
        // The locked lid and the padlock shake together for 1 second, then talk 18 opens. tmpNull
        // runs last.
        AudioManager.instance._Play("akanai");
        GC_GameManager.goAllNotActive.SetActive(true);
        goZmBg.transform.FindChild("futa1").GetComponent<TweenPosition>().enabled = true;
        goZmBg.transform.FindChild("nankinjyou").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goZmBg.transform.FindChild("futa1").GetComponent<TweenPosition>().enabled = false;
        goZmBg.transform.FindChild("nankinjyou").GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(18, true, false);
        tmpNull();
    }

    /// <summary>
    /// 蓋を開けようとしたが開かないところ
    /// </summary>
    private IEnumerator scFutaAkanaiFuda()
    {
        // Lid 5 always plays this locked shake and talk 27; openFuta never opens it.
        AudioManager.instance._Play("akanai");
        GC_GameManager.goAllNotActive.SetActive(true);
        goZmBg.transform.FindChild("futa5").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goZmBg.transform.FindChild("futa5").GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(27, true, false);
        tmpNull();
    }

    /// <summary>
    /// チョーク入れを開けようとしたが開かないところ 
    /// </summary>
    private IEnumerator scTyoukuAkanai()
    {
        // The number sound plays at the start and end of a 1-second shake of the chalk box,
        // followed by talk 141.
        AudioManager.instance._Play("number");
        GC_GameManager.goAllNotActive.SetActive(true);
        goZmBg.transform.FindChild("tyoukuafureru").GetComponent<TweenPosition>().enabled = true;
        goZmBg.transform.FindChild("tyoukuire").GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        AudioManager.instance._Play("number");
        goZmBg.transform.FindChild("tyoukuafureru").GetComponent<TweenPosition>().enabled = false;
        goZmBg.transform.FindChild("tyoukuire").GetComponent<TweenPosition>().enabled = false;
        GC_GameManager.goAllNotActive.SetActive(false);
        ctrlTalk(141, true, true);
        tmpNull();
    }

    /// <summary> 
    /// キャラクターのタップアクション
    /// </summary>
    protected override void setCharaTap(string[] strCharaNum)
    {
        // setStandChara is called with no argument before the switch. Each character then sets its
        // talk flag, opens its talk and records the same id for skipping: 2 gives 70, 3 gives 30,
        // 4 gives 92 and 5 gives 48.
        setStandChara();
        switch (strCharaNum[0])
        {
            case "2":
                bReikaTalk = true;
                ctrlTalk(70, true, true);
                strSkipNum = "70";
                break;
            case "3":
                bTorimakiTalk = true;
                ctrlTalk(30, true, true);
                strSkipNum = "30";
                break;
            case "4":
                bKirisimaTalk = true;
                ctrlTalk(92, true, true);
                strSkipNum = "92";
                break;
            case "5":
                bAnasakuTalk = true;
                ctrlTalk(48, true, true);
                strSkipNum = "48";
                break;
        }
        // Runs for every tap here, including character numbers that have no case.
        ctrlAdButtonShow(true);
    }

    /// <summary>
    /// 蓋を開ける処理
    /// </summary>
    protected override void openFuta(string[] strArrArgs)
    {
        // Lid 1 opens only after the dial lock is solved; before that, scFutaAkanai plays. An
        // empty sprite name counts as open. Opening reveals the saw if item6 has not been taken,
        // and closing restores "bg01_zoom_getabako_futa1" and ends with the saw hidden.
        switch(strArrArgs[0])
        {
            case "1":
                if (bDaiyaruLockOpen)
                {
                    AudioManager.instance._Play("tukue");
                    if (goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
                    {
                        goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
                        if (!bItem6Get)
                        {
                            goZmBg.transform.FindChild("nokogiri").gameObject.SetActive(true);
                        }
                    }
                    else if (goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
                    {
                        goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa" + strArrArgs[0];
                        goZmBg.transform.FindChild("nokogiri").gameObject.SetActive(true);
                        goZmBg.transform.FindChild("nokogiri").gameObject.SetActive(false);
                    }
                }
                else
                {
                    StartCoroutine("scFutaAkanai");
                }
                break;
            case "5":
                StartCoroutine("scFutaAkanaiFuda");
                break;
            // Any other lid toggles the same way without a lock. For example, "3" flips between an
            // empty sprite and "bg01_zoom_getabako_futa3", and tmpNull follows.
            default:
                AudioManager.instance._Play("tukue");
                if (goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName != string.Empty)
                {
                    goZmBg.transform.FindChild("futa" + strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = string.Empty;
                }
                else if (goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName == string.Empty)
                {
                    goZmBg.transform.FindChild("futa"+strArrArgs[0]).gameObject.GetComponent<UISprite>().spriteName = "bg01_zoom_getabako_futa"+strArrArgs[0];
                }
                tmpNull();
                break;
        }
    }

    /// <summary>
    /// 仕切り変え処理
    /// </summary>
    protected void setGoToRoom()
    {
        StartCoroutine("ScGoToRoom");
    }

    /// <summary>
    /// 下にメニューのあるnextTalk直後の処理
    /// </summary>
    private IEnumerator ScGoToRoom()
    {
        // A black fade runs, and after 1.5 seconds the door objects are destroyed and inroom is
        // hidden. This undoes what scTobiraOpen left behind: the footer is shown again and
        // goHeaderOff is cleared.
        AudioManager.instance._Play("view");

        setBottomObj("Common/BlackFadeInOut", ref goFadeInOut);
        yield return new WaitForSeconds(1.5f);
        MyMethod.setDestroyTag("BgTobira");
        goBg.transform.FindChild("inroom").gameObject.SetActive(false);

        GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
        GC_GameManager.goHeaderOff.SetActive(false);
    }

    /// <summary>
    /// 話後の条件分岐で必要な処理
    /// </summary>
    protected override void setNextTalkOpt(string[] strArrArgs)
    {
        // Only talk 192 has a follow-up here: the saw sound.
        switch (strArrArgs[0])
        {
            case "192":
                StartCoroutine("scNokogiriSound");
                break;
        }
    }

    /// <summary>
    /// 鋸の音
    /// </summary>
    /// <returns>The nokogiri sound.</returns>
    private IEnumerator scNokogiriSound()
    {
        // goTap stays hidden for the 7 seconds of the saw sound, then comes back.
        AudioManager.instance._Play("nokogiri");
        GC_GameManager.goTap.SetActive(false);
        yield return new WaitForSeconds(7f);
        GC_GameManager.goTap.SetActive(true);
    }

    /// <summary>
    /// キャラ立ち絵出す処理メインから
    /// </summary>
    protected override void showStandChara()
    {
        // Runs only when a standing background is active and no zoom is open. Each branch reruns
        // that background's option method, so setStandChara happens only when both this check and
        // the option method's own flag checks pass. The background 6 option method is empty, and
        // the background 7 one only handles the suitcase.
        if (bCharaStandBg && !GC_GameManager.bZmBgSelect)
        {
            GC_GameManager.goFullBody.SetActive(true);
            if (iNowBg == 3 && !bReikaTalk)
            {
                setObjOpteBg3();
            }
            else if(iNowBg == 1 && !bAnasakuTalk)
            {
                setObjOpteBg1();
            }
            else if(iNowBg == 6 && !bKirisimaTalk)
            {
                setObjOpteBg6();
            }
            else if (iNowBg == 7 && !bTorimakiTalk)
            {
                setObjOpteBg7();
            }
        }
    }

    /// <summary>
    /// スキップ
    /// </summary>
    private void ctrlSkip()
    {
        // ctrlSkip finishes the event that strSkipNum points at. 106 opens the suitcase question;
        // 122 and 137 remove the still, give item4 and hide the suitcase, and 122 also lowers
        // goOdokasiMask; 186 breaks the bars; 208 goes to the result screen. Other ids, such as 30
        // or 183, only close the talk.
        AudioManager.instance._Play("cancel");
        //スキップ
        GC_GameManager.goSkip.SetActive(false);
        resetAllTalk();
        switch (strSkipNum)
        {
            case "106":
                //スーツケースを引くまでの思考選択肢クイズ
                setMiddleObj("still/event_suitcase1", ref goStill);
                goStill.transform.FindChild("question").gameObject.SetActive(true);
                GC_GameManager.C_FooterBtn.goParrent.SetActive(false);
                break;
            case "122":
                if (goStill != null)
                {
                    Destroy(goStill);
                    goStill = null;
                }
                GC_GameManager.goOdokasiMask.SetActive(false);
                ctrlGetItem(new string[]{"item4"});
                goBg.transform.FindChild("suitcase").gameObject.SetActive(false);
                break;
            case "137":
                if (goStill != null)
                {
                    Destroy(goStill);
                    goStill = null;
                }
                ctrlGetItem(new string[]{"item4"});
                goBg.transform.FindChild("suitcase").gameObject.SetActive(false);
                break;
            case "186":
                StartCoroutine("scTetuzankou");
                break;
            case "208":
                StartCoroutine("scGoToResult");
                break;
            default:
                break;
        }

        // With a zoomed item selected, the method returns here. The talk UI is not closed and
        // strSkipNum is not cleared.
        if (GC_GameManager.bZmItemSelect)
        {
            return;
        }
        GC_GameManager.goTyperText.SetActive(false);
        GC_GameManager.goTalkCommon.SetActive(false);
        setFooterBtnParamOpt();
        // For 106 the question still is on screen, for 186 and 208 the started sequences hide the
        // footer themselves, and 183 is also listed, so in these four cases the footer is not
        // brought back here.
        if (strSkipNum != "106" && strSkipNum != "183" && strSkipNum != "186" && strSkipNum != "208")
        {
            GC_GameManager.C_FooterBtn.goParrent.SetActive(true);
        }
        GC_GameManager.goMask.SetActive(false);
        GC_GameManager.goHeaderOff.SetActive(false);
        // Cleared after use so a later skip with no new id falls into the default case.
        strSkipNum = string.Empty;
        // Frees assets that no object references any more, such as a destroyed still.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// スーツケースイベント　UI選択肢の【YES】処理
    /// </summary>
    public void startSuitCaseGimmick()
    {
        // The YES button runs the suitcase sequence, and the still and question are kept for it.
        StartCoroutine("scSuitCaseGimmick");
    }

    /// <summary>
    /// スーツケースイベント　UI選択肢の【NO】処理
    /// </summary>
    public void noSuitCaseGimmick()
    {
        // NO hides the question, destroys the still and opens talk 137. Skipping that talk gives
        // item4 and hides the suitcase through ctrlSkip.
        goStill.transform.FindChild("question").gameObject.SetActive(false);
        Destroy(goStill);
        goStill = null;
        ctrlTalk(137, true, true);
        strSkipNum = "137";
    }

    /// <summary>
    /// スーツケースのギミック演出
    /// </summary>
    private IEnumerator scSuitCaseGimmick()
    {
        // Timeline: 1 second, then bOdokasiEvent is set and the suitcase rises; 1 more second,
        // then the contents animation starts. After that scStartOdokasiSuit follows with the mask,
        // 0.5 seconds, the flashing, and 0.5 more seconds before talk 122.
        GC_GameManager.goAllNotActive.SetActive(true);
        goStill.transform.FindChild("question").gameObject.SetActive(false);
        AudioManager.instance._Play("tukue");
        yield return new WaitForSeconds(1f);
        bOdokasiEvent = true;
        goStill.transform.FindChild("suitcase_hight").gameObject.GetComponent<TweenPosition>().enabled = true;
        yield return new WaitForSeconds(1f);
        goStill.transform.FindChild("suitcase_nakami").gameObject.GetComponent<UISpriteAnimation>().enabled = true;
        StartCoroutine("scStartOdokasiSuit");
    }

    /// <summary>
    /// スーツケースのギミック演出
    /// </summary>
    private IEnumerator scStartOdokasiSuit()
    {
        GC_GameManager.goOdokasiMask.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        GC_GameManager.goTikatika.SetActive(true);
    
        MyMethod.setTweenTag("tikatika");

        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("kaiki");
        // Talk 122 can end two ways. Playing it through continues with talk 123 through
        // setEndTalkOption, while skipping it gives item4 directly through ctrlSkip.
        ctrlTalk(122, true, true);
        strSkipNum = "122";
        startVibe(0.02f,0.5f);
        // bOdokasiEvent covers only the time from the suitcase rising until talk 122 has started.
        bOdokasiEvent = false;

    }

    /// <summary>
    /// Each wheel argument "1" to "4" adds one to its counter, which wraps from 9 back to 0 (9,
    /// then 10, then reset to 0). The sprite is then set to "g_number" plus the digit, and the
    /// wheel is marked as touched.
    /// </summary>
    public void setDaiyaru(string[] strArrArgs)
    {
        AudioManager.instance._Play("number");
        switch(strArrArgs[0].ToString())
        {
            case "4":
                iDaiyaruCounterFour++;
                if(iDaiyaruCounterFour == 10)
                {
                    iDaiyaruCounterFour = 0;
                }
                goZmBg2.transform.FindChild("four").GetComponent<UISprite>().spriteName = "g_number" + iDaiyaruCounterFour.ToString();
                bDaiyaruFour = true;
                break;
            case "3":
                iDaiyaruCounterThree++;
                if(iDaiyaruCounterThree == 10)
                {
                    iDaiyaruCounterThree = 0;
                }
                goZmBg2.transform.FindChild("three").GetComponent<UISprite>().spriteName = "g_number" + iDaiyaruCounterThree.ToString();
                bDaiyaruThree = true;
                break;
            case "2":
                iDaiyaruCounterTwo++;
                if(iDaiyaruCounterTwo == 10)
                {
                    iDaiyaruCounterTwo = 0;
                }
                goZmBg2.transform.FindChild("two").GetComponent<UISprite>().spriteName = "g_number" + iDaiyaruCounterTwo.ToString();
                bDaiyaruTwo = true;
                break;
            case "1":
                iDaiyaruCounterOne++;
                if(iDaiyaruCounterOne == 10)
                {
                    iDaiyaruCounterOne = 0;
                }
                goZmBg2.transform.FindChild("one").GetComponent<UISprite>().spriteName = "g_number" + iDaiyaruCounterOne.ToString();
                bDaiyaruOne = true;
                break;

        }
        // The code check starts only after wheels one, two and three have each been turned at
        // least once. Wheel four's touched flag is not required.
        if(!bDaiyaruThree || !bDaiyaruTwo || !bDaiyaruOne)
        {
            return;
        }
        // From counters at 0, three taps on wheel one, one on wheel two, one on wheel three and
        // none (or ten) on wheel four reach this combination.
        if(iDaiyaruCounterOne == 3 && iDaiyaruCounterTwo == 1 && iDaiyaruCounterThree == 1 && iDaiyaruCounterFour == 0)
        {
            StartCoroutine("scDaiyaruLockOpen");
        }
    }

    /// <summary>
    /// ダイヤル解除
    /// </summary>
    private IEnumerator scDaiyaruLockOpen()
    {
        // After 0.5 seconds the dial zoom is destroyed and nulled, the lock flag is set, and the
        // padlock in the first zoom is hidden. Reopening the getabako zoom also hides it from then
        // on, and talk 181 opens.
        GC_GameManager.goAllNotActive.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.instance._Play("unlock");
        Destroy(goZmBg2);
        goZmBg2 = null;

        bDaiyaruLockOpen = true;
        goZmBg.transform.FindChild("nankinjyou").gameObject.SetActive(false);

        ctrlTalk(181, true, true);

    }

    /// <summary>
    /// BGZOOM二枚目の仕掛けが未解決で閉じようとした場合
    /// </summary>
    protected override void closeBgZoomSecondOpt()
    {
        // Closing the dial zoom in background 1 sets all four counters back to 0. The touched
        // flags bDaiyaruOne to bDaiyaruFour are not reset here.
        if (iNowBg == 1)
        {
            iDaiyaruCounterOne = 0;
            iDaiyaruCounterTwo = 0;
            iDaiyaruCounterThree = 0;
            iDaiyaruCounterFour = 0;
        }
    }

    /// <summary>
    /// stg1の鏡とstg4の鏡の記録用処理
    /// </summary>
    private void chkSyuukaiItem()
    {
        // Reads the second character (index 1) of ItemGeted. A "1" there sets both bItem32Get and
        // bScOfudaStart, which puts background 4 in its yukaita-hidden state without showing
        // kagami or the ofuda.
        string strItem = PlayerPrefs.GetString("ItemGeted");
        if (strItem.Substring(1, 1) == "1")
        {
            bItem32Get = true;
            bScOfudaStart = true;
        }
    }
}
