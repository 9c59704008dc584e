/*
 * Checks the rules behind the jobs and the branches the jobs don't reach: speed-level limits, hits
 * while spinning, dropped kittens, tutorial skips, the Free Play lock, saves, shot bursts in each
 * chapter, a big enemy's young and chapter 4's boss shots. Each test starts fresh through Game,
 * then writes AppMain's statics directly to set up its case within a frame or two.
 */
using Sce.PlayStation.HighLevel.GameEngine2D;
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
			// With 20 wings, level 3 costs 3 (down to 17) and level 4 costs 4 (down to 13); a
			// third R at level 4 changes nothing.
			Assert.Equal((4, 13), Level());
		}

		/// <summary>
		/// Puts shot slot 0 of the tb arrays on the cat's position with tbz 17, so the next frame
		/// hits the cat.
		/// </summary>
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
			// Just after a hit the cat spins, so a second shot at once leaves sp at 1.
			Assert.Equal(1, Game.Get<int>("sp"));
			// The spin, t3, runs out within 130 frames; after that a hit costs a level again.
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
			// Three picks take 56 to level 3, and 57 and 58 then push it out. When it returns it
			// comes back at level 2 in slot 1, next to 58 (35).
			Assert.Equal(new[] { 33, 35 }, Game.Get<int[]>("eq")[1..3]);
			Assert.Equal(2, Game.Get<int[]>("eql")[1]);
			// With L held, kitten 59 passes by and both slots stay as they were.
			Game.Pick(59, "L");
			Assert.Equal(new[] { 33, 35 }, Game.Get<int[]>("eq")[1..3]);
		}

		[Fact]
		public void TriangleInTheTutorialJumpsToItsEnd()
		{
			Game.Start();
			string shown = Game.Play("1 Circle\n30\n1 Circle\n25\n1 Triangle\n25");
			// Triangle on page 1 goes straight to the closing text.
			Game.Shown(shown, "Page 1", "This is the end of the prologue.");
			Assert.DoesNotContain("Page 2", shown);
		}

		[Fact]
		public void FreePlayWaitsForTheStoryToBeFinished()
		{
			Game.Start(1000, 0);
			// With progress 0, Square at the title prints nothing and the game stays at op 0.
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
			// 4999 is below the saved 5000, so the save keeps 5000.
			Assert.Equal(new[] { 5000, 0 }, Game.Saved());
		}

		// Plays on to the chapter of the op: the tutorial from the title, the others in Free Play, one after another.
		static void To(int op)
		{
			Game.Start(1000, 1);
			// The tutorial, op 50, is entered with Circle twice. Every other chapter starts from
			// Free Play at op 100.
			Game.Play(op == 50 ? "1 Circle\n30\n1 Circle\n25" : "1 Square\n30");
			while (Game.Op < op) {
				int next = Game.Op + 100;
				Game.Beat();
				Game.Until(() => Game.Op == next);
			}
		}

		// A shot bursts on the first small enemy it meets, its burst grows and turns, and in the
		// chapters that end it early it ends after its last tile (chapter 5 and the tutorial fade it out).
		[Theory]
		[InlineData(50, 36)]
		[InlineData(100, 59)]
		[InlineData(200, 59)]
		[InlineData(300, 59)]
		[InlineData(400, 59)]
		[InlineData(500, 36)]
		[InlineData(600, 59)]
		public void AShotBurstsOnOneSmallEnemyGrowingAndTurning(int op, int after35)
		{
			// blz[1] is set to 35 and checked after one frame: it is 36 in the tutorial and
			// chapter 5, and 59 in the rest.
			To(op);
			int[] eni = Game.Get<int[]>("eni"), enz = Game.Get<int[]>("enz"), blz = Game.Get<int[]>("blz");
			float[] enx = Game.Get<float[]>("enx"), eny = Game.Get<float[]>("eny");
			foreach (int j in new[] { 5, 20 }) {
				eni[j] = 1;
				enz[j] = -1;
				enx[j] = 800;
				// Two small enemies share one spot 330 to the right of the shot; after the frame
				// only slot 5, the first one met, has turned into 13.
				eny[j] = 300;
			}
			blz[0] = 1;
			Game.Get<float[]>("blx")[0] = 470;
			Game.Get<float[]>("bly")[0] = 300;
			blz[1] = 35;
			Game.Play("1");
			Assert.Equal(new[] { 13, 1 }, new[] { eni[5], eni[20] });
			Assert.Equal(after35, blz[1]);
			Game.Play("1");
			SpriteTile burst = Game.Get<SpriteTile[]>("blt")[0];
			Assert.Equal(1.2f, burst.Scale.X, 3);
			// After a second frame the burst has grown to a scale of 1.2 and its rotation has a
			// positive Y.
			Assert.True(burst.Rotation.Y > 0);
		}

		[Fact]
		public void ABigEnemyDropsItsYoungWithin600OfTheCatAcross()
		{
			To(400);
			Game.Until(() => Game.Get<int>("t") == 7);
			Game.Get<int[]>("eni")[40] = 102;
			Game.Get<int[]>("enz")[40] = 5;
			Game.Get<float[]>("enx")[40] = 800;
			Game.Get<SpriteTile[]>("ene")[40].TileIndex1D = 103;
			Game.Set("x", 300);
			Game.Set("y", 100);
			Game.Play("1");
			// A big enemy at x 800 with the cat at x 300 is 500 across, which is within 600, so a
			// kind from 165 to 174 appears.
			Assert.Contains(Game.Get<int[]>("eni"), k => k >= 165 && k < 175);
		}

		[Fact]
		public void TheChapter4BossShootsBackOnlyIntoTheThirtySlotsThatMove()
		{
			To(400);
			Game.Set("cnt", 9000);
			Game.Until(() => Game.Scn == 3);
			int[] tbz = Game.Get<int[]>("tbz");
			for (int i = 0; i < 30; i++)
				tbz[i] = 20;
			Game.Get<int[]>("blz")[0] = 1;
			Game.Get<float[]>("blx")[0] = Game.Get<float>("box") - 20;
			Game.Get<float[]>("bly")[0] = Game.Get<float>("boy");
			Game.Play("1");
			Assert.Equal(1, Game.Get<int>("bmv3"));
			Assert.Equal(0, tbz[30]);
		}
	}
}
