/*
 * Shared helpers for making prefabs from Resources, parenting, setting up buttons and acting on
 * every object with a tag. The tag helpers go through GameObject.FindGameObjectsWithTag, which
 * returns only active objects, so hidden objects are skipped. The ref parameters are never
 * reassigned.
 */
using UnityEngine;

namespace MyLib
{
	/// <summary>
	/// 共通の汎用メソッド
	/// </summary>
	public class MyMethod
	{
		/****************************
		 Resourcesのプレハブを生成する
		*****************************/
		public static GameObject setInstantiate( string strPrefabPath ){
			return Object.Instantiate( Resources.Load( strPrefabPath ) ) as GameObject;
		}

		/****************************
		 親オブジェクトの配下に入れる（位置と大きさは親の中のまま）
		*****************************/
		public static void setParrent( ref GameObject goChild, ref GameObject goParrent ){
			// In Unity, setting transform.parent keeps the world position, so the local position
			// and scale are saved and put back. A child at local (10, 0, 0) stays at (10, 0, 0)
			// under its new parent.
			Vector3 v3Position = goChild.transform.localPosition;
			Vector3 v3Scale = goChild.transform.localScale;
			goChild.transform.parent = goParrent.transform;
			goChild.transform.localPosition = v3Position;
			goChild.transform.localScale = v3Scale;
		}

		public static void setLocalPosition( ref GameObject goObj, Vector3 v3Position ){
			goObj.transform.localPosition = v3Position;
		}
		public static void setLocalScale( ref GameObject goObj, Vector3 v3Scale ){
			goObj.transform.localScale = v3Scale;
		}

		/****************************
		 ボタン設定：クリックで送り先にメソッドと引数を送る
		 bAddColliderがtrueなら、タップを受けるBoxColliderも付ける
		*****************************/
		public static void setBm( ref GameObject goObj, string strMethod, MyDT.EnumBtnTarget eTarget, string[] strArrArgs, bool bAddCollider = true ){
			// An existing BtnMng is reused, so calling this again replaces its method, target and
			// arguments.
			BtnMng bmObj = goObj.GetComponent<BtnMng>() ?? goObj.AddComponent<BtnMng>();
			bmObj.strMethod = strMethod;
			bmObj.eTarget = eTarget;
			bmObj.strArrArgs = strArrArgs;
			// The collider is what takes the tap. With bAddCollider false, the object gets no
			// collider unless it already has one.
			if( bAddCollider && goObj.GetComponent<BoxCollider>() == null ){
				goObj.AddComponent<BoxCollider>();
			}
		}

		/****************************
		 タグ付きオブジェクトの一括処理
		*****************************/
		// 削除
		public static void setDestroyTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				Object.Destroy( go );
			}
		}
		// 非表示
		public static void setOffTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				go.SetActive( false );
			}
		}
		// Tweenを最初から再生
		public static void setTweenTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				foreach( UITweener tw in go.GetComponents<UITweener>() ){
					// Disabling before the reset and enabling after makes the tween start again
					// from its beginning, even if it was playing.
					tw.enabled = false;
					tw.ResetToBeginning();
					tw.enabled = true;
				}
			}
		}
		// Tweenを最初から、2倍の時間をかけて再生
		public static void setTweenLongTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				foreach( UITweener tw in go.GetComponents<UITweener>() ){
					// Durations are multiplied in place, so each call doubles them again: a 1 s
					// tween lasts 2 s after one call and 4 s after two.
					tw.duration *= 2f;
				}
			}
			setTweenTag( strTag );
		}
		// Tweenを順方向に再生
		public static void setPlayForwardTweenTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				foreach( UITweener tw in go.GetComponents<UITweener>() ){
					// There is no reset here, so each tween carries on from where it stands.
					tw.PlayForward();
				}
			}
		}
		// Tweenを逆方向に最初から再生
		public static void resetReverseTweenTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				foreach( UITweener tw in go.GetComponents<UITweener>() ){
					tw.ResetToBeginning();
					tw.PlayReverse();
				}
			}
		}
		// TweenPositionを最初から再生、停止
		public static void setTweenPTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				TweenPosition twp = go.GetComponent<TweenPosition>();
				// Only TweenPosition is touched, so other tweeners on the object keep their state.
				twp.ResetToBeginning();
				twp.enabled = true;
			}
		}
		public static void stopTweenPTag( string strTag ){
			foreach( GameObject go in GameObject.FindGameObjectsWithTag( strTag ) ){
				go.GetComponent<TweenPosition>().enabled = false;
			}
		}
	}
}
