/*
 * Drives the scene that Scene builds through its typed lines, then checks the labels, saved
 * PlayerPrefs, tween factors, renderer colours and console output that the scripts leave.
 * EasyTouch, PlayerPrefs, GameManager and the scene list are static, so the constructor resets
 * EasyTouch and PlayerPrefs and Dispose unregisters the cameras and destroys the scene. Each test
 * must call Open before Dispose runs, since Close looks the cameras up in the open scene.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and opens the start's scene, so the scripts are
/// joined as the program joins them; buttons, toggles and taps go in as its typed lines.
/// </summary>
public class JobTests : IDisposable {
	/// <summary>
	/// Same arithmetic as Scene, so the field-by-field struct comparison matches an unselected
	/// renderer exactly.
	/// </summary>
	static readonly Color Blue = new Color(60f / 255, 143f / 255, 201f / 255);
	readonly StringWriter output = new StringWriter();
	Scene scene;

	public JobTests() {
		PlayerPrefs.DeleteAll();
		EasyTouch.SetEnableAutoSelect(true);
		EasyTouch.Set3DPickableLayer(1);
		// Console.SetOut is process-wide: printed shop messages and sound lines all land in
		// output.
		Console.SetOut(output);
	}

	Scene Open() {
		return scene = new Scene();
	}

	/// <summary>
	/// EasyTouch keeps its camera list across scenes, so without this a later test could pick
	/// through a destroyed camera.
	/// </summary>
	void Close() {
		foreach (var camera in new[] { "Main Camera", "Camera2", "Camera3" })
			EasyTouch.RemoveCamera(GameObject.Find(camera).GetComponent<Camera>());
		scene.Destroy();
	}

	public void Dispose() {
		Close();
	}

	static string[] Prices() {
		// Scene parents each "lbl" label under its item object, so child 0 holds the price.
		return GameObject.Find("Shop").GetComponent<upgradeScript>().itemObjs.Select(i => i.transform.GetChild(0).GetComponent<UILabel>().text).ToArray();
	}

	static string Label(string name) {
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	Color ColorOf(string name, int layer = 0) {
		// The layer argument tells the four cubes named "Cube" apart.
		return scene.Find(name, layer).GetComponent<Renderer>().material.color;
	}

	[Fact]
	public void OpeningTheShopShowsEachNextUnboughtTierFromTheSavedFlags() {
		// Tiers bought give the price shown: 0 → 20000, 1 → 50000, 4 → 250000, 5 → Maxed, as the
		// expected list traces.
		for (var tier = 1; tier <= 5; tier++)
			PlayerPrefs.SetInt("agilityUpgrade" + tier, 1);
		PlayerPrefs.SetInt("helathUpgrade1", 1);
		for (var tier = 1; tier <= 4; tier++)
			PlayerPrefs.SetInt("quickEvadeIntervalUpgrade" + tier, 1);
		PlayerPrefs.SetInt("superDash", 1);
		Open();
		Assert.Equal(new[] { "Maxed", "50000", "250000", "20000", "Maxed" }, Prices());
	}

	[Fact]
	public void ARestartShowsWhatWasBought() {
		// 120000 covers bomb tier 1 (20000) plus super dash (100000), leaving the 0 asserted after
		// the restart.
		PlayerPrefs.SetInt("totalPoints", 120000);
		Open().Run("call onBombDropIntervalUpgrade");
		scene.Run("call onSuperDashUpgrade");
		Close();
		Open();
		Assert.Equal(new[] { "20000", "20000", "20000", "50000", "Maxed" }, Prices());
		Assert.Equal(0, GameManager.totalPointsSetGet);
	}

	[Theory]
	[InlineData("onAgilityUpgrade", 0, "agilityUpgrade", "BirdAgi", new[] { .55f, .5f, .4f, .3f })]
	[InlineData("onHealthUpgrade", 1, "helathUpgrade", "BirdHealth", new[] { 5f, 6f, 7f, 8f })]
	[InlineData("onQuickEvadeUpgrade", 2, "quickEvadeIntervalUpgrade", "quickEvadeInterval", new[] { .35f, .3f, .25f, .2f })]
	[InlineData("onBombDropIntervalUpgrade", 3, "bombDropIntervalUpgrade", "bombDropInterval", new[] { .12f, .1f, .08f, .05f })]
	public void TiersAreBoughtInOrderUpToMaxedThenNoNewUpgrade(string method, int item, string flag, string value, float[] queued) {
		// Five tiers cost 20000 + 50000 + 100000 + 175000 + 250000 = 595000, leaving the 5000
		// asserted below.
		PlayerPrefs.SetInt("totalPoints", 600000);
		Open();
		// For "BirdAgi" these are curBirdAgi and nextBirdAgi, read by reflection.
		var cur = typeof(GameManager).GetField("cur" + value);
		var next = typeof(GameManager).GetField("next" + value);
		var prices = new[] { "50000", "100000", "175000", "250000", "Maxed" };
		for (var tier = 1; tier <= 5; tier++) {
			var before = next.GetValue(null);
			scene.Run("call " + method);
			Assert.Equal(1, PlayerPrefs.GetInt(flag + tier));
			// Each purchase moves next into cur: for agility, .6 becomes cur and .55 is queued; at
			// tier 5 next stays put.
			Assert.Equal(before, cur.GetValue(null));
			Assert.Equal(tier < 5 ? queued[tier - 1] : before, next.GetValue(null));
			Assert.Equal(prices[tier - 1], Prices()[item]);
		}
		Assert.Equal(5000, GameManager.totalPointsSetGet);
		// One sound per purchase, at the main camera's position as Scene sets it.
		Assert.Equal(5, Regex.Matches(output.ToString(), "Sound upgrade at \\(0, 1, -10\\)").Count);
		// A sixth call prints the refusal and leaves the balance unchanged.
		scene.Run("call " + method);
		Assert.EndsWith("No new Upgrade", output.ToString().Trim());
		Assert.Equal(5000, GameManager.totalPointsSetGet);
	}

	[Fact]
	public void TooFewPointsBuyNothingAndPopTheNotice() {
		// One below the first tier's 20000.
		PlayerPrefs.SetInt("totalPoints", 19999);
		Open().Run("call onHealthUpgrade");
		Assert.Equal("No Enough Points", output.ToString().Trim());
		Assert.Equal(1, GameObject.Find("noPointsPop").GetComponent<TweenScale>().tweenFactor);
		Assert.Equal(19999, GameManager.totalPointsSetGet);
		Assert.Equal("20000", Prices()[1]);
	}

	[Fact]
	public void WithSoundOffAPurchaseNeedsNoCamera() {
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("totalPoints", 20000);
		Open();
		// Without the tag Camera.main finds no camera; with sound off the purchase must still go
		// through and print nothing.
		GameObject.Find("Main Camera").tag = "Untagged";
		scene.Run("call onAgilityUpgrade");
		Assert.Equal("50000", Prices()[0]);
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void SuperDashIsBoughtOnceFor100000() {
		PlayerPrefs.SetInt("totalPoints", 99999);
		Open().Run("call onSuperDashUpgrade");
		Assert.StartsWith("No Enough Points", output.ToString());
		// 250000 − 100000 = 150000; the second call buys nothing more.
		GameManager.totalPointsSetGet = 250000;
		scene.Run("call onSuperDashUpgrade");
		scene.Run("call onSuperDashUpgrade");
		Assert.Equal(1, GameManager.superDash);
		Assert.Equal(150000, GameManager.totalPointsSetGet);
		Assert.Equal("Maxed", Prices()[4]);
		Assert.EndsWith("No new Upgrade", output.ToString().Trim());
	}

	[Fact]
	public void ClosingTheShopRewindsThePanelsFade() {
		Open().Run("call onClose");
		Assert.Equal(0, GameObject.Find("Shop").GetComponent<TweenAlpha>().tweenFactor);
	}

	[Fact]
	public void ScoreLabelsAreRewrittenEveryFrame() {
		PlayerPrefs.SetInt("totalPoints", 70000);
		PlayerPrefs.SetInt("highScore0", 900);
		Open();
		// totalPoints is static, so it is put back to 0 at the end for the tests that follow.
		GameManager.totalPoints = 42;
		scene.Run("");
		Assert.Equal("Points : 42", Label("lblPoints"));
		Assert.Equal("SCORE : 70000", Label("totalScore"));
		Assert.Equal("Score : 42", Label("lblCurrentScore"));
		Assert.Equal("High Score : 900", Label("lblHighScore"));
		GameManager.totalPoints = 0;
	}

	[Fact]
	public void HighScoreTableShowsTheTenSavedRanks() {
		for (var i = 0; i < 10; i++)
			PlayerPrefs.SetInt("highScore" + i, 1000 - i);
		Open();
		for (var rank = 1; rank < 10; rank++)
			Assert.Equal(rank + "  :  " + (1001 - rank), Label("" + rank));
		Assert.Equal("10 : 991", Label("10"));
	}

	[Fact]
	public void TappingACubeTurnsItRedAndThePreviousOneBack() {
		// Layer1 adds the layer 8 bit, which the main camera sees, so "Cube 8" becomes pickable.
		Open().Run("call Layer1 true");
		scene.Run("tap Cube");
		Assert.Equal(Color.red, ColorOf("Cube"));
		scene.Run("tap Cube 8");
		Assert.Equal(Color.red, ColorOf("Cube", 8));
		Assert.Equal(Blue, ColorOf("Cube"));
	}

	[Fact]
	public void TapsOnAnythingButACubeChangeNothing() {
		Open().Run("tap Cube");
		scene.Run("tap Sphere");
		scene.Run("tap");
		Assert.Equal(Color.red, ColorOf("Cube"));
		Assert.Equal(Blue, ColorOf("Sphere"));
	}

	[Fact]
	public void ACubeStopsReactingOnceCubeSelectIsDestroyed() {
		Open();
		UnityEngine.Object.Destroy(GameObject.Find("UI").GetComponent<CubeSelect>());
		scene.Run("tap Cube");
		Assert.Equal(Blue, ColorOf("Cube"));
	}

	[Fact]
	public void ACamerasObjectsArePickedOnlyWhileItIsRegistered() {
		// Cube 9 is seen only by Camera2, which is unregistered until AddCamera2 runs.
		Open().Run("call Layer2 true");
		scene.Run("call Layer3 true");
		scene.Run("tap Cube 9");
		Assert.Equal(Blue, ColorOf("Cube", 9));
		scene.Run("call AddCamera2 true");
		scene.Run("tap Cube 9");
		Assert.Equal(Color.red, ColorOf("Cube", 9));
		scene.Run("call AddCamera3 true");
		scene.Run("tap Cube 10");
		Assert.Equal(Color.red, ColorOf("Cube", 10));
		scene.Run("call AddCamera2 false");
		scene.Run("tap Cube 9");
		Assert.Equal(Blue, ColorOf("Cube", 9));
	}

	[Fact]
	public void LayerTogglesSetAndClearTheirOwnBitAlone() {
		Open().Run("call Layer1 true");
		scene.Run("call Layer2 true");
		scene.Run("call Layer3 true");
		// 0x701 is bit 0 plus Layer1, Layer2 and Layer3 on bits 8, 9 and 10.
		Assert.Equal(0x701, EasyTouch.Get3DPickableLayer().value);
		scene.Run("call Layer2 false");
		Assert.Equal(0x501, EasyTouch.Get3DPickableLayer().value);
		scene.Run("call Layer3 false");
		// Setting the mask directly shows that Layer1 false clears bit 8 alone, leaving bit 9.
		EasyTouch.Set3DPickableLayer(0x300);
		scene.Run("call Layer1 false");
		Assert.Equal(0x200, EasyTouch.Get3DPickableLayer().value);
	}

	[Fact]
	public void AutoSelectOffPicksNothing() {
		// Auto-select is static and reset to true by the constructor.
		Open().Run("call SetAutoSelect false");
		scene.Run("tap Cube");
		Assert.Equal(Blue, ColorOf("Cube"));
		scene.Run("call SetAutoSelect true");
		scene.Run("tap Cube");
		Assert.Equal(Color.red, ColorOf("Cube"));
	}
}
