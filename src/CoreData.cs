using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// Boat level and the level of each core upgrade, saved with GameData.
	/// </summary>
	public class CoreData : DataDirtyHandler
	{
		public int coreLvl;
		public List<CoreEffectData> lstCoreEffs;

		public CoreData()
		{
		}

		public void CheckCoreEffs()
		{
			if (lstCoreEffs == null) {
				lstCoreEffs = new List<CoreEffectData> ();
			}
		}

		/// <summary>
		/// Null while the upgrade has never been bought.
		/// </summary>
		public CoreEffectData GetCoreEffData(int id)
		{
			CheckCoreEffs ();
			return lstCoreEffs.Find (p => p.id == id);
		}

		public void AddCoreEffLvl(int id)
		{
			var data = GetCoreEffData (id);
			if (data == null) {
				data = new CoreEffectData ();
				data.id = id;
				lstCoreEffs.Add (data);
			}
			data.effLvl++;
			SetDataDirty ();
		}

		/// <summary>
		/// The level rises before the boat levels up, since BoatAnim reads it.
		/// </summary>
		public void AddCoreLvl()
		{
			coreLvl++;
			SetDataDirty ();
			EventSystem.S.Send (EventID.OnCoreLvlAdd, 1);
			TMonoSingleton<BoatMgr>.S.LevelUp ();
		}

		public void ClearCore()
		{
			coreLvl = 0;
			lstCoreEffs = new List<CoreEffectData> ();
			SetDataDirty ();
		}
	}

	public class CoreEffectData
	{
		public int id;
		public int effLvl;
	}
}
