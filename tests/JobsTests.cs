/*
 * Each fact drives the game with host commands through Cmd (tap, stick, press, release, wait,
 * drag, click, key) and reads the world through Gd, Obj, Comp and Text. It asserts on objects,
 * PlayerPrefs values and the engine's said and errors lists. Waits are either fixed times or Until
 * loops, so the asserted ranges and time windows encode how fast the game moves and when it acts.
 * Tests that call Host.Start again reuse the same prefs file, which checks what survives a
 * restart.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the design, played as the example plays it.</summary>
public class JobsTests : Gra {
	[Fact]
	public void J01_StartFromTheMenu() {
		Play();
		// Obj finds menuPanel while it is inactive, so the null for menuCamera means that object
		// no longer exists, not that it is hidden.
		Assert.True(Obj("strzelaj").activeInHierarchy && Obj("celownik").activeInHierarchy && Obj("iBoton").activeInHierarchy);
		Assert.True(Comp<mainCharacterCtrl>("main_character").enabled);
		Assert.False(Obj("menuPanel").activeSelf);
		Assert.Null(Obj("menuCamera"));
		Assert.Equal(10, Gd.liczbaMechow);
		NoErrors();
	}

	[Fact]
	public void J02_FirstRunWritesDefaultsOnce() {
		Play();
		Assert.Equal(new[] { "x3", "x5", "x100", "x3", "x3" }, new[] { "iloscRower", "iloscJetpack", "iloscRakiet", "iloscHak", "iloscRobot" }.Select(Text));
		Assert.Equal("HP100/100", Text("hp"));
		// Saving 7 and restarting on the same prefs file must show x7, which checks that the
		// first-run defaults don't overwrite a stored value.
		PlayerPrefs.SetInt("iloscRakiet", 7);
		PlayerPrefs.Save();
		Host.Start(prefs);
		Play();
		Assert.Equal("x7", Text("iloscRakiet"));
	}

	[Fact]
	public void J03_WalkWithTheStick() {
		Play();
		// With the stick held forward for one second, the hero must end at z 9 to 11, about 10
		// units per second.
		Cmd("stick 0 1", "wait 1");
		Assert.InRange(Hero.position.z, 9f, 11f);
		Assert.True(Comp<Animator>("main_character").GetBool("biegnie"));
		Assert.Contains(Comp<AudioSource>("gameCtrl").oneShots, c => c.name == "walk");
		Cmd("stick 0 0", "wait 0.1");
		Assert.False(Comp<Animator>("main_character").GetBool("biegnie"));
	}

	[Fact]
	public void J04_JumpBoost() {
		Play();
		Cmd("tap main_character addJumpFunc", "wait 0.5");
		Assert.InRange(Hero.position.y, 10f, 13f);
	}

	[Fact]
	public void J05_Jetpack() {
		Play();
		// The jetpack costs one charge (5 to 4) and keeps walking speed. A second tap turns it
		// off, and the stored count stays at 4.
		Cmd("tap iBoton jetpack", "stick 0 1", "wait 1");
		Assert.True(Gd.jetpack && Gd.jetpackFuel);
		Assert.Equal("x4", Text("iloscJetpack"));
		Assert.True(Comp<Animator>("main_character").GetBool("jetpack"));
		Assert.InRange(Hero.position.z, 9f, 11f);
		Cmd("tap iBoton jetpack");
		Assert.False(Gd.jetpack || Gd.jetpackFuel);
		Assert.Equal(4, PlayerPrefs.GetInt("iloscJetpack"));
	}

	[Fact]
	public void J06_GrapplingHook() {
		Play();
		// The 1.5 s wait lets the reticle settle on a target, Gd.cel, away from the hero before
		// the hook is fired at it.
		Cmd("wait 1.5");
		Vector3 cel = Gd.cel;
		Assert.NotEqual(Hero.position, cel);
		Cmd("tap iBoton hak");
		Assert.True(Gd.uruchomHak);
		// Half a second later one hook is spent (3 to 2), and Until gives the pull up to 10 s to
		// end.
		Cmd("wait 0.5");
		Assert.Equal("x2", Text("iloscHak"));
		Assert.True(Until(() => !Gd.uruchomHak, 10));
		// The hero must end closer to the target than half the target's distance from the origin,
		// a bound that takes the hero's start to be near the origin.
		Assert.True(Vector3.Distance(Hero.position, cel) < Vector3.Distance(Vector3.zero, cel) / 2);
		NoErrors();
	}

	[Fact]
	public void J07_TrafficAndCivilians() {
		Play();
		// After ten seconds, Gd.auta holds five cars named auto plus dron0, so the list is longer
		// than liczbaAut.
		Cmd("wait 10");
		Assert.Equal(5, Gd.liczbaAut);
		Assert.Equal(5, Gd.auta.Count(a => a.name.StartsWith("auto")));
		Assert.Contains(Obj("dron0"), Gd.auta);
		Assert.InRange(Gd.liczbaCywili, 1, 6);
		GameObject car = Gd.auta.First(a => a.name.StartsWith("auto"));
		Vector3[] was = Gd.auta.Select(a => a.transform.position).ToArray();
		Cmd("wait 1");
		Assert.NotEqual(was, Gd.auta.Select(a => a.transform.position).ToArray());
		// Once the hero is 1000 away, the first car must be gone within 6 s and the car count must
		// fall below 5.
		Hero.position = new Vector3(0, 1, 1000);
		Cmd("wait 6");
		Assert.True(car == null);
		Assert.True(Gd.liczbaAut < 5);
		NoErrors();
	}

	[Fact]
	public void J08_ReticleFollowsTheNearestVisibleCar() {
		Play();
		Cmd("wait 1.5");
		// The expected target is the car tagged auto whose first child's renderer is visible and
		// which is nearest to auto_target, not to the hero. The reticle must sit on that car's
		// screen point.
		GameObject nearest = Gd.auta.Where(a => a.tag == "auto" && a.transform.GetChild(0).GetComponent<MeshRenderer>().isVisible)
			.OrderBy(a => Vector3.Distance(a.transform.position, Obj("auto_target").transform.position)).First();
		Assert.Equal(nearest.transform.position, Gd.cel);
		Assert.Equal(Camera.main.WorldToScreenPoint(Gd.cel), Obj("celownik").transform.position);
	}

	[Fact]
	public void J09_FireARocket() {
		Play();
		Cmd("wait 1.5");
		// Two taps in a row fire once: the count goes from 100 to 99, so the second tap, right
		// after the first, is refused.
		Cmd("tap strzelaj strzelanie", "tap strzelaj strzelanie");
		Assert.Equal("x99", Text("iloscRakiet"));
		Assert.Equal(99, PlayerPrefs.GetInt("iloscRakiet"));
		GameObject rocket = Obj("pocisk(Clone)");
		Cmd("wait 0.5");
		Assert.True(rocket.transform.position.z > 50);
		// A full second after the first shot, a tap fires again (99 to 98).
		Cmd("wait 0.5", "tap strzelaj strzelanie");
		Assert.Equal("x98", Text("iloscRakiet"));
	}

	[Fact]
	public void J10_OutOfAmmoAndVideoAd() {
		Play();
		// With zero rockets a tap shows NO AMMO. The videoAd offer must appear between 2.9 and 3.1
		// s later, and plusAmmo about three seconds after that.
		PlayerPrefs.SetInt("iloscRakiet", 0);
		Cmd("tap strzelaj strzelanie");
		Assert.Equal("NO AMMO", Text("noAmmo"));
		Cmd("wait 2.9");
		Assert.False(Obj("videoAd").activeSelf);
		Cmd("wait 0.2");
		Assert.True(Obj("videoAd").activeSelf);
		Assert.False(Obj("plusAmmo").activeSelf);
		Cmd("wait 3");
		Assert.True(Obj("plusAmmo").activeSelf);
		// Watching the ad closes it within 1.1 s and sets the rocket count to 10, both stored and
		// shown.
		Cmd("tap videoAd wlaczVideoAd", "wait 1.1");
		Assert.False(Obj("videoAd").activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("iloscRakiet"));
		Assert.Equal("x10", Text("iloscRakiet"));
	}

	/// <summary>
	/// Returns the object standing exactly at the reticle's aim point. First throws when none
	/// matches, so callers wait for the reticle to settle first.
	/// </summary>
	static GameObject Aimed() {
		return Gd.auta.First(a => a.transform.position == Gd.cel);
	}

	[Fact]
	public void J11_RocketHitsACar() {
		Play();
		Cmd("wait 1.5");
		GameObject car = Aimed();
		// Child 1 is kept so the test can check that it stays behind, active and without a parent,
		// after the car is destroyed.
		Transform wreck = car.transform.GetChild(1);
		Cmd("tap strzelaj strzelanie");
		Assert.True(Until(() => car == null, 3));
		Assert.True(wreck.gameObject.activeSelf && wreck.parent == null);
		Assert.DoesNotContain(car, Gd.auta);
		// One kill scores at least 100 and gives 1 to 8 exp. The score is stored under score, and
		// poziomZadowolenia refills above 0.99.
		Assert.True(Gd.wynik >= 100);
		Assert.Equal(Gd.wynik.ToString(), Text("wynik"));
		Assert.InRange(PlayerPrefs.GetInt("exp"), 1, 8);
		Assert.Equal(Gd.wynik, PlayerPrefs.GetInt("score"));
		Assert.True(Gd.poziomZadowolenia > 0.99f);
		// A car without its wreck is still destroyed and scored.
		Assert.True(Until(() => !Gd.mozeStrzelac && Gd.auta.Any(a => a.tag == "auto" && a.transform.position == Gd.cel), 10));
		car = Aimed();
		car.transform.GetChild(1).SetParent(null);
		int wynik = Gd.wynik;
		Cmd("tap strzelaj strzelanie");
		Assert.True(Until(() => car == null, 3));
		Assert.True(Gd.wynik > wynik);
		// After the restart, Gd.wynik must equal the stored score.
		Host.Start(prefs);
		Assert.Equal(PlayerPrefs.GetInt("score"), Gd.wynik);
	}

	[Fact]
	public void J12_LevelUpAndReward() {
		Play();
		// With exp at 99, one kill's exp crosses into level 1, after which the exp line must read
		// 0/100.
		PlayerPrefs.SetInt("exp", 99);
		// Setting rodzajItemu to robot decides the reward kind, so the reward image and the
		// iloscRobot counter are what get checked.
		Gd.rodzajItemu = "robot";
		Cmd("wait 1.5", "tap strzelaj strzelanie");
		Assert.True(Until(() => PlayerPrefs.GetInt("level") == 1, 3));
		Assert.Equal("1", Text("level"));
		Assert.Equal("EXP 0/100", Text("exp"));
		Cmd("wait 1.1");
		Assert.Equal("anim_levelUp", Comp<Animator>("levelUp").state);
		Assert.Equal("x10", Text("iloscNagrody"));
		Assert.Equal("robot", Comp<Image>("nagrodaImg").sprite.name);
		// Claiming the reward adds ten to the default three robots: 3 + 10 = 13.
		Cmd("tap main_character dodajNagrode");
		Assert.Equal(13, PlayerPrefs.GetInt("iloscRobot"));
		Assert.Equal("x13", Text("iloscRobot"));
	}

	[Fact]
	public void J13_PickUpAnItem() {
		Play();
		// The test waits for eight items, takes the one under item_p4 and maps its prefab name,
		// without (Clone), to the prefs key that the pickup should raise.
		Assert.True(Until(() => Gd.liczbaItemow == 8, 5));
		GameObject item = Obj("item_p4").transform.GetChild(0).gameObject;
		string kind = item.name.Replace("(Clone)", "");
		string key = new System.Collections.Generic.Dictionary<string, string> { { "rakieta", "iloscRakiet" }, { "jetpack", "iloscJetpack" },
			{ "rower", "iloscPrzyjazdu" }, { "hak", "iloscHak" }, { "robot", "iloscRobot" } }[kind];
		int before = PlayerPrefs.GetInt(key), amount = item.GetComponent<zabierzObiekt>().ileDodacJednostek;
		Cmd("stick 0 1");
		Assert.True(Until(() => Gd.rodzajItemu == kind, 4));
		Cmd("stick 0 0", "wait 0.1");
		// The pickup must raise the key by the item's ileDodacJednostek and show that amount with
		// the item's sprite.
		Assert.Equal(before + amount, PlayerPrefs.GetInt(key));
		Assert.True(Obj("info_itemu").activeSelf);
		Assert.Equal("x" + amount, Text("iloscItemu"));
		Assert.Equal(kind, Comp<Image>("rodzajItemu").sprite.name);
		// Off the point, so that the next item there is not picked up.
		Hero.position = Vector3.zero;
		// The picked item must be gone within a second, and liczbaItemow must fall from 8 to 7.
		Assert.True(Until(() => item == null, 1));
		Assert.False(Obj("info_itemu").activeSelf);
		Assert.Equal(7, Gd.liczbaItemow);
		NoErrors();
	}

	[Fact]
	public void J14_MechsAreShotAndComeBack() {
		mechCtrl mech = FaceTheMechs();
		Assert.Equal(10, Gd.liczbaMechow);
		// Each of gameCtrl's first twelve children holds at most one mech, and there are ten
		// mechs, so two of these points are free.
		Assert.All(Enumerable.Range(0, 12), i => Assert.InRange(Obj("gameCtrl").transform.GetChild(i).childCount, 0, 1));
		// Health 1 makes one rocket enough to kill the mech.
		mech.mojeZdrowie = 1;
		Transform jetpack = mech.transform.FindChild("jetpack");
		Cmd("tap strzelaj strzelanie");
		Assert.True(Until(() => mech == null, 3));
		// The dead mech leaves its jetpack child behind, active and unparented. A replacement
		// keeps both liczbaMechow and the mechs in Gd.auta at ten.
		Assert.True(jetpack.gameObject.activeSelf && jetpack.parent == null);
		Assert.Equal(10, Gd.liczbaMechow);
		Assert.Equal(10, Gd.auta.Count(a => a != null && a.tag == "mech"));
		Rigidbody wreck = Comp<Rigidbody>("wrakRobota(Clone)");
		Vector3 at = wreck.transform.position;
		Cmd("wait 0.5");
		// The wreck's rigidbody must carry it more than 10 along z in half a second.
		Assert.True(wreck.transform.position.z - at.z > 10);
		// Fewer free points than mechs missing: the free ones are filled and the game goes on.
		Gd.liczbaMechow = 7;
		// Running the call on a task with a one-second wait makes a dodajMecha that never returns
		// fail the test instead of hanging it. With two free points, 7 becomes 9.
		Assert.True(System.Threading.Tasks.Task.Run(() => Gd.dodajMecha()).Wait(1000));
		Assert.Equal(9, Gd.liczbaMechow);
		NoErrors();
	}

	[Fact]
	public void J15_HeroHpAndGameOver() {
		mechCtrl mech = FaceTheMechs();
		// A low hpGracza lets the mech's attack end the game within the 15 s wait.
		PlayerPrefs.SetInt("hpGracza", 5);
		Cmd("tap strzelaj strzelanie");
		Assert.True(Until(() => mech.attack, 3));
		// Gd is copied into a local because reloading scene 0 must create a new global object,
		// which NotSame checks later.
		globalData game = Gd;
		Assert.True(Until(() => game.koniecGry, 15));
		Assert.Equal("HP0/100", Text("hp"));
		Assert.Equal(0f, Comp<Image>("hpPasek").fillAmount);
		Assert.Contains(Comp<AudioSource>("main_character").oneShots, c => c.name == "graczDostal");
		// At game over the stored hp returns to 100 and the ad panel shows. Scene 0 must reload by
		// 10.1 s.
		Assert.Equal(100, PlayerPrefs.GetInt("hpGracza"));
		Assert.True(Obj("ad").activeSelf);
		Cmd("wait 10.1");
		Assert.Contains("LoadScene 0", Engine.said);
		Assert.NotSame(game, Gd);
		Assert.True(Obj("menuPanel").activeSelf);
		NoErrors();
	}

	[Fact]
	public void J16_PlayersRobot() {
		FaceTheMechs();
		Cmd("tap iBoton robot");
		GameObject robot = Obj("robot_gracza(Clone)");
		// The robot appears 5 from the hero and uses one of three robots. After the hero steps 20
		// closer to the mechs and 8 s pass, the robot must stand 9 to 11 away and not be running.
		// After a shot, its health must drop below 100 within 10 s.
		Assert.InRange(Vector3.Distance(robot.transform.position, Hero.position), 4.9f, 5.1f);
		Assert.Equal(new[] { robot }, Gd.robotyGracza);
		Assert.True(Gd.robotJestWScenie);
		Assert.Equal(1, Gd.iloscRobotow);
		Assert.Equal("x2", Text("iloscRobot"));
		Hero.position = new Vector3(0, 1, -250);
		Cmd("wait 8");
		Assert.InRange(Vector3.Distance(robot.transform.position, Hero.position), 9f, 11f);
		Assert.True(robot.GetComponent<Animator>().GetBool("robot_biegnie") == false);
		mojRobot mr = robot.GetComponent<mojRobot>();
		Cmd("tap strzelaj strzelanie");
		Assert.True(Until(() => mr.mojeZdrowie < 100, 10));
		NoErrors();
	}

	[Fact]
	public void J17_RideTheBike() {
		Play();
		GameObject bike = Obj("rower");
		// At (-4, 1, 0) the hero is close enough to the bike for come_in to show.
		Hero.position = new Vector3(-4, 1, 0);
		Cmd("wait 0.1");
		Assert.True(Obj("come_in").activeSelf);
		Cmd("tap main_character driveVehicle");
		Assert.Same(bike.transform, Hero.parent);
		Assert.True(Gd.naMaszynie && Obj("gaz").activeSelf && Obj("stop").activeSelf);
		Assert.False(Obj("jetpack_btn").activeSelf);
		// Two seconds of gas move the bike past z 5. Braking for 0.5 s keeps it within 2 of that
		// point, and two more seconds with stop held bring it back below it, so holding stop ends
		// in reversing.
		Cmd("press gaz", "wait 2", "release gaz");
		float z = bike.transform.position.z;
		Assert.True(z > 5);
		Assert.True(bike.GetComponent<AudioSource>().isPlaying);
		Cmd("press stop", "wait 0.5");
		Assert.True(bike.transform.FindChild("effects").FindChild("redLight").GetComponent<Light>().enabled);
		Assert.InRange(bike.transform.position.z, z, z + 2);
		Cmd("wait 2");
		Assert.True(bike.transform.position.z < z);
		// Releasing stop and tapping driveVehicle again leaves the bike and restores the walking
		// controls.
		Cmd("release stop", "tap main_character driveVehicle");
		Assert.Null(Hero.parent);
		Assert.False(Gd.naMaszynie || Obj("come_in").activeSelf || Obj("gaz").activeSelf);
		Assert.True(Obj("jetpack_btn").activeSelf);
		NoErrors();
	}

	[Fact]
	public void J18_Factory() {
		Play();
		// The hero is placed near the factory, and Gd.cel is set straight to the factory so that
		// the rocket aims at it rather than at a car.
		Hero.position = new Vector3(-40, 1, 260);
		Cmd("wait 1.5");
		factory_ctrl factory = Comp<factory_ctrl>("fabryka");
		GameObject piece = factory.allPieces[0];
		Transform wreck = piece.transform.GetChild(0);
		Gd.cel = factory.transform.position;
		Cmd("tap strzelaj strzelanie");
		// The hit must swap the whole model for loose pieces tagged factory. The first piece must
		// then go within 2 s, leaving its wreck child active, and add to the score.
		Assert.True(Until(() => factory.pieces.activeSelf, 2));
		Assert.False(factory.whole.activeSelf);
		Assert.All(factory.allPieces, p => Assert.True(p.transform.parent == null && p.tag == "factory"));
		Assert.True(Until(() => piece == null, 2));
		Assert.True(wreck.gameObject.activeSelf);
		Assert.DoesNotContain(piece, Gd.fabryki);
		Assert.True(Gd.wynik > 0);
	}

	[Fact]
	public void J19_BuilderMode() {
		Play();
		// enableBuilder toggles: this tap switches to the builder camera and UI, and the later tap
		// switches everything back.
		Cmd("tap gameCtrl enableBuilder", "wait 0.1");
		Assert.True(Obj("builderCamera").activeSelf && Obj("builder_ui").activeSelf);
		Assert.False(Comp<Camera>("Main Camera").enabled);
		Assert.True(Comp<onTouchOpenEditor>("ikona").enabled);
		MeshRenderer[] cells = Obj("grid").transform.Cast<Transform>().Select(c => c.GetComponent<MeshRenderer>()).ToArray();
		Assert.All(cells, c => Assert.True(c.enabled));
		// Clicking the icon opens the editor, which hides the grid cells and shows dom_ui.
		// Clicking it again returns to builder_ui.
		Cmd("click ikona", "wait 0.1");
		Assert.All(cells, c => Assert.False(c.enabled));
		Assert.True(Obj("dom_ui").activeSelf && Obj("grids_data").activeSelf);
		Assert.False(Obj("builder_ui").activeSelf);
		Assert.True(Comp<builderHUD>("gameCtrl").builderBuilding);
		Cmd("drag dom_ui dom_ui");
		Assert.Contains("works", Engine.said);
		Cmd("click ikona");
		Assert.True(Obj("builder_ui").activeSelf);
		Assert.False(Obj("dom_ui").activeSelf || Obj("grids_data").activeSelf);
		// Standing at (-20, 1, 20) must make strefaBudowy the build target.
		Hero.position = new Vector3(-20, 1, 20);
		Cmd("wait 0.1");
		Assert.Same(Obj("strefaBudowy").transform, Comp<builderHUD>("gameCtrl").buildTarget);
		Cmd("tap gameCtrl enableBuilder");
		Assert.False(Obj("builderCamera").activeSelf || Obj("builder_ui").activeSelf || Obj("dom").activeSelf);
		Assert.True(Comp<Camera>("Main Camera").enabled);
		Assert.False(Comp<onTouchOpenEditor>("ikona").enabled);
		NoErrors();
	}

	[Fact]
	public void J20_Weapons() {
		Play();
		// enableWeapon toggles bron1 and plays the pull sound.
		Cmd("tap gameCtrl enableWeapon", "wait 0.1");
		Assert.True(Obj("bron1").activeSelf && Comp<builderHUD>("gameCtrl").weaponsOn);
		Assert.Contains(Comp<AudioSource>("gameCtrl").oneShots, c => c.name == "pull");
		Cmd("tap gameCtrl enableWeapon");
		Assert.False(Obj("bron1").activeSelf);
		// listaBroni shows the weapons one after another: bron0 within 0.1 s, bron2 only by 0.2 s.
		// A second tap hides the list within 0.3 s.
		Cmd("tap bronie listaBroni", "wait 0.1");
		Assert.True(Obj("bron0").activeSelf && !Obj("bron2").activeSelf);
		Cmd("wait 0.1");
		Assert.True(Obj("bron2").activeSelf);
		Cmd("tap bronie listaBroni", "wait 0.3");
		Assert.False(Obj("listaBroni").activeSelf);
	}

	[Fact]
	public void J21_InventoryAndCrafting() {
		Play();
		Cmd("tap gameCtrl activateInventory");
		Assert.True(Obj("inventory").activeSelf);
		GameObject mineral = Obj("wood");
		// Standing at (15, 1, -3) picks up the wood: one is stored, a wood(Clone) goes into slot0,
		// and a notice hides again by 1.6 s.
		Hero.position = new Vector3(15, 1, -3);
		Cmd("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("wood"));
		Assert.Equal("wood(Clone)", Obj("slot0").transform.GetChild(0).name);
		Assert.True(Obj("info_wood").activeSelf);
		Cmd("wait 1.5");
		Assert.False(Obj("info_wood").activeSelf);
		Assert.True(mineral == null);
		// Dragging the wood to craft0 moves it out of the slot and removes the wood key instead of
		// storing 0.
		Cmd("drag wood(Clone) craft0", "wait 0.1");
		Assert.Equal(1, Obj("craft0").transform.childCount);
		Assert.Equal(0, Obj("slot0").transform.childCount);
		Assert.False(PlayerPrefs.HasKey("wood"));
		Cmd("tap gameCtrl activateInventory");
		Assert.False(Obj("inventory").activeSelf);
		NoErrors();
	}

	[Fact]
	public void J22_SatisfactionDrains() {
		Play();
		// After fifteen seconds of play, the bar's x scale must be between 0.45 and 0.55.
		Cmd("wait 15");
		Assert.InRange(Comp<RectTransform>("pasek").localScale.x, 0.45f, 0.55f);
	}

	[Fact]
	public void J23_BorderCrossing() {
		Play();
		// At x 150 the hero is past the border. The HUD, reticle, main camera and banner go, and
		// scene 1 must load between 6.6 and 7.2 s after arrival.
		Hero.position = new Vector3(150, 1, 0);
		Cmd("wait 0.1");
		Assert.False(Obj("HUD").activeSelf || Obj("celownik").activeSelf);
		Assert.Null(Camera.main);
		Assert.Contains("AdMob HideBanner", Engine.said);
		Assert.Equal("przejscieGraniczne", Comp<Animator>("zmniejsz").state);
		Cmd("wait 6.5");
		Assert.DoesNotContain("LoadScene 1", Engine.said);
		Cmd("wait 0.6");
		Assert.Contains("LoadScene 1", Engine.said);
	}

	[Fact]
	public void J24_PauseAndQuit() {
		Play();
		// Escape pauses (timeScale 0) and moves the dialog to y 80. wroc leaves the game paused,
		// and only menu unPause sets the scale back to 1.
		Cmd("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(80f, Comp<RectTransform>("dialog").anchoredPosition.y);
		Cmd("tap quitdialog wroc");
		Assert.Equal(0f, Time.timeScale);
		Cmd("tap menu unPause");
		Assert.Equal(1f, Time.timeScale);
		// pause toggles pauzaPanel. Tapping menu pause after closing the panel keeps time stopped
		// with no panel.
		Cmd("tap quitdialog pause");
		Assert.True(Time.timeScale == 0 && Obj("pauzaPanel").activeSelf);
		Cmd("tap quitdialog pause", "tap menu pause");
		Assert.True(Time.timeScale == 0 && !Obj("pauzaPanel").activeSelf);
		Cmd("tap quitdialog wylacz");
		Assert.True(Engine.quit && Time.timeScale == 1);
	}

	[Fact]
	public void J25_Shop() {
		Play();
		// The shop stays open after a purchase and hides the Joystick, and a second uruchomSklep
		// closes it.
		Cmd("tap sklep uruchomSklep", "tap sklep buy rockets");
		Assert.True(Obj("sklep").activeSelf && !Obj("Joystick").activeSelf);
		Cmd("tap sklep uruchomSklep");
		Assert.True(!Obj("sklep").activeSelf && Obj("Joystick").activeSelf);
		NoErrors();
	}

	[Fact]
	public void J26_MultiplayerNick() {
		Play();
		// The nick field starts with a name beginning with Quest. ok stores it as the string
		// playerName, which Save writes as an s, tab, key, tab, value line.
		string nick = Comp<InputField>("nickPole").text;
		Assert.StartsWith("Quest", nick);
		Cmd("tap nick ok", "wait 0.2");
		PlayerPrefs.Save();
		Assert.Contains("s\tplayerName\t" + nick, System.IO.File.ReadAllLines(prefs));
		Assert.True(Obj("connection").activeSelf);
		Assert.Null(Obj("multi"));
		// The multiplayer shot spends a rocket (100 to 99) but spawns no local pocisk.
		// mozeStrzelac is true right after and false a second later.
		Cmd("tap strzelaj_multi strzelanie");
		Assert.Equal("x99", Text("iloscRakiet"));
		Assert.Null(Obj("pocisk(Clone)"));
		Assert.True(Gd.mozeStrzelac);
		Cmd("wait 1");
		Assert.False(Gd.mozeStrzelac);
	}

	[Fact]
	public void J27_CameraFollows() {
		Play();
		// After walking and one second of rest, the camera must be within 0.5 of the point 3 up
		// and 8 behind the hero in the hero's own frame. At (15, 1, 2), SmoothFollow2's distance
		// must become 3.
		Cmd("stick 0 1", "wait 2", "stick 0 0", "wait 1");
		Transform cam = Obj("Main Camera").transform;
		Assert.InRange(Vector3.Distance(cam.position, Hero.TransformPoint(0, 3, -8)), 0f, 0.5f);
		Hero.position = new Vector3(15, 1, 2);
		Cmd("wait 0.2");
		Assert.Equal(3f, Comp<SmoothFollow2>("Main Camera").distance);
	}

	[Fact]
	public void J28_Parrot() {
		Play();
		Transform ara = Obj("ara").transform;
		// The first click sends the parrot to bark at local (-2, 1, 0). The second reparents it to
		// ara_target, and it flies to that point's origin, where canLand is set and then cleared
		// within 1.1 s.
		Cmd("click ara");
		Assert.True(Until(() => ara.parent == Obj("bark").transform, 5));
		Assert.Equal(new Vector3(-2, 1, 0), ara.localPosition);
		Cmd("click ara");
		Assert.Same(Obj("ara_target").transform, ara.parent);
		Assert.True(Until(() => ara.localPosition == Vector3.zero, 10));
		Assert.True(ara.GetComponent<Animator>().GetBool("canLand"));
		Cmd("wait 1.1");
		Assert.False(ara.GetComponent<Animator>().GetBool("canLand"));
		NoErrors();
	}

	[Fact]
	public void J29_MeleeEnemy() {
		Play();
		// Six healthSubtract taps kill the melee enemy. Within 1.1 s its collider is removed, the
		// die particles play and the body hides, and the object is gone 3 s after that.
		for (int i = 0; i < 6; i++) Cmd("tap wrog healthSubtract");
		Assert.Equal("die_black_enemy", Comp<Animator>("wrog").state);
		Cmd("wait 1.1");
		Assert.Null(Comp<BoxCollider>("wrog"));
		Assert.True(Comp<ParticleSystem>("die").isPlaying);
		Assert.False(Obj("body").activeSelf);
		Cmd("wait 3");
		Assert.Null(Obj("wrog"));
	}

	[Fact]
	public void J30_DronesSmokeWhereTheirRayHits() {
		Play();
		Cmd("wait 3");
		Assert.Null(Obj("dym(Clone)"));
		Hero.position = new Vector3(60, 1, 130);
		GameObject wall = new GameObject("sciana");
		// The wall's box spans z 179 to 181, so the smoke range of 180.5 to 181.5 accepts only a
		// hit on its face at z 181.
		wall.AddComponent<BoxCollider>().size = new Vector3(20, 20, 2);
		wall.transform.position = new Vector3(60, 20, 180);
		Cmd("wait 5");
		Assert.InRange(Obj("dym(Clone)").transform.position.z, 180.5f, 181.5f);
		NoErrors();
	}

	[Fact]
	public void J31_SmallParts() {
		Play();
		Cmd("wait 1.5", "tap strzelaj strzelanie");
		// The score popup from a hit must disappear within 0.55 s.
		Assert.True(Until(() => Obj("punkty(Clone)") != null, 3));
		Cmd("wait 0.55");
		Assert.Null(Obj("punkty(Clone)"));
		Cmd("tap menu open");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=talvavik", Engine.said);
		// Both must equal Horizontal | Vertical, so the enum values combine as flags.
		Assert.Equal(CnControls.ControlMovementDirection.Both, CnControls.ControlMovementDirection.Horizontal | CnControls.ControlMovementDirection.Vertical);
		NoErrors();
	}

	[Fact]
	public void J32_Ads() {
		// At start the banner shows and IAS resets once. resetujScene hides the banner, an
		// interstitial shows by 6.1 s, and scene 0 loads between 6.1 and 10.1 s.
		Play();
		Assert.True(AdMob_Manager.Instance.bannerShown);
		Assert.Equal(1, IAS_Manager.Instance.resets);
		Cmd("tap main_character resetujScene");
		Assert.False(AdMob_Manager.Instance.bannerShown);
		Cmd("wait 6.1");
		Assert.Equal(1, AdMob_Manager.Instance.interstitials);
		Assert.DoesNotContain("LoadScene 0", Engine.said);
		Cmd("wait 4");
		Assert.Contains("LoadScene 0", Engine.said);
	}
}
