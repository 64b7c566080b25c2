/*
 * Types strMessageText onto the AfterStoryManager's uilFullLabel one character per call, with "@"
 * standing for a newline; textshow calls itself again by name via Invoke after fIntervalQ seconds,
 * and after the last character resets its text, index and flags so the next run finds an empty
 * message and stops.
 */
using UnityEngine;

public class TypingTextAfter : MonoBehaviour
{
    float fSumTimeQ;

    public float fIntervalQ;
    public float fFastSpeedText;
    public float fNormalSpeedText;
    public int iTextQLen;
    public string strMessageText;
    public string strViewText;
    public bool bAnimeStart;
    public bool bAnimeStatus;
    public bool bLowSpeed;
    public bool bHighSpeed;
    public bool bNormalSpeed;
    public bool bStgEnd;
    public bool bWaitTalk;
    public bool bAnimeStatusFirstLoad = true;

    AfterStoryManager GC_AftarManager;


    void Start()
    {
        // Depends on a scene object named "SceneManager" holding an AfterStoryManager.
        GC_AftarManager = GameObject.Find("SceneManager").GetComponent<AfterStoryManager>();
    }
    public void textshow()
    {
        // An early return skips the rescheduling Invoke, ending the loop until textshow is called
        // again.
        if (bWaitTalk)
            return;
        //메세지를 받아오지 않은 상태라면 실행 X()
        if (strMessageText == string.Empty)
        {
            return;
        }

        bAnimeStart = true;
        fSumTimeQ += fIntervalQ;


        if (bAnimeStart && fSumTimeQ >= fIntervalQ)
        {
            if (strMessageText.Length > iTextQLen)

            {
                if (strMessageText.Substring(iTextQLen, 1) == "@")
                {
                    strViewText = strViewText + "\n";
                }
                else
                {
                    strViewText = strViewText + strMessageText.Substring(iTextQLen, 1);
                }


                iTextQLen++;
                GC_AftarManager.uilFullLabel.text = strViewText;

                fSumTimeQ = 0;
                bAnimeStatus = true;
            }
            else
            {

                // Clearing the message here is what makes the next scheduled call exit at the
                // empty-message check.
                strMessageText = string.Empty;
                strViewText = string.Empty;
                iTextQLen = 0;

                bAnimeStatus = false;
                bAnimeStatusFirstLoad = false;

                bLowSpeed = false;
                bHighSpeed = false;
                bNormalSpeed = false;




                bAnimeStart = false;



            }

        }


        this.Invoke("textshow", fIntervalQ);

    }

}
