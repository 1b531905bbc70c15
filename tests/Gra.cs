using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world with its own PlayerPrefs file and plays scene 0 through the
/// example's commands.
/// </summary>
public abstract class Gra : IDisposable {
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), "gra-" + Guid.NewGuid() + ".prefs");

	protected Gra() {
		UnityEngine.Random.InitState(7);
		Host.Start(prefs);
	}

	public void Dispose() {
		File.Delete(prefs);
	}

	protected static globalData Gd { get { return globalData.dataGlobal; } }
	protected static GameObject Obj(string name) { return Engine.FindAny(name); }
	protected static T Comp<T>(string name) { return Engine.FindAny(name).GetComponent<T>(); }
	protected static Transform Hero { get { return Obj("main_character").transform; } }
	protected static string Text(string name) { return Comp<UnityEngine.UI.Text>(name).text; }

	protected static void Cmd(params string[] lines) {
		foreach (string line in lines) Host.Command(line);
	}

	protected static void Play() {
		Cmd("tap menu rozpocznij", "wait 1");
	}

	// Runs frames until the condition holds, for at most the given time.
	protected static bool Until(Func<bool> condition, float seconds) {
		for (float t = 0; t < seconds; t += Host.Frame) {
			if (condition()) return true;
			Engine.Frame(Host.Frame);
		}
		return condition();
	}

	protected static void NoErrors() {
		Assert.Equal("", string.Join("\n", Engine.errors));
	}

	// Puts the hero 70 in front of the mechs and lets the reticle settle on the nearest one.
	protected static mechCtrl FaceTheMechs(float height = 1) {
		Play();
		Hero.position = new Vector3(0, height, -270);
		Cmd("wait 2");
		GameObject mech = Gd.auta.Where(a => a.tag == "mech").OrderBy(a => Vector3.Distance(a.transform.position, Obj("auto_target").transform.position)).First();
		Assert.Equal(mech.transform.position + new Vector3(0, 6, 0), Gd.cel);
		return mech.GetComponent<mechCtrl>();
	}
}
