// Stand-in for the native media engine's codec layer (its file readers and writers), which is not
// rebuilt here. This file runs Debian's ffprobe/ffmpeg: stream information comes from ffprobe,
// decoded frames come as raw BGRA through a pipe from ffmpeg, and encoded frames go as raw BGRA
// through a pipe into ffmpeg.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace melveLia.Medulla.Media
{
	/// <summary>Finds and starts the ffmpeg/ffprobe programs.</summary>
	internal static class FFmpegTool
	{
		static string FindOnPath(string name)
		{
			string path = Environment.GetEnvironmentVariable("PATH") ?? "";
			foreach (string dir in path.Split(Path.PathSeparator)) {
				if (dir.Length == 0)
					continue;
				foreach (string candidate in new[] { Path.Combine(dir, name), Path.Combine(dir, name + ".exe") }) {
					if (File.Exists(candidate))
						return candidate;
				}
			}
			return null;
		}

		static string mFFmpeg, mFFprobe;
		static bool mSearched;

		static void Search()
		{
			if (mSearched)
				return;
			mFFmpeg = FindOnPath("ffmpeg");
			mFFprobe = FindOnPath("ffprobe");
			mSearched = true;
		}

		public static string FFmpegPath { get { Search(); return mFFmpeg; } }
		public static string FFprobePath { get { Search(); return mFFprobe; } }

		/// <summary>Both programs are there: files other than plain images can be read and written.</summary>
		public static bool Available { get { return FFmpegPath != null && FFprobePath != null; } }

		public static string Quote(string arg)
		{
			return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}

		public static string Num(double v)
		{
			return v.ToString("0.######", CultureInfo.InvariantCulture);
		}

		public static Process Start(string exe, string args, bool stdin, bool stdout)
		{
			if (exe == null)
				throw new FileNotFoundException("ffmpeg/ffprobe not found on PATH");
			var psi = new ProcessStartInfo(exe, args) {
				UseShellExecute = false,
				CreateNoWindow = true,
				RedirectStandardInput = stdin,
				RedirectStandardOutput = stdout,
				RedirectStandardError = true,
			};
			var p = new Process { StartInfo = psi };
			var err = new StringBuilder();
			p.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (err) { if (err.Length < 8192) err.AppendLine(e.Data); } };
			p.Start();
			p.BeginErrorReadLine();
			mErrorsTable.Add(p, err);
			return p;
		}

		static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Process, StringBuilder> mErrorsTable =
			new System.Runtime.CompilerServices.ConditionalWeakTable<Process, StringBuilder>();

		/// <summary>Runs the program to its end and returns what it printed; throws when it fails.</summary>
		public static string Run(string exe, string args)
		{
			using (Process p = Start(exe, args, false, true)) {
				string output = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0)
					throw new IOException(Path.GetFileName(exe) + " failed (" + p.ExitCode + "): " + ErrorText(p));
				return output;
			}
		}

		public static string ErrorText(Process p)
		{
			StringBuilder sb;
			if (!mErrorsTable.TryGetValue(p, out sb))
				return "";
			lock (sb)
				return sb.ToString().Trim();
		}
	}
}
