// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// A small button that a header, header group, ribbon or navigator shows at its edge. It holds its
// text, image and glyph type; the owner shows it through a ButtonSpecButton, whose click raises Click.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public abstract class ButtonSpec : Component
	{
		private string text = string.Empty;
		private Image image;
		private PaletteButtonSpecStyle type = PaletteButtonSpecStyle.Generic;
		private PaletteButtonStyle style = PaletteButtonStyle.Inherit;
		private PaletteRelativeEdgeAlign edge = PaletteRelativeEdgeAlign.Far;
		private bool visible = true;
		private bool enabled = true;
		private Control view;

		/// <summary>Raised when the user clicks the button.</summary>
		public event EventHandler Click;

		/// <summary>Raised when a value the owner shows has changed.</summary>
		public event EventHandler SpecChanged;

		public string Text { get { return text; } set { text = value ?? string.Empty; OnSpecChanged(); } }
		public Image Image { get { return image; } set { image = value; OnSpecChanged(); } }
		public PaletteButtonSpecStyle Type { get { return type; } set { type = value; OnSpecChanged(); } }
		public PaletteButtonStyle Style { get { return style; } set { style = value; OnSpecChanged(); } }
		public PaletteRelativeEdgeAlign Edge { get { return edge; } set { edge = value; OnSpecChanged(); } }
		public bool Visible { get { return visible; } set { visible = value; OnSpecChanged(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; OnSpecChanged(); } }
		public string UniqueName { get; set; }

		/// <summary>The text the owner shows: the Text, else a glyph for the Type.</summary>
		public string DisplayText
		{
			get
			{
				if (text.Length > 0) return text;
				switch (type)
				{
					case PaletteButtonSpecStyle.ArrowUp: return "\u25B2";
					case PaletteButtonSpecStyle.ArrowDown: return "\u25BC";
					case PaletteButtonSpecStyle.FormClose: return "\u2715";
				}
				return image == null ? "..." : string.Empty;
			}
		}

		/// <summary>Where the button stands, in the coordinates of the control that shows it.</summary>
		public ViewBase GetView()
		{
			return new ViewBase(view != null && view.Visible ? view.Bounds : Rectangle.Empty);
		}

		/// <summary>Raises Click, as a user's click does.</summary>
		public void PerformClick()
		{
			if (enabled) OnClick(EventArgs.Empty);
		}

		/// <summary>Set by the control that shows this button.</summary>
		internal Control View
		{
			get { return view; }
			set { view = value; }
		}

		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null) Click(this, e);
		}

		protected void OnSpecChanged()
		{
			if (SpecChanged != null) SpecChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>A button spec for headers and other owners.</summary>
	public class ButtonSpecAny : ButtonSpec
	{
	}

	/// <summary>A button spec on a header group's header.</summary>
	public class ButtonSpecHeaderGroup : ButtonSpec
	{
	}

	/// <summary>The place a button spec takes on screen.</summary>
	public class ViewBase
	{
		public ViewBase(Rectangle clientRectangle)
		{
			ClientRectangle = clientRectangle;
		}

		public Rectangle ClientRectangle { get; private set; }
	}

	/// <summary>A list of button specs that tells its owner when it changes.</summary>
	public class ButtonSpecCollection<T> : System.Collections.ObjectModel.Collection<T> where T : ButtonSpec
	{
		public event EventHandler Changed;

		public void AddRange(T[] specs)
		{
			foreach (T spec in specs)
				Items.Add(spec);
			OnChanged();
		}

		protected override void InsertItem(int index, T item) { base.InsertItem(index, item); OnChanged(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
		protected override void SetItem(int index, T item) { base.SetItem(index, item); OnChanged(); }
		protected override void ClearItems() { base.ClearItems(); OnChanged(); }

		private void OnChanged()
		{
			if (Changed != null) Changed(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// The flat button an owner shows for a ButtonSpec: it follows the spec's text, image, visibility
	/// and enabled state, and a click on it raises the spec's Click.
	/// </summary>
	public class ButtonSpecButton : Button
	{
		private readonly ButtonSpec spec;

		public ButtonSpecButton(ButtonSpec spec)
		{
			this.spec = spec;
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
			BackColor = Color.Transparent;
			UseVisualStyleBackColor = false;
			TabStop = false;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			MinimumSize = new Size(20, 18);
			Padding = new Padding(0);
			Margin = new Padding(1);
			spec.View = this;
			spec.SpecChanged += Spec_SpecChanged;
			UpdateFromSpec();
		}

		public ButtonSpec Spec
		{
			get { return spec; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			spec.PerformClick();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				spec.SpecChanged -= Spec_SpecChanged;
				if (spec.View == this) spec.View = null;
			}
			base.Dispose(disposing);
		}

		private void Spec_SpecChanged(object sender, EventArgs e)
		{
			UpdateFromSpec();
		}

		private void UpdateFromSpec()
		{
			Text = spec.DisplayText;
			Image = spec.Image;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Visible = spec.Visible;
			Enabled = spec.Enabled;
		}
	}
}
