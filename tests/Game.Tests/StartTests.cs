/*
 * End-to-end checks of the start of a game through PlayerSession: what a fresh game shows, the
 * cat's timed catches, offline rewards computed from an edited lastPlayTimeString, and New Game
 * wiping progress. Some tests reopen the same save folder to prove that values were kept.
 */
using System.Linq;
using Xunit;

namespace SydaTia.Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void FreshGameShowsPanelsBoatCatAndFishAndARestartKeepsTheCoins()
		{
			string dir;
			using (var game = new PlayerSession())
			{
				// The output of the wait is replaced at once by a full screen dump.
				var screen = game.Do("wait 3");
				screen = game.Screen();
				Assert.Equal("1000", PlayerSession.Text(screen, "GamingPanel/Top/Coins"));
				Assert.Equal("10", PlayerSession.Text(screen, "GamingPanel/Top/Gems"));
				Assert.Contains("panel WorldUIPanel", screen);
				Assert.Single(PlayerSession.Sea(screen, "Boat"));
				Assert.Single(PlayerSession.Sea(screen, "Cat"));
				Assert.NotEmpty(PlayerSession.Sea(screen, "Fish"));
				game.Do("click GamingPanel/Bottom/BtnQuickUpgrade");
				game.Do("wait 0.1");
				dir = game.SaveDir;
			}
			using (var again = new PlayerSession(dir))
			{
				// Quick upgrade cost 100, and the reopened save shows 1000 − 100 = 900.
				Assert.Equal("900", PlayerSession.Text(again.Screen(), "GamingPanel/Top/Coins"));
			}
		}

		[Fact]
		public void TheCatCatchesAFishEveryFiveSecondsForItsValueAndTheQuest()
		{
			using (var game = new PlayerSession())
			{
				// No catch before 5 s; by 5.9 s one fish worth 10 is caught, which also advances
				// the quest to 1 of 5, shown as "20 %", and counts 1 catch in the save.
				game.Do("wait 4.9");
				Assert.Equal(1000, game.Coins());
				game.Do("wait 1");
				Assert.Equal(1010, game.Coins());
				Assert.Equal("20 %", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
				Assert.Equal(1, (int)game.Save()["fishData"]["m_Fishs"][0]["catchnum"]);
			}
		}

		[Fact]
		public void OfflineRewardPaysAHundredAMinuteAndDoubleTwice()
		{
			// GetTimeStamp is in milliseconds, so 90 min is 90 × 60 × 1000.
			var ninetyMinutesAgo = long.Parse(GameExtensions.GetTimeStamp()) - 90 * 60 * 1000;
			// Each button gets its own fresh save: 90 minutes at 100 a minute is 9000, and
			// doubling gives 18000.
			foreach (var (button, paid) in new[] { ("BtnGet", 9000), ("BtnDouble", 18000) })
			{
				var dir = PlayerSession.MakeSave(s => s["lastPlayTimeString"] = ninetyMinutesAgo.ToString());
				using (var game = new PlayerSession(dir))
				{
					var screen = game.Screen();
					// 90 minutes appears as "1.5" hours.
					Assert.Contains("1.5 / 2.2 h", PlayerSession.Text(screen, "OfflinePanel/Time"));
					Assert.Equal("9.00Thousand", PlayerSession.Text(screen, "OfflinePanel/Reward"));
					game.Do("click OfflinePanel/" + button);
					Assert.Equal(1000 + paid, game.Coins());
					game.Do("wait 0.5");
					Assert.DoesNotContain("panel OfflinePanel", game.Screen());
				}
			}
			// An absence of only four minutes must not open the offline panel.
			var recent = PlayerSession.MakeSave(s => s["lastPlayTimeString"] = (long.Parse(GameExtensions.GetTimeStamp()) - 4 * 60 * 1000).ToString());
			using (var game = new PlayerSession(recent))
			{
				Assert.DoesNotContain("panel OfflinePanel", game.Screen());
			}
		}

		[Fact]
		public void NewGameClearsCoinsCoreAndBoatAndRestartsTheSea()
		{
			// Coins of 2500 and coreLvl 2 give the New Game something to clear.
			var dir = PlayerSession.MakeSave(s => { s["strCoins"] = "2500"; s["coreData"]["coreLvl"] = 2; });
			using (var game = new PlayerSession(dir))
			{
				game.Do("wait 2");
				game.Do("click GamingPanel/Bottom/BtnQuickUpgrade");
				// New Game sets the coins to 0 and empties the sea, resets coreLvl to 0 and clears
				// lstCoreEffs, and brings the breakthrough price back to 3000; fish return within
				// a second.
				game.Do("click WorldUIPanel/BtnNewGame");
				game.Do("wait 0.1");
				var screen = game.Screen();
				Assert.Equal("0", PlayerSession.Text(screen, "GamingPanel/Top/Coins"));
				Assert.Empty(PlayerSession.Sea(screen, "Fish"));
				Assert.Equal(0, (int)game.Save()["coreData"]["coreLvl"]);
				Assert.Empty(game.Save()["coreData"]["lstCoreEffs"]);
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				// The "\\n" is a literal backslash followed by n, as the screen dump prints the
				// line break inside the price text.
				Assert.Equal("3.00\\nThousand", PlayerSession.Text(game.Screen(), "BtnBreakthrough/Price"));
				game.Do("wait 1");
				Assert.NotEmpty(PlayerSession.Sea(game.Screen(), "Fish"));
			}
		}
	}
}
