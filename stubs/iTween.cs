// iTween replacement: own code written from the game's calls (Hash, ShakePosition).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 v3Start;
	private float fX, fY, fTime, fElapsed;
	private bool bPingPong;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable ht = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) ht[args[i]] = args[i + 1];
		return ht;
	}

	/// <summary>Shakes the object's position by up to x/y for the given time, then puts it back; "looptype" "pingpong" goes on shaking.</summary>
	public static void ShakePosition(GameObject target, Hashtable args)
	{
		iTween it = target.AddComponent<iTween>();
		it.v3Start = target.transform.localPosition;
		it.fX = args.ContainsKey("x") ? System.Convert.ToSingle(args["x"]) : 0f;
		it.fY = args.ContainsKey("y") ? System.Convert.ToSingle(args["y"]) : 0f;
		it.fTime = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		it.bPingPong = args.ContainsKey("looptype") && (string)args["looptype"] == "pingpong";
	}

	private void Update()
	{
		fElapsed += Time.deltaTime;
		if (fElapsed >= fTime && !bPingPong)
		{
			transform.localPosition = v3Start;
			Destroy(this);
			return;
		}
		float fPower = bPingPong ? 1f : 1f - fElapsed / fTime;
		transform.localPosition = v3Start + new Vector3(Random.Range(-fX, fX) * fPower, Random.Range(-fY, fY) * fPower, 0f);
	}
}
