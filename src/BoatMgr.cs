/*
 * Singleton owning the single Boat and its timed creators. Init must run before any other call,
 * because it builds the creator list (one AutoFishCreater built with 5) and the boat at the saved
 * core level. Tick advances creators only while no move is running. MoveBoat tweens this manager's
 * transform vertically and clears the moving flag and runs the callback when the tween completes.
 */
using UnityEngine;
using System.Collections.Generic;
using Qarth;
using DG.Tweening;
using System;
using Spine;
using Spine.Unity;

namespace SydaTia.Game{
	public class BoatMgr : TMonoSingleton<BoatMgr> {
		List<TimeCreater> m_creaters;
		Boat m_boat;
		bool m_Moving;
		public Boat GetBoat()
		{
			return m_boat;
		}

		public Vector3 GetTank()
		{
			Bone bone = m_boat.modelCtrl.modelAnim.GetTankBone ();
			// Refreshes the bone before reading its world position so it matches the current pose,
			// then converts it through the boat's transform.
			bone.Update ();
			Vector3 pos = bone.GetWorldPosition (m_boat.modelCtrl.GetTrans ());
			return pos;
		}

		public void Init(ResLoader loader)
		{
			m_creaters = new List<TimeCreater> ();
			m_creaters.Add (new AutoFishCreater(5));
			m_Moving = false;
			m_boat = new Boat (loader, DataClassHandler<GameData>.data.coreData.coreLvl);
		}

		public void LevelUp()
		{
			m_boat.LevelUp ();
			m_creaters.ForEach (p => {
				p.Reset ();
			});
		}

		public void NewGame()
		{
			m_creaters.ForEach (p => {
				p.Reset ();
			});
			// Resets creators before refreshing the boat, the reverse of LevelUp's order.
			m_boat.LevelUp ();
		}

		public void ShowLevelUpEffect()
		{

		}

		public void ShowGetFishAnim()
		{
			m_boat.modelCtrl.modelAnim.PlayTankAnim ();
		}

		public void Tick(float dt)
		{
			if (!m_Moving) {
				m_creaters.ForEach (p => {
					p.Tick (dt);
				});
			}
		}

		public void MoveBoat(bool isOut, float duration = 3, Action callback = null)
		{
			m_Moving = true;
			// Kills any running tween so an earlier move cannot fight the new one.
			transform.DOKill ();
			float startPoint = transform.position.y;
			float endPoint = 10;
			Ease ease = Ease.InSine;
			// Moving out rises from the current height to y 10 with ease-in; moving in always
			// starts at y -10 and rises to y 0 with ease-out.
			if (!isOut) {
				startPoint = -10;
				endPoint = 0;
				ease = Ease.OutSine;
			}
			// Snaps local x to 0 and y to the start height before the tween begins.
			transform.localPosition =  new Vector3(0, startPoint, transform.localPosition.z);
			transform.DOMoveY (endPoint, duration).SetEase (ease).OnComplete (delegate() {
				m_Moving = false;
				if (callback != null) {
					callback ();
				}
			});
		}

	}

}
