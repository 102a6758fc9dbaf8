/*
 * End-to-end checks of progression, each driving the Player process through PlayerSession: a test
 * may first build a save with MakeSave and edit coins or quest fields, then open a session on that
 * folder, type clicks and waits, and assert on the printed screen and the saved JSON. They cover
 * unlocking the next sea, quest progress and claims, the switch to repeat quests, and the daily
 * gift. Where keeping state matters, a second session is opened on the same save folder after the
 * first one quits.
 */
using System.Linq;
using Xunit;

namespace SydaTia.Game.Tests
{
	public class ProgressTests
	{
		[Fact]
		public void UnlockingTheNextSeaChargesItSwitchesTheSeaAndIsKept()
		{
			// The 12000 coins cover the 10000 unlock price shown at 141, so 2000 should remain
			// after the click (asserted at 143).
			var dir = PlayerSession.MakeSave(s => s["strCoins"] = "12000");
			using (var game = new PlayerSession(dir))
			{
				game.Do("wait 2");
				// With 12000 coins after two seconds of play, the compass button is expected to
				// carry a red point.
				Assert.Contains("image GamingPanel/Bottom/BtnCompass/RedPoint = red_point", game.Screen());
				game.Do("click GamingPanel/Bottom/BtnCompass");
				game.Do("wait 0.5");
				var screen = game.Screen();
				Assert.Equal("1", PlayerSession.Text(screen, "CompassLevel(Clone)[0]/Level"));
				Assert.Equal("locked", PlayerSession.Text(screen, "CompassLevel(Clone)[1]/Level"));
				Assert.Equal("10000", PlayerSession.Text(screen, "CompassLevel(Clone)[1]/UnlockPage/Price"));
				game.Do("click CompassPanel/Levels/CompassLevel(Clone)[1]/UnlockPage/BtnUnlock");
				// Coins reads the save after a frame wait, so this proves the charge was written:
				// 12000 − 10000 = 2000.
				Assert.Equal(2000, game.Coins());
				screen = game.Screen();
				// While the sea switches, the loading panel shows, the compass button is locked
				// and the red point is gone.
				Assert.Contains("panel LoadingPanel", screen);
				Assert.Contains("button GamingPanel/Bottom/BtnCompass (not interactable)", screen);
				Assert.DoesNotContain("RedPoint", screen);
				// The switch is checked in two 3.1 s steps: after the first the sea has no fish,
				// and after the second the boat is at its new position and the panels are closed.
				game.Do("wait 3.1");
				Assert.Empty(PlayerSession.Sea(game.Screen(), "Fish"));
				game.Do("wait 3.1");
				screen = game.Screen();
				Assert.Equal(320f, PlayerSession.Sea(screen, "Boat").Single().y);
				// The trailing "\n" requires the line to end right after the button path, so it
				// cannot carry the "(not interactable)" suffix.
				Assert.Contains("button GamingPanel/Bottom/BtnCompass\n", screen);
				Assert.DoesNotContain("panel LoadingPanel", screen);
				Assert.DoesNotContain("panel CompassPanel", screen);
			}
			// A new process on the same folder shows that the unlock was saved, both as level text
			// "2" and as nowLevel 2.
			using (var again = new PlayerSession(dir))
			{
				again.Do("click GamingPanel/Bottom/BtnCompass");
				Assert.Equal("2", PlayerSession.Text(again.Screen(), "CompassLevel(Clone)[1]/Level"));
				Assert.Equal(2, (int)again.Save()["nowLevel"]);
			}
		}

