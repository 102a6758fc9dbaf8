/*
 * Draws values on a grid of min plus whole steps, taking the number of steps from
 * RandomHelper.Range.
 */
using UnityEngine;
using Qarth;


namespace SydaTia.Game
{
	public class CustomRandomHelper 
	{
		public static int seed = 31;

		static CustomRandomHelper()
		{
			seed = (int)System.DateTime.Now.Ticks;
		}

		public static float Range(float min, float max, float step)
		{
			seed = 214013 * seed + 2531011;

			// The step count is truncated: min 0, max 10, step 3 gives 3 whole steps, so 10 is off
			// the grid.
			var range = (int)((max-min)/step);
			var temp = RandomHelper.Range(0, range + 1);

			return min + step * temp;
		}

		public static int Range(int min, int max, int step = 1)
		{
			seed = 214013 * seed + 2531011;
			
			var range = (max-min)/step;
			var temp = RandomHelper.Range(0, range + 1);

			return min + step * temp;
		}
	}
}
