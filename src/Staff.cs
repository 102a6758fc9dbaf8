/*
 * Crew entity on the boat: construction loads its cat model for the given type. GetFish plays the
 * catch animation, creates a fish at the skeleton's fish bone and marks it caught at once. SetPos
 * places the model in local space with a z rotation in degrees.
 */
using UnityEngine;
using Qarth;

namespace SydaTia.Game
{
	public class Staff : EntityBase
	{
		StaffModel m_Model;
		int m_Type;
		public Staff(ResLoader loader, int type)
		{
			m_Type = type;
			m_Model = AddComponent<StaffModel>(new StaffModel (loader, type));
			LoadRes();
		}

		void LoadRes()
		{
			m_Model.LoadModelObject ();
		}

		public void GetFish()
		{
			m_Model.modelAnim.PlayFishAnim ();
			// The spawn point is read from the bone right after the catch clip starts.
			Fish fish = TMonoSingleton<FishMgr>.S.CreateFish (1, GetFishNodePos (), Vector3.zero);
			fish.OnCatched (true, 0.3f);
		}

		public Vector3 GetFishNodePos()
		{
			return m_Model.modelAnim.GetFishNodePos ();
		}

		public void SetPos(Vector3 pos, float rotatez)
		{
			m_Model.GetTrans ().localPosition = pos;
			m_Model.GetTrans ().localRotation = Quaternion.Euler(0, 0 , rotatez);
		}
	}
}
