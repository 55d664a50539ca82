// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// Label-like values and states for controls that draw their own text (check boxes, radio buttons):
// the text goes to the control, the colour and font from the states or the LabelStyle.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonLabelLook
	{
		private readonly ButtonBase control;
		private readonly Action textChanged;
		private readonly Font defaultFont;
		private readonly Color defaultFore;
		private LabelStyle labelStyle = LabelStyle.NormalControl;
		private bool updating;

		public KryptonLabelLook(ButtonBase control, Action textChanged)
		{
			this.control = control;
			this.textChanged = textChanged;
			defaultFont = control.Font;
			defaultFore = control.ForeColor;
			Values = new LabelValues(ValuesChanged);
			StateCommon = new PaletteContent(Apply);
			StateNormal = new PaletteContent(Apply);
			StateDisabled = new PaletteContent(Apply);
		}

		public LabelValues Values { get; private set; }
		public PaletteContent StateCommon { get; private set; }
		public PaletteContent StateNormal { get; private set; }
		public PaletteContent StateDisabled { get; private set; }

		public LabelStyle LabelStyle
		{
			get { return labelStyle; }
			set { labelStyle = value; Apply(); }
		}

		public void Apply()
		{
			PaletteContent state = control.Enabled ? StateNormal : StateDisabled;
			Color fore = PaletteResolve.Color(state.ShortText.Color1, StateCommon.ShortText.Color1,
				labelStyle == LabelStyle.RedHelpLabel ? Color.Red : Color.Empty);
			Font font = PaletteResolve.Font(state.ShortText.Font, StateCommon.ShortText.Font);
			if (font == null)
			{
				switch (labelStyle)
				{
					case LabelStyle.BoldControl:
					case LabelStyle.BoldPanel:
					case LabelStyle.GroupBoxCaption:
						font = new Font(defaultFont, FontStyle.Bold);
						break;
					case LabelStyle.ItalicControl:
						font = new Font(defaultFont, FontStyle.Italic);
						break;
				}
			}
			// Without a colour of its own the control takes its parent's (ambient) text colour.
			if (!fore.IsEmpty) control.ForeColor = fore;
			else if (control.ForeColor != defaultFore) control.ResetForeColor();
			if (font != null) control.Font = font;
			else control.ResetFont();
			Image image = PaletteImageEffects.Apply(Values.Image, PaletteResolve.Effect(state.Image.Effect, StateCommon.Image.Effect));
			control.Image = image;
			control.ImageAlign = ContentAlignment.MiddleLeft;
			control.TextImageRelation = image != null ? TextImageRelation.ImageBeforeText : TextImageRelation.Overlay;
		}

		/// <summary>Puts a check box's or radio button's mark on the named side of its text.</summary>
		public static void PlaceCheck(ButtonBase control, VisualOrientation side)
		{
			ContentAlignment check, text;
			switch (side)
			{
				case VisualOrientation.Right: check = ContentAlignment.MiddleRight; text = ContentAlignment.MiddleLeft; break;
				case VisualOrientation.Top: check = ContentAlignment.TopCenter; text = ContentAlignment.BottomCenter; break;
				case VisualOrientation.Bottom: check = ContentAlignment.BottomCenter; text = ContentAlignment.TopCenter; break;
				default: check = ContentAlignment.MiddleLeft; text = ContentAlignment.MiddleLeft; break;
			}
			CheckBox cb = control as CheckBox;
			if (cb != null) cb.CheckAlign = check;
			RadioButton rb = control as RadioButton;
			if (rb != null) rb.CheckAlign = check;
			control.TextAlign = text;
		}

		private void ValuesChanged()
		{
			if (updating) return;
			updating = true;
			try
			{
				textChanged();
				Apply();
			}
			finally
			{
				updating = false;
			}
		}
	}
}
