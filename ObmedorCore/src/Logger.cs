using System;
using System.Runtime.CompilerServices;

namespace Obmedor.Core
{
	/// <summary>
	/// Writes the log to standard error, so that it never mixes with a program's output.
	/// </summary>
	public static class Logger
	{
		public static void Error(string message)
		{
			Write("ERROR", message);
		}

		public static void Warning(string message)
		{
			Write("WARN", message);
		}

		public static void Verbose(string message)
		{
			Write("VERBOSE", message);
		}

		public static void Entry([CallerMemberName] string member = "")
		{
			Write("ENTRY", member);
		}

		public static void Exit([CallerMemberName] string member = "")
		{
			Write("EXIT", member);
		}

		private static void Write(string level, string message)
		{
			Console.Error.WriteLine("{0:HH:mm:ss.fff} {1} {2}", DateTime.Now, level, message);
		}
	}
}
