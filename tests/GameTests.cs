/*
 * Drives the game through the text commands that Program.Command accepts ("move", "press",
 * "release", "wait", "hit", "collide", "key", "screen"), then checks the scene's objects, texts
 * and static game fields, and the console text that sounds, particle effects and the log print.
 * The constructor clears the preferences file, captures the console and builds the scene before
 * each test; helpers such as Click, StartRound and Throw chain commands into the gestures a player
 * makes. Tests run one at a time because they share the console, Engine.objects, the static game
 * fields and one preferences file on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the start program's scene from a new run with no saved preferences, through its commands.
public class GameTests {
	/// <summary>
	/// Collects every printed line for the whole test, so a sound, a particle effect or an error is
	/// asserted by searching this text; earlier lines are never removed.
	/// </summary>
	readonly StringWriter printed = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, so this setup runs before every test.
	/// </summary>
	public GameTests() {
		// With the file gone, a PlayerPrefs.Load finds nothing and leaves both maps empty, so
		// nothing saved by an earlier test is read back from disk.
		File.Delete("PlayerPrefs.txt");
		// Redirected before the scene is built, so output printed during the build is captured
		// too.
		Console.SetOut(printed);
		Scene.Build();
		Do("wait 0.1");
	}

	string Printed { get { return printed.ToString(); } }

	/// <summary>
	/// Commands run in the order given, one call each.
	/// </summary>
	static void Do(params string[] commands) { foreach (string c in commands) Program.Command(c); }
	/// <summary>
	/// Screen coordinates in pixels; the press and the release go out as separate commands, so the
	/// release is reported on its own.
	/// </summary>
	static void Click(int x, int y) { Do("move " + x + " " + y, "press", "release"); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
	/// <summary>
	/// Name of the object's main texture, which is how the tests tell animation frames, items and
	/// card backgrounds apart.
	/// </summary>
	static string Texture(GameObject g) { return g.renderer.material.mainTexture.name; }
	static string Timer(GameObject target) { return target.transform.Find("Timer").GetComponent<TextMesh>().text; }
	/// <summary>
	/// The last active "Axe" in creation order; once axes are reused, this is not always the one
	/// thrown last.
	/// </summary>
	static GameObject LastAxe() { return Engine.objects.FindLast(g => g.active && g.name == "Axe"); }

	// As ThrowingController.Spawn makes a target.
	static GameObject Spawn(string name) { return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(name), new Vector3(100, 100, 100), Quaternion.identity); }

	/// <summary>
	/// (640, 396) is the Play button, as PlayStartsARound shows by the GameStart sound.
	/// </summary>
	static void StartRound() {
		Click(640, 396);
		Do("wait 0.2");
	}

	/// <summary>
	/// Aims right of the hero and releases at once, so the axe leaves with little charge.
	/// </summary>
	static GameObject Throw() {
		Do("move 900 500", "press", "release", "wait 0.1");
		return LastAxe();
	}

	// The engine saves the preferences when the program ends; then a new run starts.
	static void NewRun() {
		// Writes the preferences file, so the rebuilt scene can read back what this run stored, as
		// HighScoresAreKeptPerLevel checks.
		PlayerPrefs.Save();
		Scene.Build();
		Do("wait 0.1");
	}

	[Fact]
	public void PlayStartsARound() {
		// Non-zero values, so the displays checked below prove that starting a round resets score
		// and faults.
		ThrowingController.Score = 40;
		ThrowingController.FaultsMade = 2;
		Click(640, 396);
		Assert.Contains("sound: GameStart", Printed);
		Assert.Null(Find("Menu"));
		Do("wait 0.1");
		Assert.Equal(new[] { "0", "0", "0%", "1x" }, new[] { Text("Fault display"), Text("Score display"), Text("Force display"), Text("Combo display") });
		// No target exists 1.4 s after the click, and exactly one exists by 2.7 s.
		Do("wait 1.3");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Target"));
		Do("wait 1.3");
		Assert.Single(GameObject.FindGameObjectsWithTag("Target"));
	}

	[Fact]
	public void AimChargeThrowAndReuseTheAxes() {
		StartRound();
		ThrowingController.Level = 0; // no targets, so that the round outlasts the axes
		Do("move 900 500", "wait 0.02");
		// Aiming right gives the hero a positive x scale; aiming left flips the hero and some
		// items, while Item-Body keeps a positive scale.
		Assert.Equal(0.8f, Find("visual").transform.localScale.x);
		Assert.Equal(0.4f, Find("Item-Hat").transform.localScale.x);
		Do("move 300 500", "wait 0.02");
		Assert.Equal(-0.8f, Find("visual").transform.localScale.x);
		Assert.Equal(-0.4f, Find("Item-Legs").transform.localScale.x);
		Assert.Equal(0.4f, Find("Item-Body").transform.localScale.x);

		Do("press", "release", "wait 0.1");
		GameObject quick = LastAxe();
		float quickSpeed = quick.GetComponent<Rigidbody>().velocity.magnitude;
		// Holding the button for 0.5 s charges the force display to 100%.
		Do("press", "wait 0.5");
		Assert.Equal("100%", Text("Force display"));
		Do("release");
		Assert.Contains("sound: Throw-", Printed);
		Assert.Equal("Hero-Throw-0", Texture(Find("visual")));
		Do("wait 0.2");
		GameObject charged = LastAxe();
		Assert.NotSame(quick, charged);
		// The fully charged throw must be more than half again as fast as the quick one.
		Assert.True(charged.GetComponent<Rigidbody>().velocity.magnitude > quickSpeed * 1.5f);
		// Aimed at x 300, left of the hero, so the axe flies left of the thrower.
		Assert.True(charged.transform.position.x < Find("Thrower").transform.position.x);
		Assert.Equal("0%", Text("Force display"));

		// After a minute both axes are inactive; the next throw reactivates one of them, and the
		// count of axes stays 2, so no third one is made.
		Do("wait 60");
		Assert.False(quick.active || charged.active);
		Do("press", "release", "wait 0.1");
		Assert.True(quick.active || charged.active);
		Assert.Equal(2, Engine.objects.Count(g => g.name == "Axe"));
	}

	[Fact]
	public void EachLevelSpawnsItsTargets() {
		ThrowingController controller = Find("Hero").GetComponent<ThrowingController>();
		string[] level1 = { "Barrel", "Bird-Pigeon", "Bird-RedTit" };
		// Level 2 adds Lantern and level 3 adds Balloon to the level 1 kinds.
		string[][] expected = { level1, level1.Append("Lantern").ToArray(), level1.Append("Balloon").ToArray() };
		for (int level = 1; level <= 3; level++) {
			int before = Engine.objects.Count;
			ThrowingController.Level = level;
			// Many spawns, so that every kind the level can produce is expected to appear at least
			// once.
			for (int i = 0; i < 200; i++) controller.Spawn();
			// Skip(before) keeps only objects made for this level; copies carry a "(Clone)"
			// suffix, as the hit commands' names show, which is stripped before the names are
			// compared.
			IEnumerable<string> names = Engine.objects.Skip(before).Where(g => g.tag == "Target").Select(g => g.name.Replace("(Clone)", ""));
			// Distinct and sorted on both sides, so how often and in what order each kind spawned
			// doesn't matter.
			Assert.Equal(expected[level - 1].OrderBy(n => n), names.Distinct().OrderBy(n => n));
		}
	}

	[Fact]
	public void SpawnedTargetsArePlacedTimedAndMoved() {
		// Spawned at (100, 100, 100) like the game's own spawns; the ranges below show that each
		// kind places itself during the first frame.
		GameObject redTit = Spawn("Bird-RedTit"), pigeon = Spawn("Bird-Pigeon"), barrel = Spawn("Barrel"), balloon = Spawn("Balloon");
		Do("wait 0.05");
		Vector3 bird = redTit.transform.position, thrown = barrel.transform.position, rising = balloon.transform.position;
		Assert.InRange(bird.x, 16f, 18f);
		Assert.InRange(pigeon.transform.position.x, -10f, 10f);
		Assert.InRange(pigeon.transform.position.y, 0f, 9.5f);
		Assert.InRange(Math.Abs(thrown.x), 14f, 16f);
		Assert.InRange(rising.y, -3.8f, -3.5f);
		Assert.Contains("sound: Bird-RedTit-Spawn", Printed);
		// A red tit's timer starts at "5" and shows "4" a second later.
		Assert.Equal("5", Timer(redTit));

		Do("wait 1");
		Assert.True(redTit.transform.position.x < bird.x - 3.9f);
		Assert.True(Math.Abs(barrel.transform.position.x) < Math.Abs(thrown.x) - 5);
		Assert.True(balloon.transform.position.y > rising.y + 1);
		Assert.Equal("4", Timer(redTit));
	}

	[Fact]
	public void AnAxeHeadSticksInATargetAndScores() {
		StartRound();
		GameObject bird = Spawn("Bird-RedTit");
		GameObject axe = Throw();
		// A "head" contact makes the axe stick: it is parented to the bird and loses its body,
		// while the bird is knocked into motion.
		Do("hit Bird-RedTit(Clone) head");
		Assert.Same(bird.transform, axe.transform.parent);
		Assert.Null(axe.GetComponent<Rigidbody>());
		Assert.True(bird.GetComponent<Rigidbody>().velocity.magnitude > 0);
		// A red tit scores 10, raises the combo to 2 and adds one coin to the starting 100.
		Assert.Equal(10, ThrowingController.Score);
		Assert.Equal(2, ThrowingController.Combo);
		Assert.Equal(101, Coins.Amount);
		Assert.Equal("+10", Text("TextDisplay"));
		Assert.Equal("!", Timer(bird));
		Assert.Contains("sound: AxeHitBird", Printed);
		Assert.Contains("particles: BarrelHit play", Printed);
		Do("wait 1");
		Assert.Equal("", Text("TextDisplay"));
	}

	[Fact]
	public void HitsScoreOnceAndGlancingOrLowContactsDoNotStick() {
		StartRound();
		Spawn("Bird-Pigeon");
		// Preset to 2, so the assertion after the hit shows that a scoring hit removes one fault.
		ThrowingController.FaultsMade = 2;
		Throw();
		Do("hit Bird-Pigeon(Clone) head");
		// A pigeon scores 20; the second hit below leaves score and combo unchanged because the
		// target already scored.
		Assert.Equal(20, ThrowingController.Score);
		Assert.Equal(1, ThrowingController.FaultsMade);
		Throw();
		Do("hit Bird-Pigeon(Clone) head");
		Assert.Equal(20, ThrowingController.Score);
		Assert.Equal(2, ThrowingController.Combo);

		GameObject barrel = Spawn("Barrel");
		Do("wait 0.1");
		GameObject axe = Throw();
		// A "handle" contact glances off: the axe stays unparented and the barrel's life moves to
		// two or three seconds ahead of now.
		Do("hit Barrel(Clone) handle");
		Assert.Null(axe.transform.parent);
		Assert.Contains("sound: AxeHitBarrelGlancing", Printed);
		Assert.InRange(barrel.GetComponent<TargetBehavior>().TargetLife, (int)Time.time + 2, (int)Time.time + 3);
		Assert.Equal("3", Text("TextDisplay"));

		GameObject balloon = Spawn("Balloon");
		axe = Throw();
		Do("hit Balloon(Clone) head");
		Assert.Null(axe.transform.parent);
		Assert.False(balloon.GetComponent<TargetBehavior>().Scored);
		// The line ending makes this match exactly "AxeHitBalloon", not "AxeHitBalloonExplode".
		Assert.Contains("sound: AxeHitBalloon" + Environment.NewLine, Printed);
	}

	[Fact]
	public void MissedTargetsAreFaultsAndThreeEndTheRound() {
		StartRound();
		GameObject pigeon = Spawn("Bird-Pigeon"), redTit = Spawn("Bird-RedTit");
		GameObject stuck = Throw();
		Do("hit Bird-Pigeon(Clone) head");
		GameObject flying = Throw();
		// Five seconds runs out the red tit's timer: it shows "X" in a larger, recoloured text,
		// counts a fault and resets the combo.
		Do("wait 5");
		Assert.Equal("X", Timer(redTit));
		Assert.Equal(0.1f, redTit.transform.Find("Timer").renderer.material.color.g);
		Assert.Equal(1.25f, redTit.transform.Find("Timer").GetComponent<TextMesh>().characterSize);
		Assert.Contains("sound: Bird-RedTit-Unscored", Printed);
		Assert.True(ThrowingController.FaultsMade >= 1);
		Assert.Equal(1, ThrowingController.Combo);
		Assert.True(pigeon == null);
		// The axe stuck in the removed pigeon ends up inactive and detached.
		Assert.False(stuck.active);
		Assert.Null(stuck.transform.parent);
		Do("wait 1");
		Assert.True(redTit == null);

		// The round then ends and the menu returns, with the pigeon's 20 as the top score.
		Do("wait 30");
		Assert.Contains("sound: GameEnd", Printed);
		Assert.Null(Find("GUI"));
		Assert.NotNull(Find("Menu"));
		Assert.False(flying.active);
		Assert.Equal("20", Text("TopScore"));
	}

	[Fact]
	public void HighScoresAreKeptPerLevel() {
		Assert.Equal("0", Text("TopScore"));
		Assert.Equal("0", Text("RecentScore"));
		GameObject top = Find("TopScore");
		// Sends the score straight to the score board, without playing a round.
		top.SendMessage("NewScore", 30, SendMessageOptions.DontRequireReceiver);
		Do("wait 0.1");
		// A new best first shows "Highscore!" and then, a second later, the number.
		Assert.Equal("Highscore!", Text("TopScore"));
		Assert.Equal("30", Text("RecentScore"));
		Do("wait 1");
		Assert.Equal("30", Text("TopScore"));
		top.SendMessage("NewScore", 30, SendMessageOptions.DontRequireReceiver);
		top.SendMessage("NewScore", 10, SendMessageOptions.DontRequireReceiver);
		Do("wait 0.1");
		Assert.Equal("30", Text("TopScore"));
		Assert.Equal("10", Text("RecentScore"));
		// Confetti plays only for the first new best: neither the tie at 30 nor the lower 10 plays
		// it again.
		Assert.Single(Printed.Split('\n'), line => line.StartsWith("particles: Confette play"));
		NewRun();
		Assert.Equal("30", Text("TopScore"));
		Assert.Equal("10", Text("RecentScore"));
	}

	[Fact]
	public void CoinsStartAt100AndEachChangeIsSaved() {
		Assert.Equal("100", Text("Coin display"));
		StartRound();
		Spawn("Bird-RedTit");
		Throw();
		Do("hit Bird-RedTit(Clone) head");
		Assert.Equal("101", Text("Coin display"));
		Scene.Build();
		Do("wait 0.1");
		Assert.Equal("101", Text("Coin display"));
	}

	[Fact]
	public void LevelsAreBoughtOnceAndThenChosen() {
		// Stored before NewRun saves, so the rebuilt scene starts with 800 coins and a level 2
		// best of 77.
		PlayerPrefs.SetInt("player_coins", 800);
		PlayerPrefs.SetInt("HighScore-Level-2", 77);
		NewRun();
		Transform lock2 = Find("Level 2").transform.Find("lock"), lock3 = Find("Level 3").transform.Find("lock");
		Assert.Equal("750", lock2.Find("cost").GetComponent<TextMesh>().text);
		// (640, 86) is the Level 2 button; buying it for 750 leaves 50 coins and switches level,
		// name, top score and scenery.
		Click(640, 86);
		Assert.Equal(50, Coins.Amount);
		Assert.Equal(2, ThrowingController.Level);
		Assert.Equal("Fields", Text("LevelName"));
		Assert.Equal("77", Text("TopScore"));
		Assert.NotNull(Find("Level2"));
		Assert.Null(Find("Level1"));
		Assert.Null(Find("Level3"));
		Do("wait 0.1");
		Assert.False(lock2.gameObject.active);

		// Level 3 costs more than the 50 left, so the click changes nothing and its lock stays.
		Click(960, 86);
		Assert.Equal(2, ThrowingController.Level);
		Assert.Equal(50, Coins.Amount);
		Assert.True(lock3.gameObject.active);
		Click(320, 86);
		Assert.Equal(1, ThrowingController.Level);
		Assert.Equal("Outskirts", Text("LevelName"));
	}

	[Fact]
	public void TheShopSellsAndWearsItems() {
		// (640, 288) opens the shop; a Play click while it is open only prints "In shop".
		Click(640, 288);
		Do("wait 0.4");
		Transform card = Find("Card-1").transform;
		Assert.Equal("Viking hat", card.Find("name").GetComponent<TextMesh>().text);
		Assert.Equal("Hero-Hat-Viking", Texture(card.Find("item").gameObject));
		Assert.Equal("50", card.Find("lock").Find("cost").GetComponent<TextMesh>().text);
		Assert.Equal("0/4 unlocked", Text("Counter"));
		Click(640, 396);
		Assert.Contains("In shop", Printed);
		Assert.DoesNotContain("sound: GameStart", Printed);

		// (256, 396) is the first card: buying it costs 50 and wears the hat at once.
		Click(256, 396);
		Assert.Equal(50, Coins.Amount);
		Assert.False(card.Find("lock").gameObject.active);
		Assert.Equal("Hero-Hat-Viking", PlayerPrefs.GetString("Wearing_Hat"));
		Click(512, 396);
		Assert.Contains("Not enough coins!", Printed);
		Assert.Equal(50, Coins.Amount);
		Assert.True(Find("Card-2").transform.Find("lock").gameObject.active);
		Do("wait 0.4");
		Assert.Equal("CardWearing", Texture(card.Find("background").gameObject));
		Assert.Equal("1/4 unlocked", Text("Counter"));

		// Clicking the worn card again takes the item off, storing "Hero-Empty".
		Click(256, 396);
		Assert.Equal("Hero-Empty", PlayerPrefs.GetString("Wearing_Hat"));
		Do("wait 0.1");
		Assert.Equal("CardNormal", Texture(card.Find("background").gameObject));
		// (640, 108) closes the shop.
		Click(640, 108);
		Assert.Null(Find("ShopRoot"));

		NewRun();
		Click(640, 288);
		Assert.False(Find("Card-1").transform.Find("lock").gameObject.active);
		Assert.Equal("50", Text("Coin display"));
	}

	[Fact]
	public void WornItemsShowAndFollowTheHeroFrames() {
		PlayerPrefs.SetString("Wearing_Beard", "Hero-Beard-Red");
		// How far each idle frame lowers the hero; the accessory holder follows it below -1.8, and
		// the beard takes two local heights.
		Dictionary<string, float> lowered = new Dictionary<string, float> { { "Hero-Idle-0", 0 }, { "Hero-Idle-1", 0.03333f }, { "Hero-Idle-2", 0.06666f }, { "Hero-Idle-3", 0.03333f } };
		HashSet<float> beardHeights = new HashSet<float>();
		for (int i = 0; i < 30; i++) {
			Do("wait 0.02");
			// Compared to three decimal places.
			Assert.Equal(-1.8f - lowered[Texture(Find("visual"))], Find("Accessory").transform.position.y, 3);
			beardHeights.Add((float)Math.Round(Find("Item-Beard").transform.localPosition.y, 3));
		}
		Assert.Equal("Hero-Beard-Red", Texture(Find("Item-Beard")));
		Assert.Equal(new[] { 2.837f, 2.917f }, beardHeights.OrderBy(h => h));
	}

	[Fact]
	public void TheHeroLoopsItsFramesAndPlaysTheThrow() {
		StartRound();
		Do("move 900 500", "press", "release");
		List<string> frames = new List<string>();
		for (int i = 0; i < 60; i++) {
			frames.Add(Texture(Find("visual")));
			Do("wait 0.02");
		}
		// Groups the 0.02 s samples into runs of equal frames, so each run's length measures how
		// long a frame shows.
		List<KeyValuePair<string, int>> runs = new List<KeyValuePair<string, int>>();
		foreach (string f in frames)
			if (runs.Count > 0 && runs[runs.Count - 1].Key == f) runs[runs.Count - 1] = new KeyValuePair<string, int>(f, runs[runs.Count - 1].Value + 1);
			else runs.Add(new KeyValuePair<string, int>(f, 1));
		Assert.Equal(new[] { "Hero-Throw-0", "Hero-Throw-1", "Hero-Throw-2" }, runs.Take(3).Select(r => r.Key));
		// Throw frames last three or four samples; idle runs, apart from the first and the last,
		// which sampling may cut short, last five or six.
		Assert.All(runs.Take(2), r => Assert.InRange(r.Value, 3, 4));
		Assert.All(runs.Skip(4).Take(runs.Count - 5), r => Assert.InRange(r.Value, 5, 6));
		// Substring(10) takes the digit after "Hero-Idle-"; each idle frame must follow the
		// previous one modulo 4, for example 3 then 0.
		for (int i = 4; i < runs.Count; i++) Assert.Equal("Hero-Idle-" + (int.Parse(runs[i - 1].Key.Substring(10)) + 1) % 4, runs[i].Key);
	}

	[Fact]
	public void ButtonsShakeUnderThePointerAndEscapeOrQuitEnds() {
		Do("move 640 396", "wait 0.1");
		Quaternion turned = Find("Play").transform.rotation;
		// Hovering turns the Play button; 2·asin|y| of the quaternion gives its angle, expected to
		// be 2.5 degrees.
		Assert.Equal(2.5, 2 * Math.Asin(Math.Abs(turned.y)) * 180 / Math.PI, 1);
		Do("move 100 650", "wait 0.2");
		Assert.True(Find("Play").transform.rotation == Quaternion.identity);
		Do("key Escape");
		Assert.True(Engine.quit);
		Scene.Build();
		// (640, 180) is the Quit button.
		Click(640, 180);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ObjectsFitTheScreen() {
		Assert.Equal(-5.13f, Find("Level 1").transform.position.x, 2);
		Assert.Equal(3.58f, Find("Play").transform.position.y, 2);
		Assert.Equal(-11.7f, Find("Tree").transform.position.x, 1);
		Assert.Equal(-1f, Find("visual").GetComponent<AnimationController>().AnimationDefault[0].mipMapBias);
		Assert.Equal(0, QualitySettings.masterTextureLimit);
		// On a 1024×1080 screen the logo rescales and the texture limit rises to 1.
		Do("screen 1024 1080");
		Assert.Equal(3.4f, Find("Logo").transform.localScale.x, 2);
		Assert.Equal(1, QualitySettings.masterTextureLimit);
	}

	[Fact]
	public void SceneryScrollsVariesAndGrows() {
		// The sun starts small and reaches full scale within half a second.
		Assert.InRange(Find("Sun").transform.localScale.x, 0.1f, 0.5f);
		Do("wait 0.5");
		Assert.Equal(1f, Find("Sun").transform.localScale.x);
		Material clouds = Find("Clouds").renderer.material;
		Assert.StartsWith("Clouds-", clouds.mainTexture.name);
		float offset = clouds.GetTextureOffset("_MainTex").x;
		Do("wait 1");
		// The cloud offset falls by about 0.024 to 0.051 a second; an offset near -5 is brought
		// back into 0 to 1.
		Assert.InRange(offset - clouds.GetTextureOffset("_MainTex").x, 0.024f, 0.051f);
		clouds.SetTextureOffset("_MainTex", new Vector2(-4.9999f, 0));
		Do("wait 0.02");
		Assert.InRange(clouds.GetTextureOffset("_MainTex").x, 0f, 1f);
		Assert.StartsWith("Tree-", Texture(Find("Tree")));
		Assert.Equal(0.8f, Find("LevelName").renderer.material.color.g);
	}

	[Fact]
	public void BalloonsRiseAndFallWhenHit() {
		GameObject rising = Spawn("Balloon");
		Do("wait 2");
		// A balloon that nobody hits keeps extending its life while it rises, but it still times
		// out later.
		Assert.True(rising.GetComponent<TargetBehavior>().TargetLife > Time.time + 3);
		Do("wait 3");
		Assert.Equal("X", Timer(rising));

		StartRound();
		GameObject balloon = Spawn("Balloon");
		Do("wait 1");
		GameObject axe = Throw();
		Do("hit Balloon(Clone) head");
		Assert.Contains("sound: AxeHitBalloonExplode", Printed);
		// A hit balloon falls, is gone after the next step and frees the axe.
		Assert.True(balloon.GetComponent<Rigidbody>().useGravity);
		Do("wait 0.02");
		Assert.True(balloon == null);
		Assert.True(axe.active);
		Assert.Null(axe.transform.parent);
	}

	[Fact]
	public void ALanternBrokenByAnythingButAnAxeGivesNoFault() {
		GameObject lantern = Spawn("Lantern");
		Spawn("Barrel");
		// "collide" reports contact between two objects; a lantern hit by a barrel goes unlit and
		// stops its particles.
		Do("wait 0.1", "collide Lantern(Clone) Barrel(Clone)");
		Assert.Equal("Lantern-Unlit", Texture(lantern.transform.Find("visual").gameObject));
		Assert.Contains("particles: particleSystem stop", Printed);
		Do("wait 4");
		Assert.True(lantern == null);
		Assert.Contains("sound: Barrel-Unscored", Printed);
		// Only the barrel's timeout counts a fault; the broken lantern counts none.
		Assert.Equal(1, ThrowingController.FaultsMade);
		Assert.DoesNotContain("sound: Lantern-Unscored", Printed);
	}

	[Fact]
	public void ObjectsFallenOutOfTheGameAreaAreReported() {
		GameObject barrel = Spawn("Barrel");
		Do("wait 0.1");
		Assert.DoesNotContain("fallen out", Printed);
		// Placed below the game area, which the next frame reports as an error.
		barrel.transform.position = new Vector3(0, -11, 0);
		Do("wait 0.02");
		Assert.Contains("error: Object has fallen out of the gamearea", Printed);
	}
}
