using System;
using System.Collections.Generic;
using System.Drawing;

namespace melveLia.pSystemClr.ContainerClr {
	/// <summary>
	/// An entry of a choice list: the text shown for it, the key that stands for it and an optional
	/// image. Properties holds further objects keyed by Guid (for example the property page an
	/// entry of a settings dialog opens).
	/// </summary>
	public class CommonItem {
		private string mText;
		private Guid mKey;
		private Image mImage;
		private readonly Dictionary<Guid, object> mProperties = new Dictionary<Guid, object>();

		public CommonItem(string text)
			: this(text, Guid.NewGuid(), null) {
		}

		public CommonItem(string text, Guid key, Image image) {
			mText = text;
			mKey = key;
			mImage = image;
		}

		public string Text {
			get { return mText; }
			set { mText = value; }
		}

		public Guid Key {
			get { return mKey; }
			set { mKey = value; }
		}

		public Image Image {
			get { return mImage; }
			set { mImage = value; }
		}

		public Dictionary<Guid, object> Properties {
			get { return mProperties; }
		}

		public override string ToString() {
			return mText ?? string.Empty;
		}
	}
}
