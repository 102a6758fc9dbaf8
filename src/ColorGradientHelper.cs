/*
 * Blends evenly spaced colour stops. Percent selects the span between two neighbouring stops and
 * mixes them linearly in every channel, and a percent of 1 or more gives the last stop.
 */
using UnityEngine;

namespace SydaTia.Game
{
	public class ColorGradientHelper
	{
		public static Color CalculateColor(Color[] colors, float percent)
		{
			if (percent >= 1f)
			{
				return colors[colors.Length - 1];
			}

			var everyRateRange = 1f / (colors.Length - 1);
			// With 3 stops each span is 0.5; percent 0.75 gives index 1 and a local fraction of
			// 0.5, an even mix of stops 1 and 2.
			var curIndex = (int)(percent / everyRateRange);
			if (curIndex >= colors.Length - 1)
			{
				return colors[colors.Length - 1];
			}

			var curRateStart = everyRateRange * curIndex;
			var curPercent = (percent - curRateStart) / everyRateRange;

			var curColor = colors[curIndex];
			var nextColor = colors[curIndex + 1];

			var destPercent = 1 - curPercent;

			var nextR = curColor.r * destPercent + nextColor.r * curPercent;
			var nextG = curColor.g * destPercent + nextColor.g * curPercent;
			var nextB = curColor.b * destPercent + nextColor.b * curPercent;
			var nextA = curColor.a * destPercent + nextColor.a * curPercent;

			return new Color(nextR, nextG, nextB, nextA);
		}
	}
}
