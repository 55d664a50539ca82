namespace melveLia.MedullaClr
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// The program's runtime services: verbose/debug output, the environment settings (Envarc: named
	/// by Guid, kept in memory for this run; PersistentEnvarc: kept in a settings file under the
	/// user's application-data folder), the well-known value keys and a few window helpers.
	/// Settings can be given on the command line (EnvReadArgs): -envarc:{guid}=value.
	/// </summary>
	public static class Medulla
	{
		#region Well-known ids
		/// <summary>Key of a value set's data object (e.g. the serialised preset of a module).</summary>
		public static readonly Guid ValueKey_Data = new Guid("7FCFFB0C-FCE5-4E8D-B5E2-76F34CE13707");
		/// <summary>Key of the Guid that names what a value set describes.</summary>
		public static readonly Guid ValueKey_DataType = new Guid("2B7E58F5-E1DF-482C-9F8A-C280415EBF1A");
		/// <summary>Key of a value set's display name.</summary>
		public static readonly Guid ValueKey_Name = new Guid("87CDC5AC-B897-46EA-9909-0E0DC095B25F");
		/// <summary>Data type of value-tree items (and drag data) that hold an effect preset.</summary>
		public static readonly Guid ValueTreeDataType_EffectPreset = new Guid("34C869A3-B7E9-4973-924C-BBC510B63AB6");

		// Persistent ids of the main window's workspace panels (their visibility is stored).
		public static readonly Guid WorkspaceID_ImageMediaBin = new Guid("75171A65-1865-4438-B00A-B165721B15A7");
		public static readonly Guid WorkspaceID_PresetTreeView = new Guid("9E658FC7-B5E0-4726-AC78-127E93394163");
		public static readonly Guid WorkspaceID_Histogram = new Guid("A424FD76-13AE-4C19-A841-7BB97EBDA12B");
		public static readonly Guid WorkspaceID_MediaDevice = new Guid("A3440990-5479-4D5B-B1B4-61B7D4FF6DFE");
		#endregion

		#region Verbose and debug output
		private static bool mVerbose;
		private static bool mDebug;
		private static readonly object mOutputLock = new object();

		public static bool Verbose
		{
			get { return mVerbose; }
		}

		/// <summary>Turns on verbose output (-verbose).</summary>
		public static void ActivateVerbose()
		{
			mVerbose = true;
		}

		/// <summary>Turns on debug output (-debug); debug output includes the verbose output.</summary>
		public static void ActivateDebug()
		{
			mDebug = true;
			mVerbose = true;
		}

		public static void VerboseWriteLine(string text)
		{
			if (mVerbose)
				Output(text);
		}

		/// <summary>Logs a user action or UI event.</summary>
		public static void VerboseEvent(string text)
		{
			if (mVerbose)
				Output("Event: " + text);
		}

		/// <summary>Logs a caught exception that the program goes on from.</summary>
		public static void VerboseException(Exception exception)
		{
			if (mVerbose && exception != null)
				Output("Exception: " + exception);
		}

		/// <summary>Logs an exception that only matters for debugging.</summary>
		public static void DebugException(Exception exception)
		{
			if (exception == null)
				return;
			System.Diagnostics.Debug.WriteLine(exception.ToString());
			if (mDebug)
				Output("Debug exception: " + exception);
		}

		private static void Output(string text)
		{
			string line = DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + text;
			lock (mOutputLock)
			{
				Console.Error.WriteLine(line);
				Trace.WriteLine(line);
			}
		}
		#endregion

		#region Environment settings (Envarc)
		private static readonly ValueSetObject mEnvarc = CreateSet();
		private static ValueSetObject mPersistentEnvarc;
		private static bool mPersistentLoaded;
		private static bool mEnvReadable;
		private static string mPersistentEnvarcFileName;
		private static readonly object mEnvLock = new object();

		/// <summary>
		/// Reads the setting key into value; when it is not set, value is defaultValue. Returns 0 when
		/// the setting was found, -1 when the default was used.
		/// </summary>
		public static int EnvarcGetBool(Guid key, out bool value, bool defaultValue)
		{
			return GetBool(mEnvarc, key, out value, defaultValue);
		}

		public static void EnvarcSetBool(Guid key, bool value)
		{
			mEnvarc.SetBool(key, value);
		}

		/// <summary>
		/// Reads settings from the command line: each argument -envarc:{guid}=value (or /envarc:)
		/// sets that setting for this run. The value true/false gives a bool, an integer an int,
		/// a decimal number a double, a Guid a Guid, anything else a string; no value means true.
		/// </summary>
		public static void EnvReadArgs()
		{
			EnvReadArgs(Environment.GetCommandLineArgs());
		}

		public static void EnvReadArgs(string[] args)
		{
			if (args == null)
				return;
			foreach (string arg in args)
			{
				if (arg == null || arg.Length < 8)
					continue;
				string body;
				if (arg.StartsWith("-envarc:", StringComparison.OrdinalIgnoreCase) || arg.StartsWith("/envarc:", StringComparison.OrdinalIgnoreCase))
					body = arg.Substring(8);
				else
					continue;
				int eq = body.IndexOf('=');
				string keyText = eq < 0 ? body : body.Substring(0, eq);
				string valueText = eq < 0 ? null : body.Substring(eq + 1);
				Guid key;
				if (!Guid.TryParse(keyText, out key))
				{
					VerboseWriteLine("EnvReadArgs: bad setting id in " + arg);
					continue;
				}
				mEnvarc.SetObject(key, ParseArgValue(valueText));
				VerboseWriteLine("EnvReadArgs: " + key + " = " + (valueText ?? "true"));
			}
		}

		private static object ParseArgValue(string text)
		{
			if (text == null)
				return true;
			bool b;
			if (bool.TryParse(text, out b))
				return b;
			int i;
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				return i;
			double d;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return d;
			Guid g;
			if (Guid.TryParse(text, out g))
				return g;
			return text;
		}

		/// <summary>
		/// The settings file; by default Envarc.xml in a folder named after the program under the
		/// user's application-data folder. May be set before first use (e.g. by tests).
		/// </summary>
		public static string PersistentEnvarcFileName
		{
			get
			{
				lock (mEnvLock)
				{
					if (mPersistentEnvarcFileName == null)
					{
						string app = Path.GetFileNameWithoutExtension(Application.ExecutablePath);
						string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "melveLia", app);
						mPersistentEnvarcFileName = Path.Combine(folder, "Envarc.xml");
					}
					return mPersistentEnvarcFileName;
				}
			}
			set
			{
				lock (mEnvLock)
				{
					mPersistentEnvarcFileName = value;
					mPersistentLoaded = false;
					mPersistentEnvarc = null;
				}
			}
		}

		/// <summary>True when the stored settings could be read (a missing file reads as empty).</summary>
		public static bool EnvReadable
		{
			get
			{
				EnsurePersistentEnvarc();
				return mEnvReadable;
			}
		}

		/// <summary>True when the settings file's folder exists or can be made, and the file is not read-only.</summary>
		public static bool Envwriteable
		{
			get
			{
				try
				{
					string file = PersistentEnvarcFileName;
					string folder = Path.GetDirectoryName(file);
					if (!Directory.Exists(folder))
						Directory.CreateDirectory(folder);
					return !File.Exists(file) || (File.GetAttributes(file) & FileAttributes.ReadOnly) == 0;
				}
				catch (Exception e)
				{
					DebugException(e);
					return false;
				}
			}
		}

		/// <summary>The stored settings; changes are written by SavePersistentEnvarc.</summary>
		public static ValueSet PersistentEnvarc()
		{
			return new ValueSetObject((IValueSet)EnsurePersistentEnvarc());
		}

		/// <summary>Like EnvarcGetBool, for a stored setting.</summary>
		public static int PersistentEnvarcGetBool(Guid key, out bool value, bool defaultValue)
		{
			return GetBool(EnsurePersistentEnvarc(), key, out value, defaultValue);
		}

		public static void PersistentEnvarcSetBool(Guid key, bool value)
		{
			EnsurePersistentEnvarc().SetBool(key, value);
		}

		/// <summary>Writes the stored settings to the settings file; false when it cannot be written.</summary>
		public static bool SavePersistentEnvarc()
		{
			ValueSetObject values = EnsurePersistentEnvarc();
			if (!Envwriteable)
				return false;
			string file = PersistentEnvarcFileName;
			try
			{
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = new UTF8Encoding(false);
				string temp = file + ".tmp";
				using (XmlWriter w = XmlWriter.Create(temp, settings))
				{
					w.WriteStartElement("Envarc");
					MedullaSerialization.WriteValues(w, values);
					w.WriteEndElement();
				}
				if (File.Exists(file))
					File.Delete(file);
				File.Move(temp, file);
				return true;
			}
			catch (Exception e)
			{
				VerboseException(e);
				return false;
			}
		}

		/// <summary>Loads the stored settings once, on first use.</summary>
		internal static ValueSetObject EnsurePersistentEnvarc()
		{
			lock (mEnvLock)
			{
				if (!mPersistentLoaded)
				{
					mPersistentLoaded = true;
					mPersistentEnvarc = CreateSet();
					mEnvReadable = false;
					string file = PersistentEnvarcFileName;
					try
					{
						if (File.Exists(file))
						{
							XmlDocument doc = new XmlDocument();
							doc.Load(file);
							if (doc.DocumentElement == null || doc.DocumentElement.Name != "Envarc")
								throw new InvalidDataException("Not a settings file: " + file);
							MedullaSerialization.ReadValues(doc.DocumentElement, mPersistentEnvarc);
						}
						mEnvReadable = true;
					}
					catch (Exception e)
					{
						// An unreadable file leaves the settings empty and EnvReadable false.
						mPersistentEnvarc.Clear();
						VerboseException(e);
					}
				}
				return mPersistentEnvarc;
			}
		}

		private static int GetBool(ValueSet set, Guid key, out bool value, bool defaultValue)
		{
			if (set.ContainsBool(key))
			{
				value = set.GetBool(key);
				return 0;
			}
			value = defaultValue;
			return -1;
		}

		private static ValueSetObject CreateSet()
		{
			ValueSetObject vs = new ValueSetObject();
			vs.Create();
			return vs;
		}
		#endregion

		#region Value sets and objects
		/// <summary>The string stored under key in the set; null when the set is null or has none.</summary>
		public static string GetString(IValueSet values, Guid key)
		{
			if (values == null)
				return null;
			using (ValueSetObject vs = new ValueSetObject(values))
			{
				if (!vs.ContainsGuid(key))
					return null;
				return vs.GetString(key);
			}
		}

		/// <summary>Disposes or releases an object the caller owns (IDisposable, ComObject or COM object).</summary>
		public static void DisposeObject(object obj)
		{
			if (obj == null)
				return;
			IDisposable disposable = obj as IDisposable;
			if (disposable != null)
				disposable.Dispose();
			else if (Marshal.IsComObject(obj))
				Marshal.ReleaseComObject(obj);
		}
		#endregion

		#region Windows helpers
		/// <summary>True while running inside a forms designer.</summary>
		public static bool IsInDesigner
		{
			get
			{
				if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
					return true;
				try
				{
					string name = Process.GetCurrentProcess().ProcessName;
					return string.Equals(name, "devenv", StringComparison.OrdinalIgnoreCase);
				}
				catch (Exception)
				{
					return false;
				}
			}
		}

		/// <summary>The system double-click interval, in seconds.</summary>
		public static double GetDoubleClickTime()
		{
			return SystemInformation.DoubleClickTime / 1000.0;
		}

		/// <summary>
		/// The handle of the deepest visible control of this program under the screen point, or
		/// IntPtr.Zero when none is.
		/// </summary>
		public static IntPtr WindowFromPoint(Point screenPoint)
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form form = Application.OpenForms[i];
				if (form == null || form.IsDisposed || !form.Visible || !form.Bounds.Contains(screenPoint))
					continue;
				Control hit = form;
				while (true)
				{
					Control child = hit.GetChildAtPoint(hit.PointToClient(screenPoint), GetChildAtPointSkip.Invisible);
					if (child == null)
						break;
					hit = child;
				}
				return hit.Handle;
			}
			return IntPtr.Zero;
		}

		/// <summary>
		/// Holds back a control's layout and painting while many children change: Suspend and
		/// Resume nest; the last Resume lays the control out again and, when refresh is true,
		/// repaints it with its children.
		/// </summary>
		public static class WindowsControlUpdate
		{
			private static readonly Dictionary<Control, int> mCounts = new Dictionary<Control, int>();

			public static void Suspend(Control control)
			{
				if (control == null)
					return;
				int count;
				mCounts.TryGetValue(control, out count);
				mCounts[control] = count + 1;
				control.SuspendLayout();
			}

			public static void Resume(Control control, bool refresh)
			{
				if (control == null)
					return;
				int count;
				if (!mCounts.TryGetValue(control, out count) || count <= 0)
					return;
				if (count == 1)
					mCounts.Remove(control);
				else
					mCounts[control] = count - 1;
				control.ResumeLayout(count == 1);
				if (count == 1 && refresh && !control.IsDisposed)
					control.Invalidate(true);
			}
		}

		/// <summary>
		/// The drag image shown over a control while something is dragged onto it. The program sets
		/// no drag image of its own, so this only keeps track of the control under the drag.
		/// </summary>
		public static class DragImageList
		{
			private static Control mTarget;

			public static void DragEnter(Control control, int x, int y)
			{
				mTarget = control;
			}

			public static void DragLeave(Control control)
			{
				if (mTarget == control)
					mTarget = null;
			}
		}
		#endregion
	}
}
