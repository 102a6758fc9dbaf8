/*
 * End-to-end checks of touch play on the sea through a PlayerSession: holding on a fish, hitting
 * the boss, and slicing a crate. Each test finds targets by parsing the "Name at x y" lines from
 * the screen dump. It then types down, wait and up at their positions and reads the coins from the
 * save.
 */
using System.Linq;
using Xunit;

namespace SydaTia.Game.Tests
{
	public class SeaTests
	{
		[Fact]
		public void AHeldTouchOnAFishCatchesItForItsValueAndTheArchiveShowsIt()
		{
			using (var game = new PlayerSession())
			{
				// A touch held at (20, 1400) is expected to catch nothing, so the coins stay at
				// 1000.
				game.Do("down 20 1400");
				game.Do("wait 0.3");
				game.Do("up");
				Assert.Equal(1000, game.Coins());
				game.Do("wait 3");

				// The fish is picked at least 30 units inside the bounds 0 to 700 and 0 to 1440,
				// so the touch lands on screen.
				var fish = PlayerSession.Sea(game.Screen(), "Fish").First(f => f.x > 30 && f.x < 670 && f.y > 30 && f.y < 1410);
				game.Do($"down {fish.x} {fish.y}");
				game.Do("wait 0.1");
				game.Do("up");
				var caught = (int)game.Save()["fishData"]["m_Fishs"][0]["id"];
				// The table is indexed by the caught fish id and gives the coins that fish should
				// pay.
				var value = new[] { 0, 10, 20, 50, 80, 150, 500 }[caught];
				Assert.Equal(1000 + value, game.Coins());
				Assert.Contains(" = " + value, game.Screen().Split('\n').First(l => l.Contains("ScoreTextPrefeb")));

				game.Do("click WorldUIPanel/BtnArchive");
				game.Do("wait 0.5");
				// Ids 1–2 are in the Common tab, 3–4 in Rare and 5–6 in Epic.
				game.Do("click ArchivePanel/Toggles/" + (caught < 3 ? "ToggleCommon" : caught < 5 ? "ToggleRare" : "ToggleEpic"));
				var icons = game.Screen().Split('\n').Where(l => l.Contains("ArchivePanel/List/Content/Cell") && l.Contains("/Icon = ")).ToList();
				// Within a tab, a fish sits in cell (id − 1) % 2, so id 3 is in Cell0 and id 4 in
				// Cell1; every other icon in the tab must show as black.
				Assert.Contains("  image ArchivePanel/List/Content/Cell" + (caught - 1) % 2 + "/Icon = fish_icon_" + caught, icons);
				Assert.All(icons.Where(l => !l.EndsWith("fish_icon_" + caught)), l => Assert.EndsWith(" black", l));
			}
		}

		[Fact]
		public void TheBossTakesOneHpPerSeparateTouchAndIsCaughtAtZero()
		{
			using (var game = new PlayerSession())
			{
				// The boss is expected to be on the sea after 44 s.
				game.Do("wait 44");
				// Each separate touch, even one held for 0.3 s, removes a single HP: the slider
				// goes 1 → 0.67 → 0.33 out of three HP.
				foreach (var hp in new[] { "0.67", "0.33" })
				{
					var boss = PlayerSession.Sea(game.Screen(), "BossFish").Single();
					game.Do($"down {boss.x} {boss.y}");
					game.Do("wait 0.3");
					game.Do("up");
					game.Do("wait 0.1");
					Assert.Contains("slider WorldUIPanel/ScoreRoot/HpSlider[2] = " + hp, game.Screen());
				}
				var coins = game.Coins();
				var last = PlayerSession.Sea(game.Screen(), "BossFish").Single();
				game.Do($"down {last.x} {last.y}");
				game.Do("wait 0.1");
				game.Do("up");
				// The third touch catches the boss for 500 coins. The HP slider disappears at
				// once, and the boss is gone from the sea within 3 s.
				Assert.Equal(coins + 500, game.Coins());
				Assert.DoesNotContain("HpSlider", game.Screen());
				game.Do("wait 3");
				Assert.Empty(PlayerSession.Sea(game.Screen(), "BossFish"));
			}
		}

		[Fact]
		public void ASlicedCrateAddsARowWhosePanelPaysCash()
		{
			using (var game = new PlayerSession())
			{
				// A crate is expected to be present after 31 s.
				game.Do("wait 31");
				var crate = PlayerSession.Sea(game.Screen(), "Box").Single();
				game.Do($"down {crate.x} {crate.y}");
				game.Do("wait 0.1");
				game.Do("up");
				game.Do("click GamingPanel/InfoGroup/InfoItemBase[1]");
				game.Do("wait 0.5");
				Assert.Equal("$500", PlayerSession.Text(game.Screen(), "MotivationPanel/Box/Val"));
				var coins = game.Coins();
				game.Do("click MotivationPanel/BtnClaim");
				// The second click must pay nothing, so the coins rise by a single 500.
				game.Do("click MotivationPanel/BtnClaim");
				Assert.Equal(coins + 500, game.Coins());
				game.Do("wait 0.5");
				var screen = game.Screen();
				Assert.DoesNotContain("InfoItemBase[1]", screen);
				Assert.DoesNotContain("panel MotivationPanel", screen);
			}
		}
	}
}
