using System.Collections.Generic;
using Qarth;

namespace SydaTia.Game
{
	/// <summary>
	/// Hired crew kept as a list for saving and a map keyed by id for lookup.
	/// </summary>
	public class CrewData : DataDirtyHandler
	{
		public List<CrewInfo> m_Crews;
		Dictionary<int, CrewInfo> crewMap;

		public CrewData()
		{
		}

		public List<CrewInfo> Crews()
		{
			CrewMap ();
			return m_Crews;
		}

		/// <summary>
		/// Saved crew are reattached to this object's dirty recorder as the map is built.
		/// </summary>
		public Dictionary<int, CrewInfo> CrewMap()
		{
			if (crewMap == null) {
				crewMap = new Dictionary<int, CrewInfo> ();
				if (m_Crews == null) {
					m_Crews = new List<CrewInfo> ();
				}
				for (int i = 0; i < m_Crews.Count; i++) {
					m_Crews [i].SetDirtyRecorder (m_Recorder);
					crewMap.Add (m_Crews [i].id, m_Crews [i]);
				}
			}
			return crewMap;
		}

		/// <summary>
		/// A new crew member starts at level 1 and is announced with its CrewInfo.
		/// </summary>
		public void AddCrewById(int id)
		{
			CrewMap ();
			var info = new CrewInfo ();
			info.id = id;
			info.level = 1;
			info.SetDirtyRecorder (m_Recorder);
			info.BindData (TDCrewTable.GetData (id));
			m_Crews.Add (info);
			crewMap.Add (id, info);
			SetDataDirty ();
			EventSystem.S.Send (EventID.OnGetCrew, info);
		}
	}

	public class CrewInfo : DataDirtyHandler
	{
		public int id;
		public int level;

		TDCrew data;

		public CrewInfo()
		{
		}

		public void BindData(TDCrew data)
		{
			this.data = data;
		}

		public TDCrew GetData()
		{
			return data;
		}

		public void Upgrade(int add)
		{
			level += add;
			SetDataDirty ();
		}

		/// <summary>
		/// Value = base + step * (level - 1), as for equipment.
		/// </summary>
		public int GetSkillValue(int skillId)
		{
			var skillList = data.SkillList;
			for (int i = skillList.Count - 1; i >= 0; i--) {
				if (skillList [i] == skillId) {
					return data.SkillBaseList [i] + data.SkillAddList [i] * (level - 1);
				}
			}
			Log.w ("Skill Not found");
			return 0;
		}
	}
}
