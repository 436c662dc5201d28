using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVVOVEL.Tests
{
	/// <summary>
	/// The server stand-in (stubs/Server), started as a process on a free port for one test class.
	/// </summary>
	public sealed class ServerFixture : IDisposable
	{
		readonly Process process;

		public ServerFixture()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();

			string root = Environment.GetEnvironmentVariable("BUILD_ROOT");
			string bin = root != null ? Path.Combine(root, "bin", "Server") : Path.Combine(RepoDir(), "stubs", "Server", "bin");
			string dll = Path.Combine(bin, "Debug", "net10.0", "Server.dll");
			if (!File.Exists(dll))
				dll = Path.Combine(bin, "Release", "net10.0", "Server.dll");
			process = Start("dotnet", "\"" + dll + "\" --port " + Port, null);
			string line;
			while ((line = process.StandardOutput.ReadLine()) != null && !line.Contains("listening on"))
			{
			}
			if (line == null)
				throw new InvalidOperationException("the server stand-in did not start");
		}

		public int Port { get; }

		public string Address => "localhost:" + Port;

		/// <summary>Stops the server's process (SIGSTOP): it still accepts connections but answers nothing.</summary>
		public void Pause()
		{
			Process.Start("kill", "-STOP " + process.Id).WaitForExit();
		}

		public void Dispose()
		{
			Stop(process);
		}

		static string RepoDir([CallerFilePath] string file = "")
		{
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));
		}

		internal static Process Start(string program, string arguments, string home)
		{
			var info = new ProcessStartInfo(program, arguments)
			{
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				StandardOutputEncoding = Encoding.UTF8,
			};
			if (home != null)
				info.EnvironmentVariables["HOME"] = home;
			var process = Process.Start(info);
			process.ErrorDataReceived += (s, e) => { };
			process.BeginErrorReadLine();
			return process;
		}

		internal static void Stop(Process process)
		{
			try
			{
				if (!process.HasExited)
					process.Kill();
				process.WaitForExit(5000);
			}
			catch (InvalidOperationException)
			{
			}
		}
	}

	/// <summary>
	/// The app on the Android stand-in's device program, as the README starts it, in a process of
	/// its own with its own HOME (Mono reads HOME once per process). Each command returns the screen.
	/// </summary>
	public sealed class Device : IDisposable
	{
		readonly Process process;

		public Device(bool tablet = false, string home = null)
		{
			Home = home ?? Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "evvovel-test-" + Guid.NewGuid().ToString("N"))).FullName;
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			process = ServerFixture.Start("mono", "\"" + Path.Combine(dir, "Device.exe") + "\" \"" + Path.Combine(dir, "EVVOVEL.dll") + "\"" + (tablet ? " --tablet" : ""), Home);
			Read();
		}

		public string Home { get; }

		/// <summary>Runs one device command and returns the screen that follows it.</summary>
		public string Run(string command)
		{
			process.StandardInput.WriteLine(command);
			process.StandardInput.Flush();
			return Read();
		}

		/// <summary>Waits (up to 30 s) until the screen shows the text, and returns that screen.</summary>
		public string Until(string text)
		{
			string screen = Run("until " + text);
			Assert.False(screen.StartsWith("error: timeout"), "the screen never showed " + text + ":\n" + screen);
			return screen;
		}

		/// <summary>Logs on through the Log On tab, as a user would, and waits for the main screen.</summary>
		public string LogOn(ServerFixture server, string user = "admin", string password = "admin")
		{
			Until("submit_button");
			Run("type ipAddress " + server.Address);
			Run("type username " + user);
			Run("type password " + password);
			Run("tap submit_button");
			return Until("activity CustomSystemAlarmActivity");
		}

		string Read()
		{
			var screen = new StringBuilder();
			string line;
			while ((line = process.StandardOutput.ReadLine()) != null && line.Length > 0)
				screen.Append(line).Append('\n');
			return screen.ToString();
		}

		public void Dispose()
		{
			try
			{
				process.StandardInput.WriteLine("quit");
				process.StandardInput.Flush();
				if (!process.WaitForExit(5000))
					ServerFixture.Stop(process);
			}
			catch (IOException)
			{
			}
		}
	}
}
