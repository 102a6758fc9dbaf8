/*
 * Registry that gives each entity a sequential id starting at 0 and ticks the entities in list
 * order. Ids are never reused.
 */
using Qarth;
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class EntityMgr : TSingleton<EntityMgr>
	{
		private List<EntityBase> _entities = new List<EntityBase>();
		private int _nCounter;


		public EntityMgr() { }

		public void RegisterEntity(EntityBase entity)
		{
			entity.EntityID = _nCounter++;
			_entities.Add(entity);
		}

		public void UnRegisterEntity(EntityBase entity)
		{
			// The entity leaves the list before it is disposed.
			_entities.Remove(entity);
			entity.Dispose();
		}

		public void Tick(float fDeltaTime)
		{
			for (int i = 0; i < _entities.Count; ++i)
			{
				_entities[i].Tick(fDeltaTime);
			}
		}
	}
}
