/*
 * Exercises game rules through xUnit facts that each drive the scene with text commands sent
 * through Cmd, such as taps, waits, stick moves, presses and drags. Results are read back from
 * scene objects, components, PlayerPrefs and Gd fields. Each fact stands alone, most start with
 * Play, and several end with NoErrors. Timing rests on the waits given to Cmd and on Until polls
 * with a time limit, so every asserted range depends on those durations.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RulesTests : Gra {
	[Fact]
	public void UnlockChecksRefuseWhenNotBought() {
		Cmd("tap menu sprawdzCzyKupiono", "wait 0.1");
		// With amazon set after sprawdzCzyKupiono, the playGameOn tap must leave the menu up, keep
		// shooting and character control off, and leave liczbaMechow at zero.
		Comp<playGame>("menu").amazon = true;
		Cmd("tap menu playGameOn", "wait 0.1");
		Assert.True(Obj("menuPanel").activeSelf);
		Assert.False(Obj("strzelaj").activeSelf || Comp<mainCharacterCtrl>("main_character").enabled);
		Assert.Equal(0, Gd.liczbaMechow);
	}

	[Fact]
	public void StickTurnsOnlyBelowHalfAndBacksAtHalfSpeed() {
		Play();
		// A forward value of 0.3 is below half, so the hero only turns: after one second the
		// heading is about 90 degrees and the position is still zero.
		Cmd("stick 1 0.3", "wait 1");
		Assert.Equal(Vector3.zero, Hero.position);
		Assert.InRange(Hero.eulerAngles.y, 88f, 92f);
		// One second of full reverse covers about 5 units along minus x.
		Cmd("stick 0 -1", "wait 1");
		Assert.InRange(Hero.position.x, -5.2f, -4.8f);
		Cmd("stick 1 -1", "wait 0.5");
		Assert.InRange(Hero.eulerAngles.y, 43f, 47f);
		Cmd("stick 0 0.5", "wait 1");
		// The distance is measured from (-7.5,0,0), the point the earlier steps are expected to
		// reach, and 9 to 11.5 units are accepted for one second at half stick.
		Assert.InRange(Vector3.Distance(Hero.position, new Vector3(-7.5f, 0, 0)), 9f, 11.5f);
	}

	[Fact]
	public void NoPlusAmmoForFacebookFriends() {
		Play();
		PlayerPrefs.SetInt("iloscRakiet", 0);
		PlayerPrefs.SetInt("fbFriends", 1);
		// With zero rockets and fbFriends set, firing and waiting 6.5 seconds must offer videoAd
		// but not plusAmmo.
		Cmd("tap strzelaj strzelanie", "wait 6.5");
		Assert.True(Obj("videoAd").activeSelf);
		Assert.False(Obj("plusAmmo").activeSelf);
	}

	[Fact]
	public void SpawnDistancesAndCaps() {
		// Set before Play so that no item spawns; lowering the value to 49 later lets exactly one
		// appear.
		Gd.liczbaItemow = 50;
		Play();
		// HashSet.Add returns false for repeats, so the distance ranges are checked only in the
		// frame a car or civilian first appears.
		System.Collections.Generic.HashSet<GameObject> seen = new System.Collections.Generic.HashSet<GameObject>();
		int most = 0;
		for (int i = 0; i < 1000; i++) {
			Engine.Frame(Host.Frame);
			GameObject[] cars = GameObject.FindGameObjectsWithTag("auto").Where(a => a.name.StartsWith("auto")).ToArray();
			GameObject[] civilians = GameObject.FindGameObjectsWithTag("cywil");
			foreach (GameObject car in cars.Where(seen.Add))
				Assert.InRange(Vector3.Distance(car.transform.position, Obj("auto_target").transform.position), 100f, 250f);
			foreach (GameObject civilian in civilians.Where(seen.Add))
				Assert.InRange(Vector3.Distance(civilian.transform.position, Hero.position), 30f, 120f);
			// The counters must equal the live counts in every one of the 1000 frames.
			Assert.Equal(Gd.liczbaAut, cars.Length);
			Assert.Equal(Gd.liczbaCywili, civilians.Length);
			most = System.Math.Max(most, civilians.Length);
		}
		Assert.Equal(5, Gd.liczbaAut);
		// Civilians peak at six.
		Assert.Equal(6, most);
		Assert.Equal(0, Obj("itemy").transform.Cast<Transform>().Sum(p => p.childCount));
		Gd.liczbaItemow = 49;
		Cmd("wait 1");
		Assert.Equal(1, Obj("itemy").transform.Cast<Transform>().Sum(p => p.childCount));
	}

	[Fact]
	public void ReticleTakesAntennasAbove40AndMechsWithin100() {
		Play();
		// At a height above 40, the reticle snaps to the first child of antena0.
		Hero.position = new Vector3(0, 45, 0);
		Cmd("wait 1.5");
		Assert.Equal(Obj("antena0").transform.GetChild(0).position, Gd.cel);
		Hero.position = new Vector3(0, 1, -330);
		Cmd("wait 1.5");
		// Far down minus z, cel is expected to fall back to the hero's own position.
		Assert.Equal(Hero.position, Gd.cel);
	}

	[Fact]
	public void RewardKinds() {
		Play();
		// Each row gives rodzajItemu, the PlayerPrefs key and its value after one dodajNagrode
		// tap, for example rakieta should leave iloscRakiet at 110.
		foreach (string[] r in new[] { new[] { "rakieta", "iloscRakiet", "110" }, new[] { "jetpack", "iloscJetpack", "15" },
				new[] { "rower", "iloscPrzyjazdu", "13" }, new[] { "hak", "iloscHak", "13" }, new[] { "robot", "iloscRobot", "13" } }) {
			Gd.rodzajItemu = r[0];
			Cmd("tap main_character dodajNagrode");
			Assert.Equal(int.Parse(r[2]), PlayerPrefs.GetInt(r[1]));
		}
	}

	[Fact]
	public void NoLevelUpBelow100Exp() {
		Play();
		// 95 plus one scoring shot must stay under 100, so level stays 0 and the label reads, for
		// example, EXP 97/100.
		PlayerPrefs.SetInt("exp", 95);
		Cmd("wait 1.5", "tap strzelaj strzelanie");
		Assert.True(Until(() => Gd.wynik > 0, 3));
		Assert.InRange(PlayerPrefs.GetInt("exp"), 96, 99);
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
		Assert.Equal("EXP " + PlayerPrefs.GetInt("exp") + "/100", Text("exp"));
	}

	[Fact]
	public void DragOntoEmptySameAndOtherSlots() {
		Play();
		PlayerPrefs.SetInt("wood", 2);
		Cmd("tap gameCtrl activateInventory");
		Hero.position = new Vector3(15, 0, -3);
		Cmd("wait 0.1");
		Hero.position = new Vector3(19, 0, -3);
		Cmd("wait 0.1");
		Transform wood = Obj("wood(Clone)").transform;
		Assert.Equal("2", Text("liczba"));
		// Dropping on the empty slot3 moves the stack there.
		Cmd("drag wood(Clone) slot3");
		Assert.Same(Obj("slot3").transform, wood.parent);
		// slot1 already holds leaves, so the wood stays in slot3.
		Cmd("drag wood(Clone) slot1");
		Assert.Same(Obj("slot3").transform, wood.parent);
		Assert.Equal("leaves(Clone)", Obj("slot1").transform.GetChild(0).name);
		// Crafting takes one unit and leaves the stack in place: wood goes from 2 to 1.
		Cmd("drag wood(Clone) craft0");
		Assert.Equal(1, PlayerPrefs.GetInt("wood"));
		Assert.Same(Obj("slot3").transform, wood.parent);
		// The copy is renamed so that the next drag addresses it rather than the stack.
		Obj("craft0").transform.GetChild(0).name = "kopia";
		Cmd("drag kopia slot3", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("wood"));
		Assert.Null(Obj("kopia"));
		// Placing both units in craft slots empties slot3 and deletes the wood key.
		Cmd("drag wood(Clone) craft0", "drag wood(Clone) craft1", "wait 0.1");
		Assert.Equal(0, Obj("slot3").transform.childCount);
		Assert.False(PlayerPrefs.HasKey("wood"));
		NoErrors();
	}

	[Fact]
	public void DriveACar() {
		Play();
		Assert.True(Until(() => Gd.liczbaAut > 0, 3));
		GameObject car = GameObject.FindGameObjectsWithTag("auto").First(a => a.name.StartsWith("auto"));
		Hero.position = car.transform.position + car.transform.right * 5;
		Cmd("wait 0.04");
		Assert.True(Obj("come_in").activeSelf);
		Assert.Same(car, Comp<vehicleController>("main_character").vehicleToDrive);
		Cmd("tap main_character driveVehicle");
		Assert.Equal("Untagged", car.tag);
		Assert.Same(car.transform, Hero.parent);
		Vector3 at = car.transform.position;
		// Two seconds of gas cover about 50 units with no vertical drift.
		Cmd("press gaz", "wait 2", "release gaz");
		Vector3 moved = car.transform.position - at;
		Assert.InRange(moved.magnitude, 49f, 51f);
		Assert.InRange(moved.y, -0.01f, 0.01f);
		Cmd("tap main_character driveVehicle");
		Assert.Equal("auto", car.tag);
		Assert.True(car.GetComponent<samochod_ctrl>().enabled);
		NoErrors();
	}

	[Fact]
	public void MechRayMissHitsNoOne() {
		mechCtrl mech = FaceTheMechs(10);
		Cmd("tap strzelaj strzelanie");
		Assert.True(Until(() => mech.IsInvoking("trafionyGracz"), 5));
		// Moving away after trafionyGracz is scheduled makes the shot miss, so hpGracza stays 100
		// and kontroler resumes.
		Hero.position = new Vector3(40, 10, -270);
		Cmd("wait 0.6");
		Assert.Equal(100, PlayerPrefs.GetInt("hpGracza"));
		Assert.True(mech.IsInvoking("kontroler"));
		NoErrors();
	}

	[Fact]
	public void RobotFallsBackToTheFirstAttacker() {
		Play();
		Cmd("tap iBoton robot");
		GameObject robot = Obj("robot_gracza(Clone)");
		Gd.atakujaceMniePostacie.AddRange(Gd.auta.Where(a => a.tag == "mech"));
		Gd.atakowanie = true;
		// The robot draws its target first in the next frame: this seed gives it one past the first.
		UnityEngine.Random.InitState(1);
		Cmd("wait 0.02");
		// Trimming to one attacker leaves the drawn index out of range, and the robot must head
		// for the first entry.
		Gd.atakujaceMniePostacie.RemoveRange(1, Gd.atakujaceMniePostacie.Count - 1);
		Cmd("wait 0.02");
		Assert.Equal(Gd.atakujaceMniePostacie[0].transform.position, robot.GetComponent<NavMeshAgent>().destination);
		NoErrors();
	}

	[Fact]
	public void PickUpFromTheBike() {
		Play();
		Assert.True(Until(() => Obj("item_p4").transform.childCount > 0, 5));
		string kind = Obj("item_p4").transform.GetChild(0).name.Replace("(Clone)", "");
		Hero.position = new Vector3(-4, 0, 0);
		Cmd("wait 0.04", "tap main_character driveVehicle");
		// The bike is placed on the spawn point so that the ridden pickup sets rodzajItemu to the
		// recorded kind.
		Obj("rower").transform.position = Obj("item_p4").transform.position;
		Cmd("wait 0.04");
		Assert.Equal(kind, Gd.rodzajItemu);
		NoErrors();
	}

	[Fact]
	public void BorderEndsTheJetpackFlight() {
		Play();
		Cmd("tap iBoton jetpack");
		Hero.position = new Vector3(150, 1, 0);
		// Reaching x 150 on the jetpack clears both flags and deactivates main_character.
		Cmd("wait 0.1");
		Assert.False(Gd.jetpack || Gd.jetpackFuel);
		Assert.False(Obj("main_character").activeSelf);
	}
}
