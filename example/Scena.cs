// The host's part of a scene, what Unity's scene and prefabs would hold: the scene's objects, and each shot
// as its prefab gives it, fired at its place and turn. The example and the tests build their scenes with it.
using UnityEngine;

public static class Scena {
	public static AudioClip boom = new AudioClip{ name = "boom" };
	public static AudioSource audio1;
	public static GameObject planeta;
	public static GameObject ufo;
	public static void Build(){
		audio1 = new GameObject("AudioSource1").AddComponent<AudioSource>();
		new GameObject("PanelCenter");
		planeta = new GameObject("Planeta");
		planeta.tag = "Planeta";
		ufo = Saucer("Ufo", "Ufo");
		ufo.transform.position = new Vector3(0, 3, 0);
	}
	public static GameObject Saucer(string name, string tag){
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.AddComponent<Collider>();
		g.AddComponent<Ufo>();
		return g;
	}
	// Inactive, so that its fields are set before Awake, as a prefab holds them.
	public static T Shot<T>(string name, float x, float y, float angle) where T : MonoBehaviour, new() {
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		g.transform.rotation = Quaternion.AngleAxis(angle, new Vector3(0, 0, 1));
		g.SetActive(false);
		return g.AddComponent<T>();
	}
	static T Fire<T>(T shot) where T : MonoBehaviour {
		shot.gameObject.SetActive(true);
		return shot;
	}
	// A prefab is an asset, not a live object of the scene.
	static GameObject Prefab(string name){
		GameObject g = new GameObject(name);
		Engine.objects.Remove(g);
		return g;
	}
	public static Pocisk2b FirePocisk2b(float x, float y){
		Pocisk2b shot = Shot<Pocisk2b>("Pocisk2b", x, y, 0);
		shot.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		shot.gameObject.AddComponent<FauxGravityBody>().enabled = false;
		return Fire(shot);
	}
	public static Pocisk3 FirePocisk3(float x, float y, float angle){
		Pocisk3 shot = Shot<Pocisk3>("Pocisk3", x, y, angle);
		shot.boom = boom;
		return Fire(shot);
	}
	public static Pocisk4 FirePocisk4(float x, float y, float angle){
		Pocisk4 shot = Shot<Pocisk4>("Pocisk4", x, y, angle);
		shot.boom = boom;
		shot.pocisk4a = Prefab("pocisk4a");
		shot.pocisk4b = Prefab("pocisk4b");
		return Fire(shot);
	}
	public static Pocisk9 FirePocisk9(float x, float y, float angle){
		Pocisk9 shot = Shot<Pocisk9>("Pocisk9", x, y, angle);
		shot.boom = boom;
		shot.bom1 = Prefab("bom1");
		shot.gameObject.AddComponent<Rigidbody>();
		return Fire(shot);
	}
	public static Pocisk5b FirePocisk5b(float x, float y){
		Pocisk5b shot = Shot<Pocisk5b>("Pocisk5b", x, y, 0);
		shot.gameObject.AddComponent<TrailRenderer>().time = 1;
		return Fire(shot);
	}
	// Named Pocisk4L(Clone) for player one and Pocisk4R(Clone) for player two, as their prefabs' clones are.
	public static PociskMultiP4 FirePociskMultiP4(string name, float x, float y, float trail){
		PociskMultiP4 shot = Shot<PociskMultiP4>(name, x, y, 0);
		shot.boom = boom;
		shot.gameObject.AddComponent<TrailRenderer>().time = trail;
		shot.pociskM4a = Fragment(shot.gameObject, "pociskM4a", false).gameObject;
		shot.pociskM4b = Fragment(shot.gameObject, "pociskM4b", true).gameObject;
		return Fire(shot);
	}
	// A child of matka, inactive until matka releases it.
	public static PociskMM Fragment(GameObject matka, string name, bool gora){
		PociskMM fragment = Shot<PociskMM>(name, matka.transform.position.x, matka.transform.position.y, 0);
		fragment.matka = matka;
		fragment.gora = gora;
		fragment.gameObject.AddComponent<TrailRenderer>().time = 1;
		fragment.transform.parent = matka.transform;
		return fragment;
	}
	public static QuitObjS QuitPanel(){
		QuitObjS quit = new GameObject("QuitObj").AddComponent<QuitObjS>();
		quit.ExitObj = new GameObject("ExitObj");
		quit.ExitObj.SetActive(false);
		quit.ExitPanel = new GameObject("ExitPanel");
		quit.ExitPanel.transform.parent = quit.ExitObj.transform;
		return quit;
	}
	public static Reklamy Store(){
		Reklamy reklamy = Shot<Reklamy>("Reklamy", 0, 0, 0);
		reklamy.GoogleIabListSkt = reklamy.gameObject.AddComponent<GoogleIABEventListener>();
		return Fire(reklamy);
	}
}

// The saucer's side of a hit, in place of the game's saucer script: it counts the messages that shots send.
public class Ufo : MonoBehaviour {
	public int dostalem;
	public int dostalem2;
	void Dostalem(){
		dostalem++;
	}
	void Dostalem2(){
		dostalem2++;
	}
}
