/*
 * Plays the Game and Seppuku scenes through Engine and checks them by state and by log. The
 * constructor sends console output into a StringWriter, registers the scenes and loads Game, so
 * each test starts on a fresh Game scene. Assertions count lines such as "instantiate X(Clone)" or
 * "sound X" in that log, or read fields of objects found by name. Load clears objects and timers
 * but not the step count, so Engine.time keeps growing from test to test.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is static, so all scene tests stay in this one class and run in turn.
public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets an empty log.
	/// </summary>
	StringWriter log = new ();
	GameObject Table => GameObject.Find ("Table");
	ScoreScript Score => GameObject.Find ("Score").GetComponent<ScoreScript> ();

	public GameTests () {
		Console.SetOut (log);
		Scenes.Register ();
		Engine.Load ("Game");
	}
	/// <summary>
	/// Splitting on the text gives one piece more than its occurrences: "a x b x" split on "x"
	/// gives three pieces, so 2.
	/// </summary>
	int Count (string text) => log.ToString ().Split (text).Length - 1;
	// Holds Up whenever the table would sink below y = 1, keeping it under the falling objects.
	void Hover () {
		var rb = Table.GetComponent<Rigidbody2D> ();
		// Adding a whole velocity to the position looks one second ahead, not one step, so Up is
		// pressed early; each call is one step.
		Engine.Run (Engine.stepTime, Table.transform.position.y + rb.velocity.y < 1 ? new[] { KeyCode.UpArrow } : new KeyCode[0]);
	}

	[Fact]
	public void StartButtonLoadsGame () {
		Engine.Load ("Start");
		GameObject.Find ("StartButton").SendMessage ("OnClick");
		Engine.Step ();
		Assert.NotNull (Table);
	}

	[Fact]
	public void SpaceFlipsTheTableOnce () {
		Engine.Run (Engine.stepTime, KeyCode.Space);
		// Each Run makes its key down in its first step, so both presses are fresh; the counts of
		// 1 show the second flip does nothing.
		Engine.Run (Engine.stepTime, KeyCode.Space);
		Assert.Equal (0.1f, Table.GetComponent<Rigidbody2D> ().gravityScale);
		Assert.Equal (1, Count ("sound Table in 1s"));
		Assert.Equal (1, Count ("instantiate ArrowsPrompt(Clone)"));
	}

	[Fact]
	public void ArrowsSteerTheTable () {
		Engine.Run (Engine.stepTime, KeyCode.Space);
		var rb = Table.GetComponent<Rigidbody2D> ();
		Engine.Run (0.2f);
		Assert.True (rb.velocity.x > 2, "pushed right while left of x = -4");
		float vy = rb.velocity.y;
		Engine.Run (0.5f, KeyCode.UpArrow);
		Assert.True (rb.velocity.y > vy);
		Assert.Null (GameObject.Find ("ArrowsPrompt(Clone)"));
		vy = rb.velocity.y;
		Engine.Run (0.5f, KeyCode.DownArrow);
		Assert.True (rb.velocity.y < vy - 0.5f);
		Engine.Run (1.5f, KeyCode.UpArrow);
		Assert.Equal (0, rb.velocity.x);
		Assert.InRange (Table.transform.position.x, -1, -0.9f);
	}

	[Theory]
	[InlineData (KeyCode.UpArrow, "DishonorTop")]
	[InlineData (KeyCode.DownArrow, "DishonorBottom")]
	public void WallCrashEndsTheRound (KeyCode key, string mark) {
		Engine.Run (0.5f);
		Assert.Equal (0, Score.score);
		Engine.Run (Engine.stepTime, KeyCode.Space);
		// One second is 50 FixedUpdate steps, so more than 40 points means scoring began with the
		// flip.
		Engine.Run (1);
		Assert.True (Score.score > 40);
		Engine.Run (3, key);
		Assert.Equal (1, Count ($"instantiate {mark}(Clone)"));
		Assert.Equal (1, Count ("instantiate TableCrash(Clone)"));
		Assert.Null (Table);
		int final = Score.score;
		Engine.Run (2);
		Assert.Equal (final, Score.score);
		GameObject.Find ("SeppukuButton(Clone)").SendMessage ("OnClick");
		Engine.Step ();
		Assert.NotNull (GameObject.Find ("Samurai"));
	}

	[Fact]
	public void SeppukuStabsGushesAndReturns () {
		Engine.Load ("Seppuku");
		var sprite = GameObject.Find ("Samurai").GetComponent<SpriteRenderer> ();
		Engine.Run (3.9f);
		Assert.True (sprite.enabled);
		Engine.Run (0.2f);
		Assert.False (sprite.enabled);
		Assert.NotNull (GameObject.Find ("StabbedSamurai(Clone)"));
		Assert.Equal (0, Count ("particles Blood"));
		Engine.Run (1.5f);
		Assert.Equal (1, Count ("particles Blood"));
		Engine.Run (4.5f);
		Assert.NotNull (GameObject.Find ("StartButton"));
	}

	[Fact]
	public void SolidObjectsBreakOnTheTableUntilTheThirdShame () {
		Engine.Run (Engine.stepTime, KeyCode.Space);
		int before = 0;
		for (int i = 0; i < 300 && GameObject.Find ("BrokenVase(Clone)") == null; i++) {
			before = Score.score;
			Hover ();
		}
		// The score grew by one in the last step and then lost 300, alongside the first shame.
		Assert.Equal (before + 1 - 300, Score.score);
		Assert.Equal (1, Count ("instantiate Shame1(Clone)"));
		var vase = GameObject.Find ("MingVase(Clone)");
		// The vase and table are told of each other by hand, in both directions as Contacts would,
		// to bring the second penalty.
		vase.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = Table });
		Table.SendMessage ("OnCollisionEnter2D", new Collision2D { gameObject = vase });
		Assert.Equal (before + 1 - 600, Score.score);
		Assert.Equal (1, Count ("instantiate BrokenVase(Clone)"));
		for (int i = 0; i < 50; i++) Hover ();
		Assert.Null (GameObject.Find ("MingVase(Clone)"));
		for (int i = 0; i < 500 && Table != null; i++) Hover ();
		Assert.Equal (1, Count ("instantiate Shame2(Clone) at (-2.20"));
		Assert.Equal (1, Count ("instantiate Shame3(Clone)"));
		Assert.False (Score.eventStarted);
	}

	[Fact]
	public void ThirdShameAfterTheTableIsGone () {
		Engine.Run (Engine.stepTime, KeyCode.Space);
		Engine.Run (3, KeyCode.UpArrow);
		Score.eventStarted = true;
		var shame = GameObject.Find ("ShameCounter").GetComponent<ShameCounterScript> ();
		for (int i = 0; i < 3; i++) shame.UpdateShame ();
		Assert.Equal (1, Count ("instantiate Shame3(Clone)"));
		Assert.False (Score.eventStarted);
	}
}
