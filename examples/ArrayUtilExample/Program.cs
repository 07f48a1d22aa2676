// Example of ArrayUtil: ArrayUtilExample.exe LINE DELIMITER prints, one item a line in brackets, the
// items of the split line, then those items trimmed, without the empty ones and sorted.
using EzeScan.PluginUtils.Common;
using System;

namespace ArrayUtilExample
{
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: ArrayUtilExample.exe LINE DELIMITER");
				return 2;
			}

			string[] items = ArrayUtil.SplitExtended(args[0], args[1]);
			Console.WriteLine("Split:");
			Array.ForEach(items, item => Console.WriteLine("[{0}]", item));

			string[] cleaned = ArrayUtil.RemoveEmptyValues(ArrayUtil.Trim(items));
			ArrayUtil.Sort(ref cleaned);
			Console.WriteLine("Trimmed, without empty items, sorted:");
			Array.ForEach(cleaned, item => Console.WriteLine("[{0}]", item));
			return 0;
		}
	}
}
