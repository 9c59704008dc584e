using Xunit;

namespace bridaza.Tests
{
	// The rules the jobs rest on, and their other branches.
	public class Rules
	{
		static (int, int) Level() { return (Game.Get<int>("sp"), Game.Get<int>("wg")); }

		[Fact]
		public void SpeedLevelNeedsMoreWingsThanItHasAndStopsAt4()
		{
			Game.Start();
			Game.ToChapter1();
			Game.Set("sp", 2);
			Game.Set("wg", 2);
			Game.Play("1 R\n1");
			Assert.Equal((2, 2), Level());
			Game.Set("wg", 20);
			Game.Play("1 R\n1\n1 R\n1\n1 R\n1");
			Assert.Equal((4, 13), Level());
		}

		static void Shot()
		{
			Game.Get<float[]>("tbx")[0] = Game.Get<int>("x");
			Game.Get<float[]>("tby")[0] = Game.Get<int>("y");
			Game.Get<int[]>("tbz")[0] = 17;
			Game.Play("1");
		}

		[Fact]
		public void AHitCostsALevelAndTheSpinningCatCannotBeHit()
		{
			Game.Start();
			Game.ToChapter1();
			Game.Set("sp", 2);
			Shot();
			Assert.Equal(1, Game.Get<int>("sp"));
			Shot();
			Assert.Equal(1, Game.Get<int>("sp"));
			Game.Until(() => Game.Get<float>("t3") == 0, 130);
			Shot();
			Assert.Equal(0, Game.Get<int>("sp"));
		}

		[Fact]
		public void ADroppedKittenComesBackALevelLowerAndLPassesKittensBy()
		{
			Game.Start();
			Game.ToChapter1();
			Game.Pick(56);
			Game.Pick(56);
			Game.Pick(56);
			Game.Pick(57);
			Game.Pick(58);
			Game.Pick(56);
			Assert.Equal(new[] { 33, 35 }, Game.Get<int[]>("eq")[1..3]);
			Assert.Equal(2, Game.Get<int[]>("eql")[1]);
			Game.Pick(59, "L");
			Assert.Equal(new[] { 33, 35 }, Game.Get<int[]>("eq")[1..3]);
		}

		[Fact]
		public void TriangleInTheTutorialJumpsToItsEnd()
		{
			Game.Start();
			string shown = Game.Play("1 Circle\n30\n1 Circle\n25\n1 Triangle\n25");
			Game.Shown(shown, "Page 1", "This is the end of the prologue.");
			Assert.DoesNotContain("Page 2", shown);
		}

		[Fact]
		public void FreePlayWaitsForTheStoryToBeFinished()
		{
			Game.Start(1000, 0);
			Assert.Equal("", Game.Play("1 Square\n30"));
			Assert.Equal(0, Game.Op);
		}

		[Fact]
		public void AGameOverBelowTheHighScoreKeepsTheSave()
		{
			Game.Start(5000, 0);
			Game.ToChapter1();
			Game.Set("sc", 4999);
			Assert.Contains("Your score is  4999.", Game.Lose());
			Assert.Equal(new[] { 5000, 0 }, Game.Saved());
		}
	}
}
