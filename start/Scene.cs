// The start program's scene: what the engine would load, built as plain objects named and nested as the
// scripts look them up. The art and sounds are placeholders, plain objects with a name.
using System;
using UnityEngine;

/// <summary>
/// Build lays out a whole run through the helpers below: Make names, nests and equips an object,
/// Align pins it to a screen fraction, Button and Target add the menu and target setups, and
/// Textures and Clips make named placeholders.
/// </summary>
public static class Scene {
	// A new run: an empty engine, the saved preferences read again, the scripts' static state as at start.
	public static void Build() {
		// Must come first: each new GameObject adds itself to the engine's object list, so without
		// the reset a second Build would keep the previous run's objects and prefabs beside the
		// new ones.
		Engine.Reset();
		// These statics outlive a scene, so each Build sets them back before the first frame lets
		// any script read them.
		ThrowingController.FaultsMade = 0;
		ThrowingController.Score = 0;
		ThrowingController.Combo = 1;
		ThrowingController.Level = 1;
		ThrowingController.CurrentForce = 0;
		Coins.Amount = -9999999;

		GameObject camera = Make("Main Camera", null, 0, 3, -14, typeof(Camera), typeof(QualitySetter), typeof(DebugControls), typeof(RendererMipmapBiasForcer));
		camera.tag = "MainCamera";

		// The hero, its thrower, its animated visual and the items it wears.
		Texture[] idle = Textures("Hero-Idle-0", "Hero-Idle-1", "Hero-Idle-2", "Hero-Idle-3");
		// The order Hat, Beard, Body, Legs is relied on below: shop card i shows cards[i] with
		// names[i] and costs[i], and the controller's Items keeps the same order with empty
		// appended as index 4.
		Texture[] cards = Textures("Hero-Hat-Viking", "Hero-Beard-Red", "Hero-Body-Mail", "Hero-Legs-Kilt");
		Texture empty = Textures("Hero-Empty")[0];
		GameObject hero = Make("Hero", null, 0, -3, 0, typeof(AudioSource), typeof(ThrowingController), typeof(ObjectPool));
		Make("Thrower", hero, 0, 1.5f, 0);
		GameObject visual = Make("visual", hero, 0, 0, 0, typeof(Renderer), typeof(AnimationController));
		visual.transform.localScale = new Vector3(0.8f, 0.8f, 1);
		AnimationController animation = visual.GetComponent<AnimationController>();
		animation.Hero = true;
		animation.AnimationDefault = idle;
		animation.Animation1 = Textures("Hero-Throw-0", "Hero-Throw-1", "Hero-Throw-2");
		foreach (string slot in new[] { "Hat", "Beard", "Body", "Legs" }) {
			// All four slots share one local spot 2.917 above the hero and start with the empty
			// texture; z -0.1 puts them nearer the camera (at z -14) than the visual at z 0.
			GameObject item = Make("Item-" + slot, hero, 0, 2.917f, -0.1f, typeof(Renderer));
			item.transform.localScale = new Vector3(0.4f, 0.4f, 1);
			item.renderer.material.mainTexture = empty;
		}
		GameObject quiver = Make("Accessory", hero, 0.3f, 1.2f, -0.2f, typeof(Renderer), typeof(AccessoryAnimation));
		quiver.renderer.material.mainTexture = Textures("Hero-Quiver")[0];
		AccessoryAnimation accessory = quiver.GetComponent<AccessoryAnimation>();
		// These are the very Texture objects in idle, not copies, so they are the same instances
		// the AnimationController cycles through.
		accessory.OneDownFrames = new[] { idle[1], idle[3] };
		accessory.TwoDownFrames = new[] { idle[2] };
		camera.GetComponent<RendererMipmapBiasForcer>().textureArray = idle;
		ThrowingController controller = hero.GetComponent<ThrowingController>();
		controller.HeroVisual = visual.transform;
		controller.ThrowingAudio = Clips("Throw-1", "Throw-2");
		controller.AudioGameStart = Clips("GameStart")[0];
		controller.AudioGameEnd = Clips("GameEnd")[0];
		controller.Items = new[] { cards[0], cards[1], cards[2], cards[3], empty };

		// The round's displays, hidden by the ThrowingController until a round starts.
		GameObject gui = Make("GUI", null, 0, 0, 0);
		string[] displays = { "Fault display", "Score display", "Force display", "Combo display" };
		// Spreads the four displays along the top: x = 0.1 + 0.25 * i gives 0.1, 0.35, 0.6 and
		// 0.85, all at y 0.95.
		for (int i = 0; i < displays.Length; i++) Align(Make(displays[i], gui, 0, 0, -4, typeof(TextMesh), typeof(Renderer)), 0.1f + 0.25f * i, 0.95f);
		// Align returns the Coins object itself, so the Coin display becomes its child at local
		// (0, 0, 0) and moves with it.
		Make("Coin display", Align(Make("Coins", null, 0, 0, -4, typeof(Coins)), 0.9f, 0.85f), 0, 0, 0, typeof(TextMesh), typeof(Renderer));
		Make("TextDisplay", null, 0, 0, -1, typeof(TextMesh), typeof(Renderer), typeof(TextDisplay));
		Make("Confette", null, 0, 5, -1, typeof(ParticleSystem));

		// The levels' scenery: level 1 shown at start.
		string[] places = { "Outskirts", "Fields", "Carnival" };
		GameObject[] levels = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			levels[i] = Make("Level" + (i + 1), null, 0, 0, 0);
			Make("Background", levels[i], 0, 3, 10, typeof(Renderer)).renderer.material.mainTexture = Textures("Background-" + places[i])[0];
		}
		Make("Clouds", levels[0], 0, 9, 8, typeof(Renderer), typeof(UVScrolling)).GetComponent<UVScrolling>().randomTexture = Textures("Clouds-1", "Clouds-2");
		GameObject treeObject = Make("Tree", levels[0], 0, 0, 5, typeof(Renderer), typeof(VisualRandomizer), typeof(BackgroundAlignToScreenX));
		treeObject.GetComponent<BackgroundAlignToScreenX>().x = 0.2f;
		VisualRandomizer tree = treeObject.GetComponent<VisualRandomizer>();
		tree.Variants = Textures("Tree-1", "Tree-2", "Tree-3");
		tree.MirrorX = true;
		GameObject sun = Make("Sun", levels[0], 9, 9, 9, typeof(Renderer), typeof(VisualScaler));
		sun.renderer.material.mainTexture = Textures("Sun")[0];
		sun.GetComponent<VisualScaler>().EndSize = 1;
		// Levels 2 and 3 are switched off only after their children exist, so SetActiveRecursively
		// reaches every child; inactive objects are then skipped by GameObject.Find and by the
		// engine's script calls.
		levels[1].SetActiveRecursively(false);
		levels[2].SetActiveRecursively(false);

