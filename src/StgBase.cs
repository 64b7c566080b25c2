using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ共通：StgBaseEndにステージだけで使うメンバーを足す
/// </summary>
public class StgBase : StgBaseEnd {
	protected GameManager GC_GameManager;

	protected override void AwakeStg(){
		GC_GameManager = GC_EndingManager as GameManager;
	}
}
