/*
 * Declares an empty MonoBehaviour component with an empty constructor.
 */
using UnityEngine;

namespace SydaTia.Game
{
	public class CustomShaderFinder:MonoBehaviour
	{
		public CustomShaderFinder()
		{
			
		}
	}
}