		// The shop, closed at start, in front of the menu.
		GameObject shop = Make("ShopRoot", null, 0, 0, 0);
		string[] names = { "Viking hat", "Red beard", "Chain mail", "Kilt" };
		int[] costs = { 50, 100, 200, 300 };
		// Four cards, Card-1 to Card-4, placed at screen x 0.2, 0.4, 0.6 and 0.8 along y 0.55.
		for (int i = 0; i < cards.Length; i++) {
			GameObject card = Make("Card-" + (i + 1), shop, 0, 0, -5, typeof(Collider), typeof(AudioSource), typeof(ShopCardBehavior));
			card.tag = "Card";
			card.transform.localScale = new Vector3(2.5f, 3.5f, 0.1f);
			Align(card, 0.2f + 0.2f * i, 0.55f);
			ShopCardBehavior behavior = card.GetComponent<ShopCardBehavior>();
			behavior.Name = names[i];
			behavior.Art = cards[i];
			behavior.Cost = costs[i];
			behavior.CardNormal = Textures("CardNormal")[0];
			behavior.CardWearing = Textures("CardWearing")[0];
			behavior.ButtonClick = Clips("Click");
			Make("background", card, 0, 0, 0.1f, typeof(Renderer));
			Make("item", card, 0, 0.1f, 0, typeof(Renderer));
			Make("name", card, 0, 0.4f, 0, typeof(TextMesh), typeof(Renderer));
			GameObject padlock = Make("lock", card, 0, -0.3f, -0.1f, typeof(Renderer));
			padlock.renderer.material.mainTexture = Textures("Lock")[0];
			Make("cost", padlock, 0, 0, 0, typeof(TextMesh), typeof(Renderer));
		}
		Align(Make("Counter", shop, 0, 0, -5, typeof(TextMesh), typeof(Renderer), typeof(ShopCardCounter)), 0.5f, 0.9f);
		Button("Close", shop, -5, 0.5f, 0.15f, MenuButton.buttonFunction.CloseShop, 0);

