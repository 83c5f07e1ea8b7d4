/*
 * Builds each scene the game loads from plain objects and the game's own components, then fills in
 * their public fields as a scene file would. Register hands every build method to Host under its
 * scene name, and Host runs one when Application.LoadLevel for that name takes effect. Host holds
 * back Awake and OnEnable until the whole build has returned, so the wiring below may come after
 * AddComponent in any order. Make, Label, Button and Clip are the shared builders. Objects passed
 * to Host.MakePrefab leave the scene and serve only as templates for copies.
 */
using UnityEngine;

/// <summary>
/// The host's part: the six scenes the game loads, built from the game's own components and set as a
/// scene's inspector would set them. Art and sound are blank placeholders with a name and a length.
/// </summary>
public static class Scenes {

	/// <summary>
	/// A later call with the same name replaces the earlier build. This has to run before the first
	/// LoadLevel is carried out, or Host prints that the scene is not registered.
	/// </summary>
	public static void Register() {
		Host.RegisterScene("Load", Load);
		Host.RegisterScene("Logo", Logo);
		Host.RegisterScene("Menu", Menu);
		Host.RegisterScene("Game", Game);
		Host.RegisterScene("HighScores", HighScores);
		Host.RegisterScene("LeaderBoard", LeaderBoard);
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f) {
		GameObject go = new GameObject(name);
		// The parent setter keeps the world position, so the parent is set first and the local
		// position after it. For example, Make("Tries", ui, -300, 260) in Game lands at world
		// (-0.6, 0.52, -6) under the 0.002-scaled root.
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static UILabel Label(string name, GameObject parent, float x, float y, string text) {
		UILabel label = Make(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static void Button(GameObject parent, GameButtons.ButtonType type, float x, float y) {
		// The label shows the enum name and its object is named after it, such as "PLAY Button".
		// Program.Press finds the button by bType, not by that name.
		Label(type + " Button", parent, x, y, type.ToString()).gameObject.AddComponent<GameButtons>().bType = type;
	}

	static AnimationClip Clip(Animation animation, string name, float length) {
		AnimationClip clip = new AnimationClip(name, length);
		// States are keyed by name, so a second clip with the same name on one Animation replaces
		// the first.
		animation.AddClip(clip, name);
		return clip;
	}

	static void Load() {
		GameObject ui = Make("UI Root");
		LoadManager manager = Make("Load Manager").AddComponent<LoadManager>();
		manager.label = Label("Percentage", ui, 0f, 40f, "0%");
		manager.progressBar = Make("Progress Bar", ui).AddComponent<UISlider>();
	}

	static void Logo() {
		GameManager game = Make("Game Manager").AddComponent<GameManager>();
		game.skipLoadScreens = false;
		game.logoMusic = new AudioClip("Logo Music", 5f);
		game.gameMusic = new AudioClip("Game Music", 60f);

		GameObject music = Make("Music Manager");
		music.AddComponent<AudioSource>();
		MusicManager musicManager = music.AddComponent<MusicManager>();
		// Both managers hold the same clip objects for the logo and game music.
		musicManager.logoMusic = game.logoMusic;
		musicManager.menuMusic = new AudioClip("Menu Music", 30f);
		musicManager.gameMusic = game.gameMusic;

		Make("Audio Manager").AddComponent<AudioSource>().gameObject.AddComponent<AudioManager>();

		GameObject ui = Make("UI Root");
		ScreenManager screens = Make("Screen Manager").AddComponent<ScreenManager>();
		screens.logoScreen = Make("Logo Screen", ui);
		screens.logoButton = Make("Logo Button", ui, 0f, -200f);
		screens.lanlaZaScreen = Make("Studio Screen 1", ui);
		screens.lanlaZaButton = Make("Studio Button 1", ui, 0f, -200f);
		screens.jaldeviaScreen = Make("Studio Screen 2", ui);
		screens.jaldeviaButton = Make("Studio Button 2", ui, 0f, -200f);
		screens.creditScreen = Label("Credits", ui, 0f, 0f, "Credits").gameObject;
		screens.coverScreen = Make("Cover", ui, 0f, 0f, -1f);
		screens.coverScreen.AddComponent<MeshRenderer>().material.color = Color.black;
		screens.coverScreen.AddComponent<TweenColor>();
	}

	static void Menu() {
		Make("Menu Manager").AddComponent<MenuManager>().menuSoundFX = new AudioClip("Menu Sound", 1f);

		GameObject ui = Make("UI Root");
		Button(ui, GameButtons.ButtonType.PLAY, 0f, 100f);
		Button(ui, GameButtons.ButtonType.SCORES, 0f, 40f);
		Button(ui, GameButtons.ButtonType.URL_LANLAZA, -300f, -250f);
		Button(ui, GameButtons.ButtonType.URL_JALDEVIA, -100f, -250f);
		Button(ui, GameButtons.ButtonType.URL_PELVEBEX, 100f, -250f);
		Button(ui, GameButtons.ButtonType.URL_IOS, 300f, -250f);

		Localization localization = Make("Localization").AddComponent<Localization>();
		// languages has to be set before currentLanguage, because the setter walks that array, and
		// a name the array does not hold leaves the language unset.
		localization.languages = new TextAsset[] { new TextAsset { name = "English" }, new TextAsset { name = "Spanish" } };
		localization.currentLanguage = "English";
		GameObject language = Make("Language", ui, 0f, -40f);
		language.AddComponent<UIPopupList>();
		language.AddComponent<LanguageSelection>();
	}

	static void Game() {
		// 0.6 units are 300 pixels; NGUI's root scales its pixels to match.
		Camera camera = Make("Main Camera", null, 0f, 0f, -10f).AddComponent<Camera>();
		// With a half height of 0.6 on the 800 by 600 screen, the half width is 0.8. A click at
		// pixel (400, 475) becomes a ray at x 0, y (475/600*2-1)*0.6 = 0.35, which is where Target
		// 1 sits.
		camera.orthographicSize = 0.6f;
		MouseControl mouse = camera.gameObject.AddComponent<MouseControl>();
		mouse.mCamera = camera;

		GameObject ui = Make("UI Root", null, 0f, 0f, -6f);
		ui.transform.localScale = new Vector3(0.002f, 0.002f, 0.002f);
		GUIManager hud = Make("GUI Manager").AddComponent<GUIManager>();
		hud.txtTries = Label("Tries", ui, -300f, 260f, "0");
		// Score's local y of 260 is world y 0.52, which WorldToScreenPoint turns back into pixel y
		// (0.52/0.6+1)*300 = 560.
		hud.txtScore = Label("Score", ui, 0f, 260f, "0");
		hud.txtLevel = Label("Level", ui, 300f, 260f, "0");
		GameObject message = Label("Message", ui, 0f, 100f, "").gameObject;
		message.AddComponent<TweenPosition>();
		Button(ui, GameButtons.ButtonType.PAUSE, 360f, -260f);
		Make("FPS", ui, -340f, -270f).AddComponent<GUIText>().gameObject.AddComponent<FPSDispay>();

		GameObject board = Make("Game Board", null, 0f, 0f, -4.5f);
		board.tag = "GameBoard";
		board.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.1f);
		GameBoard game = board.AddComponent<GameBoard>();
		game.goMessage = message;
		game.mControl = mouse;
		game.unlockAudio = new AudioClip("Unlock", 1f);

		// Four targets round the victim; a target's collider is enabled once it has grown.
		float[] x = { 0f, 0.35f, 0f, -0.35f }, y = { 0.35f, 0f, -0.35f, 0f };
		game.targets = new Transform[x.Length];
		for (int i = 0; i < x.Length; i++) {
			// Children at local z -0.07 have boxes from world z -4.59 to -4.55, in front of the
			// board's box from -4.55 to -4.45. Physics.Raycast keeps the nearest hit, so it
			// returns a target or the victim before the board.
			GameObject target = Make("Target " + (i + 1), board, x[i], y[i], -0.07f);
			target.tag = "Target";
			BoxCollider box = target.AddComponent<BoxCollider>();
			box.size = new Vector3(0.04f, 0.04f, 0.04f);
			// Physics skips a disabled box, so until the box is enabled a click on a target
			// reaches the board behind it.
			box.enabled = false;
			target.AddComponent<Target>().gBoard = game;
			// The index order follows the x and y arrays: top, right, bottom, left.
			game.targets[i] = target.transform;
		}

		GameObject victim = Make("Victim", board, 0f, 0f, -0.07f);
		victim.tag = "Victim";
		victim.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 0.04f);
		Animation faceAnimation = victim.AddComponent<Animation>();
		Face face = victim.AddComponent<Face>();
		face.idleClip1 = Clip(faceAnimation, "Idle1", 2f);
		face.idleClip2 = Clip(faceAnimation, "Idle2", 2f);
		face.idleClip3 = Clip(faceAnimation, "Idle3", 3f);
		face.faces = new AnimationClip[] { Clip(faceAnimation, "Hurt1", 1f), Clip(faceAnimation, "Hurt2", 1f), Clip(faceAnimation, "Laugh", 2f) };
		face.audioOuch = new AudioClip[] { new AudioClip("Ouch1", 0.5f), new AudioClip("Ouch2", 0.5f) };
		face.evilLaugh = new AudioClip("Evil Laugh", 2f);

		GameObject bonus = Make("Bonus");
		bonus.AddComponent<TextMesh>();
		bonus.AddComponent<MeshRenderer>();
		bonus.AddComponent<FadeOut>();
		// MakePrefab takes the bonus out of Host.Objects, so it never runs or shows up itself;
		// only the copies made by Instantiate do.
		Host.MakePrefab(bonus);

		GameObject dart = Make("Dart");
		dart.tag = "Weapon";
		Clip(dart.AddComponent<Animation>(), "DartSpin", 0.5f);
		dart.AddComponent<AudioSource>();
		// Copies clone the enabled flag, so each dart copy also starts with Fall turned off.
		dart.AddComponent<Fall>().enabled = false;
		Weapon weapon = dart.AddComponent<Weapon>();
		// Instantiate, given this transform, copies the whole Bonus object.
		weapon.bonusScoreEffect = bonus.transform;
		weapon.audioHit = new AudioClip("Dart Hit", 0.3f);
		weapon.audioBullseye = new AudioClip("Bullseye", 1f);
		Host.MakePrefab(dart);
		mouse.dart = dart.transform;
	}

	static void HighScores() {
		GameObject ui = Make("UI Root");
		HighScoreScript highScores = Make("High Scores").AddComponent<HighScoreScript>();
		highScores.inputTitle = Label("Title", ui, 0f, 100f, "New High Score!").gameObject;
		highScores.input = Make("Name Input", ui).AddComponent<UIInput>();
	}

	static void LeaderBoard() {
		GameObject ui = Make("UI Root");
		LeaderBoardScript leaderBoard = Make("Leader Board").AddComponent<LeaderBoardScript>();
		leaderBoard.txtNames = new UILabel[8];
		leaderBoard.txtScores = new UILabel[8];
		for (int i = 0; i < 8; i++) {
			// Each row sits 50 pixels below the one before it: row 1 at y 200 and row 8 at -150,
			// above the buttons at -250.
			leaderBoard.txtNames[i] = Label("Name " + (i + 1), ui, -100f, 200f - 50f * i, "---");
			leaderBoard.txtScores[i] = Label("Score " + (i + 1), ui, 100f, 200f - 50f * i, "0");
		}
		Button(ui, GameButtons.ButtonType.SCORESRESET, -100f, -250f);
		Button(ui, GameButtons.ButtonType.MENU, 100f, -250f);
	}
}
