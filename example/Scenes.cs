// The host's part, as Unity would do it: builds the objects of each scene, by build index.
// Materials and textures are blank placeholders with a name.
using UnityEngine;

/// <summary>
/// Each builder creates GameObjects, which the GameObject constructor adds to Engine.objects, and
/// fills the public fields of that scene's controller; Engine.Load clears the scene first, so every
/// builder starts from an empty scene.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The index order pairs with colorNames: colors[0] is green and is used for every Trash, and
	/// colors[6] is white and is used for texts and bars.
	/// </summary>
	static Color[] colors = { new Color(0, 1, 0), new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0),
		new Color(0, 1, 1), new Color(1, 0, 1), new Color(1, 1, 1) };
	static string[] colorNames = { "Green", "Red", "Blue", "Yellow", "Cyan", "Magenta", "White" };
	static string[] backgroundNames = { "Sky", "Grass", "Sand" };
	/// <summary>
	/// Holds one named material per background, made once and shared by reference: Background uses
	/// materials[0], and the Game and Options controllers get this same array.
	/// </summary>
	static Material[] materials = System.Array.ConvertAll(backgroundNames, Art<Material>);

	public static void Register() {
		// A builder's position in this array is the build index that Engine.Load and
		// Application.LoadLevel take: 0 Menu, 1 Game, 2 Options, 3 HiScore, 4 Credits. This must
		// run before the first Engine.Load.
		Engine.scenes = new System.Action[] { Menu, Game, Options, HiScore, Credits };
	}

	static T Art<T>(string name) where T : Object, new() {
		T art = new T();
		art.name = name;
		return art;
	}

	static GameObject Trash() {
		GameObject trash = new GameObject("Trash");
		// Each Trash gets a fresh material, so setting its colour leaves the shared materials
		// untouched.
		trash.AddComponent<Renderer>().material = Art<Material>("Trash");
		trash.renderer.material.color = colors[0];
		trash.transform.position = new Vector3(0, 0, 6);
		return trash;
	}

	static GameObject Background() {
		GameObject background = new GameObject("Background");
		background.AddComponent<Renderer>().material = materials[0];
		return background;
	}

	static GUIText Text(string name, string text) {
		GUIText guiText = new GameObject(name).AddComponent<GUIText>();
		guiText.text = text;
		guiText.color = colors[6];
		return guiText;
	}

	static TextMesh Bar(string name) {
		GameObject bar = new GameObject(name);
		bar.AddComponent<Renderer>().material = Art<Material>(name);
		bar.renderer.material.color = colors[6];
		return bar.AddComponent<TextMesh>();
	}

	static GameObject Book(string name) {
		GameObject book = new GameObject(name);
		book.tag = "Books";
		Mover mover = book.AddComponent<Mover>();
		mover.speed = 40;
		mover.rotationMin = 90;
		mover.rotationMax = 360;
		book.AddComponent<Rigidbody>();
		book.AddComponent<Collider>();
		// Engine.Prefab takes the template out of the running scene, so it never gets Start,
		// Update or collisions itself; copies made with Object.Instantiate carry its tag, Mover
		// settings, Rigidbody and Collider.
		return Engine.Prefab(book);
	}

	static void Menu() {
		MenuController menu = new GameObject("Menu").AddComponent<MenuController>();
		menu.listcolors = colors;
		menu.trash = Trash();
		menu.displayTexts = new GUIText[] { Text("Title", "Make It Full") };
		menu.boxWidth = 300;
		menu.boxHeight = 320;
		menu.buttonWidth = 200;
		menu.buttonHeigth = 40;
		menu.ctrlSpacing = 20;
	}

	static void Game() {
		GameObject controller = new GameObject("Game Controller");
		// This is the only object with this tag, so FindGameObjectWithTag("GameController")
		// returns it.
		controller.tag = "GameController";
		GameController game = controller.AddComponent<GameController>();
		game.maxShot = 5;
		game.ToAchieve = 2;
		game.listmaterials = materials;
		game.listcolors = colors;
		game.levelText = Text("Level", "");
		game.rateLevelText = Text("Accuracy", "");
		game.messageText = Text("Message", "");
		game.finishedText = Text("Finished", "");
		game.remainText = Text("Remaining", "");
		game.achievementText = Text("Success", "");
		game.rateGameText = Text("Rate", "");
		// These are the same seven GUIText components assigned above, not copies.
		game.displayTexts = new GUIText[] { game.levelText, game.rateLevelText, game.messageText, game.finishedText,
			game.remainText, game.achievementText, game.rateGameText };
		game.remainCounterText = Bar("Remaining bar");
		game.successCounterText = Bar("Success bar");
		game.progressBars = new GameObject[] { game.remainCounterText.gameObject, game.successCounterText.gameObject };
		game.background = Background();

		game.trash = Trash();
		// The Game scene turns its Trash into the target, starting at z = 6; Engine.Move counts it
		// as touching any collider within 1 of it on every axis.
		game.trash.tag = "Target";
		game.trash.AddComponent<TargetMover>().speed = 2;
		game.trash.AddComponent<DestroyByContact>();
		game.trash.AddComponent<Rigidbody>();
		game.trash.AddComponent<Collider>();

		GameObject boundary = new GameObject("Boundary");
		boundary.transform.position = new Vector3(0, 0, 12);
		boundary.AddComponent<DestroyByBoundary>();
		boundary.AddComponent<Collider>();

		PlayerController player = new GameObject("Player").AddComponent<PlayerController>();
		player.fireRate = 0.5f;
		// The player's own transform is the spawn point, and nothing here moves it from the
		// origin.
		player.playerSpawn = player.transform;
		player.playerShots = new GameObject[] { Book("Dictionary"), Book("Novel"), Book("Atlas") };
	}

	static void Options() {
		OptionController options = new GameObject("Options").AddComponent<OptionController>();
		options.listmaterials = materials;
		// Textures are made anew on each load of Options, in the same order as materials, while
		// the materials come from the shared static array.
		options.listtextures = System.Array.ConvertAll(backgroundNames, Art<Texture>);
		options.listcolors = colors;
		// There is one button texture per colour name, at the same index as its colour in colors.
		options.colorButtonTextures = System.Array.ConvertAll(colorNames, Art<Texture>);
		options.trash = Trash();
		options.displayTexts = new GUIText[] { Text("Title", "Options") };
		TextMesh bar = Bar("Bar");
		bar.text = "llllllllll";
		options.progressBars = new GameObject[] { bar.gameObject };
		options.background = Background();
		options.ctrlSpacing = 10;
		options.headerSpacing = 20;
		options.boxSpacing = 10;
		options.boxWidth = new float[] { 600 };
		options.boxHeight = new float[] { 80, 80, 80, 40, 40 };
		options.buttonWidth = new float[] { 150, 60, 60, 200, 200 };
		options.buttonHeight = new float[] { 40, 40, 40, 40, 40 };
	}

	static void HiScore() {
		HiScoreController hiScore = new GameObject("Hi-Score").AddComponent<HiScoreController>();
		hiScore.listcolors = colors;
		hiScore.trash = Trash();
		hiScore.displayTexts = new GUIText[] { Text("Title", "Hi-Score") };
	}

	static void Credits() {
		CreditsController credits = new GameObject("Credits").AddComponent<CreditsController>();
		credits.listcolors = colors;
		credits.trash = Trash();
		credits.displayTexts = new GUIText[] { Text("Title", "Credits: Make It Full, a Unity game") };
	}
}
