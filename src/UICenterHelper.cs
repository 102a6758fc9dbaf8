/*
 * Centers a pair of UI elements side by side around local x 0, measuring each element's preferred
 * width and changing only x. The first element is placed by its center and the second by its left
 * edge, so the layout lines up when the first pivot is centered and the second pivot is on the
 * left.
 */
using Qarth;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{

	/// <summary>
	/// 以组合物体方式存在的UI组件，比如：icon + 文本 的组合方式，居中显示
	/// </summary>
	public class UICenterHelper
	{

		public UICenterHelper ()
		{
		}

		public static void CenterImageWithText (Image img, Text text, float offset)
		{
			var txtMinus = text.preferredWidth;
			var imgMinus = img.preferredWidth;
			var totalPath = txtMinus + imgMinus + offset;
			// Example: a 40-wide image, a 100-wide text and an offset of 10 span 150 in total, so
			// the start is -75. The image center lands at -55 and the text at -25.
			var startPos = -totalPath * 0.5f;

			//设置icon的相对位置
			var imgPos = img.transform.localPosition;
			imgPos.x = startPos + imgMinus * 0.5f;
			img.transform.localPosition = imgPos;
			//设置text的相对位置
			var txtPos = text.transform.localPosition;
			txtPos.x = startPos + imgMinus + offset;
			text.transform.localPosition = txtPos;
		}

		public static void CenterTextWithText (Text textOne, Text textTwo, float offset)
		{
			var minusOne = textOne.preferredWidth;
			var minusTwo = textTwo.preferredWidth;
			var totalPath = minusOne + minusTwo + offset;
			var startPos = -totalPath * 0.5f;

			//设置textOne的相对位置
			var textOnePos = textOne.transform.localPosition;
			// The same arithmetic applies: textOne is placed by its center and textTwo starts
			// offset past textOne's right edge.
			textOnePos.x = startPos + minusOne * 0.5f;
			textOne.transform.localPosition = textOnePos;
			//设置2号text的相对位置
			var textTwoPos = textTwo.transform.localPosition;
			textTwoPos.x = startPos + minusOne + offset;
			textTwo.transform.localPosition = textTwoPos;
		}
	}
}
