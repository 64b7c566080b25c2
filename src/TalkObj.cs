/*
 * A plain data holder, not a MonoBehaviour, that groups one talk display's objects: a parent, a
 * full label, a face label, and base and face layers for a full body and a face icon.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class TalkObj
{
    public GameObject goParrent = null;

    public GameObject goFullLabel = null;
    public UILabel uilFullLabel = null;

    public GameObject goFullBodyBase = null;
    public GameObject goFullBodyFace = null;

    public GameObject goFaceLabel = null;
    public UILabel uilFaceLabel = null;
    public GameObject goFaceIconBase = null;
    public GameObject goFaceIconFace = null;
    /// <summary>
    /// Each sprite field pairs with the base or face GameObject of the same name above, and every
    /// field starts null.
    /// </summary>
    public UISprite uisFullBodyBase = null;
    public UISprite uisFullBodyFace = null;
    public UISprite uisFaceIconBase = null;
    public UISprite uisFaceIconFace = null;
}
