namespace melveLia.MedullaClr
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using System.Xml;
	using melveLia.MedullaClr.MediaClr;

	/// <summary>
	/// Writes and reads the program's stored data (projects, presets): a list of records, each with
	/// an element set, a meta set and named child lists (enums) of records.
	/// Writing: CreateBinaryWriter (or CreateEnum under a parent's current record) starts a record;
	/// ObtainElements/ObtainMetas fill it; CommitContinue closes it and starts the next one;
	/// CommitFinished closes the last one (a record nobody touched is left out) and may be repeated.
	/// Reading: LoadBinaryFile/BinaryLoadFromObject (or OpenIfExist under a parent's current record)
	/// select the first record; GetCount and Select(i) walk the list.
	/// The stored form is XML text: a file (SaveFile/LoadBinaryFile) or a byte array wrapped in a
	/// ComObject (SaveToObject/BinaryLoadFromObject).
	/// </summary>
	public class MedullaSerialization : IDisposable
	{
		private sealed class Record
		{
			public readonly ValueSetStore Elements = new ValueSetStore();
			public readonly ValueSetStore Metas = new ValueSetStore();
			public readonly Dictionary<Guid, List<Record>> Enums = new Dictionary<Guid, List<Record>>();
			public readonly List<Guid> EnumOrder = new List<Guid>();
			public bool Touched;

			public void SetEnum(Guid id, List<Record> list)
			{
				if (!Enums.ContainsKey(id))
					EnumOrder.Add(id);
				Enums[id] = list;
				Touched = true;
			}
		}

		private const string RootName = "MedullaSerialization";
		private const string FormatVersion = "1";

		private List<Record> mRecords;
		private Record mCurrent;
		private bool mWriting;

		public MedullaSerialization()
		{
		}

		#region Create / load / save
		public static MedullaSerialization CreateBinaryWriter()
		{
			MedullaSerialization s = new MedullaSerialization();
			s.BeginWrite(new List<Record>());
			return s;
		}

		public static MedullaSerialization LoadBinaryFile(string fileName)
		{
			MedullaSerialization s = new MedullaSerialization();
			using (Stream stream = File.OpenRead(fileName))
				s.BeginRead(ReadDocument(stream));
			return s;
		}

		public static MedullaSerialization BinaryLoadFromObject(ComObject obj)
		{
			byte[] data = obj == null ? null : obj.GetWrapperObject() as byte[];
			if (data == null)
				throw new ArgumentException("The object holds no serialised data.", "obj");
			MedullaSerialization s = new MedullaSerialization();
			using (Stream stream = new MemoryStream(data, false))
				s.BeginRead(ReadDocument(stream));
			return s;
		}

		/// <summary>Writes the committed records to a file.</summary>
		public void SaveFile(string fileName)
		{
			using (Stream stream = File.Create(fileName))
				WriteDocument(stream, mRecords);
		}

		/// <summary>The committed records as a byte array wrapped in a ComObject.</summary>
		public ComObject SaveToObject()
		{
			using (MemoryStream stream = new MemoryStream())
			{
				WriteDocument(stream, mRecords);
				return new ComObject(stream.ToArray());
			}
		}
		#endregion

		#region Enums
		/// <summary>Starts writing a new child list named id under the parent's current record.</summary>
		public void CreateEnum(MedullaSerialization parent, Guid id)
		{
			Record owner = parent.CurrentForWrite();
			List<Record> list = new List<Record>();
			owner.SetEnum(id, list);
			BeginWrite(list);
		}

		/// <summary>Opens the child list named id of the parent's current record; false when it has none.</summary>
		public bool OpenIfExist(MedullaSerialization parent, Guid id)
		{
			Record owner = parent.mCurrent;
			List<Record> list;
			if (owner == null || !owner.Enums.TryGetValue(id, out list))
				return false;
			BeginRead(list);
			return true;
		}

		/// <summary>Closes the current record and starts the next one.</summary>
		public void CommitContinue()
		{
			Record done = CurrentForWrite();
			mRecords.Add(done);
			mCurrent = new Record();
		}

		/// <summary>Closes the list; the current record is kept when anything was written to it.</summary>
		public void CommitFinished()
		{
			if (mWriting && mCurrent != null && mCurrent.Touched)
				mRecords.Add(mCurrent);
			if (mWriting)
				mCurrent = null;
			mWriting = false;
		}

		public int GetCount()
		{
			return mRecords == null ? 0 : mRecords.Count;
		}

		public void Select(int index)
		{
			if (mRecords == null || index < 0 || index >= mRecords.Count)
				throw new ArgumentOutOfRangeException("index");
			mCurrent = mRecords[index];
		}
		#endregion

		#region Values
		/// <summary>The element set of the current record (empty and detached when there is none to read).</summary>
		public ValueSetObject ObtainElements()
		{
			Record r = mWriting ? CurrentForWrite() : mCurrent;
			if (r == null)
				return NewEmptySet();
			r.Touched = true;
			return new ValueSetObject(r.Elements);
		}

		/// <summary>The meta set of the current record (empty and detached when there is none to read).</summary>
		public ValueSetObject ObtainMetas()
		{
			Record r = mWriting ? CurrentForWrite() : mCurrent;
			if (r == null)
				return NewEmptySet();
			r.Touched = true;
			return new ValueSetObject(r.Metas);
		}
		#endregion

		public void Dispose()
		{
			mCurrent = null;
			mRecords = null;
			mWriting = false;
		}

		private void BeginWrite(List<Record> list)
		{
			mRecords = list;
			mCurrent = new Record();
			mWriting = true;
		}

		private void BeginRead(List<Record> list)
		{
			mRecords = list;
			mCurrent = list.Count > 0 ? list[0] : null;
			mWriting = false;
		}

		private Record CurrentForWrite()
		{
			if (!mWriting)
				throw new InvalidOperationException("The serialization is not open for writing.");
			if (mCurrent == null)
				mCurrent = new Record();
			return mCurrent;
		}

		private static ValueSetObject NewEmptySet()
		{
			ValueSetObject vs = new ValueSetObject();
			vs.Create();
			return vs;
		}

		#region XML form
		private static void WriteDocument(Stream stream, List<Record> records)
		{
			if (records == null)
				throw new InvalidOperationException("Nothing was written.");
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.Encoding = new UTF8Encoding(false);
			using (XmlWriter w = XmlWriter.Create(stream, settings))
			{
				w.WriteStartElement(RootName);
				w.WriteAttributeString("version", FormatVersion);
				WriteRecords(w, records);
				w.WriteEndElement();
			}
		}

		private static List<Record> ReadDocument(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(stream);
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != RootName)
				throw new InvalidDataException("Not a serialised document.");
			return ReadRecords(root);
		}

		private static void WriteRecords(XmlWriter w, List<Record> records)
		{
			foreach (Record r in records)
			{
				w.WriteStartElement("Record");
				w.WriteStartElement("Elements");
				WriteValues(w, r.Elements);
				w.WriteEndElement();
				w.WriteStartElement("Metas");
				WriteValues(w, r.Metas);
				w.WriteEndElement();
				foreach (Guid id in r.EnumOrder)
				{
					w.WriteStartElement("Enum");
					w.WriteAttributeString("key", id.ToString("B"));
					WriteRecords(w, r.Enums[id]);
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
		}

		private static List<Record> ReadRecords(XmlElement parent)
		{
			List<Record> records = new List<Record>();
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null || e.Name != "Record")
					continue;
				Record r = new Record();
				r.Touched = true;
				foreach (XmlNode part in e.ChildNodes)
				{
					XmlElement p = part as XmlElement;
					if (p == null)
						continue;
					if (p.Name == "Elements")
						ReadValues(p, r.Elements);
					else if (p.Name == "Metas")
						ReadValues(p, r.Metas);
					else if (p.Name == "Enum")
						r.SetEnum(new Guid(p.GetAttribute("key")), ReadRecords(p));
				}
				records.Add(r);
			}
			return records;
		}

		/// <summary>
		/// Writes the entries of a value set as Value elements. Entries of a kind that has no stored
		/// form (plain managed objects) are left out.
		/// </summary>
		internal static void WriteValues(XmlWriter w, IValueSet values)
		{
			foreach (Guid key in values.GetKeys())
			{
				ValueItem item = values.GetItem(key);
				if (item == null)
					continue;
				string kind;
				string text = null;
				IValueSet nested = null;
				object value = item.Value;
				ComObject com = value as ComObject;
				if (com != null)
					value = com.GetWrapperObject();
				if (!Encode(item.Type, value, out kind, out text, out nested))
				{
					Medulla.VerboseWriteLine("MedullaSerialization: value " + key + " of " + (value == null ? "null" : value.GetType().Name) + " has no stored form");
					continue;
				}
				w.WriteStartElement("Value");
				w.WriteAttributeString("key", key.ToString("B"));
				w.WriteAttributeString("type", kind);
				if (com != null)
					w.WriteAttributeString("object", "true");
				if (nested != null)
					WriteValues(w, nested);
				else
					w.WriteString(text);
				w.WriteEndElement();
			}
		}

		internal static void ReadValues(XmlElement parent, IValueSet values)
		{
			foreach (XmlNode node in parent.ChildNodes)
			{
				XmlElement e = node as XmlElement;
				if (e == null || e.Name != "Value")
					continue;
				Guid key = new Guid(e.GetAttribute("key"));
				string kind = e.GetAttribute("type");
				Guid type;
				object value;
				if (kind == "valueset")
				{
					ValueSetStore nested = new ValueSetStore();
					ReadValues(e, nested);
					type = ValueItem.Type_ValueSet;
					value = nested;
				}
				else if (!Decode(kind, e.InnerText, out type, out value))
				{
					Medulla.VerboseWriteLine("MedullaSerialization: unknown value type " + kind);
					continue;
				}
				if (e.GetAttribute("object") == "true")
				{
					type = ValueItem.Type_Object;
					value = new ComObject(value);
				}
				values.SetItem(new ValueItem(key, type, value));
			}
		}

		private static bool Encode(Guid type, object value, out string kind, out string text, out IValueSet nested)
		{
			CultureInfo ic = CultureInfo.InvariantCulture;
			text = null;
			nested = null;
			kind = null;
			if (value is bool) { kind = "bool"; text = (bool)value ? "true" : "false"; }
			else if (value is int) { kind = "sint32"; text = ((int)value).ToString(ic); }
			else if (value is long) { kind = "sint64"; text = ((long)value).ToString(ic); }
			else if (value is float) { kind = "float32"; text = ((float)value).ToString("R", ic); }
			else if (value is double) { kind = "float64"; text = ((double)value).ToString("R", ic); }
			else if (value is string) { kind = "string"; text = (string)value; }
			else if (value is Guid) { kind = "guid"; text = ((Guid)value).ToString("B"); }
			else if (value is TimeCode) { kind = "timecode"; text = EncodeTimeCode((TimeCode)value); }
			else if (value is TimeBounds)
			{
				TimeBounds tb = (TimeBounds)value;
				kind = "timebounds";
				text = EncodeTimeCode(tb.Start) + ";" + EncodeTimeCode(tb.End);
			}
			else if (value is byte[]) { kind = "blob"; text = Convert.ToBase64String((byte[])value); }
			else
			{
				nested = ValueSet.AsValueSet(value);
				if (nested == null)
					return false;
				kind = "valueset";
			}
			return true;
		}

		private static bool Decode(string kind, string text, out Guid type, out object value)
		{
			CultureInfo ic = CultureInfo.InvariantCulture;
			switch (kind)
			{
				case "bool": type = ValueItem.Type_Bool; value = text == "true"; return true;
				case "sint32": type = ValueItem.Type_SINT32; value = int.Parse(text, ic); return true;
				case "sint64": type = ValueItem.Type_SINT64; value = long.Parse(text, ic); return true;
				case "float32": type = ValueItem.Type_FLOAT32; value = float.Parse(text, ic); return true;
				case "float64": type = ValueItem.Type_FLOAT64; value = double.Parse(text, ic); return true;
				case "string": type = ValueItem.Type_String; value = text; return true;
				case "guid": type = ValueItem.Type_Guid; value = new Guid(text); return true;
				case "timecode": type = ValueItem.Type_TimeCode; value = DecodeTimeCode(text); return true;
				case "timebounds":
					{
						string[] parts = text.Split(';');
						type = ValueItem.Type_TimeBounds;
						value = new TimeBounds(DecodeTimeCode(parts[0]), DecodeTimeCode(parts[1]));
						return true;
					}
				case "blob": type = ValueItem.Type_Blob; value = Convert.FromBase64String(text); return true;
			}
			type = Guid.Empty;
			value = null;
			return false;
		}

		// A time code as value/step/scale, e.g. 2702700/1001/30000.
		private static string EncodeTimeCode(TimeCode tc)
		{
			CultureInfo ic = CultureInfo.InvariantCulture;
			return tc.Value.ToString(ic) + "/" + tc.Step.ToString(ic) + "/" + tc.Scale.ToString(ic);
		}

		private static TimeCode DecodeTimeCode(string text)
		{
			CultureInfo ic = CultureInfo.InvariantCulture;
			string[] parts = text.Split('/');
			if (parts.Length != 3)
				throw new FormatException("Bad time code: " + text);
			return new TimeCode(long.Parse(parts[0], ic), long.Parse(parts[1], ic), long.Parse(parts[2], ic));
		}
		#endregion
	}
}
