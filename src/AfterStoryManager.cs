/*
 * Plays a scripted after-story conversation and then leaves for the gallery. Start registers the
 * sounds, loads one of four CSV scripts chosen by AppManager.instance.iAfterStory, and after two
 * seconds shows row 1. ctrlTalk draws each row: it sets the still, chooses between a standing body
 * and a face icon for up to two speakers, builds sprite names from the character, face and hand
 * numbers, then passes goTap, the method name setNextTalk or setEndTalk, and the next row to
 * MyMethod.setBm. Rows whose column 12 is "1" hide the window and hand over to scNextTalk, which
 * waits, restores the held-back name and replays the tweens. setEndTalk clears the typer state and
 * fades to the gallery scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLib.MyDT;
using MyLib;

public class AfterStoryManager : MonoBehaviour
{
    #region 座標弄る用
    /// <summary>
    /// Parent objects for spawned prefabs: setBottomObj puts instances under goBottomObj (stills),
    /// and setMiddleObj puts them under goMiddleObj (the end-of-story still).
    /// </summary>
    public GameObject goTopObj;
    public GameObject goBottomObj;
    public GameObject goMiddleObj;
    /// <summary>
    /// Hidden by ctrlTalk at the start of every row. This is a different field from goAllNonActive
    /// below.
    /// </summary>
    public GameObject goAllNotActive;
    public GameObject goMask;
    public GameObject goTalkCommon;
    public GameObject goWindowBack;
    public GameObject goFullBody;
    public GameObject goFace;
    public GameObject goFaceIcon;
    public GameObject goFaceFullIcon;
    public GameObject goEye;
    public GameObject goEyeIcon;
    public GameObject goHand;
    public GameObject goGrayScreen;
    public GameObject goOverray;
    private GameObject goTmp;
    private TextAsset taStgCsvFile;
    public string[,] strSLoadText;
    /// <summary>
    /// The loaded script, indexed [row, column]. ctrlTalk reads column 0 text, 1/2/3 first speaker
    /// number/face/hand, 4 stand-or-icon mode, 5 "Next"/"End", 6 jump row, 7 still name, 9/10/11
    /// second speaker number/face/hand, 12 held-back flag and 13 delay seconds.
    /// </summary>
    public string[,] strStgLoadText;
    public string[,] strStgTmpLoadText;
    public string[,] strCommonLoadText;
    public string[,] strCommonTmpLoadText;
    /// <summary>
    /// Found lazily by the object name "TyperManager" in ctrlTalk. setEndTalk sets it back to null,
    /// so the next conversation looks it up again.
    /// </summary>
    public TypingTextAfter ttTypingText;
    #endregion

    /// <summary>
    /// The six stand atlases, one per character number "1" to "6". setFullBody copies the chosen
    /// one onto the body, face, eye and hand sprites.
    /// </summary>
    public UIAtlas uiaFullBodyChara1;
    public UIAtlas uiaFullBodyChara2;
    public UIAtlas uiaFullBodyChara3;
    public UIAtlas uiaFullBodyChara4;
    public UIAtlas uiaFullBodyChara5;
    public UIAtlas uiaFullBodyChara6;
    /// <summary>
    /// The six window atlases used by setIcon for the face icon, full icon and eye icon sprites.
    /// </summary>
    public UIAtlas uiaWindowChara1;
    public UIAtlas uiaWindowChara2;
    public UIAtlas uiaWindowChara3;
    public UIAtlas uiaWindowChara4;
    public UIAtlas uiaWindowChara5;
    public UIAtlas uiaWindowChara6;
    public GameObject goTyperText;
    public GameObject goNamePlate;
    /// <summary>
    /// Speaker number and mode from the previous row. setChara compares them with the current row
    /// to decide whether the CharaSet tween plays again. They are cleared when a row has no first
    /// speaker.
    /// </summary>
    private string strBeforeCharaNum;
    private string strBeforeCharaNumSecond;
    private string strBeforeStandOrIconNum;
    /// <summary>
    /// Recomputed for each typed row from columns 1 and 9. The name and icon logic reads both flags
    /// to tell apart one-speaker and two-speaker rows.
    /// </summary>
    private bool bFirstCharaActive = false;
    private bool bSecondCharaActive = false;
    /// <summary>
    /// The first scNextTalk run calls setTweenTag on "TalkSet". Every later run calls
    /// setPlayForwardTweenTag instead.
    /// </summary>
    public bool bScNextTalk = false;
    /// <summary>
    /// Set to 1 once a name is written for the current row. When both speakers are active, later
    /// name writes in the same row are skipped, so the first speaker's name stays. ctrlTalk resets
    /// it to 0 after each row.
    /// </summary>
    private int iNameControlFlg = 0;
    /// <summary>
    /// The still currently shown. setStill uses it so that a repeated name keeps the existing
    /// instance instead of reloading it.
    /// </summary>
    private string strStillNameTmp;
    private string strBgNameTmp;
    /// <summary>
    /// Name held back while a row flagged in column 12 blanks the label. scNextTalk writes it back
    /// after the pause.
    /// </summary>
    private string strTmpKankakuName;
    /// <summary>
    /// Set when a flagged row hides the body or the icon. scNextTalk re-shows whichever one is
    /// marked and then clears both flags.
    /// </summary>
    private bool bKankakuFullBody = false;
    private bool bKankakuFaceIcon = false;
    private string strCharaNumTmp;

    public GameObject goTap;

    public UILabel UilNameRabel;

    private float fBtnWait = 0.21f;

    /// <summary>
    /// The instances made from Bg/ prefabs. They are destroyed and replaced when the requested name
    /// changes.
    /// </summary>
    private GameObject goStill;

    private GameObject goBg;

    public GameObject goSkip;
    public UILabel uilFullLabel;

    [SerializeField]
    private GameObject goAllNonActive;
    [SerializeField]
    private GameObject goFadeIn;

    /// <summary>
    /// Makes setNextScene act only once. Nothing here resets it, so every later call just plays the
    /// button sound.
    /// </summary>
    private bool bNextBtnUsed = false;

    //タップして進んでいるかの判定に使用
    private bool bTalkingFlg = false;

    void Awake()
    {
    }

    void Start()
    {
        // Destroys the SE entries before the _SetData calls below register this scene's sounds.
        AudioManager.instance._Destroy(enumSoundType.SE, true);

        //================================ BGMデータの読み込み ================================
        AudioManager.instance._SetData("gallery", enumSoundType.BGM, false, 0.7f, true);
        // The SE keys are played by name later: "button" in setNextScene, "start" in startStg and
        // "cancel" when a talk advances or ends.
        AudioManager.instance._SetData("clear", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("button", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("stagebgm", enumSoundType.BGM, false, 0.5f, true);
        AudioManager.instance._SetData("start", enumSoundType.SE, false, 0.5f, false);
        AudioManager.instance._SetData("cancel", enumSoundType.SE, false, 0.5f, false);

        // Must run before scFirstTalk reaches ctrlTalk, because ctrlTalk indexes strStgLoadText
        // directly.
        setCsvData();

        //初回会話スタート
        goAllNonActive.SetActive(true);
        // The cover object is shown at once, and the first row appears after the two-second wait.
        // The talk starts at row 1, so row 0 of the table is not shown by this start.
        StartCoroutine("scFirstTalk");
    }

    private IEnumerator scFirstTalk()
    {
        yield return new WaitForSeconds(2.0f);
        ctrlTalk(1, true, true);
    }

    /// <summary>
    /// Hides the cover object shown in Start. It is public so it can be called from outside this
    /// class.
    /// </summary>
    public void touchAvailable()
    {
        goAllNonActive.SetActive(false);
    }

    public void setNextScene(string[] strArry)
    {
        // The sound plays before the guard below, so a repeated call is still heard even though it
        // does nothing else.
        AudioManager.instance._Play("button");

        if (bNextBtnUsed)
        {
            return;
        }

        goAllNonActive.SetActive(false);
        // Advances the app's stage counter by one each time a scene change actually goes through.
        AppManager.instance.iChallengeStgNum++;

        StartCoroutine("scFadeIn", strArry[0]);
        // Set after the fade starts, so any later call returns at the guard.
        bNextBtnUsed = true;
    }

    /// <summary>
    /// Shows the fade overlay and gives it two seconds. It then stores the target in
    /// AppManager.instance.strLoadScene and moves to the "Load" scene.
    /// </summary>
    private IEnumerator scFadeIn(string nextSceneName)
    {
        goFadeIn.SetActive(true);
        yield return new WaitForSeconds(2.0f);

        AppManager.instance.strLoadScene = nextSceneName;
        AppManager.instance.setMoveScene("Load");
    }

    /// <summary>
    /// Keeps the current screen for five seconds before the same two-second fade, so the gallery
    /// appears after seven seconds in total. setEndTalk uses this for story 4 to hold the still it
    /// placed.
    /// </summary>
    private IEnumerator scFadeInSpecial(string nextSceneName)
    {
        yield return new WaitForSeconds(5.0f);
        goFadeIn.SetActive(true);
        yield return new WaitForSeconds(2.0f);

        AppManager.instance.strLoadScene = nextSceneName;
        AppManager.instance.setMoveScene("Load");
    }

    private IEnumerator btnActOn()
    {
        yield return new WaitForSeconds(fBtnWait);
    }

    public void startStg(string[] strArry)
    {
        AudioManager.instance._Play("start");

        // int.Parse throws FormatException if strArry[0] is not an integer, and in that case no
        // fade starts.
        AppManager.instance.iChallengeStgNum = int.Parse(strArry[0]);

        StartCoroutine("scFadeIn", "Game");
    }

    #region スプライト生成管理

    /// <summary>
    /// The void overloads keep their instance only in goTmp and then clear it. The ref overloads
    /// store the instance in the caller's field so it can be destroyed later.
    /// </summary>
    private void setBottomObj(string strPrefabPath)
    {
        goTmp = MyMethod.setInstantiate(strPrefabPath);
        MyMethod.setParrent(ref goTmp, ref goBottomObj);

        tmpNull();
    }

    private GameObject setBottomObj(string strPrefabPath, ref GameObject goObj)
    {
        goObj = MyMethod.setInstantiate(strPrefabPath);
        MyMethod.setParrent(ref goObj, ref goBottomObj);

        return goObj;
    }

    private void setMiddleObj(string strPrefabPath)
    {
        goTmp = MyMethod.setInstantiate(strPrefabPath);
        MyMethod.setParrent(ref goTmp, ref goMiddleObj);

        tmpNull();
    }

    private GameObject setMiddleObj(string strPrefabPath, ref GameObject goObj)
    {
        goObj = MyMethod.setInstantiate(strPrefabPath);
        MyMethod.setParrent(ref goObj, ref goMiddleObj);

        return goObj;
    }

    /// <summary>
    /// Drops the reference to the last spawned instance so goTmp does not keep pointing at it.
    /// </summary>
    private void tmpNull()
    {
        goTmp = null;
    }

    private void setCsvData()
    {
        // Values 1 to 4 pick the matching script. Any other value, including 0, falls back to
        // AfterStory1.
        switch (AppManager.instance.iAfterStory)
        {
            case 1:
                taStgCsvFile = Resources.Load("CSV/AfterStory1") as TextAsset;
                break;
            case 2:
                taStgCsvFile = Resources.Load("CSV/AfterStory2") as TextAsset;
                break;
            case 3:
                taStgCsvFile = Resources.Load("CSV/AfterStory3") as TextAsset;
                break;
            case 4:
                taStgCsvFile = Resources.Load("CSV/AfterStory4") as TextAsset;
                break;
            default:
                taStgCsvFile = Resources.Load("CSV/AfterStory1") as TextAsset;
                break;
        }

        // The "as" cast gives null if the asset is missing or is not a TextAsset, and CSVLoad then
        // receives null.
        strStgLoadText = MyCSV.CSVLoad(ref taStgCsvFile);
    }

    #endregion

    #region 会話制御

    private void ctrlTalk(int iTalkNo, bool bTypeWriterOn, bool bTalkFlg)
    {
        // Makes the mask visible and hides goAllNotActive before anything in the row is drawn.
        if (goMask.activeSelf == false)
        {
            goMask.SetActive(true);
        }

        if (goAllNotActive.activeSelf == true)
        {
            goAllNotActive.SetActive(false);
        }

        // On the first row, goTalkCommon is still inactive, so setStandChara opens the window and
        // its children. Later rows only re-show goTap, which flagged rows hide.
        if (goTalkCommon.activeSelf == false)
        {
            goTalkCommon.SetActive(true);
            setStandChara();
        }
        else if (goTalkCommon.activeSelf == true)
        {
            goTap.SetActive(true);
        }

        //タイプライター
        if (bTypeWriterOn == true)
        {
            // goTyperText is activated before the lookup because GameObject.Find only returns
            // active objects.
            if (ttTypingText == null)
            {
                goTyperText.SetActive(true);
                ttTypingText = GameObject.Find ("TyperManager").GetComponent<TypingTextAfter>();
            }

            // While the typer is still animating, a tap only switches to fast speed and returns.
            // The requested row is not drawn, so one tap finishes the line and the next tap
            // advances.
            if (ttTypingText.bAnimeStatus == false)
            {
                uilFullLabel.text = string.Empty;

                // Column 0 becomes the typed message, and column 7 names the still to show, or is
                // empty to remove it.
                ttTypingText.strMessageText = strStgLoadText[iTalkNo, 0].ToString();

                setStill(strStgLoadText[iTalkNo, 7]);

                //fisrtキャラナンバーをチェック
                if((strStgLoadText[iTalkNo, 1] == string.Empty) || (strStgLoadText[iTalkNo, 1] == null))
                {
                    bFirstCharaActive = false;
                }
                else
                {
                    bFirstCharaActive = true;
                }

                //secondキャラナンバーをチェック
                if((strStgLoadText[iTalkNo, 9] == string.Empty) || (strStgLoadText[iTalkNo, 9] == null))
                {
                    bSecondCharaActive = false;
                }
                else
                {
                    bSecondCharaActive = true;
                }

                // The first speaker uses its own mode from column 4. setStandCharaOrFaceIcon runs
                // first, because setFullBody and setIcon check which objects are active when they
                // set up the eye animation.
                if ((bFirstCharaActive == true))
                {
                    //ねーむぷれーとのおんおふ
                    goNamePlate.SetActive (true);
                    UilNameRabel.enabled = true;
                    //たちえかアイコンか？
                    setStandCharaOrFaceIcon (strStgLoadText [iTalkNo, 4], strStgLoadText[iTalkNo, 12]);

                    //キャラ名パス
                    setChara (strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 12], strStgLoadText [iTalkNo, 4]);
                    //服
                    setBody (strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 4]);
                    //手
                    setHand (strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 3], strStgLoadText [iTalkNo, 4]);
                    //顔
                    setFace (strStgLoadText [iTalkNo, 2],strStgLoadText [iTalkNo, 1], strStgLoadText [iTalkNo, 4]);
                }

                // The second speaker is always drawn in stand mode "1" onto the same body, face
                // and hand objects, so the body shows the second speaker. Example: column 1 "2"
                // and column 9 "4" leave the name of character 2 on the plate, because
                // iNameControlFlg is already 1, while the body sprite becomes "chara04".
                if ((bSecondCharaActive == true))
                {
                    goNamePlate.SetActive(true);
                    UilNameRabel.enabled = true;
                    //たちえかアイコンか？
                    setStandCharaOrFaceIcon ("1", strStgLoadText[iTalkNo, 12]);

                    //キャラ名パス
                    setCharaSecond(strStgLoadText [iTalkNo, 9], strStgLoadText[iTalkNo, 12], "1");
                    //服
                    setBody(strStgLoadText[iTalkNo, 9], "1");
                    //手
                    setHand(strStgLoadText[iTalkNo, 9], strStgLoadText[iTalkNo, 11], "1");
                    //顔
                    setFace(strStgLoadText[iTalkNo, 10], strStgLoadText[iTalkNo, 9], "1");
                }

                // With only a second speaker, the plate is hidden. strBeforeCharaNum is cleared so
                // the next first-speaker row counts as a change in setChara.
                if(bFirstCharaActive == false && bSecondCharaActive == true)
                {
                    goNamePlate.SetActive(false);
                    UilNameRabel.enabled = false;

                    strBeforeCharaNum = null;
                }

                // A narration row with no speaker hides the plate, body and icon, and forgets both
                // previous speakers.
                if(bFirstCharaActive == false && bSecondCharaActive == false)
                {
                    goNamePlate.SetActive(false);
                    UilNameRabel.enabled = false;
                    goFullBody.SetActive(false);
                    goFaceFullIcon.SetActive(false);

                    strBeforeCharaNum = null;
                    strBeforeCharaNumSecond = null;
                }
            }
            else
            {
                // This is the busy-typer case: the row is skipped and only the speed changes.
                ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
                return;
            }
        }
        else
        {
            //タイプライター終了時の処理
            if (ttTypingText == null)
            {
                goTyperText.SetActive(true);
                ttTypingText = GameObject.Find("TyperManager").GetComponent<TypingTextAfter>();
            }

            //たちえかアイコンか？
            setStandCharaOrFaceIcon(strStgLoadText[iTalkNo, 4], strStgLoadText[iTalkNo,12]);

            //キャラ名パス
            setChara(strStgLoadText[iTalkNo, 1], strStgLoadText[iTalkNo, 12], strStgLoadText[iTalkNo, 4]);
            //服
            setBody(strStgLoadText[iTalkNo, 1], strStgLoadText[iTalkNo, 4]);
            //手
            setHand(strStgLoadText[iTalkNo, 1], strStgLoadText[iTalkNo, 3], string.Empty);
            //顔
            setFace(strStgLoadText[iTalkNo, 2], strStgLoadText[iTalkNo, 1], string.Empty);

            //ねーむぷれーとのおんおふ
            goNamePlate.SetActive(true);
            UilNameRabel.enabled = true;

            // The whole message is placed in the label at once, with each '@' turned into a line
            // break. For example, "A@B" shows as two lines.
            uilFullLabel.text = strStgLoadText[iTalkNo,0].ToString().Replace('@','\n');
        }

        // Reset only after both speakers are drawn, so the name protection works inside a row and
        // starts fresh on the next one.
        iNameControlFlg = 0;

        // For a "Next" row, the tap is given the next row number, so row 7 passes "8". The skip
        // button appears only when AppManager.instance.bkakinSkipBtn is true.
        if (strStgLoadText[iTalkNo, 5] == "Next" && ttTypingText.bAnimeStatus == false)
        {
            //会話の途中からはスキップボタンを押せるように
            if (AppManager.instance.bkakinSkipBtn == true)
            {
                goSkip.SetActive(true);
            }
            MyMethod.setBm(ref goTap, "setNextTalk", EnumBtnTarget.SceneManager, new string[1]{(iTalkNo + 1).ToString()}, false);
            // A row flagged "1" in column 12 hides the text and the tap, and waits the seconds in
            // column 13 plus one. For example, "2" gives 3 s, followed by 0.5 s inside scNextTalk.
            // Column 13 must hold a number on such rows, or float.Parse throws. The early return
            // leaves textshow to scNextTalk.
            if (strStgLoadText[iTalkNo, 12] == "1")
            {
                goTyperText.SetActive(false);
                goTap.SetActive(false);
                StartCoroutine(scNextTalk(float.Parse(strStgLoadText[iTalkNo, 13])+1, iTalkNo));
                return;
            }
            else
            {
                ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
            }
        }
        else if (strStgLoadText[iTalkNo, 5] == "End" && ttTypingText.bAnimeStatus == false)
        {
            goSkip.SetActive(false);
            // An "End" row with empty column 6 ends the talk through setEndTalk with {row, "0"}.
            // Otherwise column 6 holds a row number to jump to, so "20" continues at row 20.
            if((strStgLoadText[iTalkNo, 6] == string.Empty) || (strStgLoadText[iTalkNo, 6] == null))
            {
                MyMethod.setBm(ref goTap, "setEndTalk", EnumBtnTarget.SceneManager, new string[2] { iTalkNo.ToString (), "0" }, false);
            }
            else
            {
                MyMethod.setBm(ref goTap, "setNextTalk", EnumBtnTarget.SceneManager, new string[1] { strStgLoadText[iTalkNo, 6].ToString() }, false);
            }

            ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
        }
        // Rows that are neither "Next" nor "End" still start typing but pass nothing new to goTap,
        // so goTap keeps its previous method and row.
        ttTypingText.textshow();
    }

    private void setStill(string strStillName)
    {
        // An empty name removes the current still. A new name replaces it. The same name keeps the
        // existing instance, so "X" followed by "X" spawns only once.
        if (strStillName == null || strStillName == string.Empty)
        {
            resetStill();
            return;
        }

        if (strStillName != strStillNameTmp)
        {
            resetStill();
        }
        if (goStill == null)
        {
            setBottomObj("Bg/" + strStillName, ref goStill);
        }
        strStillNameTmp = strStillName;
    }

    /// <summary>
    /// Follows the same replace-on-change rule as setStill, for the separate goBg field.
    /// </summary>
    private void setBg(string strBgName)
    {
        if (strBgName == null || strBgName == string.Empty)
        {
            resetBg();
            return;
        }

        if (strBgName != strBgNameTmp)
        {
            resetBg();
        }
        if (goBg == null)
        {
            setBottomObj("Bg/" + strBgName, ref goBg);
        }
        strBgNameTmp = strBgName;
    }

    private void resetStill()
    {
        Destroy(goStill);
        goStill = null;
    }

    private void resetBg()
    {
        Destroy(goBg);
        goBg = null;
    }

    private void setNextTalk(string[] strArrArg)
    {
        // The first tap during typing only speeds the text up. The cancel sound and the next row
        // come only once typing has finished.
        if (ttTypingText.bAnimeStatus == true)
        {
            ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
            return;
        }
        else if (ttTypingText.bAnimeStatus == false)
        {
            AudioManager.instance._Play("cancel");
        }
        // strArrArg[0] is the row number given to goTap by ctrlTalk, either row+1 or the jump row
        // from column 6.
        int iTalkNo = int.Parse(strArrArg[0]);
        ctrlTalk(iTalkNo, true, true);
    }

    private IEnumerator scNextTalk(float fInterbal, int iTalkNo)
    {

        // The first pause starts the "TalkSet" tween fresh, and later pauses play it forward
        // again. The tween is reversed after the wait below.
        if (bScNextTalk == false)
        {
            MyMethod.setTweenTag("TalkSet");
            bScNextTalk = true;
        }
        else if (bScNextTalk == true)
        {
            MyMethod.setPlayForwardTweenTag("TalkSet");
        }

        // bWaitTalk is held true for the whole pause so the typer knows the talk is waiting.
        ttTypingText.bWaitTalk = true;
        yield return new WaitForSeconds(fInterbal);

        // Puts back the name that setFullBody or setIcon held back when the row was flagged.
        UilNameRabel.GetComponent<UILabel>().text = strTmpKankakuName;

        MyMethod.resetReverseTweenTag("TalkSet");

        yield return new WaitForSeconds(0.5f);

        ttTypingText.bWaitTalk = false;

        // Brings back only the object that setStandCharaOrFaceIcon hid for the flagged row, then
        // replays the character tweens.
        if (bKankakuFullBody == true)
        {
            goFullBody.SetActive(true);
        }
        if (bKankakuFaceIcon == true)
        {
            goFaceFullIcon.SetActive(true);
        }

        MyMethod.setTweenTag("CharaSet");
        MyMethod.setTweenTag("CharaIconSet");

        goTap.SetActive(true);
        goTalkCommon.SetActive(true);

        ttTypingText.fIntervalQ = ttTypingText.fNormalSpeedText;
        ttTypingText.textshow();

        // Cleared at the end so the next flagged row starts with both flags false.
        bKankakuFaceIcon = false;
        bKankakuFullBody = false;
    }

    private void setEndTalk(string[] strArrArg)
    {
        // A tap during typing only speeds the text up and sets bHighSpeed. The talk does not end
        // until a tap after typing has finished.
        if (ttTypingText.bAnimeStatus == true)
        {
            ttTypingText.fIntervalQ = ttTypingText.fFastSpeedText;
            ttTypingText.bHighSpeed = true;
            return;
        }

        // The typer fields must be cleared while ttTypingText is still set, because it is set to
        // null a few lines below.
        resetAllTalk();

        AudioManager.instance._Play("cancel");

        setInitTalk();
        goTyperText.SetActive(false);
        ttTypingText = null;

        // Forgetting both previous speakers makes the first row of a later talk count as a change,
        // so its CharaSet tween plays.
        InitFirstSeconFlg();

        bTalkingFlg = false;

        // Story 4 places an extra still under goMiddleObj and uses the seven-second special fade.
        // Every other story goes through setNextScene, which also increases iChallengeStgNum.
        if (AppManager.instance.iAfterStory == 4)
        {
            setMiddleObj("still/event_gojitu");
            Resources.UnloadUnusedAssets();

            StartCoroutine("scFadeInSpecial", "Gallery");
        }
        else
        {
            setNextScene(new string[]{"Gallery"});
            Resources.UnloadUnusedAssets();
        }
    }


    #endregion

    #region セットメソッド

    /// <summary>
    /// Shows one character standing with face 1 and hand 1. Unlike the parameterless overload, it
    /// enables the body collider and passes "setCharaTap" with the character number to
    /// MyMethod.setBm.
    /// </summary>
    private void setStandChara(string strCharaNum)
    {
        goFullBody.SetActive(true);
        goFaceFullIcon.SetActive(false);
        //キャラ名パス
        setChara(strCharaNum, string.Empty, "1");

        //服
        setBody(strCharaNum, "1");
        //手
        setHand(strCharaNum, "1", "1");
        //顔
        setFace("1", strCharaNum, "1");

        goFullBody.GetComponent<BoxCollider>().enabled  = true;
        MyMethod.setBm(ref goFullBody, "setCharaTap", EnumBtnTarget.SceneManager, new string[1]{strCharaNum}, false);
        goTalkCommon.SetActive(true);
        MyMethod.setTweenTag("CharaSet");
        MyMethod.setOffTag("TalkSet");

    }

    private void setChara(string strCharaNum, string strKankakuNum, string strStandOrIconNum)
    {
        // An empty speaker number clears the atlases on every body and icon sprite and hides the
        // plate.
        if (strCharaNum == string.Empty || strCharaNum == null)
        {
            goNamePlate.SetActive(false);
            UilNameRabel.enabled = false;
            goFullBody.GetComponent<UISprite>().atlas = null;
            goFace.GetComponent<UISprite>().atlas = null;
            goFaceIcon.GetComponent<UISprite>().atlas = null;
            goFaceFullIcon.GetComponent<UISprite>().atlas = null;
            goEye.GetComponent<UISprite>().atlas = null;
            goEyeIcon.GetComponent<UISprite>().atlas = null;
            goHand.GetComponent<UISprite>().atlas = null;

            return;
        }

        // The CharaSet tween replays when a different character appears standing, unless that
        // character was the previous second speaker. It also replays when the same character goes
        // back from icon "2" to standing "1". For example, "3" standing after "3" standing plays
        // no tween.
        if (strBeforeCharaNum != strCharaNum && strStandOrIconNum == "1")
        {
            if (strCharaNum != strBeforeCharaNumSecond)
            {
                MyMethod.setTweenTag("CharaSet");
            }
        }
        //立ち絵→顔アイコン→立ち絵
        //キャラ名が変わってなくても実行する
        else if (strBeforeCharaNum == strCharaNum && strBeforeStandOrIconNum == "2" && strStandOrIconNum == "1")
        {
            MyMethod.setTweenTag("CharaSet");
        }


        // Mode "1" loads the stand atlases, "2" the window atlases, and empty sets only the name.
        // Any other mode changes no sprite or name here.
        if (strStandOrIconNum == "1")
        {
            setFullBody(strCharaNum, strKankakuNum);
        }
        else if (strStandOrIconNum == "2" )
        {
            setIcon(strCharaNum, strKankakuNum);
        }
        else if (strStandOrIconNum == string.Empty)
        {
            setNameLabel(strCharaNum);
        }

        if (strCharaNum == string.Empty || strCharaNum == null)
        {
            goEye.GetComponent<UISprite>().spriteName = string.Empty;
            return;
        }

        // Recorded only for named speakers, for the comparison on the next row.
        strBeforeCharaNum = strCharaNum;
        strBeforeStandOrIconNum = strStandOrIconNum;
    }

    /// <summary>
    /// Draws the second speaker without tweens. It records the number so that setChara does not
    /// replay CharaSet when that character next appears as the first speaker.
    /// </summary>
    private void setCharaSecond(string strCharaNum, string strKankakuNum, string strStandOrIconNum)
    {
        if (strCharaNum == string.Empty || strCharaNum == null)
        {
            goNamePlate.SetActive(false);
            UilNameRabel.enabled = false;
            goFullBody.GetComponent<UISprite>().atlas = null;
            goFace.GetComponent<UISprite>().atlas = null;
            goFaceIcon.GetComponent<UISprite>().atlas = null;
            goFaceFullIcon.GetComponent<UISprite>().atlas = null;
            goEye.GetComponent<UISprite>().atlas = null;
            goEyeIcon.GetComponent<UISprite>().atlas = null;
            goHand.GetComponent<UISprite>().atlas = null;

            return;
        }


        if (strStandOrIconNum == "1")
        {
            setFullBody(strCharaNum, strKankakuNum);
        }
        else if (strStandOrIconNum == "2" )
        {
            setIcon(strCharaNum, strKankakuNum);
        }

        strBeforeCharaNumSecond = strCharaNum;
    }

    private void setFace(string strFaceNum, string strCharaNum, string strStandOrIcon)
    {
        if (strFaceNum == string.Empty || strFaceNum == null)
        {
            goFace.GetComponent<UISprite>().spriteName = string.Empty;
            return;
        }

        // One-digit face numbers are padded. Face "3" for character "2" in mode "1" becomes
        // "chara02_face03". In any other mode it becomes the icon sprites "charawindow02_face03"
        // and "charawindow02". "12" stays as it is.
        if (strFaceNum.Length == 1)
        {
            strFaceNum = "0" + strFaceNum;
        }


        if (strStandOrIcon == "1")
        {
            goFace.GetComponent<UISprite>().spriteName = "chara0" + strCharaNum + "_face" + strFaceNum;
        }
        else
        {
            goFaceIcon.GetComponent<UISprite>().spriteName = "charawindow0" + strCharaNum + "_face" + strFaceNum;
            goFaceFullIcon.GetComponent<UISprite>().spriteName = "charawindow0" + strCharaNum;
        }
    }

    /// <summary>
    /// An empty mode hides both the body and the icon. A value other than "1" or "2" matches no
    /// case and leaves visibility as it was.
    /// </summary>
    private void setStandCharaOrFaceIcon(string strStandOrIcon, string strKankakuFlg)
    {
        if (strStandOrIcon == null || strStandOrIcon == string.Empty)
        {
            goFullBody.SetActive(false);
            goFaceFullIcon.SetActive(false);
            return;
        }

        switch (strStandOrIcon)
        {
            case "1":
                // On a flagged row, the object for this mode stays hidden and is marked so
                // scNextTalk shows it after the pause.
                if (strKankakuFlg == "1")
                {
                    goFullBody.SetActive(false);
                    goFaceFullIcon.SetActive(false);
                    bKankakuFullBody = true;
                    return;
                }
                else
                {
                    if(bFirstCharaActive == true && bSecondCharaActive == true)
                    {
                        goFullBody.SetActive(true);
                        goFaceFullIcon.SetActive(true);
                        return;
                    }
                    goFullBody.SetActive(true);
                    goFaceFullIcon.SetActive(false);
                }
                break;
            case "2":
                if (strKankakuFlg == "1")
                {
                    goFullBody.SetActive(false);
                    goFaceFullIcon.SetActive(false);
                    bKankakuFaceIcon = true;
                    return;
                }
                else
                {
                    if(bFirstCharaActive == true && bSecondCharaActive == true)
                    {
                        goFullBody.SetActive(true);
                        goFaceFullIcon.SetActive(true);
                        return;
                    }

                    // With a single speaker shown as an icon, the stand atlases are cleared so the
                    // old body cannot reappear with stale art.
                    if(bFirstCharaActive == true && bSecondCharaActive == false)
                    {
                        goFullBody.GetComponent<UISprite>().atlas = null;
                        goFace.GetComponent<UISprite>().atlas = null;
                        goEye.GetComponent<UISprite>().atlas = null;
                        goHand.GetComponent<UISprite>().atlas = null;
                    }
                    goFullBody.SetActive(false);
                    goFaceFullIcon.SetActive(true);
                }
                break;
        }
    }


    private void setBody(string strCharaNum, string strStandOrIcon)
    {

        // Icon mode leaves the body untouched, and an empty mode blanks it. Mode "1" with
        // character "5" gives "chara05". Other modes change nothing.
        if (strStandOrIcon == "2")
        {
            return;
        }

        if (strStandOrIcon == string.Empty || strStandOrIcon == null)
        {
            goFullBody.GetComponent<UISprite>().spriteName = string.Empty;
            return;
        }

        if (strStandOrIcon == "1")
        {
            goFullBody.GetComponent<UISprite>().spriteName = "chara0" + strCharaNum;
        }


    }

    private void setHand(string strCharaNum, string strHandNum, string strStandOrIcon)
    {
        if (strStandOrIcon == "2")
        {
            return;
        }

        // An empty hand defaults to hand 1, for example "chara01_hand1". "6" means no hand sprite.
        // Any other value is used as is, so ("1", "3") gives "chara01_hand3". Icon mode leaves the
        // hand untouched.
        if (strHandNum == string.Empty || strHandNum == null)
        {
            goHand.GetComponent<UISprite>().spriteName = "chara0" + strCharaNum + "_hand1";
            return;
        }
        else if (strHandNum == "6")
        {
            goHand.GetComponent<UISprite>().spriteName = string.Empty;
            return;
        }

        goHand.GetComponent<UISprite>().spriteName = "chara0" + strCharaNum + "_hand" + strHandNum;
    }

    private void resetAllTalk()
    {
        // Returning every typer field to its idle value makes the next ctrlTalk see bAnimeStatus
        // false and start a new message.
        ttTypingText.strMessageText = string.Empty;
        ttTypingText.strViewText = string.Empty;
        ttTypingText.iTextQLen = 0;
        ttTypingText.bAnimeStatus = false;
        ttTypingText.bAnimeStatusFirstLoad = false;
        ttTypingText.bHighSpeed = false;
        ttTypingText.bNormalSpeed = false;
        ttTypingText.bAnimeStart = false;

    }

    /// <summary>
    /// Loads the stand atlases for characters 1 to 6 and sets the name. When column 12 is "1", the
    /// label is blanked and the name is kept for scNextTalk.
    /// </summary>
    private void setFullBody(string strCharaNum, string strKankakuNum)
    {
        switch (strCharaNum)
        {
            case "1":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
                goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
                goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara1;
                goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara1;

                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "内海 千夏";
                }
                else if(bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "内海 千夏";
                    iNameControlFlg = 1;
                }

                break;
            case "2":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
                goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
                goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
                goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara2;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "土御门 丽香";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "土御门 丽香";
                    iNameControlFlg = 1;
                }
                break;
            case "3":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
                goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
                goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
                goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara3;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "取卷 泰子";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "取卷 泰子";
                    iNameControlFlg = 1;
                }
                break;
            case "4":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
                goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
                goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
                goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara4;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "雾岛 小枝";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "雾岛 小枝";
                    iNameControlFlg = 1;
                }
                break;
            case "5":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
                goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
                goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
                goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara5;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "穴作";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "穴作";
                    iNameControlFlg = 1;
                }
                break;
            case "6":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFullBody.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
                goFace.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
                goEye.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
                goHand.GetComponent<UISprite>().atlas = uiaFullBodyChara6;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "园原 彩虹";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "园原 彩虹";
                    iNameControlFlg = 1;
                }
                break;
            default:
                UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                UilNameRabel.enabled = false;
                break;
        }
        // The eye frames are set up only when the body is visible or waiting behind a flagged row.
        // For character 4, this gives the first frame "chara04_eye_1" and the animation prefix
        // "chara04_eye_".
        if (goFullBody.activeSelf == true || bKankakuFullBody == true)
        {
            goEye.GetComponent<UISprite>().spriteName = "chara0" + strCharaNum + "_eye_1";
            goEye.GetComponent<UISpriteAnimation>().namePrefix = "chara0" + strCharaNum + "_eye_";
        }
    }

    /// <summary>
    /// Mirrors setFullBody for the face icon, with the window atlases and the same name hold-back
    /// for flagged rows.
    /// </summary>
    private void setIcon(string strCharaNum, string strKankakuNum)
    {
        switch (strCharaNum)
        {
            case "1":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara1;
                goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara1;
                goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara1;

                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "内海 千夏";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "内海 千夏";
                    iNameControlFlg = 1;
                }

                break;
            case "2":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara2;
                goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara2;
                goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara2;

                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "土御门 丽香";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "土御门 丽香";
                    iNameControlFlg = 1;
                }
                break;
            case "3":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara3;
                goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara3;
                goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara3;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "取卷 泰子";
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "取卷 泰子";
                }
                break;
            case "4":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara4;
                goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara4;
                goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara4;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "雾岛 小枝";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "雾岛 小枝";
                    iNameControlFlg = 1;
                }
                break;
            case "5":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara5;
                goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara5;
                goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara5;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "穴作";
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "穴作";
                }
                break;
            case "6":
                uilFullLabel.color = new Color32(255, 255, 255, 255);
                goFaceIcon.GetComponent<UISprite>().atlas = uiaWindowChara6;
                goFaceFullIcon.GetComponent<UISprite>().atlas = uiaWindowChara6;
                goEyeIcon.GetComponent<UISprite>().atlas = uiaWindowChara6;
                if (strKankakuNum == "1")
                {
                    UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                    strTmpKankakuName = "园原 彩虹";
                }
                else if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
                {
                }
                else
                {
                    UilNameRabel.GetComponent<UILabel>().text = "园原 彩虹";
                    iNameControlFlg = 1;
                }
                break;
            default:
                UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                UilNameRabel.enabled = false;
                break;
        }


        //顔アイコンのゲームオブジェクトと勘違い台詞で非表示になってる立ち絵が有効な時に実行
        if (goFaceFullIcon.activeSelf == true || bKankakuFaceIcon == true)
        {
            goEyeIcon.GetComponent<UISprite>().spriteName = "charawindow0" + strCharaNum + "_eye_1";
            goEyeIcon.GetComponent<UISpriteAnimation>().namePrefix = "charawindow0" + strCharaNum + "_eye_";
        }
    }

    /// <summary>
    /// Clears both speaker flags and both previous speaker numbers. setEndTalk calls it so the next
    /// conversation starts with no memory of this one.
    /// </summary>
    private void InitFirstSeconFlg()
    {
        bFirstCharaActive = false;
        bSecondCharaActive = false;
        strBeforeCharaNum = null;
        strBeforeCharaNumSecond = null;
    }

    /// <summary>
    /// Hides the window and the mask. Because goTalkCommon is left inactive, the next ctrlTalk
    /// calls setStandChara again.
    /// </summary>
    private void setInitTalk()
    {
        goTalkCommon.SetActive(false);
        goMask.SetActive(false);
    }

    /// <summary>
    /// Leaves the window closed but its four children active, so they show as soon as the window is
    /// activated again.
    /// </summary>
    private void resetStandChara()
    {
        goTalkCommon.SetActive(false);
        // Transform lookups by child name return null for a missing child, and the following
        // .gameObject would then throw.
        goTalkCommon.transform.FindChild("WindowBack").gameObject.SetActive(true);
        goTalkCommon.transform.FindChild("Tap").gameObject.SetActive(true);
        goTalkCommon.transform.FindChild("FullLabel").gameObject.SetActive(true);
        goTalkCommon.transform.FindChild("NameLabel").gameObject.SetActive(true);
        goFullBody.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Opens the window with all four children. The body collider is turned off so the standing
    /// body cannot be tapped during the talk.
    /// </summary>
    private void setStandChara()
    {
        goTalkCommon.SetActive(true);
        goTalkCommon.transform.FindChild("WindowBack").gameObject.SetActive(true);
        goTalkCommon.transform.FindChild("Tap").gameObject.SetActive(true);
        goTalkCommon.transform.FindChild("FullLabel").gameObject.SetActive(true);
        goTalkCommon.transform.FindChild("NameLabel").gameObject.SetActive(true);
        goFullBody.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Used for rows whose stand/icon column is empty. With two speakers and a name already set
    /// for the row, that name is kept.
    /// </summary>
    private void setNameLabel(string strCharaNum)
    {
        if (bFirstCharaActive == true && bSecondCharaActive == true && iNameControlFlg == 1)
        {
            return;
        }

        switch (strCharaNum)
        {
            case "1":
                UilNameRabel.GetComponent<UILabel>().text = "内海 千夏";
                iNameControlFlg = 1;
                break;
            case "2":
                UilNameRabel.GetComponent<UILabel>().text = "土御门 丽香";
                iNameControlFlg = 1;
                break;
            case "3":
                UilNameRabel.GetComponent<UILabel>().text = "取卷 泰子";
                iNameControlFlg = 1;
                break;
            case "4":
                UilNameRabel.GetComponent<UILabel>().text = "雾岛 小枝";
                iNameControlFlg = 1;
                break;
            case "5":
                UilNameRabel.GetComponent<UILabel>().text = "穴作";
                iNameControlFlg = 1;
                break;
            case "6":
                UilNameRabel.GetComponent<UILabel>().text = "园原 彩虹";
                iNameControlFlg = 1;
                break;
            // An unknown number such as "7" hides the label and leaves iNameControlFlg unchanged.
            default:
                UilNameRabel.GetComponent<UILabel>().text = string.Empty;
                UilNameRabel.enabled = false;
                break;
        }
    }
    #endregion
}
