/*
 * Health bar bound to a world transform; Show must set the maximum before Refesh divides by it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	using Qarth;

	public class HPSliderHandler : WorldUIBindTransform
	{
        [SerializeField]
        Slider m_Slider;

        int m_Max;

        public void Show(int max)
        {
            m_Slider.value = 1;
            m_Max = max;

        }

        public void Refesh(int now)
        {
            // Float division gives the fill fraction, e.g. now 30 of max 120 gives 0.25.
            m_Slider.value = (float)now / m_Max;
        }
    }
}
