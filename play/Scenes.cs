/*
 * Build is given to SceneManager as its build hook. For a scene index it creates that scene's
 * objects with Make, which puts each into Engine.objects at once. It attaches scripts with Add,
 * then sets their public fields by hand. Hierarchies meant for Instantiate are assembled in the
 * scene and then pulled out by Prefab. Start is run by Engine.Frame, not by AddComponent, so every
 * field set here is in place before any script's Start.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene as its scene file would: the objects named as the scripts find them, their
/// scripts with the inspector fields filled, and the prefabs the scripts instantiate. Art and
/// sounds are blank placeholders named after their field.
/// </summary>
public static class Scenes
{
	public static void Build(int scene)
	{
		// Index 0 is the menu and 1 the arcade; 2 and any other index, negatives included, build
		// the classic game.
		if (scene == 0)
			Menu();
		else if (scene == 1)
			Arcade();
		else
			Classic();
	}

	static void Menu()
	{
		// Any style name a script asks for must be among the skin's customStyles, or the GUIStyle
		// lookup logs a missing style.
		Menu menu = Add<Menu>(Make("Menu", 0, 0, 0));
		menu.mainMenuSkin = Skin("LoadingLabel");
		menu.helpSkin = Skin("Heading", "Game Info");
		Add<SoundController>(Make("SoundController", 0, 0, 0));
	}

	static void Arcade()
	{
		GameObject camera = Make("Main Camera", 0, 0, -10);
		Add<Camera>(camera);
		TouchControl touchControl = Add<TouchControl>(camera);

		// Zombie sits at the holder's position, so its offset is zero and moving ZombieHolder
		// carries it.
		GameObject zombieHolder = Make("ZombieHolder", 3, 0, 1.95f);
		GameObject zombie = Make("Zombie", 3, 0, 1.95f, zombieHolder);
		Animate(zombie, "zIdle", "zWalk", "zEat", "zDie");
		// With depth 10, two such boxes overlap while their centres are up to 10 apart in z.
		Box(zombie, "Player", 1, 1.5f, 10);
		Add<ZombieAnimation>(zombie);
		Plane("HatPlane", zombie, true);
		GameObject body = Plane("polySurface13", zombie, true);
		for (int i = 14; i <= 23; i++)
			Plane("polySurface" + i, body, true);
		Plane("ZombieFirePlane", zombieHolder, false);

		// The control area over the zombie's reach; TouchGuide marks the finger's height.
		GameObject controlArea = Make("TouchControlArea", 3, 0, 0);
		// Bit 8 of a Raycast layer mask (256) selects this box. A screen ray starts at z -10 + 0.3
		// = -9.7, so its hit distance is 0 - 0.5 + 9.7 = 9.2.
		controlArea.layer = 8;
		// Centred on (3, 0), the box spans x 1 to 5 and y -5 to 5.
		Box(controlArea, "Untagged", 4, 10, 1);
		touchControl.zPlayer = zombieHolder.transform;
		touchControl.zTouchArea = Make("TouchGuide", 3, 0, 0).transform;

		GameObject spawnPoint = Make("SpawnPoint", 0, 0, 1.95f);
		Add<ScreenSidesPositioner>(spawnPoint).xOffset = -1;
		GameObject catcher = Make("Catcher", 0, 0, 1.95f);
		ScreenSidePositioner right = Add<ScreenSidePositioner>(catcher);
		right.screenLeft = false;
		right.screenRight = true;
		right.xOffset = 1;
		// Height 20 covers y -10 to 10, so every spawn height from lowestY -4 to highestY 4.5
		// meets it.
		Box(catcher, "Catcher", 1, 20, 10);

		GUIText scoreText = Text("ScoreText", 40);
		GUISkin menuSkin = MenuSkin();
		// One blood prefab is shared by PowerUpController and all five human prefabs.
		Transform blood = Prefab(Make("BloodParticles", 0, 0, 0));

		GameObject scriptHolder = Make("ScriptHolder", 0, 0, 0);
		GUIController gui = Add<GUIController>(scriptHolder);
		gui.menuSkin = menuSkin;
		gui.scoreText = scoreText;
		MenuPlanes(out gui.menuBack, out gui.menuLeft, out gui.menuRight);
		Add<Scoreboard>(scriptHolder).scoreText = scoreText;
		PowerUpController powerUps = Add<PowerUpController>(scriptHolder);
		powerUps.menuSkin = menuSkin;
		powerUps.bloodParticles = blood;
		powerUps.fabricParticles = Prefab(Make("FabricParticles", 0, 0, 0));
		GameObject projectile = Make("PoliceProjectile", 0, 0, 0);
		Add<Rigidbody>(projectile);
		Box(projectile, "PoliceProjectile", 2, 0.5f, 10);
		Add<PoliceProjectile>(projectile);
		powerUps.policemanPowerUpProjectile = Prefab(projectile);
		CreateHumans createHumans = Add<CreateHumans>(scriptHolder);
		createHumans.spawnPoint = spawnPoint.transform;
		// Each humanType gets its own prefab of the same layout, differing only in root name and
		// Human.humanType.
		createHumans.basicHuman = HumanPrefab("Basic", blood);
		createHumans.flamerHuman = HumanPrefab("Flamer", blood);
		createHumans.runnerHuman = HumanPrefab("Runner", blood);
		createHumans.policemanHuman = HumanPrefab("Policeman", blood);
		createHumans.firemanHuman = HumanPrefab("Fireman", blood);
	}

	static void Classic()
	{
		// Humans enter at x 5 - columns (6) = -1 and reach x 5 after six steps. Their lanes, 3.5
		// to 6.5, include the zombie's y of 3.5.
		GameObject zombie = Make("Zombie", 5, 3.5f, 0);
		GUIText scoreText = Text("ScoreText", 40);
		GUIText livesText = Text("LivesText", 40);

		GameObject scriptHolder = Make("ScriptHolder", 0, 0, 0);
		HSController hsController = Add<HSController>(scriptHolder);
		hsController.menuSkin = MenuSkin();
		hsController.scoreText = scoreText;
		hsController.livesText = livesText;
		MenuPlanes(out hsController.menuBack, out hsController.menuLeft, out hsController.menuRight);
		Buttons buttons = Add<Buttons>(scriptHolder);
		// With no custom styles, only the built-in label style can be looked up from this skin.
		buttons.buttonSkin = Skin();
		buttons.zombie = zombie;
		Humans humans = Add<Humans>(scriptHolder);
		humans.zombie = zombie;
		humans.human = Prefab(Make("Human", 0, 0, 0));
		humans.scoreText = scoreText;
		humans.livesText = livesText;
		Add<Scoreboard>(scriptHolder).scoreText = scoreText;
	}

	// The root with HumanMover; HumanMesh with its animations and blood planes; the trigger
	// child tagged Human that holds the Human script.
	static Transform HumanPrefab(string humanType, Transform blood)
	{
		GameObject root = Make(humanType, 0, 0, 0);
		Add<HumanMover>(root);
		GameObject mesh = Make("HumanMesh", 0, 0, 0, root);
		Animate(mesh, "Run", "Death1", "Death2", "Death3", "Death4");
		Add<HumanAnimation>(mesh);
		Plane("BloodPlane1", mesh, true);
		Plane("BloodPlane2", mesh, true);
		GameObject trigger = Make("HumanTrigger", 0, 0, 0, root);
		Box(trigger, "Human", 1, 1.5f, 10);
		Human human = Add<Human>(trigger);
		human.humanType = humanType;
		human.bloodParticles = blood;
		return Prefab(root);
	}

	static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		// The parent setter keeps the world position, so x, y and z stay world coordinates and
		// become an offset.
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	static Transform Prefab(GameObject root)
	{
		// Root and children leave Engine.objects, so Live, Find and the frame loop ignore them,
		// while Instantiate can still copy them.
		Engine.MakePrefab(root);
		return root.transform;
	}

	// Adds a script and fills its empty texture and sound fields with placeholders.
	static T Add<T>(GameObject go) where T : Component, new()
	{
		T script = go.AddComponent<T>();
		// Only public fields that are still null get filled. A Texture field named logo gets a
		// Texture2D named logo, which GUI.Label records as label logo. AudioClip must match
		// exactly, so arrays of clips stay null.
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
		{
			if (typeof(Texture).IsAssignableFrom(field.FieldType))
				field.SetValue(script, new Texture2D { name = field.Name });
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
		}
		return script;
	}

	static void Box(GameObject go, string tag, float width, float height, float depth)
	{
		go.tag = tag;
		go.AddComponent<BoxCollider>().size = new Vector3(width, height, depth);
	}

	static GameObject Plane(string name, GameObject parent, bool enabled)
	{
		GameObject plane = Make(name, 0, 0, 0, parent);
		// Make turned the world origin into an offset from the parent; zeroing it puts the plane
		// on its parent.
		plane.transform.localPosition = new Vector3(0, 0, 0);
		plane.AddComponent<Renderer>().enabled = enabled;
		return plane;
	}

	static void MenuPlanes(out GameObject back, out GameObject left, out GameObject right)
	{
		// The menu planes have no parent and start hidden.
		back = Plane("menuBack", null, false);
		left = Plane("menuLeft", null, false);
		right = Plane("menuRight", null, false);
	}

	static void Animate(GameObject go, params string[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		animation.clips = clips.Select(c => new AnimationClip { name = c }).ToList();
		animation.clip = animation.clips[0];
	}

	static GUIText Text(string name, int labelFontSize)
	{
		GameObject go = Make(name, 0, 0, 0);
		go.AddComponent<FontSizeChanger>().labelFontSize = labelFontSize;
		return go.AddComponent<GUIText>();
	}

	static GUISkin MenuSkin()
	{
		return Skin("Heading", "Game Info", "Text Area Label", "Rank Text", "Power Up Text", "Button Label");
	}

	static GUISkin Skin(params string[] styles)
	{
		// Styles carry only a name, with fontSize 0.
		return new GUISkin { customStyles = styles.Select(s => new GUIStyle { name = s }).ToArray() };
	}
}
