// The start: builds the scene, fires one of each shot, gives each one saucer contact, holds Escape, runs the
// store check, steps frames of 1/60 s for ten seconds and prints the scene once a second.
using System;
using UnityEngine;

Scena.Build();
Organizer.SilaPocisku1 = 1f;
MonoBehaviour[] shots = {
	Scena.FirePocisk2b(0, 1.5f), Scena.FirePocisk3(0, 1, 90), Scena.FirePocisk4(0, 1, 45), Scena.FirePocisk9(0, 1, 135),
	Scena.FirePocisk5b(0, -2), Scena.FirePociskMultiP4("Pocisk4L(Clone)", -1, 0, 1)
};
Scena.QuitPanel();
Reklamy reklamy = Scena.Store();
reklamy.p1();

for(int frame = 0; frame <= 600; frame++){
	if(frame == 6){
		foreach(MonoBehaviour shot in shots) shot.gameObject.SendMessage("OnTriggerEnter", Scena.ufo.GetComponent(typeof(Collider)));
	}
	if(frame == 48) Input.held.Add(KeyCode.Escape);
	if(frame % 60 == 0){
		Ufo ufo = (Ufo)Scena.ufo.GetComponent(typeof(Ufo));
		Console.WriteLine($"t = {Time.time:F1} s: Strzaly {Organizer.Strzaly}, IDStrzalu {Organizer.IDStrzalu}, M1 {OrganizerM1.Strzaly}/{OrganizerM1.IDStrzalu}; Ufo hits {ufo.dostalem}; store check {reklamy.JestOkR}, banner gone {AdMobAndroid.bannerDestroyed}");
		foreach(GameObject g in Engine.objects){
			Console.WriteLine($"  {g.name}{(g.activeSelf ? "" : " (inactive)")} {g.transform.position} scale {g.transform.localScale}");
		}
	}
	Engine.Step(1f / 60);
}