		// The menu: its buttons are hit by the pointer's ray and sent Click by the Play button.
		GameObject menu = Make("Menu", null, 0, 0, 0);
		Button("Play", menu, -4, 0.5f, 0.55f, MenuButton.buttonFunction.LoadLevel, 0);
		Button("Shop", menu, -4, 0.5f, 0.4f, MenuButton.buttonFunction.OpenShop, 0);
		Button("Quit", menu, -4, 0.5f, 0.25f, MenuButton.buttonFunction.QuitGame, 0);
		Button("High scores", menu, -4, 0.85f, 0.4f, MenuButton.buttonFunction.HighScores, 0);
		for (int i = 1; i <= 3; i++) {
			// The three level buttons land at x 0.25, 0.5 and 0.75 with Value 1 to 3; all share
			// the same levels array, and only levels 2 and 3 get a lock with a cost label.
			MenuButton level = Button("Level " + i, menu, -4, 0.25f * i, 0.12f, MenuButton.buttonFunction.SetLevel, i);
			level.LevelRoots = levels;
			if (i == 1) continue;
			GameObject padlock = Make("lock", level.gameObject, 0, 0, -0.1f, typeof(Renderer));
			padlock.renderer.material.mainTexture = Textures("Lock")[0];
			Make("cost", padlock, 0, 0, 0, typeof(TextMesh), typeof(Renderer));
		}
		GameObject recent = Align(Make("RecentScore", menu, 0, 0, -4, typeof(TextMesh), typeof(Renderer)), 0.15f, 0.83f);
		Align(Make("TopScore", menu, 0, 0, -4, typeof(TextMesh), typeof(Renderer), typeof(HighScore)), 0.15f, 0.9f).GetComponent<HighScore>().RecentScore = recent;
		GameObject levelName = Align(Make("LevelName", menu, 0, 0, -4, typeof(TextMesh), typeof(Renderer), typeof(FontColorSetter)), 0.5f, 0.9f);
		// Starts on "Outskirts", the scenery of Level1, the one level left active.
		levelName.GetComponent<TextMesh>().text = "Outskirts";
		levelName.GetComponent<FontColorSetter>().FontColor = new Color(1, 0.8f, 0.2f, 1);
		GameObject logo = Align(Make("Logo", menu, 0, 0, -4, typeof(Renderer), typeof(ScaleByResolution)), 0.5f, 0.72f);
		logo.renderer.material.mainTexture = Textures("Logo")[0];
		// Vector3 is a struct, so localScale and originalScale each get their own copy of (6, 2,
		// 1).
		logo.transform.localScale = logo.GetComponent<ScaleByResolution>().originalScale = new Vector3(6, 2, 1);
		// Runs while the shop is still active, because FindGameObjectsWithTag skips inactive
		// objects; that way the shop's Close button gets ShopRoot too. Every object tagged Button
		// comes from Button(), which adds a MenuButton, so no converted entry is null.
		foreach (MenuButton button in Array.ConvertAll(GameObject.FindGameObjectsWithTag("Button"), g => g.GetComponent<MenuButton>())) button.ShopRoot = shop;
		shop.SetActiveRecursively(false);

