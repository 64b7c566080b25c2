/*
 * Replays this object's sprite animation from its first frame every two seconds: Start calls
 * MinamoFunc once, and each call schedules the next with Invoke.
 */
using UnityEngine;

public class Minamo : MonoBehaviour
{

	private UISpriteAnimation uisaObj;

	/****************************
	Awake
	*****************************/
	private void Awake ()
	{
		uisaObj = gameObject.GetComponent< UISpriteAnimation >();
	}
	/****************************
	Start
	*****************************/
	private void Start ()
	{
		MinamoFunc();
	}

	public void MinamoFunc (){
		uisaObj.enabled = true;
		uisaObj.ResetToBeginning();
		uisaObj.Play();
		Invoke("MinamoFunc",2f);
	}
}
