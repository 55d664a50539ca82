/*
 * Stores GUID-keyed strings in a dictionary and serves them through the ITextLocalizerClr
 * interface; two private enums name application property IDs and overlay states.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;
using melveLia;
using melveLia.MedullaClr;
using melveLia.UI.Controls;

namespace ProdrenalinApplication
{
	public partial class FormProdrenalin : KryptonForm
	{
		// Helper class to provide text from a dictionary to our effects.
		private class TextLocalizer : melveLia.MedullaClr.ITextLocalizerClr
		{
			public Dictionary<Guid, String> Text = new Dictionary<Guid, String>();

			public bool Contains(Guid id)
			{
				return Text.ContainsKey(id);
			}
			public String GetText(Guid id)
			{
				// Throws KeyNotFoundException for an unknown id, so callers check Contains first.
				return Text[id];
			}
			public Guid[] IDs
			{
				get
				{
					// Builds a new array from the keys on every read.
					Guid[] ids = new Guid[Text.Keys.Count];
					Text.Keys.CopyTo(ids, 0);
					return ids;
				}
			}

			internal void Add(string id, string text)
			{
				// A malformed id string throws FormatException, and a repeated id throws
				// ArgumentException.
				Text.Add(new Guid(id), text);
			}
		}

		private enum AppPropID
		{
			Default = 0,
			Device = 1,
		}

		private enum OverlayControlType
		{
			None = 0,
			NoMedia = 1,
			AnalyzeRequiredFirst = 2,
			NeedReAnalyze = 3,
		}
	}
}
