/*
 * Each test plays a whole game session through PlayerSession with scripted clicks and waits, then
 * checks the rendered screen text and the saved JSON. The tests cover crew hiring and upgrades,
 * filling and swapping equipment slots, and equipment level-ups. Each test owns its session in a
 * using block. The last test first seeds a modified save with MakeSave and starts from that
 * directory.
 */
using System.Linq;
using Xunit;

namespace SydaTia.Game.Tests
{
	public class CrewEquipTests
	{
		[Fact]
		public void HiringChargesGemsGivesAnUnownedCrewMemberWithASlotUntilGemsRunOut()
		{
			using (var game = new PlayerSession())
			{
				game.Do("click GamingPanel/CrewGroup/BtnCrew");
				// Before anyone is hired, the hire (breakthrough) button costs 5 gems.
				Assert.Equal("5", PlayerSession.Text(game.Screen(), "BtnBreakthrough/Price"));
				game.Do("click UpgradePanel/Scroll/BtnBreakthrough");
				game.Do("wait 0.1");
				var screen = game.Screen();
				// After the 5-gem hire price is paid, the gems display reads 5.
				Assert.Equal("5", PlayerSession.Text(screen, "GamingPanel/Top/Gems"));
				// The first saved crew entry is the one just hired. Its cell index is id minus 1,
				// so id 3 maps to Cell2.
				var hired = (int)game.Save()["crewData"]["m_Crews"][0]["id"];
				Assert.Contains("image GamingPanel/CrewGroup/Slots/CrewSlot(Clone)/Icon = crew_icon_" + hired, screen);
				Assert.Equal("1", PlayerSession.Text(screen, "Content/Cell" + (hired - 1) + "/Lvl"));
				Assert.Equal("$3", PlayerSession.Text(screen, "Content/Cell" + (hired - 1) + "/BtnConfirm/Price"));
				// Two other cells still read level 0, so they remain unowned.
				Assert.Equal(2, screen.Split('\n').Count(l => l.Contains("/Lvl = L0")));
				// After one hire, the hire price rises from 5 to 9.
				Assert.Equal("9", PlayerSession.Text(screen, "BtnBreakthrough/Price"));

				// The upgrade costs 3 gems, so 5 − 3 = 2, and the saved level goes from 1 to 2.
				game.Do("click UpgradePanel/Scroll/List/Content/Cell" + (hired - 1) + "/BtnConfirm");
				Assert.Equal("2", PlayerSession.Text(game.Screen(), "GamingPanel/Top/Gems"));
				Assert.Equal(2, (int)game.Save()["crewData"]["m_Crews"][0]["level"]);
				// With 2 gems, the 9-gem hire has to fail: the crew list keeps its single entry
				// and gems stay at 2.
				game.Do("click UpgradePanel/Scroll/BtnBreakthrough");
				game.Do("wait 0.1");
				Assert.Single(game.Save()["crewData"]["m_Crews"]);
				Assert.Equal("2", PlayerSession.Text(game.Screen(), "GamingPanel/Top/Gems"));
			}
		}

		[Fact]
		public void TheCrewPanelUpgradesSkillsUpToTheLevelLimit()
		{
			using (var game = new PlayerSession())
			{
				game.Do("click GamingPanel/Bottom/BtnBonus");
				game.Do("wait 0.5");
				game.Do("click BonusPanel/RandomCrew/BtnRandomCrew");
				game.Do("wait 0.5");
				// This opens the crew panel from the slot that the random crew member landed in.
				game.Do("click GamingPanel/CrewGroup/Slots/CrewSlot(Clone)");
				game.Do("wait 0.5");
				var screen = game.Screen();
				// At level 1 the two skill totals are 5 and 10.
				Assert.EndsWith("(total 5)", PlayerSession.Text(screen, "CrewPanel/Skills/SkillText(Clone)[0]"));
				Assert.EndsWith("(total 10)", PlayerSession.Text(screen, "CrewPanel/Skills/SkillText(Clone)[1]"));
				// Two upgrades take the level from 1 to 3 and add 1 and 2 per level to the totals
				// (5 → 7, 10 → 14).
				game.Do("click CrewPanel/BtnUpgrade");
				game.Do("click CrewPanel/BtnUpgrade");
				game.Do("wait 0.1");
				screen = game.Screen();
				Assert.EndsWith("(total 7)", PlayerSession.Text(screen, "CrewPanel/Skills/SkillText(Clone)[0]"));
				Assert.EndsWith("(total 14)", PlayerSession.Text(screen, "CrewPanel/Skills/SkillText(Clone)[1]"));
				// At level 3 the upgrade button is not interactable, so no further upgrade is
				// possible here.
				Assert.Contains("button CrewPanel/BtnUpgrade (not interactable)", screen);
				Assert.Equal(3, (int)game.Save()["crewData"]["m_Crews"][0]["level"]);
			}
		}