		// The prefabs: the axe, and the targets that Spawn loads by name.
		GameObject axe = Make("Axe", null, 0, 0, 0, typeof(Renderer), typeof(Rigidbody), typeof(AudioSource), typeof(AxeBehavior));
		axe.renderer.material.mainTexture = Textures("Axe")[0];
		// Only the head collider is tagged AxeHead; the start program's hit command reaches these
		// two children by the names head and handle.
		Make("head", axe, 0, 0.4f, 0, typeof(Collider)).tag = "AxeHead";
		Make("handle", axe, 0, -0.2f, 0, typeof(Collider));
		Make("BarrelHit", axe, 0, 0, 0, typeof(ParticleSystem));
		AxeBehavior axeBehavior = axe.GetComponent<AxeBehavior>();
		axeBehavior.AxeHitBarrel = Clips("AxeHitBarrel");
		axeBehavior.AxeHitBarrelGlancing = Clips("AxeHitBarrelGlancing");
		axeBehavior.AxeHitBalloonExplode = Clips("AxeHitBalloonExplode");
		axeBehavior.AxeHitBalloon = Clips("AxeHitBalloon");
		axeBehavior.AxeHitBird = Clips("AxeHitBird");
		axeBehavior.AxeHitLantern = Clips("AxeHitLantern");
		axeBehavior.AxeHitLanternGlancing = Clips("AxeHitLanternGlancing");
		axeBehavior.AxeHitElse = Clips("AxeHitElse");
		// Registering takes the axe and all its children out of the scene's object list, so it
		// must follow the last child made above; afterwards GameObject.Find no longer sees it, and
		// copies come from the hero's ObjectPool, which names each new one Axe.
		Engine.Register(axe);
		hero.GetComponent<ObjectPool>().objectPrefabs = new[] { axe };

