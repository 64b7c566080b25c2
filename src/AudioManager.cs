/*
 * Registers sounds by name and then plays, fades, stops and removes them by that name. Each sound
 * is a child GameObject with its own AudioSource, whose clip is loaded from Resources/Sound. Two
 * dictionaries keyed by the same name hold the source and its sound type, and they are added to
 * and removed from together. A name that was never registered is ignored. Volume changes run as
 * coroutines on this component and step once a frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 音の登録、再生、停止を管理するクラス（Titleで生成、DontDestroyOnLoad）
/// 登録した音ごとに子オブジェクトのAudioSourceを持つ
/// </summary>
public class AudioManager : MonoBehaviour
{
	#region Singleton設定
	private static AudioManager AudioManagerInstance = null;
	public static AudioManager instance { get { return AudioManagerInstance; } }
	#endregion

	private Dictionary<string, AudioSource> dicSound = new Dictionary<string, AudioSource>();
	private Dictionary<string, enumSoundType> dicSoundType = new Dictionary<string, enumSoundType>();

	private void Awake() {
		//2重起動阻止
		if( AudioManagerInstance != null ) {
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		AudioManagerInstance = this;
	}

	/****************************
	 音の登録（Resources/Sound/名前）
	*****************************/
	public void _SetData( string strName, enumSoundType eType, bool bPlayOnAwake, float fVolume, bool bLoop = false ){
		// A name that is already registered keeps its first source and settings, and the new
		// arguments are dropped.
		if( dicSound.ContainsKey( strName ) ){
			return;
		}
		GameObject goSound = new GameObject( strName );
		goSound.transform.parent = transform;
		AudioSource asSound = goSound.AddComponent<AudioSource>();
		// Resources.Load gives null when no clip is at that path, which leaves the source without
		// a clip.
		asSound.clip = Resources.Load<AudioClip>( "Sound/" + strName );
		asSound.playOnAwake = bPlayOnAwake;
		asSound.volume = fVolume;
		asSound.loop = bLoop;
		dicSound[strName] = asSound;
		dicSoundType[strName] = eType;
	}

	public void _Play( string strName ){
		if( dicSound.ContainsKey( strName ) ){
			dicSound[strName].Play();
		}
	}

	/****************************
	 音量を変化させながら再生
	*****************************/
	public void _PlayVolume( string strName, float fFromVolume, float fToVolume, float fTime, bool bLoop ){
		if( ! dicSound.ContainsKey( strName ) ){
			return;
		}
		dicSound[strName].loop = bLoop;
		dicSound[strName].volume = fFromVolume;
		dicSound[strName].Play();
		// bStop is false, so the source keeps playing at fToVolume once the fade ends.
		StartCoroutine( scVolume( dicSound[strName], fFromVolume, fToVolume, fTime, false ) );
	}

	public void _Stop( string[] strArrName ){
		foreach( string strName in strArrName ){
			if( dicSound.ContainsKey( strName ) ){
				dicSound[strName].Stop();
			}
		}
	}

	/****************************
	 フェードアウトして停止
	*****************************/
	public void _StopEffect( string strName, float fTime ){
		if( dicSound.ContainsKey( strName ) ){
			StartCoroutine( scVolume( dicSound[strName], dicSound[strName].volume, 0f, fTime, true ) );
		}
	}

	private IEnumerator scVolume( AudioSource asSound, float fFromVolume, float fToVolume, float fTime, bool bStop ){
		// The volume at the start is kept so that a fade-out can restore it after stopping, and
		// the next _Play then starts at the old level rather than silent.
		float fVolume = asSound.volume;
		for( float fPassed = 0f; fPassed < fTime; fPassed += Time.deltaTime ){
			// Example: fading from 1 to 0 over 2 s, the volume after 0.5 s is Lerp(1, 0, 0.25) =
			// 0.75; a fTime of 0 or less skips the loop and jumps straight to the target.
			asSound.volume = Mathf.Lerp( fFromVolume, fToVolume, fPassed / fTime );
			yield return null;
		}
		asSound.volume = fToVolume;
		if( bStop ){
			asSound.Stop();
			asSound.volume = fVolume;
		}
	}

	/****************************
	 登録した音の削除（bStopで鳴っている音も止める）
	*****************************/
	public void _Destroy( enumSoundType eType, bool bStop ){
		// The keys are copied first because _Destroy(name) removes entries from the dictionary
		// inside the loop.
		foreach( string strName in new List<string>( dicSound.Keys ) ){
			// With bStop false, only the sounds of that type that are not playing are removed.
			if( dicSoundType[strName] == eType && ( bStop || ! dicSound[strName].isPlaying ) ){
				_Destroy( strName );
			}
		}
	}
	public void _Destroy( string strName ){
		if( ! dicSound.ContainsKey( strName ) ){
			return;
		}
		dicSound[strName].Stop();
		Destroy( dicSound[strName].gameObject );
		dicSound.Remove( strName );
		dicSoundType.Remove( strName );
	}

	/// <summary>
	/// Stops every source but keeps them all registered, so _Play can start them again.
	/// </summary>
	public void _ALLSoundStop(){
		foreach( AudioSource asSound in dicSound.Values ){
			asSound.Stop();
		}
	}
}
