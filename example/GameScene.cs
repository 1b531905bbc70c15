// The host's part: builds scene 0 as the game's scene holds it, with the objects, tags, child order
// and prefabs that the scripts read (the scene file itself is Unity's data and is not written).
// Art is blank: renderers, sprites and clips carry only their names.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds scene 0 in one call to Build. Small helpers create named objects, UI elements, colliders,
/// bodies, animator transitions and blank assets. Composite helpers assemble pickups, wreckable
/// targets, rockets, cars and point sets from them. Build makes the prefabs first and then the live
/// hierarchy, filling each script's fields with the objects and prefabs it uses, so later sections
/// rely on variables set earlier, such as mCh, vc, bHUD, ad, comeIn and cel. Every object is
/// parented before its position is written, so each position is local to its parent, and any index
/// other than 0 builds nothing.
/// </summary>
public static class GameScene {
	/// <summary>
	/// Creates a plain object and hands it to Place; with a null parent it stays at the root, where
	/// pos is a world position, and it is "Untagged" and active unless told otherwise.
	/// </summary>
	static GameObject Obj(string name, Transform parent, Vector3 pos, string tag = "Untagged", bool active = true) {
		GameObject o = new GameObject(name);
		Place(o, parent, pos, tag, active);
		return o;
	}

	/// <summary>
	/// Like Obj, but the object is created with a RectTransform and always sits at local zero; its
	/// active and tag parameters come in the opposite order to Obj's.
	/// </summary>
	static GameObject Ui(string name, Transform parent, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject(name, typeof(RectTransform));
		Place(o, parent, Vector3.zero, tag, active);
		return o;
	}

	/// <summary>
	/// SetParent with worldPositionStays false keeps local values, and localPosition is written
	/// only after parenting, so pos is measured from the parent. SetActive comes last, so an object
	/// made inactive is already tagged and placed.
	/// </summary>
	static void Place(GameObject o, Transform parent, Vector3 pos, string tag, bool active) {
		o.tag = tag;
		if (parent != null) o.transform.SetParent(parent, false);
		o.transform.localPosition = pos;
		o.SetActive(active);
	}

	/// <summary>
	/// Puts a Text on a new UI child that is always active; every label and counter the scripts
	/// write to is made this way.
	/// </summary>
	static Text Tekst(string name, Transform parent, string tag = "Untagged") {
		return Ui(name, parent, true, tag).AddComponent<Text>();
	}

	/// <summary>
	/// Each call adds another BoxCollider, so two calls give one object two colliders, as Car, the
	/// mech and the bike use for a solid box plus a larger trigger.
	/// </summary>
	static BoxCollider Box(GameObject o, Vector3 size, bool trigger = false) {
		BoxCollider b = o.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}

	/// <summary>
	/// Makes a bare asset, such as a Sprite or AudioClip, that carries only its name.
	/// </summary>
	static T Named<T>(string name) where T : Object, new() {
		T asset = new T();
		asset.name = name;
		return asset;
	}

	/// <summary>
	/// Gravity is off on every body made here; the kinematic flag is the only thing that differs
	/// between callers.
	/// </summary>
	static Rigidbody Body(GameObject o, bool kinematic) {
		Rigidbody rb = o.AddComponent<Rigidbody>();
		rb.isKinematic = kinematic;
		rb.useGravity = false;
		return rb;
	}

	/// <summary>
	/// Appends one Animator.Transition with these fields; whileBool stays null unless a bool name
	/// is passed, as it is for the hero's bazooka_hak.
	/// </summary>
	static void Transition(Animator a, string from, string to, float after, string whileBool = null) {
		a.transitions.Add(new Animator.Transition { from = from, to = to, after = after, whileBool = whileBool });
	}

	/// <summary>
	/// A root-level effect prefab whose znisz gets life as czasDoZniszczenia: 2 for dym and
	/// plomien, 6 for wrak_robota_gracza.
	/// </summary>
	static GameObject Effect(string name, float life) {
		GameObject o = Obj(name, null, Vector3.zero);
		o.AddComponent<ParticleSystem>();
		o.AddComponent<znisz>().czasDoZniszczenia = life;
		return Engine.MakePrefab(o);
	}

	// A pickup: the name is the item kind; child 0 the halo, child 1 the turning object.
	static GameObject Pickup(string kind, int amount, Transform parent, Vector3 pos, bool active = true) {
		// The name carries the kind; globalData.ustawRodzajItemu strips "(Clone)" from a copied
		// pickup's name, so a copy made from the prefab still names its kind, for example
		// "hak(Clone)" becomes "hak".
		GameObject o = Obj(kind, parent, pos, "item", active);
		zabierzObiekt z = o.AddComponent<zabierzObiekt>();
		z.bc = Box(o, new Vector3(2, 2, 2), true);
		z.aSource = o.AddComponent<AudioSource>();
		z.ileDodacJednostek = amount;
		Obj("otoczka", o.transform, Vector3.zero).AddComponent<SpriteRenderer>();
		Obj("obiekt", o.transform, Vector3.zero).AddComponent<MeshRenderer>();
		return o;
	}

