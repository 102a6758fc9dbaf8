/*
 * Saved per-monster record of id, unlock flag and best value, tracked through the data dirty
 * handler.
 */
namespace SydaTia.Game
{
	public class MonsterInfo : Qarth.DataDirtyHandler
	{
		public int id;
		public bool isUnlock;
		public int bestValue;

		public MonsterInfo()
		{
		}
	}
}
