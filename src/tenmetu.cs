/*
 * Each tenmetuEffect call flips the widget's alpha between 0 and 1 and re-invokes itself after
 * fTenmetuInterval, so the blinking keeps going.
 */
using UnityEngine;

/// <summary>
/// 点滅：UIWidgetの表示を一定間隔で切り替え続ける
/// </summary>
public class tenmetu : MonoBehaviour
{
	public float fTenmetuInterval = 0.5f;
	private UIWidget uiwObj;

	public void tenmetuEffect(){
		uiwObj = gameObject.GetComponent<UIWidget>();
		uiwObj.alpha = uiwObj.alpha > 0f ? 0f : 1f;
		Invoke( "tenmetuEffect", fTenmetuInterval );
	}
}
