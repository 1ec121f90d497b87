/*
 * Checks the race rules by running the example's scene on the stub engine and reading back horse
 * positions, animator state and speed, which result objects are enabled, and the timer, place and
 * score texts. Each test feeds frames of key names to Engine.RunFrame, and expected positions
 * count steps of 10/60 from the start x of -8.22.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

// One class, since the scene is shared: each test builds the example's scene anew and runs frames.
public class GameTests {
	const float start = -8.22f;
	const float step = 10f / 60f;

	/// <summary>
	/// xUnit makes a new instance for each test, and the scene list is static, so it is cleared
	/// first. The empty frame then runs Start on every script before any key is pressed.
	/// </summary>
	public GameTests() {
		Engine.ClearScene();
		Scene.Build();
		Engine.RunFrame();
	}

	static float X(int horse) { return GameObject.Find("Horse" + horse).transform.position.x; }
	static Animator Anim(int horse) { return GameObject.Find("Horse" + horse).GetComponent<Animator>(); }
	static bool LogoShown() { return GameObject.Find("LogoImage").GetComponent<Renderer>().enabled; }
	static bool ResultsShown() { return GameObject.Find("Final").GetComponent<Canvas>().enabled && GameObject.Find("FinalScores").GetComponent<Renderer>().enabled; }
	static bool ClockRuns() { return GameObject.Find("Timer").GetComponent<timer>().started; }
	static string Left(int horse) { return Scene.horseKeys[2 * horse].ToString(); }
	static string Right(int horse) { return Scene.horseKeys[2 * horse + 1].ToString(); }

	/// <summary>
	/// Presses both of the horse's keys every frame until its x passes 8, then returns the timer
	/// text from that same frame, which the horse's score is later expected to match.
	/// </summary>
	static string GallopPastLine(int horse) {
		while (X(horse) <= 8f) {
			Engine.RunFrame(Left(horse), Right(horse));
		}
		return Scene.TextOf("Timer");
	}

	[Fact]
	public void SpaceStartsRaceAndEveryHorseTakesItsKeys() {
		Assert.False(ClockRuns());
		Engine.RunFrame("space");
		Assert.True(ClockRuns());
		Engine.RunFrame(Scene.horseKeys.Select(c => c.ToString()).ToArray());
		for (int i = 0; i < 8; i++) {
			Assert.Equal(start + step, X(i), 4);
		}
	}

	[Fact]
	public void LeftThenRightGallops() {
		Engine.RunFrame("space");
		Engine.RunFrame(Left(2));
		Assert.Equal("HorseRun", Anim(2).state);
		Assert.Equal(1f, Anim(2).speed);
		Engine.RunFrame(Right(2));
		// Time.deltaTime is a static shared by all tests, so it is set back right after its one
		// 1/30 frame.
		Time.deltaTime = 1f / 30f;
		Engine.RunFrame(Left(2));
		Time.deltaTime = 1f / 60f;
		Assert.Equal(start + 2 * step, X(2), 4);
	}

	[Fact]
	public void StepsNeedSpaceAndAlternatingKeys() {
		Engine.RunFrame(Left(0));
		Assert.Equal(start, X(0));
		Engine.RunFrame("space");
		Engine.RunFrame(Left(0));
		// A second left key in a row is expected to add nothing, so these two frames give only one
		// step.
		Engine.RunFrame(Left(0));
		Assert.Equal(start + step, X(0), 4);
	}

	[Fact]
	public void GallopStopsAfter20FramesWithoutStep() {
		Engine.RunFrame("space");
		Engine.RunFrame(Left(0));
		for (int i = 0; i < 19; i++) {
			Engine.RunFrame();
		}
		Assert.Equal(1f, Anim(0).speed);
		Engine.RunFrame();
		Assert.Equal(0f, Anim(0).speed);
	}

	[Fact]
	public void RaceEndsWhenAllEightCross() {
		Engine.RunFrame("space");
		string[] times = Enumerable.Range(0, 8).Select(GallopPastLine).ToArray();
		Assert.False(ResultsShown());
		Engine.RunFrame();
		Assert.True(ResultsShown());
		string[] places = { "1st", "2nd", "3rd", "4th", "5th", "6th", "7th", "8th" };
		for (int i = 0; i < 8; i++) {
			Assert.Equal(places[i], Scene.TextOf("Place" + i));
			Assert.Equal(times[i], Scene.TextOf("Score" + i));
		}
	}

	[Fact]
	public void EscapeEndsRaceAndFinishersKeepTheirOwnRows() {
		Engine.RunFrame("space");
		GallopPastLine(0);
		Engine.RunFrame("escape");
		// This reset wipes horse 0's finish from the first race, so the test expects No Finish for
		// it. Rows follow horse numbers, not finishing order.
		Engine.RunFrame("+");
		Engine.RunFrame("space");
		string time5 = GallopPastLine(5);
		string time2 = GallopPastLine(2);
		Engine.RunFrame("escape");
		Assert.True(ResultsShown());
		Assert.False(ClockRuns());
		Assert.Equal("1st " + time5, Scene.TextOf("Place5") + " " + Scene.TextOf("Score5"));
		Assert.Equal("2nd " + time2, Scene.TextOf("Place2") + " " + Scene.TextOf("Score2"));
		foreach (int i in new[] { 0, 1, 3, 4, 6, 7 }) {
			Assert.Equal("No Finish ", Scene.TextOf("Place" + i) + " " + Scene.TextOf("Score" + i));
		}
	}

	[Fact]
	public void PlusResets() {
		Engine.RunFrame("return");
		Engine.RunFrame("space");
		Engine.RunFrame(Left(0));
		Engine.RunFrame("escape");
		Engine.RunFrame("+");
		Assert.True(LogoShown());
		Assert.Equal(start, X(0));
		Assert.False(GameObject.Find("Final").GetComponent<Canvas>().enabled);
		Assert.False(GameObject.Find("FinalScores").GetComponent<Renderer>().enabled);
		Assert.Equal("00:00:00", Scene.TextOf("Timer"));
	}

	[Fact]
	public void ReturnHidesLogo() {
		Assert.True(LogoShown());
		Engine.RunFrame("return");
		Assert.False(LogoShown());
	}

	[Fact]
	public void ClockShowsTimeSinceSpace() {
		Engine.RunFrame("space");
		Thread.Sleep(1200);
		Engine.RunFrame("space");
		Engine.RunFrame();
		// Three 1/60 frames cannot add up to a second, so the timer must follow wall-clock time
		// and the second space must not restart it. The format is unpadded
		// minutes:seconds:milliseconds, such as 0:1:205.
		Assert.Matches(@"^0:1:\d{1,3}$", Scene.TextOf("Timer"));
	}

	[Fact]
	public void BracketMakesHorsesStepAtRandom() {
		Engine.RunFrame("[");
		// Random steps make this check probabilistic: it expects every horse to step at least once
		// in 300 frames.
		for (int i = 0; i < 300; i++) {
			Engine.RunFrame();
		}
		for (int i = 0; i < 8; i++) {
			Assert.True(X(i) > start);
		}
	}
}
