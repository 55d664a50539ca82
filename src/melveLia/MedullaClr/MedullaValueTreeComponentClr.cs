namespace melveLia.MedullaClr
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Xml;

	/// <summary>
	/// A tree of named folders and data items (presets), each keyed by a Guid under its parent's
	/// key (Guid.Empty is the root). An item holds a data type and its data, a serialised value set
	/// (a ComObject wrapping bytes). Every change raises TreeChanged and marks the tree Modified;
	/// SaveFile/LoadFile keep it as XML, tagged with FileID so a file of another tree is refused.
	/// </summary>
	[ToolboxItem(true)]
	public class MedullaValueTreeComponentClr : Component, ISupportInitialize
	{
		/// <summary>
		/// A folder or an item of the tree.
		/// </summary>
		public class Node
		{
			internal Node(Guid key, Guid parentKey, string name, bool folder)
			{
				Key = key;
				ParentKey = parentKey;
				Name = name;
				IsFolder = folder;
			}
			public Guid Key { get; private set; }
			public Guid ParentKey { get; internal set; }
			public string Name { get; internal set; }
			public bool IsFolder { get; private set; }
			public Guid DataType { get; internal set; }
			public ComObject Data { get; internal set; }
		}

		private const string RootElement = "ValueTree";
		private readonly List<Node> mNodes = new List<Node>();
		private bool mInitialized = true;

		public event EventHandler TreeChanged;

		public MedullaValueTreeComponentClr()
		{
		}

		public MedullaValueTreeComponentClr(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		/// <summary>
		/// Identifies the kind of tree; a file saved under another FileID is not loaded.
		/// </summary>
		public Guid FileID { get; set; }

		[Browsable(false)]
		public bool Modified { get; set; }

		public void BeginInit()
		{
			mInitialized = false;
		}

		public void EndInit()
		{
			mInitialized = true;
		}

		#region Queries

		public Node Find(Guid key)
		{
			if (key == Guid.Empty)
				return null;
			foreach (Node n in mNodes)
				if (n.Key == key)
					return n;
			return null;
		}

		/// <summary>
		/// The folders and items directly under parentKey, folders first, each group in the order
		/// they were added.
		/// </summary>
		public Node[] GetChildren(Guid parentKey)
		{
			List<Node> folders = new List<Node>();
			List<Node> items = new List<Node>();
			foreach (Node n in mNodes)
				if (n.ParentKey == parentKey)
					(n.IsFolder ? folders : items).Add(n);
			folders.AddRange(items);
			return folders.ToArray();
		}

		/// <summary>
		/// True when itemKey is an item under parentKey that holds data.
		/// </summary>
		public bool HasItemData(Guid parentKey, Guid itemKey)
		{
			Node n = Find(itemKey);
			return n != null && !n.IsFolder && n.ParentKey == parentKey && n.Data != null;
		}

		/// <summary>
		/// The data of the item itemKey under parentKey, or null.
		/// </summary>
		public ComObject GetItemData(Guid parentKey, Guid itemKey)
		{
			return HasItemData(parentKey, itemKey) ? Find(itemKey).Data : null;
		}

		public Guid GetItemDataType(Guid parentKey, Guid itemKey)
		{
			Node n = Find(itemKey);
			return n != null && n.ParentKey == parentKey ? n.DataType : Guid.Empty;
		}

		#endregion

		#region Changes

		public Guid AddFolder(Guid parentKey, string name)
		{
			CheckParent(parentKey);
			Node n = new Node(Guid.NewGuid(), parentKey, name, true);
			mNodes.Add(n);
			OnTreeChanged();
			return n.Key;
		}

		public Guid AddItem(Guid parentKey, string name, Guid dataType, ComObject data)
		{
			CheckParent(parentKey);
			Node n = new Node(Guid.NewGuid(), parentKey, name, false);
			n.DataType = dataType;
			n.Data = data;
			mNodes.Add(n);
			OnTreeChanged();
			return n.Key;
		}

		/// <summary>
		/// Replaces the data of an existing item. Returns false when there is no such item.
		/// </summary>
		public bool SetItemData(Guid parentKey, Guid itemKey, Guid dataType, ComObject data)
		{
			Node n = Find(itemKey);
			if (n == null || n.IsFolder || n.ParentKey != parentKey)
				return false;
			n.DataType = dataType;
			n.Data = data;
			OnTreeChanged();
			return true;
		}

		public bool Rename(Guid key, string name)
		{
			Node n = Find(key);
			if (n == null || string.IsNullOrEmpty(name))
				return false;
			n.Name = name;
			OnTreeChanged();
			return true;
		}

		/// <summary>
		/// Moves a node under another folder (Guid.Empty: the root). A folder cannot move into
		/// itself or one of its own subfolders.
		/// </summary>
		public bool Move(Guid key, Guid newParentKey)
		{
			Node n = Find(key);
			if (n == null)
				return false;
			for (Guid p = newParentKey; p != Guid.Empty; p = Find(p).ParentKey)
			{
				Node pn = Find(p);
				if (pn == null || !pn.IsFolder || p == key)
					return false;
			}
			n.ParentKey = newParentKey;
			OnTreeChanged();
			return true;
		}

		/// <summary>
		/// Removes a node with everything under it.
		/// </summary>
		public bool Remove(Guid key)
		{
			Node n = Find(key);
			if (n == null)
				return false;
			RemoveTree(n);
			OnTreeChanged();
			return true;
		}

		public void Clear()
		{
			mNodes.Clear();
			OnTreeChanged();
		}

		private void RemoveTree(Node n)
		{
			foreach (Node child in GetChildren(n.Key))
				RemoveTree(child);
			mNodes.Remove(n);
		}

		private void CheckParent(Guid parentKey)
		{
			if (parentKey == Guid.Empty)
				return;
			Node p = Find(parentKey);
			if (p == null || !p.IsFolder)
				throw new ArgumentException("The parent is no folder of this tree.", "parentKey");
		}

		protected virtual void OnTreeChanged()
		{
			Modified = true;
			if (mInitialized && TreeChanged != null)
				TreeChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Files

		/// <summary>
		/// Writes the tree as XML. Item data that is not serialised bytes is left out.
		/// </summary>
		public void SaveFile(string fileName)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter w = XmlWriter.Create(fileName, settings))
			{
				w.WriteStartElement(RootElement);
				w.WriteAttributeString("FileID", FileID.ToString("B"));
				WriteChildren(w, Guid.Empty);
				w.WriteEndElement();
			}
			Modified = false;
		}

		private void WriteChildren(XmlWriter w, Guid parentKey)
		{
			foreach (Node n in GetChildren(parentKey))
			{
				byte[] data = n.Data == null ? null : n.Data.GetWrapperObject() as byte[];
				if (!n.IsFolder && data == null)
					continue;
				w.WriteStartElement(n.IsFolder ? "Folder" : "Item");
				w.WriteAttributeString("Key", n.Key.ToString("B"));
				w.WriteAttributeString("Name", n.Name ?? string.Empty);
				if (n.IsFolder)
					WriteChildren(w, n.Key);
				else
				{
					w.WriteAttributeString("DataType", n.DataType.ToString("B"));
					w.WriteString(Convert.ToBase64String(data));
				}
				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Replaces the tree by the one in the file. Returns false, and keeps the tree, when the
		/// file is missing, unreadable or of another FileID.
		/// </summary>
		public bool LoadFile(string fileName)
		{
			if (!File.Exists(fileName))
				return false;
			XmlDocument doc = new XmlDocument();
			try
			{
				doc.Load(fileName);
			}
			catch (XmlException)
			{
				return false;
			}
			XmlElement root = doc.DocumentElement;
			if (root == null || root.Name != RootElement)
				return false;
			Guid fileID;
			if (!Guid.TryParse(root.GetAttribute("FileID"), out fileID) || fileID != FileID)
				return false;
			List<Node> nodes = new List<Node>();
			try
			{
				ReadChildren(root, Guid.Empty, nodes);
			}
			catch (FormatException)
			{
				return false;
			}
			mNodes.Clear();
			mNodes.AddRange(nodes);
			OnTreeChanged();
			Modified = false;
			return true;
		}

		private static void ReadChildren(XmlElement parent, Guid parentKey, List<Node> nodes)
		{
			foreach (XmlNode x in parent.ChildNodes)
			{
				XmlElement e = x as XmlElement;
				if (e == null || (e.Name != "Folder" && e.Name != "Item"))
					continue;
				bool folder = e.Name == "Folder";
				Node n = new Node(new Guid(e.GetAttribute("Key")), parentKey, e.GetAttribute("Name"), folder);
				nodes.Add(n);
				if (folder)
					ReadChildren(e, n.Key, nodes);
				else
				{
					n.DataType = new Guid(e.GetAttribute("DataType"));
					n.Data = new ComObject(Convert.FromBase64String(e.InnerText));
				}
			}
		}

		#endregion
	}
}
