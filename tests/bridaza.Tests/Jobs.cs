/*
 * Checks each thing a player can do by playing it: the title and its high score, the prologue and
 * tutorial, the OSC auto-shot option, moving, shooting, speed levels and items, pausing, the
 * six-chapter story, game over and continue, and Free Play. Most tests drive AppMain in this
 * process through Game, which resets its statics and feeds pad lines frame by frame. One test runs
 * the built program as its own process. All of them share the save file and AppMain's statics, so
 * they run one at a time, as Game.cs's assembly attribute sets.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace bridaza.Tests
{
	// One test for each job the game offers.
	public class Jobs
	{
		/// <summary>
		/// The score is right-aligned in ten columns and the wings in eighteen; the newlines on
		/// both sides keep a number from matching inside a longer one.
		/// </summary>
		const string Score0 = "\n         0\n", Wings3 = "\n                 3\n";

		// Starts the built game from its Main, as its users do, with the pad input on standard input.
		static string Run(string input)
		{
			// The built bridaza.dll has to sit in the test's output folder, because the game runs
			// from there.
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "bridaza.dll") {
				WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true
			};
			using (Process game = Process.Start(start)) {
				game.StandardInput.Write(input);
				// Closing the input ends the game: when the pad reads past the last line it exits
				// with code 0.
				game.StandardInput.Close();
				// The output is read to its end before the wait, so the game is never stuck
				// writing to a full pipe.
				string shown = game.StandardOutput.ReadToEnd();
				Assert.True(game.WaitForExit(60000));
				Assert.Equal(0, game.ExitCode);
				return shown;
			}
		}

		[Fact]
		public void StartShowsTheHighScoreOnTheTitle()
		{
			// With no save the game starts at 1000, prints that on its first frame and saves it
			// with progress 0.
			Game.SaveAs(null);
			string shown = Run("10\n1 Circle\n30\n1 Triangle\n40\n1 Circle\n60 lx=1 rx=1\n");
			Assert.StartsWith("-- frame 1\n1000\n", shown);
			Assert.Equal(new[] { 1000, 0 }, Game.Saved());
			Game.Shown(shown, "Prologue  How to Play", "Chapter 1 : A good place for the suntan", Score0, Wings3);

			// A save of 4321 is shown on the first frame, and nothing else is printed in five idle
			// frames.
			Game.SaveAs(4321);
			Assert.Equal("-- frame 1\n4321\n", Run("5\n"));
		}

		[Fact]
		public void PrologueLeadsThroughTheTutorialToChapter1()
		{
			string shown = Game.Start() + Game.Play("1 Circle\n30");
			Assert.Contains("Prologue  How to Play", shown);
			// Eleven Circle presses, each followed by 25 idle frames, turn the ten pages from Page
			// 1 to Page end and then reach the closing text.
			shown = Game.Play("1 Circle\n25" + string.Concat(Enumerable.Repeat("\n1 Circle\n25", 10)));
			Game.Shown(shown, "Page 1", "Page 2", "Page 3", "Page 4", "Page 5", "Page 6", "Page 7", "Page 8", "Page 9", "Page end",
				"This is the end of the prologue.");
			shown = Game.Read();
			Game.Shown(shown, "Chapter 1 : A good place for the suntan", Score0, Wings3);
			// Chapter 1's play runs at op 100; each later chapter adds 100.
			Assert.Equal(100, Game.Op);
		}

		[Fact]
		public void TriangleAtThePrologueSkipsTheTutorial()
		{
			Game.Start();
			string shown = Game.Play("1 Circle\n30\n1 Triangle\n40");
			Assert.Contains("Chapter 1 : A good place for the suntan", shown);
			Assert.DoesNotContain("Page 1", shown);
		}

		/// <summary>
		/// Counts the game as shooting when any of the first 20 entries of blz is 1.
		/// </summary>
		static bool Shooting() { return Game.Get<int[]>("blz").Take(20).Any(z => z == 1); }

		[Fact]
		public void OscModeTurnsAutoShotOnAndOff()
		{
			Game.Start();
			// Triangle at the title opens OSC Mode. Circle there turns auto-shot on and Square
			// turns it off (see below); both go back to the title, which shows 1000 again.
			Assert.Contains("OSC Mode", Game.Play("1 Triangle\n5"));
			Assert.Contains("\n1000\n", Game.Play("1 Circle\n5"));
			Game.ToChapter1();
			Game.Play("5");
			// With auto-shot on, five idle frames fire a shot with no stick held.
			Assert.True(Shooting());
			// a kitten is taken only while the right stick is in use, pushed straight or angled
			Game.Pick(56);
			Assert.Equal(0, Game.Get<int[]>("eq")[1]);
			Game.Pick(56, "rx=1");
			// A kitten kind is stored in eq as the kind minus 23: 56 becomes 33.
			Assert.Equal(33, Game.Get<int[]>("eq")[1]);

			Game.Start();
			Game.Play("1 Triangle\n5");
			Assert.Contains("\n1000\n", Game.Play("1 Square\n5"));
			Game.ToChapter1();
			Game.Play("5");
			Assert.False(Shooting());
		}

		[Fact]
		public void PlayingMovesShootsSpeedsUpAndPicksItems()
		{
			Game.Start();
			Game.ToChapter1();
			Game.Set("x", 400);
			Game.Play("10 lx=1 ly=-1");
			Assert.Equal((450, 350), (Game.Get<int>("x"), Game.Get<int>("y")));
			Game.Set("x", 900);
			Game.Set("y", 500);
			Game.Play("10 lx=1 ly=-1");
			// The cat stays within x 40 to 920 and y 28 to 516. A stick at ly=-1 raises y, so from
			// 500 it stops at 516.
			Assert.Equal((920, 516), (Game.Get<int>("x"), Game.Get<int>("y")));
			Game.Set("x", 60);
			Game.Set("y", 40);
			Game.Play("10 lx=-1 ly=1");
			Assert.Equal((40, 28), (Game.Get<int>("x"), Game.Get<int>("y")));

			Assert.False(Shooting());
			Game.Play("2 rx=1");
			// Auto-shot is off by default, so a shot needs the right stick.
			Assert.True(Shooting());

			// each level costs as many wings as the level it raises to
			Assert.Contains("\n                 2\n", Game.Play("1 R\n1"));
			// Starting from 3 wings at level 0, level 1 costs 1 wing (3 to 2) and level 2 costs 2
			// (2 to 0).
			Assert.Contains("\n                 0\n", Game.Play("1 R\n1"));
			Assert.Equal(2, Game.Get<int>("sp"));

			// the same fruit scores 1, 2, ... 7 points, then 1 again; another fruit starts again at 1
			string shown = string.Concat(Enumerable.Range(0, 8).Select(i => Game.Pick(45)));
			// Eight picks of 45 score 1 through 7 and then 1 again, for running totals of 1, 3, 6,
			// 10, 15, 21, 28 and 29.
			Game.Shown(shown, "\n         1\n", "\n         3\n", "\n         6\n", "\n       10\n", "\n       15\n", "\n       21\n", "\n       28\n", "\n       29\n");
			// Fruit 46 starts again at 1 (29 to 30), then scores 2 (to 32).
			Assert.Contains("\n       30\n", Game.Pick(46));
			Assert.Contains("\n       32\n", Game.Pick(46));

			// a wing adds one, up to 20
			Assert.Contains("\n                 1\n", Game.Pick(55));
			Game.Set("wg", 20);
			Game.Pick(55);
			Assert.Equal(20, Game.Get<int>("wg"));

			// two kittens at most, the newest first; the same one again raises its level, up to 5
			Game.Pick(56);
			Game.Pick(57);
			Game.Pick(58);
			// After 56, 57 and 58, the newest (35) is in slot 1 and 57 (34) in slot 2, so 56 is
			// gone.
			Assert.Equal(new[] { 35, 34 }, Game.Get<int[]>("eq")[1..3]);
			Assert.Equal(0, Game.Get<int>("rd"));
			for (int i = 0; i < 6; i++)
				Game.Pick(58);
			// Six more picks of 58 would take its level from 1 to 7, but it stops at 5.
			Assert.Equal(new[] { 5, 1 }, Game.Get<int[]>("eql")[1..3]);
			Game.Pick(57);
			Assert.Equal(new[] { 34, 35 }, Game.Get<int[]>("eq")[1..3]);
			// Taking 57 again moves it to the front and raises its level from 1 to 2.
			Assert.Equal(new[] { 2, 5 }, Game.Get<int[]>("eql")[1..3]);
		}

		[Fact]
		public void SelectPausesAndResumes()
		{
			Game.Start();
			Game.ToChapter1();
			// While paused, 300 frames of buttons and sticks print nothing.
			Assert.Equal("", Game.Play("1 Select\n300 R lx=1 rx=1"));
			Game.Set("sp", -1);
			// Even a fall (sp -1) waits for the pause to end.
			Assert.Equal("", Game.Play("300"));
			Game.Play("1 Select");
			Assert.Contains("Your score is  0.", Game.Until(() => Game.Scn == 12));
		}

		[Fact]
		public void StoryGoesThroughSixChaptersToTheEpilogue()
		{
			Game.Start();
			Game.ToChapter1();
			string shown = "";
			for (int chapter = 1; chapter <= 6; chapter++) {
				// A score of 1500 beats the default 1000, so finishing the story saves it as the
				// new high score with progress 1.
				if (chapter == 6)
					Game.Set("sc", 1500);
				shown += Game.Beat() + Game.Read();
			}
			Game.Shown(shown, "Chapter 1 has been cleared.", "Chapter 2 : The rare colored",
				"Chapter 2 has been cleared.", "Chapter 3 : The floating light",
				"Chapter 3 has been cleared.", "Chapter 4 : Hunting",
				"Chapter 4 has been cleared.", "The last chapter : UMA",
				"Last Chapter has been cleared.", "The lastest chapter : The greatest danger?",
				"Finally all missions have been finished.", "Your score is     1500.",
				"Epilogue", "Select 'Free Play' mode", "\n1500\n");
			Assert.Equal(0, Game.Op);
			Assert.Equal(new[] { 1500, 1 }, Game.Saved());
		}

		[Fact]
		public void GameOverRestartsTheChapterOrReturnsToTheTitle()
		{
			Game.Start();
			Game.ToChapter1();
			Game.Set("sc", 1234);
			Game.Set("wg", 7);
			Assert.Contains("Your score is  1234.", Game.Lose());
			// A score of 1234 is a new high, so it is saved at once; progress stays 0.
			Assert.Equal(new[] { 1234, 0 }, Game.Saved());
			string shown = Game.Play("1 Circle\n1");
			Assert.Contains(Score0, shown);
			Assert.Contains(Wings3, shown);
			// Circle continues: the chapter restarts at op 100, scene 0, with score 0 and 3 wings.
			Assert.Equal((100, 0), (Game.Op, Game.Scn));

			Game.Lose();
			// Square goes to the title instead, and the title shows the new high score.
			Assert.Contains("\n1234\n", Game.Play("1 Square\n30"));
			Assert.Equal(0, Game.Op);
		}

		[Fact]
		public void AfterAContinueChapter5EndsTheStory()
		{
			Game.Start();
			Game.ToChapter1();
			Game.Lose();
			Game.Play("1 Circle\n1");
			string shown = "";
			for (int chapter = 1; chapter <= 5; chapter++)
				shown += Game.Beat() + Game.Read();
			Game.Shown(shown, "Last Chapter has been cleared.", "The cat : I'll be back, mew!", "\n1000\n");
			Assert.DoesNotContain("The greatest danger?", shown);
			// After a continue the story ends at chapter 5 and progress stays 0, so Free Play
			// stays locked.
			Assert.Equal(new[] { 1000, 0 }, Game.Saved());
		}

		[Fact]
		public void FreePlayGoesRoundTheChaptersWithoutTheStory()
		{
			// Progress 1 opens Free Play from the title with Square.
			Game.Start(1000, 1);
			string shown = Game.Play("1 Square\n30");
			Game.Shown(shown, Score0, Wings3);
			Assert.Equal(100, Game.Op);
			// Each cleared chapter leads straight to the next, from 600 back round to 100, with no
			// result screen.
			foreach (int next in new[] { 200, 300, 400, 500, 600, 100 }) {
				shown = Game.Beat();
				shown += Game.Until(() => Game.Op == next);
				Assert.DoesNotContain("Result", shown);
			}
			Assert.Equal(3, Game.Get<int[]>("mrmd")[3]);
		}
	}
}
