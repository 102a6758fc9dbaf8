/*
 * Boat entity that, when constructed, loads its model at the given level and then creates one
 * type-1 Staff sharing the same ResLoader. LevelUp swaps the boat animation, and if the carrier
 * table has a row for the next core level it moves the staff to that row's position and rotation.
 */
using System.Collections.Generic;
using UnityEngine;
using Qarth;
using DG.Tweening;

namespace SydaTia.Game
{
	public class Boat : EntityBase
	{
		bool m_Loaded;
		int m_Level;
		BoatModel m_Model;
		Staff m_Staff;
		ResLoader m_Loader;

		public Boat(ResLoader loader, int level)
		{
			m_Loader = loader;
			m_Loaded = false;
			m_Level = level;

			m_Model = AddComponent<BoatModel>(new BoatModel (loader));

			LoadRes ();
			LoadStaff ();
		}

		public bool isLoaded
		{
			get { return m_Loaded; }
		}

		public BoatModel modelCtrl
		{
			get { return m_Model; }
		}

		void LoadRes()
		{
			m_Model.LoadModelObject (m_Level);
			m_Loaded = true;
		}

		void LoadStaff()
		{
			m_Staff = new Staff (m_Loader, 1);
		}

		public Staff GetStaff()
		{
			return m_Staff;
		}

		public void LevelUp()
		{
			m_Model.modelAnim.LevelUp ();
			// Reads row coreLvl + 1, the same 1-based row BoatAnim loads for level coreLvl.
			TDCarrier tdCarrier = TDCarrierTable.GetData (DataClassHandler<GameData>.data.coreData.coreLvl + 1);
			if (tdCarrier != null) {
				// carrierPos holds four comma-separated numbers: x, y, z, then the z rotation
				// given to SetPos. For example "1,2,0,15" puts the staff at (1,2,0), turned 15
				// degrees.
				List<float> pos = Helper.String2ListFloat (tdCarrier.carrierPos, ",");
				Vector3 v3pos = new Vector3 (pos [0], pos [1], pos [2]);
				m_Staff.SetPos (v3pos, pos [3]);
			}
		}
	}
}