		[Fact]
		public void EquipFillsSlotsThenChooseModeSwapsAndUnequipFreesTheSlot()
		{
			using (var game = new PlayerSession())
			{
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				game.Do("click UpgradePanel/Toggles/ToggleItems");
				// The first list item is equipped five times. The four slots fill in order with
				// ids 1 to 4, and the fifth attempt hides the list and waits for a slot to be
				// chosen.
				for (int i = 0; i < 5; i++)
				{
					game.Do("click UpgradePanel/Equip/List/Content/Cell0");
					game.Do("wait 0.5");
					game.Do("click EquipPanel/BtnEquip");
					game.Do("wait 0.5");
				}
				var screen = game.Screen();
				Assert.Equal("4", PlayerSession.Text(screen, "GamingPanel/Equip/3/Id"));
				Assert.DoesNotContain("UpgradePanel/Equip/List", screen);
				// Choosing slot 2 puts item 5 in and returns item 3 to the list, so the slots go
				// from 1,2,3,4 to 1,2,5,4.
				game.Do("click UpgradePanel/Equip/Slots/2");
				screen = game.Screen();
				Assert.Equal("5", PlayerSession.Text(screen, "UpgradePanel/Equip/Slots/2/Name"));
				Assert.Equal("5", PlayerSession.Text(screen, "GamingPanel/Equip/2/Id"));
				Assert.Equal("3", PlayerSession.Text(screen, "UpgradePanel/Equip/List/Content/Cell0/Name"));

				game.Do("click UpgradePanel/Equip/Slots/0");
				game.Do("wait 0.5");
				// Unequipping slot 0 empties it, and the saved list marks the empty slot with -1,
				// giving -1,2,5,4.
				game.Do("click EquipPanel/BtnUnEquip");
				game.Do("wait 0.5");
				screen = game.Screen();
				Assert.Contains("button UpgradePanel/Equip/Slots/0 (not interactable)", screen);
				Assert.Null(PlayerSession.Text(screen, "GamingPanel/Equip/0/Id"));
				Assert.Equal(new[] { -1, 2, 5, 4 }, game.Save()["equipData"]["m_CurrentList"].Select(t => (int)t));
			}
		}

		[Fact]
		public void LevelUpSpendsPiecesOnlyWhenThereAreEnough()
		{
			// The save is seeded so that the first equipment owns 3 pieces.
			var dir = PlayerSession.MakeSave(s => s["equipData"]["m_EquipsList"][0]["ownPiece"] = 3);
			using (var game = new PlayerSession(dir))
			{
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				game.Do("click UpgradePanel/Toggles/ToggleItems");
				game.Do("click UpgradePanel/Equip/List/Content/Cell0");
				// The screen text writes newlines as a literal backslash-n, hence the escaped \n
				// at the end of the expected string.
				Assert.EndsWith("(total 3)\\n", PlayerSession.Text(game.Screen(), "EquipPanel/Attrs"));
				// A level-up spends 2 of the 3 pieces. That gives level 1, with 1 piece toward the
				// next 5, and raises the total from 3 to 5.
				game.Do("click EquipPanel/BtnLvlUp");
				var screen = game.Screen();
				Assert.Equal("1", PlayerSession.Text(screen, "EquipPanel/Lvl"));
				Assert.Equal("1/5", PlayerSession.Text(screen, "EquipPanel/ExpText"));
				Assert.EndsWith("(total 5)\\n", PlayerSession.Text(screen, "EquipPanel/Attrs"));
				// With only 1 piece left, the second level-up changes nothing.
				game.Do("click EquipPanel/BtnLvlUp");
				Assert.Equal("1", PlayerSession.Text(game.Screen(), "EquipPanel/Lvl"));
				var saved = game.Save()["equipData"]["m_EquipsList"].First(e => (int)e["id"] == 1);
				Assert.Equal(1, (int)saved["level"]);
				Assert.Equal(1, (int)saved["ownPiece"]);
			}
			// The second save sets level 5 with 3 pieces, and a level-up attempt must leave the
			// level at 5.
			dir = PlayerSession.MakeSave(s => { s["equipData"]["m_EquipsList"][0]["ownPiece"] = 3; s["equipData"]["m_EquipsList"][0]["level"] = 5; });
			using (var game = new PlayerSession(dir))
			{
				game.Do("click GamingPanel/Bottom/BtnUpgrade");
				game.Do("click UpgradePanel/Toggles/ToggleItems");
				game.Do("click UpgradePanel/Equip/List/Content/Cell0");
				game.Do("click EquipPanel/BtnLvlUp");
				Assert.Equal("5", PlayerSession.Text(game.Screen(), "EquipPanel/Lvl"));
				Assert.Equal(5, (int)game.Save()["equipData"]["m_EquipsList"][0]["level"]);
			}
		}
	}
}
