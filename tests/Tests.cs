using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in and the counters are static: one test at a time, each in a new scene.
public abstract class FreshScene {
	protected FreshScene(){
		Engine.Reset();
		Organizer.Strzaly = Organizer.IDStrzalu = OrganizerM1.Strzaly = OrganizerM1.IDStrzalu = OrganizerM2.Strzaly = 0;
		Organizer.SilaPocisku1 = 2;
		GoogleIAB.owned.Clear();
		AdMobAndroid.bannerDestroyed = Reklamy.reklamyWylaczone = false;
		Scena.Build();
	}
	protected static void Steps(float seconds){
		// Rounds to whole frames: 0.05 s is 3 frames, 0.02 s is 1, and 0.9 s is 54.
		for(int i = 0; i < Math.Round(seconds * 60); i++) Engine.Step(1f / 60);
	}
	// Steps frame by frame and reads the value after each frame.
	protected static float[] Record(int frames, Func<float> value){
		float[] values = new float[frames];
		for(int frame = 0; frame < frames; frame++){
			Engine.Step(1f / 60);
			values[frame] = value();
		}
		return values;
	}
	/// <summary>
	/// The message reaches every script on the shot at once, between frames rather than inside a
	/// Step.
	/// </summary>
	protected static void Hit(MonoBehaviour shot, GameObject other){
		shot.gameObject.SendMessage("OnTriggerEnter", other.GetComponent(typeof(Collider)));
	}
	protected static void Bump(MonoBehaviour shot, GameObject other){
		shot.gameObject.SendMessage("OnCollisionEnter", new Collision{ gameObject = other });
	}
	// Steps until the script's object must still be there, checks it, then steps on until it must be gone.
	protected static void LivesUntil(MonoBehaviour script, float stillThere, float gone){
		Steps(stillThere);
		Assert.True(Alive(script));
		Steps(gone - stillThere);
		Assert.False(Alive(script));
	}
	protected static bool Alive(MonoBehaviour script){
		// A destroyed object stays in Engine.objects until the end of the Step that destroyed it,
		// so this turns false only after that frame.
		return Engine.objects.Contains(script.gameObject);
	}
	protected static void Near(Vector3 expected, Vector3 actual){
		// Passes when the two points lie within 0.1 units of each other.
		Assert.InRange((expected - actual).magnitude, 0, 0.1f);
	}
	protected static Ufo Hits(GameObject saucer){
		return (Ufo)saucer.GetComponent(typeof(Ufo));
	}
}

