using System;
using System.Diagnostics;

namespace KWICFinder4
{
	/// <summary>
	/// Runs command lines through the Windows command interpreter and waits for them to end.
	/// </summary>
	static class ExecCommand
	{
		/// <summary>
		/// Runs cmd hidden, without a window.
		/// </summary>
		public static void Execute(string cmd)
		{
			ExecuteConsole(cmd, true);
		}

		/// <summary>
		/// Runs cmd in a console window of its own, or without one when createNoWindow is true.
		/// </summary>
		public static void ExecuteConsole(string cmd, bool createNoWindow)
		{
			string comspec = Environment.GetEnvironmentVariable("ComSpec");
			ProcessStartInfo psi = new ProcessStartInfo();
			psi.FileName = string.IsNullOrEmpty(comspec) ? "cmd.exe" : comspec;
			// cmd /c drops the outer quotes, so a command that starts with a quoted path keeps its own.
			psi.Arguments = "/c \"" + cmd + "\"";
			psi.UseShellExecute = false;
			psi.CreateNoWindow = createNoWindow;
			if (createNoWindow)
			{
				psi.WindowStyle = ProcessWindowStyle.Hidden;
			}
			using (Process process = Process.Start(psi))
			{
				process.WaitForExit();
			}
		}
	}
}
