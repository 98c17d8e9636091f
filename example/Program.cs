// The host's part, what the Unity editor's scenes and NGUI would do: the three scenes built from the
// scripts, blank objects as art and prefabs, and commands read from standard input.
using UnityEngine;

public static class Scenes {
	public static void Register () {
		// The Start scene holds only the button, and clicking it leads to Game, as the first test
		// checks.
		Engine.scenes["Start"] = () => new GameObject ("StartButton", typeof (StartButton));
		Engine.scenes["Game"] = Game;
		Engine.scenes["Seppuku"] = Seppuku;
	}
	/// <summary>
	/// Builds a template: once taken out of Engine.objects, it is never started, updated, moved,
	/// collided or found by name, and only its Instantiate clones join the scene.
	/// </summary>
	static GameObject Prefab (string name, params Type[] components) {
		var prefab = new GameObject (name, components);
		Engine.objects.Remove (prefab);
		return prefab;
	}
	/// <summary>
	/// A falling object with gravityScale 0.1, so it gains about 0.98 downward speed per second;
	/// both broken-piece fields get the same prefab, named by broken.
	/// </summary>
	static GameObject Solid (string name, string broken) {
		var prefab = Prefab (name, typeof (Rigidbody2D), typeof (AudioSource), typeof (BoxCollider2D), typeof (SolidObjectScript));
		prefab.tag = "SolidObject";
		prefab.GetComponent<Rigidbody2D> ().gravityScale = 0.1f;
		var script = prefab.GetComponent<SolidObjectScript> ();
		script.startPosition = new Vector2 (-1, 6);
		script.mingVase = script.lamp = Prefab (broken);
		return prefab;
	}
	/// <summary>
	/// Walls have no Rigidbody2D, so Contacts reports them only against a body that has one; each
	/// spans x from -15 to 15 and one unit in y around its centre.
	/// </summary>
	static void Wall (string name, float y) {
		var wall = new GameObject (name) { tag = "Wall" };
		wall.transform.position = new Vector2 (0, y);
		wall.AddComponent<BoxCollider2D> ().size = new Vector2 (30, 1);
	}
	static void Game () {
		new GameObject ("Score", typeof (TextMesh)).AddComponent<ScoreScript> ().seppukuButton = Prefab ("SeppukuButton", typeof (SeppukuButton));
		new GameObject ("FlipPrompt").AddComponent<TutorialChain1> ().arrowsPrompt = Prefab ("ArrowsPrompt", typeof (TutorialChain2));
		var table = new GameObject ("Table", typeof (AudioSource), typeof (BoxCollider2D)) { tag = "Table" };
		table.transform.position = new Vector2 (-6, -3);
		// Mass 50 and no gravity: the table stays put until forces act, and each AddForce of F
		// changes its speed by F / 50 * 0.02.
		var rb = table.AddComponent<Rigidbody2D> ();
		rb.mass = 50;
		rb.gravityScale = 0;
		var controls = table.AddComponent<TableControls> ();
		controls.sound = new GameObject ("CrashSound").AddComponent<AudioSource> ();
		controls.dishonorTop = Prefab ("DishonorTop");
		controls.dishonorBottom = Prefab ("DishonorBottom");
		controls.tableCrash = Prefab ("TableCrash");
		Wall ("TopCollider", 5);
		Wall ("BottomCollider", -5);
		var shame = new GameObject ("ShameCounter", typeof (AudioSource)).AddComponent<ShameCounterScript> ();
		shame.shame1 = Prefab ("Shame1");
		shame.shame2 = Prefab ("Shame2");
		shame.shame3 = Prefab ("Shame3");
		new GameObject ("Spawner").AddComponent<SpawnerScript> ().solidObjects = new[] { Solid ("MingVase", "BrokenVase"), Solid ("JapaneseLamp", "BrokenLamp") };
	}
	static void Seppuku () {
		var samurai = new GameObject ("Samurai", typeof (SpriteRenderer)).AddComponent<SeppukuScript> ();
		samurai.stabSound = new GameObject ("StabSound").AddComponent<AudioSource> ();
		samurai.gushSound = new GameObject ("GushSound").AddComponent<AudioSource> ();
		samurai.particles = new GameObject ("Blood", typeof (ParticleSystem));
		samurai.stabbed = Prefab ("StabbedSamurai");
	}
	/// <summary>
	/// Reads commands until end of input: click NAME, press KEY (one step), hold KEY SECONDS, wait
	/// SECONDS; "hold UpArrow 0.5" runs Math.Round(0.5 / 0.02) = 25 steps.
	/// </summary>
	public static void Main () {
		Register ();
		Engine.Load ("Start");
		for (string line; (line = Console.ReadLine ()) != null;) {
			var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "click") {
				// An unknown name finds nothing, but the step still runs, and that step is what
				// performs any Application.LoadLevel the click asked for.
				GameObject.Find (words[1])?.SendMessage ("OnClick");
				Engine.Step ();
			}
			if (words[0] == "press") Engine.Run (Engine.stepTime, Enum.Parse<KeyCode> (words[1]));
			if (words[0] == "hold") Engine.Run (float.Parse (words[2]), Enum.Parse<KeyCode> (words[1]));
			if (words[0] == "wait") Engine.Run (float.Parse (words[1]));
			// The ?. operators leave score and position blank where the scene has no Score or
			// Table, as in Start and Seppuku or after the table is destroyed.
			Console.WriteLine ($"time {Engine.time:F2}  {GameObject.Find ("Score")?.GetComponent<TextMesh> ().text}  table {GameObject.Find ("Table")?.transform.position}");
		}
	}
}