		// After the spawn style come score, life, motion and x speed: the barrel scores 10, has
		// life 4 and moves by PhysicsThrowLeftRight with speed 0, carrying a Rigidbody and
		// AutoRemove as well.
		Target("Barrel", TargetBehavior.Spawning.OutsideScreenOnGroundLeftRight, 10, 4, MovingBehavior.behaviorFunction.PhysicsThrowLeftRight, 0, typeof(Rigidbody), typeof(AutoRemove));
		Target("Bird-RedTit", TargetBehavior.Spawning.OutsideScreenAlongRightEdge, 10, 5, MovingBehavior.behaviorFunction.MoveX, -4);
		Target("Bird-Pigeon", TargetBehavior.Spawning.AroundTheScreen, 20, 3, MovingBehavior.behaviorFunction.MoveX, -2).GetComponent<TargetBehavior>().TargetFaultRemoval = 1;
		// A null motion means Target adds no MovingBehavior to the lantern.
		GameObject lantern = Target("Lantern", TargetBehavior.Spawning.AroundTheScreen, 15, 4, null, 0, typeof(TargetLanternBehavior));
		lantern.GetComponent<TargetLanternBehavior>().LanternUnlit = Textures("Lantern-Unlit")[0];
		Make("visual", lantern, 0, 0, 0, typeof(Renderer)).renderer.material.mainTexture = Textures("Lantern-Lit")[0];
		Make("particleSystem", lantern, 0, 0.5f, 0, typeof(ParticleSystem));
		Target("Balloon", TargetBehavior.Spawning.OutsideScreenBelow, 25, 5, MovingBehavior.behaviorFunction.PhysicsMoveUp, 0, typeof(Rigidbody), typeof(TargetBalloonBehavior)).GetComponent<Rigidbody>().useGravity = false;
		// Find has to run before Register for each name, since Register removes the prefab from
		// the list Find searches; the loop keeps that order one name at a time.
		foreach (string prefab in new[] { "Barrel", "Bird-RedTit", "Bird-Pigeon", "Lantern", "Balloon" }) Engine.Register(GameObject.Find(prefab));
	}

	// An object with the given parts, at a position local to its parent.
	static GameObject Make(string name, GameObject parent, float x, float y, float z, params Type[] parts) {
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		// Set after the parent: the parent setter keeps the world position and so rewrites
		// localPosition, so the requested offset goes in last and stays relative to the parent.
		g.transform.localPosition = new Vector3(x, y, z);
		foreach (Type part in parts) g.AddComponent(part);
		return g;
	}

	static GameObject Align(GameObject g, float x, float y) {
		AlignToScreenPosition align = g.AddComponent<AlignToScreenPosition>();
		align.x = x;
		align.y = y;
		return g;
	}

	/// <summary>
	/// Note the argument order: z is the local depth, while x and y are screen fractions for Align.
	/// Every button is tagged Button, which the ShopRoot lookup in Build relies on.
	/// </summary>
	static MenuButton Button(string name, GameObject parent, float z, float x, float y, MenuButton.buttonFunction function, int value) {
		GameObject g = Align(Make(name, parent, 0, 0, z, typeof(Collider), typeof(TextMesh), typeof(Renderer), typeof(AudioSource), typeof(MenuButton), typeof(ButtonEffects)), x, y);
		g.tag = "Button";
		g.transform.localScale = new Vector3(3, 1, 0.1f);
		g.GetComponent<TextMesh>().text = name;
		g.GetComponent<ButtonEffects>().target = g.transform;
		MenuButton button = g.GetComponent<MenuButton>();
		button.button = function;
		button.Value = value;
		button.ButtonClick = Clips("Click");
		return button;
	}

	/// <summary>
	/// Every target gets Renderer, Collider, AudioSource and TargetBehavior first, then the extra
	/// parts; its texture and sounds are named after it, e.g. Bird-RedTit-Spawn.
	/// </summary>
	static GameObject Target(string name, TargetBehavior.Spawning style, int score, int life, MovingBehavior.behaviorFunction? motion, float speed, params Type[] parts) {
		GameObject g = Make(name, null, 0, 0, 0, typeof(Renderer), typeof(Collider), typeof(AudioSource), typeof(TargetBehavior));
		foreach (Type part in parts) g.AddComponent(part);
		g.tag = "Target";
		g.renderer.material.mainTexture = Textures(name)[0];
		TargetBehavior target = g.GetComponent<TargetBehavior>();
		target.spawnStyle = style;
		target.TargetScore = score;
		target.TargetLife = life;
		target.AudioSpawn = Clips(name + "-Spawn");
		target.AudioUnscored = Clips(name + "-Unscored");
		// Clips() with no names gives an empty array, so no target has collision sounds.
		target.AudioCollision = Clips();
		if (motion != null) {
			MovingBehavior moving = g.AddComponent<MovingBehavior>();
			moving.behavior = motion.Value;
			// The speed becomes the x of the movement vector: Bird-RedTit gets (-4, 0, 0),
			// Bird-Pigeon (-2, 0, 0).
			moving.movementVector = new Vector3(speed, 0, 0);
		}
		Make("Timer", g, 0, 1, -0.1f, typeof(TextMesh), typeof(Renderer));
		return g;
	}

	/// <summary>
	/// Each call makes new placeholders that carry only a name, so two calls with the same name,
	/// like Lock for every card, give distinct Texture objects.
	/// </summary>
	static Texture[] Textures(params string[] names) { return Array.ConvertAll(names, n => new Texture { name = n }); }
	static AudioClip[] Clips(params string[] names) { return Array.ConvertAll(names, n => new AudioClip { name = n }); }
}
