/*
 * Calls the game's rule classes directly, with no Player process: formula prices, shortening of
 * big numbers, timed creators, quest progress, equipment pieces, money limits and skill totals.
 * Each test builds its objects itself and checks exact values.
 */
using System.Linq;
using Qarth;
using Xunit;

namespace SydaTia.Game.Tests
{
	/// <summary>
	/// The rules the jobs rest on, called directly: prices, number text, timers, quest progress, pieces, money.
	/// </summary>
	public class RulesTests
	{
		[Fact]
		public void FormulasGiveTheirPricesAndZeroWithoutEnoughArguments()
		{
			// Each case pins a formula id, a level and an argument list to an exact result; 282
			// expects a value beyond the 32-bit range, and 283 and 284 show that too few arguments
			// or null arguments give "0".
			Assert.Equal("25", FormulaCaculator.CalcFormulaVal(1, 3, new BigInteger[] { 10, 5 }).ToString());
			Assert.Equal("8", FormulaCaculator.CalcFormulaVal(2, 2, new BigInteger[] { 1, 2, 3 }).ToString());
			Assert.Equal("1", FormulaCaculator.CalcFormulaVal(2, 0, new BigInteger[] { 1, 2, 3 }).ToString());
			Assert.Equal("28", FormulaCaculator.CalcFormulaVal(3, 2, new BigInteger[] { 2, 2, 5 }).ToString());
			Assert.Equal("164", FormulaCaculator.CalcFormulaVal(4, 2, new BigInteger[] { 2, 2 }).ToString());
			Assert.Equal("1632240801", FormulaCaculator.CalcFormulaVal(4, 200, new BigInteger[] { 0, 1 }).ToString());
			Assert.Equal("1099511627776", FormulaCaculator.CalcFormulaVal(3, 1, new BigInteger[] { 1, 40, 0 }).ToString());
			Assert.Equal("0", FormulaCaculator.CalcFormulaVal(2, 2, new BigInteger[] { 1, 2 }).ToString());
			Assert.Equal("0", FormulaCaculator.CalcFormulaVal(1, 2, null).ToString());
		}

		[Fact]
		public void BigNumbersAreShortenedAboveEachScale()
		{
			// 1000 stays plain, while 1010 becomes "1.01Thousand"; 1000000 still shows as
			// "1000.00Thousand", so Million is used only above it, as with 2500000 giving "2.50
			// Million". ChangeLine puts a line break between the digits and the scale name.
			Assert.Equal("1000", BigIntToShortHelper.BigToShortString(new BigInteger("1000"), BigIntToShortHelper.ShortType.Oneline));
			Assert.Equal("1.01Thousand", BigIntToShortHelper.BigToShortString(new BigInteger("1010"), BigIntToShortHelper.ShortType.Oneline));
			Assert.Equal("2.50\nMillion", BigIntToShortHelper.BigToShortString(new BigInteger("2500000"), BigIntToShortHelper.ShortType.ChangeLine));
			Assert.Equal("1000.00Thousand", BigIntToShortHelper.BigToShortString(new BigInteger("1000000"), BigIntToShortHelper.ShortType.Oneline));
		}

		/// <summary>
		/// Counts Create calls so that the test can see when the timer fires.
		/// </summary>
		class CountingCreater : TimeCreater
		{
			public int created;
			public CountingCreater(float time) : base(time) { }
			public override void Create() { created++; }
		}

		[Fact]
		public void ACreaterFiresOnlyOnceItsTimeIsPassedAndStartsAgainFromZero()
		{
			// Ticks of 0.5 + 0.5 reach exactly 1 without firing, and the third tick (1.5) fires.
			// After that, 0.9 from zero, a Reset and another 0.9 each stay below 1, so the count
			// remains 1.
			var creater = new CountingCreater(1f);
			creater.Tick(0.5f);
			creater.Tick(0.5f);
			Assert.Equal(0, creater.created);
			creater.Tick(0.5f);
			Assert.Equal(1, creater.created);
			creater.Tick(0.9f);
			creater.Reset();
			creater.Tick(0.9f);
			Assert.Equal(1, creater.created);
		}

		[Fact]
		public void QuestProgressIsAShareOfTheGoalAndCompletesAtIt()
		{
			// Progress is current / goal: 3 / 5 = 0.6 leaves the task UnComplete, and adding 2
			// gives 5 / 5 = 1, which marks it Completed.
			var task = new TaskRecorder { goal = 5, current = 3 };
			Assert.Equal(0.6f, task.CheckComplete(), 3);
			Assert.Equal(TaskStateEnum.UnComplete, task.state);
			task.AddCurrent(2);
			Assert.Equal(1f, task.CheckComplete());
			Assert.Equal(TaskStateEnum.Completed, task.state);
		}

		[Fact]
		public void EquipmentNeedsMorePiecesEachLevelUpToFive()
		{
			var mgr = new EquipMgr();
			// Levels 0 to 4 need 2, 5, 7, 8 and 10 pieces, and level 5 needs 0.
			Assert.Equal(new[] { 2, 5, 7, 8, 10, 0 }, new[] { 0, 1, 2, 3, 4, 5 }.Select(mgr.GetNeedPieceByLevel));
		}

		[Fact]
		public void MoneyNeverGoesBelowZero()
		{
			var data = new GameData();
			// Removing 5000 coins from empty data floors the coins at 0; the empty data holds 10
			// gems, so adding 3 gives 13.
			data.InitWithEmptyData();
			data.AddGoldCount(new BigInteger(-5000));
			Assert.Equal("0", data.GetCoins().ToString());
			data.AddGemCount(new BigInteger(3));
			Assert.Equal("13", data.GetGems().ToString());
		}

		[Fact]
		public void ALoadedSaveCountsFromItsStoredMoneyAndAFreshOneHasNoStars()
		{
			// Adds work from the stored strings: 5000 + 10 = 5010 and 7 − 2 = 5.
			var loaded = new GameData { strCoins = "5000", strGems = "7" };
			loaded.AddGoldCount(new BigInteger(10));
			loaded.AddGemCount(new BigInteger(-2));
			Assert.Equal("5010", loaded.strCoins);
			Assert.Equal("5", loaded.strGems);
			Assert.Equal(0, new FishData().CalcTotalStar());
		}

		[Fact]
		public void AZeroSkillValueKeepsTheTotalOfItsId()
		{
			var map = new System.Collections.Generic.Dictionary<int, int>();
			var skills = new SkillMgr();
			// Adding 0 leaves the 5 already stored for id 1, and for a new id it still creates an
			// entry of 0; reading map[2] would throw if the entry were missing.
			skills.AddValueById(map, 1, 5);
			skills.AddValueById(map, 1, 0);
			skills.AddValueById(map, 2, 0);
			Assert.Equal(5, map[1]);
			Assert.Equal(0, map[2]);
		}
	}
}
