using UnityEngine;

/// <summary>
/// The game's one scene, built in code as the Unity editor would have saved it. The art and sounds
/// are missing: blank textures and silent clips, known by their names, stand in for them.
/// </summary>
public static class QuizScene {
	/// <summary>Starts the player with this scene as scene 0, so that Application.LoadLevel(0) builds it again.</summary>
	public static void Start () {
		Host.Boot(Build);
	}

	private static void Build () {
		// Texts_rweD reads the screen size when it is created.
		Screen.SetResolution(1280, 720, true);

		for (int i = 1; i <= 23; i++) {
			Sound("Q" + i, 3);
		}
		Sound("_click", 3);
		Sound("_numChange", 3);
		Sound("_nextQuestion", 3);
		// The controller moves on one second before the correct sound ends, after the 4.5 s banners.
		Sound("_correct", 6);
		Sound("_incorrect", 6);

		GUISkin skin = new GUISkin();
		Texture menuUp = Blank("menu up");
		Texture menuDown = Blank("menu down");
		Texture2D[] background = new Texture2D[23];
		for (int i = 0; i < background.Length; i++) {
			background[i] = Blank("Q" + (i + 1));
		}

		GameObject game = new GameObject("Game");
		GameController_rweD controller = game.AddComponent<GameController_rweD>();
		controller._mySkin = skin;
		controller._background = background;
		controller._playButton = new Texture2D[] { Blank("play"), Blank("play 2") };
		AnsweringTools answerBox = game.AddComponent<AnsweringTools>();
		answerBox.my_skin = skin;
		Texts_rweD texts = game.AddComponent<Texts_rweD>();
		texts._mySkin = skin;
		texts._menuUp = menuUp;
		texts._menuDown = menuDown;
		game.AddComponent<Label_rweD>().m_skin = skin;

		Menu_rweD menu = new GameObject("Menu").AddComponent<Menu_rweD>();
		menu._mySkin = skin;
		menu._menuUp = menuUp;
		menu._menuDown = menuDown;
		menu.answerBox = answerBox;
		menu._mainC = controller;

		new GameObject("NoDestroy").AddComponent<NoDestroy>();
	}

	private static void Sound (string name, int seconds) {
		new GameObject(name).AddComponent<AudioSource>().clip = AudioClip.Create(name, seconds * 44100, 1, 44100, false);
	}

	private static Texture2D Blank (string name) {
		return new Texture2D(1, 1) { name = name };
	}
}
