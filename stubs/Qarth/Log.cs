// Replacement for the Qarth framework (Log): messages go to stderr.
using System;

namespace Qarth
{
	public static class Log
	{
		public static void i(object msg)
		{
			Console.Error.WriteLine("[I] " + msg);
		}

		public static void w(object msg)
		{
			Console.Error.WriteLine("[W] " + msg);
		}

		public static void e(object msg)
		{
			Console.Error.WriteLine("[E] " + msg);
		}
	}
}
