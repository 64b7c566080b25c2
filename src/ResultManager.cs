/*
 * Runs the clear screen. Start swaps in this screen's BGM and sound effects, shows banner 2 and
 * hides banner 1 unless bkakinNoAd is set, turns goAllNonActive on and starts scClearLogo, which
 * shows the logo with its sound and then the buttons. nextScene or moveTitle plays the button
 * sound, sets bNextBtnUsed so only the first press counts, and starts scFadeIn. That coroutine
 * shows the fade object, waits two seconds, stores the target scene name in AppManager and moves
 * to the Load scene.
 */
using UnityEngine;
using System.Collections;


public class ResultManager : MonoBehaviour {

	[SerializeField]
	private  GameObject goAllNonActive;
	[SerializeField]
	private  GameObject goFadeIn;
	private bool   bNextBtnUsed;

	[SerializeField]
	private  GameObject goClearLogo;
	[SerializeField]
	private  GameObject goBtn;
	
	/******************************
	 初期化
	*******************************/
	private void Start ()
	{
		//音楽等を初期化する
		AudioManager.instance._Destroy(enumSoundType.BGM,true);
		AudioManager.instance._Destroy(enumSoundType.SE ,true);
		AudioManager.instance._SetData("libor",enumSoundType.BGM,false,1.0f,true);
		AudioManager.instance._SetData("clear",enumSoundType.SE ,false,0.5f,false);
		AudioManager.instance._SetData("button",enumSoundType.SE  ,false,0.5f,false);
		AudioManager.instance._Play("libor");
		if( ! AppManager.instance.bkakinNoAd ){
			AdsManager.instance.ctrlShowBanner( 1, false );
			AdsManager.instance.ctrlShowBanner( 2, true );
		}
		goAllNonActive.SetActive( true );
		// With fTime 2, the logo appears at 2 seconds and the buttons at 4.
		StartCoroutine( "scClearLogo" , 2f );
	}

	/****************************
	 アロータッチ可否
	*****************************/
	public void touchAvailable (){
		goAllNonActive.SetActive(false);
	}

	/****************************
	 次のステージへ行く
	*****************************/
	public void nextScene(string[] strArry){
		if(bNextBtnUsed)return;
		goAllNonActive.SetActive(true);
		AudioManager.instance._Play("button");
		// Only this path advances the stage to challenge; moveTitle leaves it as it is.
		AppManager.instance.iChallengeStgNum++;
		StartCoroutine( "scFadeIn" , strArry[0] );
		bNextBtnUsed = true;
	}

	public void moveTitle(string[] strArry){
		if(bNextBtnUsed)return;
		goAllNonActive.SetActive(true);
		AudioManager.instance._Play("button");
		StartCoroutine( "scFadeIn" , strArry[0] );
		bNextBtnUsed = true;
	}

	private IEnumerator scFadeIn ( string nextSceneName ){
		goFadeIn.SetActive( true );
		yield return  new WaitForSeconds( 2f );
		AppManager.instance.strLoadScene =  nextSceneName;
		AppManager.instance.setMoveScene("Load");
	}

	/******************************
	音楽を再生して、ロゴを表示する
	*******************************/
	private IEnumerator scClearLogo( float fTime ){
		
		yield return new WaitForSeconds( fTime );
		goClearLogo.SetActive(true);
		AudioManager.instance._Play("clear");
		yield return new WaitForSeconds( fTime  );
		goBtn.SetActive(true);

	}


}