		[Fact]
		public void AQuestCountsCatchesAndItsClaimPaysGemsAndBringsTheNextQuest()
		{
			using (var game = new PlayerSession())
			{
				// With the cat catching a fish every five seconds (see StartTests), 16 s give
				// catches at 5, 10 and 15, which is 3 of a goal of 5, shown as "60 %".
				game.Do("wait 16");
				Assert.Equal("60 %", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
				game.Do("click GamingPanel/InfoGroup/InfoItemBase");
				game.Do("wait 0.5");
				var screen = game.Screen();
				Assert.Equal("First Catch", PlayerSession.Text(screen, "MotivationPanel/Task/Name"));
				Assert.Equal("3/5", PlayerSession.Text(screen, "MotivationPanel/Task/ExpText"));
				// Claiming stays disabled until the quest reaches its goal.
				Assert.Contains("button MotivationPanel/BtnClaim (not interactable)", screen);
				game.Do("click MotivationPanel/BtnClose");
				// Ten more seconds add the catches at 20 and 25, which reaches 5/5, so the row
				// shows "OK".
				game.Do("wait 10");
				Assert.Equal("OK", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
				game.Do("click GamingPanel/InfoGroup/InfoItemBase");
				game.Do("wait 0.5");
				game.Do("click MotivationPanel/BtnClaim");
				game.Do("wait 0.5");
				screen = game.Screen();
				// A fresh game starts with 10 gems, so the value 15 means this claim paid 5; the
				// row then shows the next quest as "#1".
				Assert.Equal("15", PlayerSession.Text(screen, "GamingPanel/Top/Gems"));
				Assert.Equal("#1", PlayerSession.Text(screen, "InfoItemBase/Progress"));
				Assert.DoesNotContain("panel MotivationPanel", screen);
			}
		}

		[Fact]
		public void TheBoatQuestRowShowsOkRightAfterTheBreakthrough()
		{
			// The save is set to quest step 1 with quest id 1 and a goal of 1, and 5000 coins to
			// pay for the breakthrough.
			var dir = PlayerSession.MakeSave(s => { s["strCoins"] = "5000"; s["taskData"]["taskProcess"] = 1; s["taskData"]["lstTasks"][0]["id"] = 1; s["taskData"]["lstTasks"][0]["goal"] = 1; });
			using (var game = new PlayerSession(dir))
			{
				Assert.Equal("#1", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				game.Do("click UpgradePanel/Scroll/BtnBreakthrough");
				// No wait runs between the click and this screen, so the quest row has to switch
				// to "OK" in the same step as the breakthrough.
				Assert.Equal("OK", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
			}
		}

		[Fact]
		public void AfterTheLastMainQuestRepeatQuestsFollowEachOther()
		{
			// The save is set to quest step 2 with quest id 2 and a goal of 1, the step the test
			// name calls the last main quest.
			var dir = PlayerSession.MakeSave(s => { s["taskData"]["taskProcess"] = 2; s["taskData"]["lstTasks"][0]["id"] = 2; s["taskData"]["lstTasks"][0]["goal"] = 1; });
			using (var game = new PlayerSession(dir))
			{
				Assert.Equal("#2", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
				game.Do("click GamingPanel/CrewGroup/BtnCrew");
				game.Do("click UpgradePanel/Scroll/BtnBreakthrough");
				Assert.Equal("OK", PlayerSession.Text(game.Screen(), "InfoItemBase/Progress"));
				game.Do("click UpgradePanel/BtnClose");
				game.Do("click GamingPanel/InfoGroup/InfoItemBase");
				game.Do("wait 0.5");
				game.Do("click MotivationPanel/BtnClaim");
				Assert.Equal("10", PlayerSession.Text(game.Screen(), "GamingPanel/Top/Gems"));
				// The repeat quest that follows may be id 100 or 101, so either one is accepted.
				var repeat = (int)game.Save()["taskData"]["lstTasks"][0]["id"];
				Assert.Contains(repeat, new[] { 100, 101 });
				// 102 s of play are expected to complete whichever repeat quest was picked; its
				// claim moves taskProcess to 3 and brings another repeat quest.
				game.Do("wait 102");
				game.Do("click GamingPanel/InfoGroup/InfoItemBase");
				game.Do("wait 0.5");
				game.Do("click MotivationPanel/BtnClaim");
				Assert.Equal(3, (int)game.Save()["taskData"]["taskProcess"]);
				Assert.Contains((int)game.Save()["taskData"]["lstTasks"][0]["id"], new[] { 100, 101 });
			}
		}

		[Fact]
		public void TheDailyGiftGivesTwoGemsThenCountsDownADayKeptInTheSaveAndAnUnpaidPurchaseGivesNone()
		{
			string dir;
			using (var game = new PlayerSession())
			{
				game.Do("click GamingPanel/Bottom/BtnBonus");
				game.Do("wait 1.1");
				// Before the first claim, the daily gift shows "FREE" in place of a countdown.
				Assert.Equal("FREE", PlayerSession.Text(game.Screen(), "BonusPanel/Daily/Time"));
				game.Do("click BonusPanel/Daily/BtnDaily");
				game.Do("wait 1.1");
				var screen = game.Screen();
				// The gift raises the fresh 10 gems to 12.
				Assert.Equal("12", PlayerSession.Text(screen, "GamingPanel/Top/Gems"));
				// One day is 1440 minutes, so about a second after the claim the countdown reads
				// 1439:58 or 1439:59, depending on how far the current second has run.
				Assert.Matches("1439:5[89]", PlayerSession.Text(screen, "BonusPanel/Daily/Time"));
				// Do returns what the Player printed, so the rejected second click is checked
				// through its message.
				Assert.Contains("is not an interactable button", game.Do("click BonusPanel/Daily/BtnDaily"));
				// Buying pack P1 without a completed payment must leave the gems at 12, both on
				// screen and in strGems.
				game.Do("click BonusPanel/Gems/P1/BtnBuy");
				Assert.Equal("12", PlayerSession.Text(game.Screen(), "GamingPanel/Top/Gems"));
				Assert.Equal("12", (string)game.Save()["strGems"]);
				dir = game.SaveDir;
			}
			using (var again = new PlayerSession(dir))
			{
				again.Do("click GamingPanel/Bottom/BtnBonus");
				again.Do("wait 1.1");
				// The reopened game continues the countdown from the saved time, so it is still
				// within 1439:50 to 1439:59, and the gems are still 12.
				Assert.Matches("1439:5[0-9]", PlayerSession.Text(again.Screen(), "BonusPanel/Daily/Time"));
				Assert.Equal("12", PlayerSession.Text(again.Screen(), "GamingPanel/Top/Gems"));
			}
		}
	}
}
