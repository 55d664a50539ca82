// Stand-in for the ComponentFactory.Krypton.Ribbon part of the ComponentFactory.Krypton UI toolkit,
// written from its callers in this program.
// Shows one ribbon button, cluster button or check box: its image and texts (large: image above
// the text; medium: small image and text in a row; small: image only), highlighted under the mouse
// and when checked, greyed when disabled, with its tool tip. A click is handed to the item.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Ribbon
{
	internal class RibbonItemView : Control
	{
		internal static readonly Color HotColor = Color.FromArgb(255, 226, 160);
		internal static readonly Color PressedColor = Color.FromArgb(248, 182, 92);
		internal static readonly Color CheckedColor = Color.FromArgb(252, 205, 120);
		static readonly Color BorderColor = Color.FromArgb(194, 145, 70);
		static readonly Color DisabledTextColor = Color.FromArgb(120, 120, 120);
		const int ArrowWidth = 11;

		public enum ViewMode { Large, Medium, Small, Cluster }

		readonly IRibbonClickable mItem;
		ViewMode mMode;
		bool mHot;
		bool mPressed;

		public RibbonItemView(KryptonRibbon ribbon, IRibbonClickable item, ViewMode mode)
		{
			mItem = item;
			mMode = mode;
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			BackColor = Color.Transparent;
			Size = new Size(PreferredWidth(), 22);
			string tip = ToolTipText();
			if (tip.Length > 0)
				ribbon.ToolTip.SetToolTip(this, tip);
		}

		internal IRibbonClickable Item
		{
			get { return mItem; }
		}

		/// <summary>How large the view shows its item.</summary>
		internal ViewMode Mode
		{
			get { return mMode; }
			set
			{
				if (mMode == value)
					return;
				mMode = value;
				Invalidate();
			}
		}

		bool HasArrow
		{
			get { return !mItem.IsCheckBox && (mItem.Kind == GroupButtonType.DropDown || mItem.Kind == GroupButtonType.Split); }
		}

		Image SmallImage
		{
			get { return mItem.Small ?? mItem.Large; }
		}

		string OneLineText
		{
			get
			{
				string line1 = mItem.Line1 ?? string.Empty, line2 = mItem.Line2 ?? string.Empty;
				return line2.Length == 0 ? line1 : (line1.Length == 0 ? line2 : line1 + " " + line2);
			}
		}

		string ToolTipText()
		{
			string title = mItem.TipTitle ?? string.Empty, body = mItem.TipBody ?? string.Empty;
			if (title.Length > 0 && body.Length > 0)
				return title + "\n" + body;
			return title.Length > 0 ? title : body;
		}

		/// <summary>The width the view needs in its mode.</summary>
		public int PreferredWidth()
		{
			int arrow = HasArrow ? ArrowWidth : 0;
			switch (mMode)
			{
				case ViewMode.Large:
				{
					int text = Math.Max(Measure(mItem.Line1), Measure(mItem.Line2) + arrow);
					return Math.Max(42, Math.Max(32, text) + 10);
				}
				case ViewMode.Small:
				case ViewMode.Cluster:
					if (SmallImage != null || mItem.IsCheckBox)
						return 22 + arrow + (mItem.IsCheckBox ? Measure(OneLineText) + 4 : 0);
					return Math.Max(22, Measure(OneLineText) + 10) + arrow;
				default:
				{
					int width = 4 + (mItem.IsCheckBox || SmallImage != null ? 20 : 2) + Measure(OneLineText) + 6 + arrow;
					return Math.Max(width, 24);
				}
			}
		}

		int Measure(string text)
		{
			if (string.IsNullOrEmpty(text))
				return 0;
			return TextRenderer.MeasureText(text, Font, Size.Empty, TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Width;
		}

		/// <summary>Whether a point lies on the arrow part of a split button.</summary>
		bool OnArrowPart(Point pt)
		{
			if (mItem.Kind != GroupButtonType.Split || mItem.IsCheckBox)
				return false;
			if (mMode == ViewMode.Large)
				return pt.Y > Height * 2 / 3;
			return pt.X >= Width - ArrowWidth - 2;
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			mHot = true;
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			mHot = false;
			mPressed = false;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left && mItem.IsEnabled)
			{
				mPressed = true;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			bool click = mPressed && ClientRectangle.Contains(e.Location);
			mPressed = false;
			Invalidate();
			if (click)
				mItem.UserClick(this, OnArrowPart(e.Location));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			bool enabled = mItem.IsEnabled && Enabled;
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);

			Color fill = Color.Empty;
			if (enabled && mPressed)
				fill = PressedColor;
			else if (!mItem.IsCheckBox && mItem.IsChecked)
				fill = mHot && enabled ? PressedColor : CheckedColor;
			else if (enabled && mHot)
				fill = HotColor;
			if (!fill.IsEmpty)
			{
				using (SolidBrush brush = new SolidBrush(fill))
					g.FillRectangle(brush, r);
				using (Pen pen = new Pen(BorderColor))
					g.DrawRectangle(pen, r);
			}
			else if (mMode == ViewMode.Cluster)
			{
				using (Pen pen = new Pen(Color.FromArgb(150, 150, 150)))
					g.DrawRectangle(pen, r);
			}
			if (mItem.Kind == GroupButtonType.Split && !mItem.IsCheckBox && (mHot || mPressed) && enabled)
			{
				// The line that parts the button from its arrow.
				using (Pen pen = new Pen(BorderColor))
				{
					if (mMode == ViewMode.Large)
						g.DrawLine(pen, 1, Height * 2 / 3, Width - 2, Height * 2 / 3);
					else
						g.DrawLine(pen, Width - ArrowWidth - 2, 1, Width - ArrowWidth - 2, Height - 2);
				}
			}

			Color textColor = enabled ? ForeColorOf() : DisabledTextColor;
			TextFormatFlags flags = TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
			if (mMode == ViewMode.Large)
				PaintLarge(g, enabled, textColor, flags);
			else
				PaintRow(g, enabled, textColor, flags);
		}

		Color ForeColorOf()
		{
			return Color.Black;
		}

		void PaintLarge(Graphics g, bool enabled, Color textColor, TextFormatFlags flags)
		{
			Image image = mItem.Large ?? mItem.Small;
			int lineHeight = Font.Height;
			int textTop;
			if (mItem.IsCheckBox)
			{
				DrawCheckBox(g, new Rectangle((Width - 13) / 2, 12, 13, 13), enabled);
				textTop = 38;
			}
			else if (image != null)
			{
				DrawImage(g, image, new Rectangle((Width - 32) / 2, 3, 32, 32), enabled);
				textTop = 38;
			}
			else
				textTop = Math.Max(3, (Height - 2 * lineHeight) / 2);
			string line1 = mItem.Line1 ?? string.Empty, line2 = mItem.Line2 ?? string.Empty;
			TextRenderer.DrawText(g, line1, Font, new Rectangle(2, textTop, Width - 4, lineHeight), textColor, flags | TextFormatFlags.HorizontalCenter);
			int line2Width = line2.Length > 0 ? Measure(line2) : 0;
			int arrow = HasArrow ? ArrowWidth : 0;
			int x = (Width - line2Width - arrow) / 2;
			if (line2Width > 0)
				TextRenderer.DrawText(g, line2, Font, new Rectangle(x, textTop + lineHeight, line2Width + 2, lineHeight), textColor, flags);
			if (HasArrow)
				DrawArrow(g, new Rectangle(x + line2Width, textTop + lineHeight, ArrowWidth, lineHeight), textColor);
		}

		void PaintRow(Graphics g, bool enabled, Color textColor, TextFormatFlags flags)
		{
			int x = 3;
			int arrow = HasArrow ? ArrowWidth : 0;
			if (mItem.IsCheckBox)
			{
				DrawCheckBox(g, new Rectangle(x, (Height - 13) / 2, 13, 13), enabled);
				x += 17;
			}
			else if (SmallImage != null)
			{
				DrawImage(g, SmallImage, new Rectangle(x, (Height - 16) / 2, 16, 16), enabled);
				x += 20;
			}
			bool showText = mMode == ViewMode.Medium || mItem.IsCheckBox || SmallImage == null;
			if (showText)
			{
				if (SmallImage == null && !mItem.IsCheckBox)
					x = 5;
				TextRenderer.DrawText(g, OneLineText, Font, new Rectangle(x, 0, Math.Max(0, Width - x - arrow - 2), Height), textColor, flags | TextFormatFlags.VerticalCenter);
			}
			if (HasArrow)
				DrawArrow(g, new Rectangle(Width - ArrowWidth - 1, 0, ArrowWidth, Height), textColor);
		}

		void DrawCheckBox(Graphics g, Rectangle box, bool enabled)
		{
			using (SolidBrush brush = new SolidBrush(enabled ? Color.White : Color.Gainsboro))
				g.FillRectangle(brush, box);
			using (Pen pen = new Pen(enabled ? Color.FromArgb(90, 90, 90) : DisabledTextColor))
			{
				g.DrawRectangle(pen, box);
				if (mItem.IsChecked)
				{
					// The tick.
					pen.Width = 2;
					g.DrawLines(pen, new[] { new Point(box.X + 3, box.Y + 6), new Point(box.X + 5, box.Y + 9), new Point(box.X + 10, box.Y + 3) });
				}
			}
		}

		static void DrawImage(Graphics g, Image image, Rectangle rect, bool enabled)
		{
			if (enabled)
			{
				g.DrawImage(image, rect);
				return;
			}
			using (Bitmap copy = new Bitmap(image, rect.Size))
				ControlPaint.DrawImageDisabled(g, copy, rect.X, rect.Y, Color.Transparent);
		}

		static void DrawArrow(Graphics g, Rectangle rect, Color color)
		{
			int cx = rect.X + rect.Width / 2, cy = rect.Y + rect.Height / 2;
			using (SolidBrush brush = new SolidBrush(color))
				g.FillPolygon(brush, new[] { new Point(cx - 3, cy - 1), new Point(cx + 4, cy - 1), new Point(cx, cy + 3) });
		}
	}
}
