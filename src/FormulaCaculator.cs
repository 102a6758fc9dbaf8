using Qarth;
using UnityEngine;

namespace SydaTia.Game
{
	public class FormulaCaculator
	{
		public FormulaCaculator()
		{
		}

		//均有若干个参数，参数从0开始从左往右算
		//都有x参数，这个x均是等级
		public static BigInteger CalcFormulaVal(int type, int lvl, BigInteger[] args)
		{
			// A null argument array, an unknown type, or too few arguments for the type all give
			// 0.
			if(args == null)
			{
				return 0;
			}

			BigInteger result = new BigInteger("0");

			//公式1（一次函数） = 0参数 +  x参数 * 1参数
			if(type == 1)
			{
				if(args.Length < 2)
				{
					return result;
				}

				// For example lvl 3 with args {10, 5} gives 25.
				result = (BigInteger)lvl * args[1] + args[0];
			}

			//公式2（一次函数叠加） = 0参数 + 累加（x参数（0-x）*2参数+1参数）
			else if(type == 2)
			{
				if(args.Length < 3)
				{
					return result;
				}

				// Sums over i from 0 to lvl-1, so lvl 0 gives just args[0]. For lvl 2 with {1, 2,
				// 3}: 2 + 5 + 1 = 8.
				for(int i = lvl - 1; i >= 0; i --)
				{
					result += (BigInteger)i * args[2] + args[1];
				}

				result += args[0];
			}

			//公式3 = ((x参数 + 1) ^ 1参数 + 2参数) * 0参数
			else if(type == 3)
			{
				if(args.Length < 3)
				{
					return result;
				}

				// The exponent and the power pass through float, so large results lose precision
				// before they become a BigInteger; the power is written out in whole digits.
				result = (new BigInteger(Mathf.Pow(lvl+1,float.Parse(args[1].ToString())).ToString("F0")) + args[2]) * args[0];
			}

			//公式4（三次函数叠加） = 0参数 + 累加（k从0到x）（4k^3+6k^2+4k+1）* 1参数
			else if(type == 4)
			{
				if(args.Length < 2)
				{
					return result;
				}

				// Sums over k from 0 through lvl. Each term is (k+1)^4 - k^4, so the total is
				// (lvl+1)^4 * args[1] + args[0].
				for(int i = lvl; i >= 0; i --)
				{
					var k = (BigInteger)4 * i * i * i + (BigInteger)6 * i * i + 4 * i + 1;
					result += args[1] * k;
				}

				result += args[0];
			}

			return result;
		}
	}
}
