/*
 * End-to-end checks of the upgrade panel through PlayerSession on saves with set coins: boat-tab
 * rows charge rising prices and raise their level, and breakthroughs charge the next boat, move
 * the cat, add rows and stop at the last boat.
 */
using System.Linq;
using Xunit;

namespace SydaTia.Game.Tests
{
	public class UpgradeTests
	{
		/// <summary>
		/// Row paths are this prefix plus the cell index.
		/// </summary>
		const string Row = "UpgradePanel/Scroll/List/Content/Cell";

		[Fact]
		public void BoatTabRowChargesItsFormulaPriceAndRaisesItsLevel()
		{
			// Trace with 450 coins: row 0 costs 100, then 150 (450 − 100 − 150 = 200), and is
			// shown at Lvl.2 for $200; row 1 then costs 200, which leaves 0, so row 0 can no
			// longer be clicked.
			var dir = PlayerSession.MakeSave(s => s["strCoins"] = "450");
			using (var game = new PlayerSession(dir))
			{
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				var screen = game.Screen();
				Assert.Equal("$100", PlayerSession.Text(screen, Row + "0/BtnConfirm/Price"));
				Assert.Equal("$200", PlayerSession.Text(screen, Row + "1/BtnConfirm/Price"));
				// At the start only two rows exist.
				Assert.Null(PlayerSession.Text(screen, Row + "2/Name"));
				game.Do("click " + Row + "0/BtnConfirm");
				game.Do("click " + Row + "0/BtnConfirm");
				Assert.Equal(200, game.Coins());
				screen = game.Screen();
				Assert.Equal("Lvl.2", PlayerSession.Text(screen, Row + "0/Lvl"));
				Assert.Equal("$200", PlayerSession.Text(screen, Row + "0/BtnConfirm/Price"));
				Assert.Equal(2, (int)game.Save()["coreData"]["lstCoreEffs"][0]["effLvl"]);
				game.Do("click " + Row + "1/BtnConfirm");
				game.Do("click " + Row + "0/BtnConfirm");
				Assert.Contains("button " + Row + "0/BtnConfirm (not interactable)", game.Screen());
				Assert.Equal(0, game.Coins());
			}
		}

		[Fact]
		public void BreakthroughChargesTheNextBoatAndMovesTheCatUntilTheLastBoat()
		{
			// Trace with 14000 coins: the first breakthrough costs 3000, which leaves 11000, moves
			// the cat to y 370, shows rows up to index 3 and sets the next price to 10000. The
			// second leaves 1000 and moves the cat to y 380.
			var dir = PlayerSession.MakeSave(s => s["strCoins"] = "14000");
			using (var game = new PlayerSession(dir))
			{
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				game.Do("click UpgradePanel/Scroll/BtnBreakthrough");
				Assert.Equal(11000, game.Coins());
				var screen = game.Screen();
				Assert.Equal(370f, PlayerSession.Sea(screen, "Cat").Single().y);
				Assert.Null(PlayerSession.Text(screen, Row + "4/Name"));
				Assert.Equal("CrateValue", PlayerSession.Text(screen, Row + "3/Name"));
				Assert.Equal("10.00\\nThousand", PlayerSession.Text(screen, "BtnBreakthrough/Price"));
				game.Do("click UpgradePanel/Scroll/BtnBreakthrough");
				game.Do("wait 0.1");
				screen = game.Screen();
				Assert.Equal(1000, game.Coins());
				Assert.Equal(380f, PlayerSession.Sea(screen, "Cat").Single().y);
				Assert.Equal("BossDamage", PlayerSession.Text(screen, Row + "5/Name"));
				// After the last boat the breakthrough shows no price and cannot be clicked.
				Assert.Null(PlayerSession.Text(screen, "BtnBreakthrough/Price"));
				Assert.Contains("button UpgradePanel/Scroll/BtnBreakthrough (not interactable)", screen);
			}
		}
	}
}
