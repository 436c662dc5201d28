// The device program of the Android stand-in: mono Device.exe <app assembly> [--tablet].
using System;
using System.Linq;

namespace Android.Host
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: Device.exe <app assembly> [--tablet]");
				return 2;
			}
			// The app's own output goes to stderr; only the screen goes to stdout.
			var screen = Console.Out;
			Console.SetOut(Console.Error);
			var device = Device.Start(args[0], args.Contains("--tablet"));
			screen.WriteLine(device.Screen());
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			{
				screen.WriteLine(device.Run(line));
				screen.Flush();
			}
			device.Stop();
			return 0;
		}
	}
}
