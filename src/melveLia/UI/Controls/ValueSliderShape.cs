/*
 * Stores the display settings for one shape drawn on a ValueSliderControl: paint level, location,
 * colours, text, margin, anchoring and visibility. Each property setter stores a new value only
 * when it differs from the current one, then calls Invalidate. Invalidate forwards to the owning
 * control, so repaints are requested only once Control has been assigned. Dispose clears that
 * link, after which property changes are still stored but no longer trigger repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design.Serialization;
using melveLia.Util.Container;

namespace melveLia.UI.Controls
{
	public class ValueSliderShape : IDisposable
	{
		ValueSliderPaintLevel mPaintLevel = ValueSliderPaintLevel.Background;
		Color mBackgroundColor = Color.Black;
		Color mForeColor = Color.White;
		Point mLocation = new Point(0, 0);
		/// <summary>
		/// Has no initializer, so it is null until assigned.
		/// </summary>
		string mText1;
		Padding mMargin = new Padding(2);
		AnchorStyles mAnchor = AnchorStyles.Top | AnchorStyles.Left;
		bool mVisible = true;

		[Browsable(true)]
		[DefaultValue(typeof(ValueSliderPaintLevel), "Background")]
		[Category("Behavior")]
		public ValueSliderPaintLevel PaintLevel
		{
			[DebuggerStepThrough]
			get { return mPaintLevel; }
			set
			{
				// Assigning the same value again skips Invalidate, so it causes no repaint.
				if (mPaintLevel != value)
				{
					mPaintLevel = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue(typeof(Point), "0;0")]
		[Browsable(true)]
		public Point Location
		{
			[DebuggerStepThrough]
			get { return mLocation; }
			set
			{
				if (mLocation != value)
				{
					mLocation = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(Color), "Black")]
		[Category("Behavior")]
		[Browsable(true)]
		public Color BackgroundColor
		{
			[DebuggerStepThrough]
			get { return mBackgroundColor; }
			set
			{
				if (mBackgroundColor != value)
				{
					mBackgroundColor = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior")]
		[DefaultValue(typeof(Color), "White")]
		[Browsable(true)]
		public Color ForeColor
		{
			[DebuggerStepThrough]
			get
			{
				return mForeColor;
			}
			set
			{
				if (mForeColor != value)
				{
					mForeColor = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(String), "")]
		[Category("Behavior")]
		[Browsable(true)]
		public string Text1
		{
			[DebuggerStepThrough]
			get { return mText1; }
			set
			{
				if (mText1 != value)
				{
					mText1 = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(typeof(Padding), "")]
		public Padding Margin
		{
			[DebuggerStepThrough]
			get { return mMargin; }
			set
			{
				if (mMargin != value)
				{
					mMargin = value;
					Invalidate();
				}
			}
		}

		[Category("Behavior")]
		public AnchorStyles Anchor
		{
			[DebuggerStepThrough]
			get { return mAnchor; }
			set
			{
				if (mAnchor != value)
				{
					mAnchor = value;
					Invalidate();
				}
			}
		}

		[DefaultValue(typeof(System.Boolean), "true")]
		[Category("Behavior")]
		[Browsable(true)]
		public bool Visible
		{
			[DebuggerStepThrough]
			get { return mVisible; }
			set
			{
				if (mVisible != value)
				{
					mVisible = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The control to notify of changes; while null, setters store values without repainting.
		/// </summary>
		public ValueSliderControl Control
		{
			get;
			set;
		}

		public void Dispose()
		{
			// Only drops the control reference, which is the sole link this class holds.
			Control = null;
		}

		/// <summary>
		/// Repaints the whole owning control, not just this shape's area, and does nothing while
		/// Control is null.
		/// </summary>
		public void Invalidate()
		{
			if (Control != null) Control.Invalidate();
		}
	}

	/// <summary>
	/// Declares no members of its own; all behaviour comes from
	/// TypedCollection&lt;ValueSliderShape&gt;.
	/// </summary>
	public class ValueSliderShapeCollection : TypedCollection<ValueSliderShape>
	{
	}

}
