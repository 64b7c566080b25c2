using UnityEngine;

/// <summary>
/// Persistent singleton that counts seconds and shows one interstitial at the 60th.
/// </summary>
public class TimeManager : MonoBehaviour
{

	#region Singleton設定 
	private static TimeManager TimeManagerInstance = null;
	public static TimeManager instance { get { return TimeManagerInstance; } }
	#endregion
	
	private int iCountTime;
	private bool bShowAd;

	private void Awake() {
		//2重起動阻止(すでに起動しているか)
		if( TimeManagerInstance != null ) {
			//ゲームオブジェクトを削除
			Destroy(gameObject);
			return;	//2重起動阻止による削除の場合は、消しておきたいのでIntroを読み込ませない
		}
		
		//ゲームオブジェクトを壊されないようにする
		DontDestroyOnLoad(gameObject);
		TimeManagerInstance = this;
	}

	/// <summary>
	/// Sets the count. A countTime already queued goes on with the new count; only a value of 0
	/// starts a new chain.
	/// </summary>
	public void startAdCount(int iTime){
		iCountTime = iTime;
		bShowAd = false;
		if(IsInvoking("countTime")){
			return;
		}
		if(iCountTime == 0 ){
			countTime();
		}

	}

	private void countTime(){
		iCountTime ++;
		// Once bShowAd is set, the count keeps rising past 60 and no further ad fires until
		// startAdCount clears it.
		if(iCountTime == 60 && bShowAd == false){
			iCountTime = 0;
			bShowAd = true; 
			if(!  AppManager.instance.bkakinNoAd ){
				AdsManager.instance.ctrlShowInters(true, 9999f);
			}
		}
		// Re-queues itself every second, so the chain runs for the life of this object once
		// started.
		Invoke( "countTime",1f);
	}


}