	// A target that a rocket wrecks: child 0 its mesh, child 1 its wreck.
	static GameObject Target(string name, string tag, Transform parent, Vector3 pos) {
		// Both the cars and the drones are built on this, and both pass the tag "auto".
		GameObject o = Obj(name, parent, pos, tag);
		Obj("cialo", o.transform, Vector3.zero).AddComponent<MeshRenderer>();
		Obj("wrak", o.transform, Vector3.zero, "Untagged", false).AddComponent<MeshRenderer>();
		return o;
	}

	static GameObject Rocket(string name, GameObject punkty, bool isRobot) {
		GameObject o = Obj(name, null, Vector3.zero, "rakieta");
		o.AddComponent<MeshRenderer>();
		Body(o, false);
		// The solid box is longest along local z: 1.5 against 0.5 on the other two axes.
		Box(o, new Vector3(0.5f, 0.5f, 1.5f));
		doCelu d = o.AddComponent<doCelu>();
		d.punktyImg = punkty;
		// isRobot is the only setting that differs between the two rocket prefabs: false for the
		// hero's pocisk and true for the robot's pocisk_robota, while both get the same punkty
		// object.
		d.isRobot = isRobot;
		return Engine.MakePrefab(o);
	}

	static GameObject Car(string name) {
		GameObject o = Target(name, "auto", null, Vector3.zero);
		// A kinematic body with a NavMeshAgent at speed 20. The solid 4 by 2 by 8 box sits inside
		// a 12 by 4 by 14 trigger with the same centre, so the trigger reaches 4 past each side, 3
		// past each end and 1 above and below.
		Body(o, true);
		NavMeshAgent agent = o.AddComponent<NavMeshAgent>();
		agent.speed = 20;
		Box(o, new Vector3(4, 2, 8));
		Box(o, new Vector3(12, 4, 14), true);
		o.AddComponent<samochod_ctrl>().agent = agent;
		return Engine.MakePrefab(o);
	}

	static Transform Points(string name, string tag, params Vector3[] at) {
		Transform t = Obj(name, null, Vector3.zero, tag).transform;
		// Children p0, p1 and on keep the order of the arguments, not their order along the
		// street; because the parent is at the origin, each local point is also its world point.
		for (int i = 0; i < at.Length; i++) Obj("p" + i, t, at[i]);
		return t;
	}

