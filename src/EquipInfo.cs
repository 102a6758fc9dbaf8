/*
 * One owned equipment item: id, piece count, level and equipped flag, plus the equipment table row
 * attached by BindData.
 */
using Qarth;

namespace SydaTia.Game
{
	public class EquipInfo : DataDirtyHandler
	{
		public int id;
		public int ownPiece;
		public int level;
		public bool isEquiped;

		TDEquipment data;

		public EquipInfo ()
		{
		}

		public void BindData (TDEquipment data)
		{
			this.data = data;
		}

		public TDEquipment Data ()
		{
			return data;
		}

		public int GetSkillValue (int skillId)
		{
			// find the same skill
			var skillList = data.SkillList;
			for (int i = skillList.Count - 1; i >= 0; i--) {
				if (skillList [i] == skillId) {
					// Value grows linearly from the base at level 1. For example, base 10 with add
					// 2 at level 3 gives 10 + 2 * 2 = 14. An unknown skill logs a warning and
					// returns 0.
					return data.SkillBaseList [i] + data.SkillAddList [i] * (level - 1);
				}
			}
			Log.w ("Skill Not found");
			return 0;
		}
	}
}