public class ShotTests : FreshScene {
	[Fact]
	public void Pocisk3PlaysCountsSlowsAlongItsXAndIsGoneAfterItsLife(){
		// Set off 1 so that the next check can see that firing sets it back to 1.
		Scena.audio1.pitch = 2;
		Pocisk3 shot = Scena.FirePocisk3(0, 0, 90);
		Assert.Equal(new[]{ Scena.boom }, Scena.audio1.played);
		Assert.Equal(1f, Scena.audio1.pitch);
		Steps(1);
		Assert.Equal(new[]{ 1, 1 }, new[]{ Organizer.Strzaly, Organizer.IDStrzalu });
		// Turned 90° about z, the shot's own x axis points along world y, so its travel shows up
		// in y.
		Near(new Vector3(0, 0.7f, 0), shot.transform.position);
		// Time is cumulative: alive at 2 s and gone by 2.15 s, because 0.15 s is 9 frames.
		LivesUntil(shot, 1f, 1.15f);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void Pocisk4SplitsAtItsPlaceAfter03sOrOnItsFirstSaucerContact(bool contact){
		Pocisk4 shot = Scena.FirePocisk4(0, 0, 30);
		Steps(0.05f);
		Assert.Equal(1, Organizer.Strzaly);
		if(contact){
			// The second contact is expected to add nothing: dostalem must stay at 1.
			Hit(shot, Scena.ufo);
			Hit(shot, Scena.ufo);
		}
		Steps(contact ? 0.02f : 0.3f);
		Assert.False(Alive(shot));
		Assert.Equal(contact ? 1 : 0, Hits(Scena.ufo).dostalem);
		// Scena.Prefab took the prefabs out of Engine.objects, so only the clones match. The match
		// is case-sensitive, so the "Pocisk4" shot is left out.
		GameObject[] parts = Engine.objects.Where(g => g.name.StartsWith("pocisk4")).ToArray();
		Assert.Equal(new[]{ "pocisk4a(Clone)", "pocisk4b(Clone)" }, parts.Select(g => g.name));
		// The removed shot's transform can still be read, and it holds its last place.
		Near(shot.transform.position, parts[1].transform.position);
		Assert.Equal(shot.transform.rotation, parts[1].transform.rotation);
	}

	[Theory]
	[InlineData(0.5f)]
	[InlineData(9.1f)]
	public void Pocisk9FliesByItsImpulseAndExplodesOnceUnderPanelCenterOnContactOrAfter9s(float contactAt){
		Pocisk9 shot = Scena.FirePocisk9(0, 0, 90);
		// Clones copy the prefab's scale, so an expected scale of 1 shows the explosion's scale is
		// set after cloning.
		shot.bom1.transform.localScale = new Vector3(3, 3, 3);
		Assert.Equal("Pocisk2", shot.name);
		Steps(contactAt);
		Assert.Equal(contactAt < 9, Alive(shot));
		Vector3 p = shot.transform.position;
		// Expects about 3.5 to 3.6 units per second along y. With 9.1 s, the shot is already gone
		// and p is its last place.
		Assert.InRange(p.y, contactAt * 3.5f, contactAt * 3.6f);
		Hit(shot, Scena.ufo);
		Bump(shot, Scena.planeta);
		Steps(0.02f);
		Assert.False(Alive(shot));
		// Single fails if the late contacts made a second explosion.
		Transform explosion = Engine.objects.Single(g => g.name == "bom1(Clone)").transform;
		Near(new Vector3(p.x, p.y, -0.02f), explosion.position);
		Assert.Equal(-0.02f, explosion.position.z);
		Assert.Equal("PanelCenter", explosion.parent.name);
		Assert.Equal(new Vector3(1, 1, 1), explosion.localScale);
	}

	[Fact]
	public void Pocisk2bOrbitsForOneSecondThenFallsAndIsGoneFiveSecondsLater(){
		Pocisk2b shot = Scena.FirePocisk2b(0, 1.5f);
		Steps(0.5f);
		// 1.5 × (sin 60°, cos 60°): a 60° clockwise turn about the origin in 0.5 s.
		Near(new Vector3(1.299f, 0.75f, 0), shot.transform.position);
		Steps(1.5f);
		Assert.InRange(shot.transform.position.magnitude, 0, 1.4f);
		// Alive at 5.9 s and gone by 6.1 s.
		LivesUntil(shot, 3.9f, 4.1f);
	}

	[Fact]
	public void Pocisk5bOrbitsEitherWayWithAPulsingRadiusUntilItsTrailIsOut(){
		Pocisk5b[] shots = { Scena.FirePocisk5b(0, -2), Scena.FirePocisk5b(0, -2) };
		shots[1].przelacznik = true;
		float[] radius = Record(30, () => shots[0].transform.position.magnitude);
		Assert.True(radius.Max() > 2 && radius.Min() < 2);
		// Opposite signs of x show that przelacznik reverses the orbit.
		Assert.True(shots[0].transform.position.x < 0 && shots[1].transform.position.x > 0);
		// A drop of 0.15 in 0.5 s is 0.3 per second, which takes a trail of 1 to 0 near 3.33 s,
		// inside the 3.3 to 3.4 s window below.
		Assert.Equal(0.85f, shots[0].ogon.time, 0.001f);
		LivesUntil(shots[0], 2.8f, 2.9f);
	}

	[Fact]
	public void OrbitShotsDieOnTheFourthSaucerAndTheSecondPlanetContact(){
		Pocisk2b orbit = Scena.FirePocisk2b(0, 1.5f);
		Pocisk5b pulse = Scena.FirePocisk5b(0, -2);
		for(int i = 0; i < 3; i++) Hit(orbit, Scena.ufo);
		Bump(pulse, Scena.planeta);
		Steps(0.02f);
		Assert.True(Alive(orbit) && Alive(pulse));
		Hit(orbit, Scena.ufo);
		Bump(pulse, Scena.planeta);
		Steps(0.02f);
		Assert.False(Alive(orbit) || Alive(pulse));
		Assert.Equal(4, Hits(Scena.ufo).dostalem);
	}

	[Fact]
	public void PociskMultiP4CreditsPlayerOneFliesAndReleasesItsFragmentsWhenTheTrailIsOut(){
		PociskMultiP4 shot = Scena.FirePociskMultiP4("Pocisk4L(Clone)", 0, 0, 0.3f);
		Steps(0.5f);
		Assert.Equal(new[]{ 1, 1, 0 }, new[]{ OrganizerM1.Strzaly, OrganizerM1.IDStrzalu, OrganizerM2.Strzaly });
		// About 2 units per second along x.
		Assert.Equal(1, shot.transform.position.x, 0.01f);
		while(!shot.pociskM4a.activeSelf) Engine.Step(1f / 60);
		// The trail of 0.3 is expected to run out, releasing the fragments, between 0.6 and 0.75
		// s.
		Assert.InRange(Time.time, 0.6f, 0.75f);
		foreach(GameObject fragment in new[]{ shot.pociskM4a, shot.pociskM4b }){
			Assert.True(fragment.activeSelf && fragment.transform.parent == null);
			Near(shot.transform.position, fragment.transform.position);
			Assert.Equal("Pocisk4L(Clone)", fragment.name);
		}
		LivesUntil(shot, 0.08f, 0.13f);
	}

	[Fact]
	public void PlayerTwoIsCreditedToOrganizerM2AndSplitsOnThreeDostalem2(){
		// Set to 10 so that the check below shows it reads 0 afterward.
		OrganizerM2.IDStrzalu = 10;
		GameObject ufoMale = Scena.Saucer("ufo_male", "Ufo");
		PociskMultiP4 right = Scena.FirePociskMultiP4("Pocisk4R(Clone)", 0, 0, 1);
		Hit(Scena.FirePociskMultiP4("Pocisk4L(Clone)", 0, 0, 1), ufoMale);
		Steps(0.02f);
		Assert.Equal(new[]{ 1, 0 }, new[]{ OrganizerM2.Strzaly, OrganizerM2.IDStrzalu });
		Hit(right, ufoMale);
		Hit(right, ufoMale);
		// No Step runs between contacts, so the release must happen inside the third message
		// itself.
		Assert.False(right.pociskM4a.activeSelf);
		Hit(right, ufoMale);
		Assert.True(right.pociskM4a.activeSelf && right.pociskM4b.activeSelf);
		Assert.Equal(new[]{ 1, 3 }, new[]{ Hits(ufoMale).dostalem, Hits(ufoMale).dostalem2 });
	}

	[Fact]
	public void PociskMMTakesItsMothersNameAndFliesUpOrDownUntilItsTrailIsOutOrItMeetsAWall(){
		GameObject matka = new GameObject("Pocisk4L(Clone)");
		PociskMM[] fragments = { Scena.Fragment(matka, "up", false), Scena.Fragment(matka, "down", true), Scena.Fragment(matka, "walled", false) };
		// Scena.Fragment leaves fragments inactive, so they are woken here without a mother's
		// release.
		foreach(PociskMM fragment in fragments) fragment.gameObject.SetActive(true);
		Assert.Equal("Pocisk4L(Clone)", fragments[0].name);
		Hit(fragments[2], Scena.Saucer("Sciana", "Sciany"));
		Steps(0.5f);
		Assert.False(Alive(fragments[2]));
		Near(new Vector3(0, 0.5f, 0), fragments[0].transform.position);
		Near(new Vector3(0, -0.5f, 0), fragments[1].transform.position);
		// 0.375 lost in 0.5 s is 0.75 per second, which reaches 0 near 1.33 s, between the checks
		// at 1.3 and 1.4 s.
		Assert.Equal(0.625f, fragments[0].ogon.time, 0.001f);
		LivesUntil(fragments[0], 0.8f, 0.9f);
	}

	[Fact]
	public void HeldEscapeOpensThePanelOnceWithAnElasticScaleUp(){
		QuitObjS quit = Scena.QuitPanel();
		// The key stays held for all 100 frames.
		Input.held.Add(KeyCode.Escape);
		float most = Record(100, () => quit.ExitPanel.transform.localScale.x).Max();
		Assert.True(quit.ExitObj.activeSelf && most > 1.2f);
		// The elastic ease returns exactly 1 only once its tween has finished, so an exact (1,1,1)
		// means the scaling settled.
		Assert.Equal(new Vector3(1, 1, 1), quit.ExitPanel.transform.localScale);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void TheStoreCheckPassesAndOnlyAnOwnedProductTurnsTheAdsOff(bool owned){
		// Added before the store starts, so the inventory answer already holds it.
		if(owned) GoogleIAB.owned.Add("remove_ad_cr_evledor");
		Reklamy reklamy = Scena.Store();
		reklamy.p1();
		Steps(0.9f);
		// The check is expected to pass between 0.9 s and 1.1 s.
		Assert.False(reklamy.JestOkR);
		Steps(0.2f);
		Assert.True(reklamy.JestOkR && !reklamy.GoogleIabListSkt.kupiony);
		Assert.Equal(owned, AdMobAndroid.bannerDestroyed);
	}
}