	public static void Build(int index) {
		// Only index 0 builds anything. Any other index, including the 1 stored in
		// pgr.zaladujScene below, prints a message and changes nothing.
		if (index != 0) {
			Engine.Say("scene " + index + " is not in this build");
			return;
		}
		// Made before every other object; its Awake stores it in globalData.dataGlobal, which
		// ibotonCtrl and other scripts read, and loads wynik from the "score" PlayerPref.
		globalData gd = Obj("globalData", null, Vector3.zero).AddComponent<globalData>();
		// The collider is 1 thick and centred at -0.5, so its top face lies at y 0, level with the
		// pivots placed at height 0.
		Obj("ground", null, new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(4000, 1, 4000);

		// Prefabs and assets.
		Sprite[] sprites = new Sprite[9];
		// Nine score sprites, punkty0 to punkty8, later handed to bHUD.punktacjaImgs.
		for (int i = 0; i < sprites.Length; i++) sprites[i] = Named<Sprite>("punkty" + i);
		GameObject punkty = Ui("punkty", null);
		punkty.AddComponent<Image>();
		punkty.AddComponent<znisz>();
		Engine.MakePrefab(punkty);
		GameObject dym = Effect("dym", 2f), plomien = Effect("plomien", 2f);
		GameObject wrakRobota = Obj("wrakRobota", null, Vector3.zero);
		wrakRobota.AddComponent<MeshRenderer>();
		Body(wrakRobota, false);
		// Only the first entry of forceRB's direction array is set.
		wrakRobota.AddComponent<forceRB>().direction[0] = true;
		wrakRobota.AddComponent<znisz>();
		Engine.MakePrefab(wrakRobota);
		// Same kind of effect as dym and plomien, but with a life of 6 instead of 2.
		GameObject wrakRobotaGracza = Effect("wrak_robota_gracza", 6f);
		GameObject pocisk = Rocket("pocisk", punkty, false), pociskRobota = Rocket("pocisk_robota", punkty, true);
		// mCh.auta later receives this same array.
		GameObject[] auta = { Car("auto1"), Car("auto2") };
		// The kinds come in the order rakieta, jetpack, rower, hak, robot, the same order as the
		// sprites in mCh.imgItemu. Each pickup gives 5 rockets, 3 of the middle three kinds, or 1
		// robot.
		GameObject[] items = {
			Engine.MakePrefab(Pickup("rakieta", 5, null, Vector3.zero)), Engine.MakePrefab(Pickup("jetpack", 3, null, Vector3.zero)),
			Engine.MakePrefab(Pickup("rower", 3, null, Vector3.zero)), Engine.MakePrefab(Pickup("hak", 3, null, Vector3.zero)),
			Engine.MakePrefab(Pickup("robot", 1, null, Vector3.zero))
		};

		GameObject cywil = Obj("cywil", null, Vector3.zero, "cywil");
		cywil.AddComponent<cywil_ctrl>().smr = cywil.AddComponent<SkinnedMeshRenderer>();
		Engine.MakePrefab(cywil);

		GameObject mech = Obj("mech", null, Vector3.zero, "mech");
		mechCtrl mc = mech.AddComponent<mechCtrl>();
		mc.anim = mech.AddComponent<Animator>();
		// The mech starts in mech_idle, and each of the four transitions leads back to it: after 1
		// from mech_hitten and after 2 from the other three.
		mc.anim.Play("mech_idle");
		Transition(mc.anim, "mech_hitten", "mech_idle", 1f);
		Transition(mc.anim, "mech_obrot", "mech_idle", 2f);
		Transition(mc.anim, "mech_idle_cd", "mech_idle", 2f);
		Transition(mc.anim, "mech_idle_cd2", "mech_idle", 2f);
		mc.aSource = mech.AddComponent<AudioSource>();
		mech.AddComponent<SkinnedMeshRenderer>();
		// The solid box has height 10 and is centred 5 up, so it spans from the pivot to 10 above
		// it; the 150 by 40 by 150 trigger is centred on the pivot.
		Box(mech, new Vector3(6, 10, 6)).center = new Vector3(0, 5, 0);
		Box(mech, new Vector3(150, 40, 150), true);
		mc.wrakRobota = wrakRobota;
		mc.plomienRobota = plomien;
		// This inactive jetpack pickup, 5 ahead, is the mech's first child; sygnal0, sygnal1 and
		// ray follow in that order.
		Pickup("jetpack", 3, mech.transform, new Vector3(0, 0, 5), false);
		// Both signals sit at 11, just above the 10-high solid box, and only sygnal0 starts
		// active.
		mc.sygnal = new GameObject[] { Obj("sygnal0", mech.transform, new Vector3(0, 11, 0)), Obj("sygnal1", mech.transform, new Vector3(0, 11, 0), "Untagged", false) };
		GameObject ray = Obj("ray", mech.transform, new Vector3(0, 8, 0));
		mc.rayLine = ray.AddComponent<LineRenderer>();
		mc.rayLineTransform = ray.transform;
		Engine.MakePrefab(mech);

		GameObject robot = Obj("robot_gracza", null, Vector3.zero, "robotGracza");
		mojRobot mr = robot.AddComponent<mojRobot>();
		mr.nma = robot.AddComponent<NavMeshAgent>();
		// The agent halts 10 short of its destination.
		mr.nma.speed = 8;
		mr.nma.stoppingDistance = 10;
		mr.mojAnim = robot.AddComponent<Animator>();
		robot.AddComponent<mojRobotCtrl>().audioS = robot.AddComponent<AudioSource>();
		// Tall enough for the mech's ray, aimed 4 above its pivot.
		Box(robot, new Vector3(2, 5, 2)).center = new Vector3(0, 2.5f, 0);
		Body(robot, true);
		// The firing point is 1.5 up and 3 ahead of the robot's pivot.
		mr.pktWystrzalu = Obj("pktWystrzalu", robot.transform, new Vector3(0, 1.5f, 3)).transform;
		mr.rakieta = pociskRobota;
		mr.wrak = wrakRobotaGracza;
		// ib.robotGracza gets this prefab; ibotonCtrl.robot places a copy 5 to the hero's right
		// and adds it to robotyGracza.
		Engine.MakePrefab(robot);

		// The same array names the inventory prefabs and the hero's info_ children; its first two
		// entries also name the world mineral pickups.
		string[] mineraly = { "wood", "leaves", "seed" };
		foreach (string m in mineraly) {
			// Each prefab's tag equals its name, so "wood", "leaves" and "seed" can be found
			// either by name or by tag.
			GameObject item = Ui(m, null, true, m);
			item.AddComponent<Image>();
			item.AddComponent<CanvasGroup>();
			item.AddComponent<dragItem>();
			// The counter holder licznik starts inactive, and its Text child is named liczba.
			Tekst("liczba", Ui("licznik", item.transform, false).transform);
			// Each prefab is registered under "inventory/" plus its kind, for example
			// "inventory/wood".
			Resources.Register("inventory/" + m, Engine.MakePrefab(item));
		}

		// The hero, with its children in the order the scripts read them.
		GameObject hero = Obj("main_character", null, Vector3.zero, "Player");
		CharacterController cc = hero.AddComponent<CharacterController>();
		// A height of 2.5 centred at 1.25 puts the capsule's bottom at the pivot and its top 2.5
		// above it.
		cc.center = new Vector3(0, 1.25f, 0);
		cc.height = 2.5f;
		Animator heroAnim = hero.AddComponent<Animator>();
		heroAnim.Play("idle_maincharacter");
		// bazooka_hak goes to bazooka_stoi with an after of 0 and whileBool "hak"; bazooka_dostal
		// goes to bazooka_stoi after 0.5.
		Transition(heroAnim, "bazooka_hak", "bazooka_stoi", 0f, "hak");
		Transition(heroAnim, "bazooka_dostal", "bazooka_stoi", 0.5f);
		AudioSource heroAudio = hero.AddComponent<AudioSource>();
		mainCharacterCtrl mCh = hero.AddComponent<mainCharacterCtrl>();
		mCh.enabled = false;
		vehicleController vc = hero.AddComponent<vehicleController>();
		vc.enabled = false;
		// The hero's children come in the order model, auto_target, mineraly_info, bazooka, hak;
		// model's children come as glowa, tulow, reka, bron0, bron1.
		Transform model = Obj("model", hero.transform, Vector3.zero).transform;
		Obj("glowa", model, new Vector3(0, 1, 0));
		Obj("tulow", model, Vector3.zero);
		// reka holds ramie, which holds bark, and all three sit at reka's place, 0.5 right and 0.5
		// up.
		Obj("bark", Obj("ramie", Obj("reka", model, new Vector3(0.5f, 0.5f, 0)).transform, Vector3.zero).transform, Vector3.zero);
		mCh.bronie = new GameObject[] { Obj("bron0", model, Vector3.zero, "Untagged", false), Obj("bron1", model, Vector3.zero, "Untagged", false) };
		// auto_target sits 10 straight ahead, on the same line as the street points.
		mCh.auto_target = Obj("auto_target", hero.transform, new Vector3(0, 0, 10), "auto_target").transform;
		Transform infoMineraly = Obj("mineraly_info", hero.transform, new Vector3(0, 3, 0)).transform;
		// One inactive info_ child for each mineral kind, in the array's order.
		foreach (string m in mineraly) Obj("info_" + m, infoMineraly, Vector3.zero, "Untagged", false);
		// bazooka, 1.5 up and 2 ahead, becomes the only firing point for both shooting buttons.
		Transform bazooka = Obj("bazooka", hero.transform, new Vector3(0, 1.5f, 2)).transform;
		GameObject hak = Obj("hak", hero.transform, new Vector3(0, 1.5f, 0));
		mCh.hakLineRender = hak.AddComponent<LineRenderer>();
		mCh.hakLineRender.enabled = false;
		mCh.hakEffect = hak.AddComponent<ParticleSystem>();
		mCh._speedMovement = 10;
		mCh.rotateSpeed = 90;
		mCh.auta = auta;
		mCh.cywile = new GameObject[] { cywil };
		// These sprites follow the same kind order as the items prefabs: rakieta, jetpack, rower,
		// hak, robot.
		mCh.imgItemu = new Sprite[] { Named<Sprite>("rakieta"), Named<Sprite>("jetpack"), Named<Sprite>("rower"), Named<Sprite>("hak"), Named<Sprite>("robot") };
		mCh.endOfGame = Named<AudioClip>("endOfGame");
		mCh.graczDostalClip = Named<AudioClip>("graczDostal");
		mCh.hakAudio = Named<AudioClip>("hak");

		GameObject gameCtrl = Obj("gameCtrl", null, Vector3.zero, "gameCtrl");
		builderHUD bHUD = gameCtrl.AddComponent<builderHUD>();
		gameCtrl.AddComponent<AudioSource>();
		// bHUD.soundClips keeps this order of nineteen names, so tree_fall_down is at index 0 and
		// peopleScream at index 18.
		string[] clips = { "tree_fall_down", "hit_wood", "walk", "disapear", "attempt", "pull", "spring", "builded", "changeItemPos", "collectItem",
			"parrot", "enemyPunch", "enemyHammerMiss", "enemyHitPlayer", "timeWrap", "bicycleBreak", "bicycleHit", "bicycleWoodHit", "peopleScream" };
		bHUD.soundClips = System.Array.ConvertAll(clips, c => Named<AudioClip>(c));
		bHUD.punktacjaImgs = sprites;
		tworcaMechow tm = gameCtrl.AddComponent<tworcaMechow>();
		tm.mech = mech;
		// Twelve mech points under gameCtrl at x = -55 + 10i, running from -55 at i 0 to 55 at i
		// 11, all at z -200.
		for (int i = 0; i < 12; i++) Obj("mech_p" + i, gameCtrl.transform, new Vector3(-55 + 10 * i, 1, -200));

		// The camera sits 8 behind and 4 above the hero's start, which matches the follow distance
		// of 8.
		GameObject mainCam = Obj("Main Camera", null, new Vector3(0, 4, -8), "MainCamera");
		mainCam.transform.LookAt(hero.transform);
		mainCam.AddComponent<Camera>();
		SmoothFollow2 follow = mainCam.AddComponent<SmoothFollow2>();
		follow.target = hero.transform;
		follow.distance = 8;
		mainCam.AddComponent<przybizKamere>().camTarget = hero.transform;
		Animator cameraAnim = mainCam.AddComponent<Animator>();
		GameObject camA = Obj("menuCamera", null, new Vector3(0, 10, -20));
		camA.AddComponent<Camera>();
		// builderCamera starts inactive with the same MainCamera tag as the main camera. It looks
		// down from 100 up to (40, 0, 40), where the world object stands.
		GameObject builderCamera = Obj("builderCamera", null, new Vector3(40, 100, 0), "MainCamera", false);
		builderCamera.transform.LookAt(new Vector3(40, 0, 40));
		builderCamera.AddComponent<Camera>();
		bHUD.builderCamera = builderCamera.transform;

		GameObject world = Obj("world", null, new Vector3(40, 0, 40), "world");
		Transform grid = Obj("grid", world.transform, Vector3.zero).transform;
		for (int i = 0; i < 4; i++) {
			// Four tiles tagged grid_on at local x 0, 10, 20 and 30, so world x 40 to 70 at z 40.
			// Each 10 by 10 box matches the spacing, and both its renderer and its box start
			// disabled.
			GameObject cell = Obj("cell" + i, grid, new Vector3(10 * i, 0, 0), "grid_on");
			cell.AddComponent<MeshRenderer>().enabled = false;
			Box(cell, new Vector3(10, 0.2f, 10)).enabled = false;
		}
		// ara is the single child of ara_target, and its own children come as cialo, skrzydla,
		// piorka, with only piorka inactive.
		GameObject ara = Obj("ara", Obj("ara_target", world.transform, Vector3.zero).transform, Vector3.zero);
		Animator araAnim = ara.AddComponent<Animator>();
		Transition(araAnim, "prepareToFly", "fly", 0.5f);
		Box(ara, new Vector3(1, 1, 1));
		Obj("cialo", ara.transform, Vector3.zero);
		Obj("skrzydla", ara.transform, Vector3.zero);
		Obj("piorka", ara.transform, Vector3.zero, "Untagged", false).AddComponent<ParticleSystem>();
		ara.AddComponent<ara_Ctrl>();

		// The Canvas with the HUD.
		Transform canvas = Ui("Canvas", null, true, "canvas").transform;
		Transform hud = Ui("HUD", canvas).transform;
		// wynik is the only HUD text that is also tagged.
		mCh.score = Tekst("wynik", hud, "wynik");
		mCh.level = Tekst("level", hud);
		mCh.exp = Tekst("exp", hud);
		mCh.hpGracza = Tekst("hp", hud);
		// globalData.hpGracza writes "HP" plus the hp value plus "/100" to the hp text and sets
		// this fill to hp/100; for example, hp 35 gives a fill of 0.35.
		mCh.hpGraczaImg = Ui("hpPasek", hud).AddComponent<Image>();
		string[] ilosci = { "iloscRower", "iloscJetpack", "iloscRakiet", "iloscHak", "iloscRobot" };
		// The counters come in the order of ilosci, not of the items prefabs, so invetory[2] is
		// iloscRakiet, which strzelaj gets, and invetory[3] is iloscHak.
		mCh.invetory = System.Array.ConvertAll(ilosci, n => Tekst(n, hud));
		mCh.iloscHak = mCh.invetory[3];
		// info_itemu starts inactive and holds the rodzajItemu image and the iloscItemu text.
		mCh.infoMineraly = Ui("info_itemu", hud, false);
		mCh.rodzajItemu = Ui("rodzajItemu", mCh.infoMineraly.transform).AddComponent<Image>();
		mCh.iloscItemu = Tekst("iloscItemu", mCh.infoMineraly.transform);
		GameObject levelUp = Ui("levelUp", hud);
		mCh.levelUpAnim = levelUp.AddComponent<Animator>();
		mCh.aSourceLevelUp = levelUp.AddComponent<AudioSource>();
		mCh.nagrodyImg = Ui("nagrodaImg", levelUp.transform).AddComponent<Image>();
		mCh.iloscNagrody = Tekst("iloscNagrody", levelUp.transform);
		// ad starts inactive and is shared by mCh, pg and qd; ad2 starts active and only pg gets
		// it.
		RectTransform ad = (RectTransform)Ui("ad", hud, false).transform;
		RectTransform ad2 = (RectTransform)Ui("ad2", hud).transform;
		mCh.ad = ad;
		// come_in starts inactive and is shared by mCh, vc and the bike's enableComeIn.
		GameObject comeIn = Ui("come_in", hud, false);
		mCh.comeIn = comeIn;

		GameObject iBoton = Ui("iBoton", hud, false);
		ibotonCtrl ib = iBoton.AddComponent<ibotonCtrl>();
		ib.mCh = mCh;
		ib.robotGracza = robot;
		// ibotonCtrl.sprawdzKomendy shows these three buttons only while globalData.naMaszynie is
		// false.
		ib.przyciskiPieszo = new GameObject[] { Ui("jetpack_btn", iBoton.transform), Ui("hak_btn", iBoton.transform), Ui("robot_btn", iBoton.transform) };

		GameObject videoAdBtn = Ui("videoAd", hud, false);
		videoAdBtn.AddComponent<videoAd>().mCh = mCh;
		// gd.plusAmmo is the only globalData field the scene fills.
		gd.plusAmmo = Ui("plusAmmo", hud, false);

		GameObject strzelajBtn = Ui("strzelaj", hud, false);
		strzelaj s = strzelajBtn.AddComponent<strzelaj>();
		// The hero's shooting button; its only firing point is bazooka, and it uses pocisk, the
		// hero's rocket prefab.
		s.punktyStrzalu = new Transform[] { bazooka };
		s.rakieta = pocisk;
		s.mainCharAnim = heroAnim;
		s.iloscRakiet = mCh.invetory[2];
		s.animOdejmnij = Ui("odejmnij", strzelajBtn.transform).AddComponent<Animator>();
		GameObject noAmmo = Ui("noAmmo", strzelajBtn.transform);
		noAmmo.AddComponent<Text>();
		s.animOutOfAmmo = noAmmo.AddComponent<Animator>();
		s.pe = strzelajBtn.AddComponent<ParticleSystem>();
		s.aSource = strzelajBtn.AddComponent<AudioSource>();
		s.mchctrl = mCh;
		s.videoAd = videoAdBtn;

		GameObject skok = Ui("skok", hud);
		GameObject bronieBtn = Ui("bronie", hud);
		Transform listaBroni = Ui("listaBroni", bronieBtn.transform, false).transform;
		// listaBroni and its three entries, bron0 to bron2, all start inactive.
		for (int i = 0; i < 3; i++) Ui("bron" + i, listaBroni, false);
		bronieBtn.AddComponent<bronie>().wszystkieBronie = listaBroni;

		GameObject poziom = Ui("poziomZadowolenia", hud, false);
		poziom.AddComponent<poziomZadowolenia>().rt = (RectTransform)Ui("pasek", poziom.transform).transform;
		GameObject joystick = Ui("Joystick", hud, false);
		GameObject gaz = Ui("gaz", hud, false), stop = Ui("stop", hud, false);
		// gaz and stop both start inactive and both drive the same vehicleController as the hero.
		gaz.AddComponent<gasVehicle>().vc = vc;
		stop.AddComponent<stopVehicle>().vc = vc;

		// celownik starts inactive; its fabryki list and wszystkieAnteny are filled further down.
		GameObject celownikObj = Ui("celownik", canvas, false);
		celownik cel = celownikObj.AddComponent<celownik>();
		cel.mainChar = hero.transform;

		Ui("builder_ui", canvas, false);
		bHUD.allBuilderUI = Ui("all_builder_UI", canvas);
		// The name "dom_ui" is the string later given to ote.uiOfBuilder.
		Ui("dom_ui", bHUD.allBuilderUI.transform, false).AddComponent<onDragRebuildGrid>();
		GameObject inventory = Ui("inventory", canvas, false, "inventory");
		bHUD.inventory = inventory.transform;
		Transform slots = Ui("minerals", Ui("left_side", inventory.transform).transform).transform;
		// Four mineral slots, all tagged "slot", under inventory/left_side/minerals.
		for (int i = 0; i < 4; i++) Ui("slot" + i, slots, true, "slot").AddComponent<dropItem>();
		Transform craft = Ui("craft", Ui("right_side", inventory.transform).transform).transform;
		// Two craft slots, also tagged "slot", whose dropItem has craft set; the drag command in
		// Host drops onto slots like these.
		for (int i = 0; i < 2; i++) Ui("craft" + i, craft, true, "slot").AddComponent<dropItem>().craft = true;

		// The menu.
		GameObject menuPanel = Ui("menuPanel", canvas);
		GameObject title = Ui("title", canvas);
		// A root object carrying the menu scripts; playGame and rozpocznijGre share tm, and
		// rozpocznijGre also gets pg.
		GameObject menuObj = Obj("menu", null, Vector3.zero);
		menuObj.AddComponent<Animator>();
		menuObj.AddComponent<menu>();
		menuObj.AddComponent<www>();
		playGame pg = menuObj.AddComponent<playGame>();
		pg.title = title.AddComponent<Animator>();
		pg.mCh = mCh;
		pg.gameCtrl = gameCtrl;
		pg.mainCam = mainCam;
		pg.camA = camA;
		pg.iBoton = iBoton;
		pg.Joystick = joystick;
		pg.strzelaj = strzelajBtn;
		pg.celownik = celownikObj;
		pg.poziomZadowolenia = poziom;
		pg.ad = ad;
		pg.ad2 = ad2;
		pg.tm = tm;
		rozpocznijGre rg = menuObj.AddComponent<rozpocznijGre>();
		rg.menuPanel = menuPanel;
		rg.tm = tm;
		rg.pg = pg;

		quitdialog qd = Obj("quitdialog", null, Vector3.zero).AddComponent<quitdialog>();
		qd.g = Ui("dialog", canvas);
		qd.p = Ui("pauza", canvas).transform;
		// pauzaPanel starts inactive, and the pauzaTlo image below starts disabled.
		qd.im = Ui("pauzaPanel", canvas, false);
		qd.pauseBg = Ui("pauzaTlo", canvas).AddComponent<Image>();
		qd.pauseBg.enabled = false;
		qd.ad = ad;

		zakupy sklep = Ui("sklep", canvas, false).AddComponent<zakupy>();
		sklep.joystick = joystick;
		sklep.GooglePlay = true;
		// waluta and items get empty arrays rather than null.
		sklep.waluta = new Text[0];
		sklep.items = new Text[0];

		Transform multi = Ui("multi", canvas).transform;
		zacznijLaczycMulti nick = Ui("nick", multi).AddComponent<zacznijLaczycMulti>();
		// nickPole and connection are direct children of the canvas, not of multi, and connection
		// starts inactive.
		nick.nick = Ui("nickPole", canvas).AddComponent<InputField>();
		nick.connection = Ui("connection", canvas, false);
		GameObject strzelajMulti = Ui("strzelaj_multi", nick.connection.transform);
		strzelaj sm = strzelajMulti.AddComponent<strzelaj>();
		sm.multiplayer = true;
		sm.mchctrl_multi = nick.connection.AddComponent<mainChar_multi>();
		// The multiplayer button reuses the first button's firing point, counter text, animators,
		// particle system and audio source, so both buttons act on the same objects.
		sm.punktyStrzalu = s.punktyStrzalu;
		sm.mainCharAnim = heroAnim;
		sm.iloscRakiet = s.iloscRakiet;
		sm.animOdejmnij = s.animOdejmnij;
		sm.animOutOfAmmo = s.animOutOfAmmo;
		sm.pe = s.pe;
		sm.aSource = s.aSource;
		sm.videoAd = videoAdBtn;

		Animator zmniejsz = Ui("zmniejsz", canvas).AddComponent<Animator>();
		Animator sciemnij = Ui("sciemnij", canvas).AddComponent<Animator>();

		// The hero's links to the scene.
		vc.characterAnim = heroAnim;
		vc.vehicleSpeed = 300;
		vc.bHUD = bHUD;
		vc.stop_btn = stop;
		vc.gaz_btn = gaz;
		vc.come_in = comeIn;
		vc.iBooton = ib;
		// These four HUD objects are handed to vc as UIdata: strzelaj, celownik, bronie and skok.
		vc.UIdata = new GameObject[] { strzelajBtn, celownikObj, bronieBtn, skok };

		// The city: the street runs straight ahead of the start, so a rocket aimed along it meets its cars.
		Points("p_ulica", "p_ulica", new Vector3(0, 1, 150), new Vector3(0, 1, 200), new Vector3(0, 1, 180), new Vector3(0, 1, 120),
			new Vector3(0, 1, 60), new Vector3(0, 1, 100));
		// Four civilian points; the last lies 50 behind the start.
		Points("p_cywile", "p_cywile", new Vector3(20, 1, 40), new Vector3(-20, 1, 50), new Vector3(30, 1, 80), new Vector3(0, 1, -50));
		tworzenieItemow ti = Obj("itemy", null, Vector3.zero).AddComponent<tworzenieItemow>();
		ti.items = items;
		// Eight item points under itemy at x = -40 + 10i, from -40 to 30, all at z 25.
		for (int i = 0; i < 8; i++) Obj("item_p" + i, ti.transform, new Vector3(-40 + 10 * i, 1, 25));
		for (int i = 0; i < 2; i++) {
			// Only the first two kinds get a world mineral: wood at x 15 and leaves at x 19. Each
			// is tagged with its kind and sits as the only child of its punkt_mineralu holder.
			GameObject mineral = Obj(mineraly[i], Obj("punkt_mineralu" + i, null, new Vector3(15 + 4 * i, 1, -3)).transform, Vector3.zero, mineraly[i]);
			mineral.AddComponent<MeshRenderer>();
			Box(mineral, new Vector3(2, 2, 2), true);
			mineral.AddComponent<rotateObj>();
		}

		// The bike is tagged vehicle_two_wheels and has a movable body. Its solid 1 by 2 by 3 box
		// lies inside a 4 by 3 by 5 trigger.
		GameObject bike = Obj("rower", null, new Vector3(-6, 1, 0), "vehicle_two_wheels");
		Body(bike, false);
		Box(bike, new Vector3(1, 2, 3));
		Box(bike, new Vector3(4, 3, 5), true);
		bike.AddComponent<AudioSource>();
		bike.AddComponent<NavMeshAgent>();
		enableComeIn eci = bike.AddComponent<enableComeIn>();
		eci.come_in = comeIn;
		eci.bHUD = bHUD;
		// The bike's children come in the order meshes, colliders, effects, rama.
		Transform meshes = Obj("meshes", bike.transform, Vector3.zero).transform;
		Obj("front_wheel_mesh", Obj("steer_mesh", meshes, new Vector3(0, 0, 1)).transform, Vector3.zero);
		Obj("back_wheel_mesh", meshes, new Vector3(0, -0.5f, -1));
		Transform colliders = Obj("colliders", bike.transform, Vector3.zero).transform;
		// The front and back WheelColliders sit 1 ahead and 1 behind, 0.5 below the bike's pivot.
		Obj("front", colliders, new Vector3(0, -0.5f, 1)).AddComponent<WheelCollider>();
		Obj("back", colliders, new Vector3(0, -0.5f, -1)).AddComponent<WheelCollider>();
		Transform effects = Obj("effects", bike.transform, Vector3.zero).transform;
		Obj("redLight", effects, new Vector3(0, 0, -1.5f)).AddComponent<Light>().enabled = false;
		Obj("brakeEffect", effects, Vector3.zero, "Untagged", false).AddComponent<ParticleSystem>();
		Obj("brakeEffect_sand", effects, Vector3.zero, "Untagged", false).AddComponent<ParticleSystem>();
		Obj("rama", bike.transform, Vector3.zero).AddComponent<MeshRenderer>();

		// Beyond the street's end: the reticle takes its hidden pieces when they are nearer than every car.
		GameObject fabryka = Obj("fabryka", null, new Vector3(-40, 1, 300));
		factory_ctrl fc = fabryka.AddComponent<factory_ctrl>();
		Box(fabryka, new Vector3(20, 20, 20), true);
		fc.whole = Obj("whole", fabryka.transform, Vector3.zero);
		fc.whole.AddComponent<MeshRenderer>();
		// The pieces holder starts inactive while whole is active.
		fc.pieces = Obj("pieces", fabryka.transform, Vector3.zero, "Untagged", false);
		fc.allPieces = new List<GameObject>();
		for (int i = 0; i < 3; i++) {
			// Three pieces 6 apart at local x 0, 6 and 12; each 4-wide box leaves a 2 gap to the
			// next. Each piece's inactive wrak child is created after its box and detach.
			GameObject piece = Obj("kawalek" + i, fc.pieces.transform, new Vector3(6 * i, 0, 0));
			piece.AddComponent<MeshRenderer>();
			Box(piece, new Vector3(4, 4, 4));
			piece.AddComponent<detach>();
			Obj("wrak", piece.transform, Vector3.zero, "Untagged", false).AddComponent<MeshRenderer>();
			fc.allPieces.Add(piece);
		}
		// Added to celownik's fabryki list.
		cel.fabryki.Add(fabryka);

		// Antennas: child 0 is the target; its child 0 wraps the pickup, a child 1 is one more stage.
		Transform anteny = Obj("anteny", null, Vector3.zero).transform;
		for (int i = 0; i < 2; i++) {
			// antena0 stands at x 50 and antena1 at x -50, both 60 up and 150 ahead, to either
			// side of the street.
			GameObject target = Obj("cel", Obj("antena" + i, anteny, new Vector3(i == 0 ? 50 : -50, 60, 150)).transform, Vector3.zero, "antena");
			Box(target, new Vector3(4, 4, 4));
			GameObject wide = Obj("wide", target.transform, Vector3.zero);
			wide.AddComponent<MeshRenderer>();
			Pickup("hak", 3, wide.transform, Vector3.zero, false);
			if (i == 1) {
				GameObject etap = Obj("etap2", target.transform, Vector3.zero, "Untagged", false);
				etap.AddComponent<MeshRenderer>();
				Pickup("rakieta", 5, etap.transform, Vector3.zero, false);
			}
		}
		cel.wszystkieAnteny = anteny;

		Transform drony = Obj("drony", null, Vector3.zero).transform;
		for (int i = 0; i < 2; i++) {
			// Drones stand at x 60 and -60, 40 up and 230 ahead, and carry the same "auto" tag as
			// the cars. dronCtrl gets the dym effect prefab.
			GameObject dron = Target("dron" + i, "auto", drony, new Vector3(i == 0 ? 60 : -60, 40, 230));
			Box(dron, new Vector3(3, 1, 3));
			dron.AddComponent<dronCtrl>().dym = dym;
		}
		drony.gameObject.AddComponent<tworcaDronow>();

		GameObject wrog = Obj("wrog", null, new Vector3(15, 1, -15));
		wrog.AddComponent<Animator>();
		Box(wrog, new Vector3(1, 2, 1));
		// wrog's children come as die, with its particle system, then body.
		Obj("die", wrog.transform, Vector3.zero).AddComponent<ParticleSystem>();
		Obj("body", wrog.transform, Vector3.zero);
		wrog.AddComponent<enemy>().mainCharacter = hero.transform;

		GameObject granica = Obj("granica", null, new Vector3(150, 1, 0));
		// A trigger 10 wide and 40 deep at x 150, to the side of the street.
		Box(granica, new Vector3(10, 10, 40), true);
		granica.AddComponent<AudioSource>();
		przejscieGraniczne pgr = granica.AddComponent<przejscieGraniczne>();
		pgr.ui = hud.gameObject;
		pgr.zmnniejszObraz = zmniejsz;
		pgr.cameraAnim = cameraAnim;
		pgr.sciemnijObraz = sciemnij;
		// Build treats 1 as an unknown scene.
		pgr.zaladujScene = 1;
		pgr.uiCelownik = celownikObj;
		pgr.ibotonC = ib;

		// Builder mode: an editor icon beside its grids_data, a built object, and a build zone.
		Transform budowa = Obj("budowa", null, new Vector3(-20, 1, 30)).transform;
		// The icon's renderer, box and onTouchOpenEditor all start disabled. Its uiOfBuilder names
		// the dom_ui object under all_builder_UI.
		GameObject ikona = Obj("ikona", budowa, Vector3.zero, "allIconsToShowHide");
		ikona.AddComponent<SpriteRenderer>().enabled = false;
		Box(ikona, new Vector3(2, 2, 2)).enabled = false;
		onTouchOpenEditor ote = ikona.AddComponent<onTouchOpenEditor>();
		ote.uiOfBuilder = "dom_ui";
		ote.enabled = false;
		// grids_data is an inactive sibling placed right after the icon, and dom follows 5 ahead.
		Obj("grids_data", budowa, Vector3.zero, "Untagged", false);
		Obj("dom", budowa, new Vector3(0, 0, 5), "allObjToShowHide");
		GameObject strefa = Obj("strefaBudowy", null, new Vector3(-20, 1, 20));
		// The zone spans x -25 to -15 and z 15 to 25.
		Box(strefa, new Vector3(10, 4, 10), true);
		strefa.AddComponent<objBuildTrigger>();
	}
}
