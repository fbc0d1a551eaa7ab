// Replacement for the iTween library, written from its caller (QuitObjS): Hash pairs its arguments;
// ScaleTo scales the target's local scale to x, y, z over "time" seconds with an elastic ease-out.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public Vector3 from;
	public Vector3 to;
	public float time;
	public float elapsed;
	public static Hashtable Hash(params object[] args){
		Hashtable table = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			table[args[i]] = args[i + 1];
		}
		return table;
	}
	public static void ScaleTo(GameObject target, Hashtable args){
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localScale;
		tween.to = new Vector3(Convert.ToSingle(args["x"]), Convert.ToSingle(args["y"]), Convert.ToSingle(args["z"]));
		tween.time = Convert.ToSingle(args["time"]);
	}
	void Update(){
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / time, 1f);
		transform.localScale = from + (to - from) * EaseOutElastic(t);
		if(t >= 1) enabled = false;
	}
	// The standard elastic ease-out with a period of 0.3: it overshoots 1 and ends at exactly 1.
	static float EaseOutElastic(float t){
		if(t >= 1) return 1;
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
	}
}
