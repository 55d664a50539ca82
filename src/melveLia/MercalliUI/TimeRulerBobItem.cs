/*
 * Models one marker on a TimeRulerControl: a cut-in or cut-out point with a time, an image and
 * visibility flags. Each property setter acts only on a real change and then asks the owning ruler
 * to update. Time, Enabled and Visible also raise their matching event before that update. The
 * ruler link is assigned from inside the assembly, and on dispose it is cleared along with all
 * event subscribers.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Drawing;
using melveLia;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// The converter lets a property grid expand the marker into its own properties, and
	/// ToolboxItem(false) keeps it off the toolbox.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)][System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))][DebuggerDisplay("Type={Type} Time={Time} Enabled={Enabled} Visible={Visible}")]
	public class TimeRulerBobItem : System.ComponentModel.Component
	{
		public enum RulerBobType
		{
			Unknown,
			CutIn,
			CutOut
		}

		public event System.EventHandler TimeChanged;
		public event System.EventHandler EnabledChanged;
		public event System.EventHandler VisibleChanged;

		public virtual void OnVisibleChanged(EventArgs e)
		{
			if (this.VisibleChanged != null) this.VisibleChanged(this, e);
			this.UpdateRuler();
		}
		public virtual void OnEnabledChanged(EventArgs e)
		{
			if (this.EnabledChanged != null) this.EnabledChanged(this, e);
			this.UpdateRuler();
		}
		public virtual void OnTimeChanged(EventArgs e)
		{
			if (this.TimeChanged != null) this.TimeChanged(this, e);
			this.UpdateRuler();
		}

		[System.ComponentModel.Browsable(false)][DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeRulerControl Ruler { [DebuggerStepThrough]get { return this.mRuler; } internal set { this.mRuler = value; } }
		[System.ComponentModel.Category("Behavior")]
		public RulerBobType Type { [DebuggerStepThrough]get { return this.mType; } set { if (this.mType != value) { this.mType = value; this.UpdateRuler(); } } }
		[System.ComponentModel.Category("Behavior")]
		public double Time { [DebuggerStepThrough]get { return this.mTime; } set { if (this.mTime != value) { this.mTime = value; this.OnTimeChanged(EventArgs.Empty); } } }

		[System.ComponentModel.Category("Behavior")][DefaultValue(typeof(bool), "true")][System.ComponentModel.Browsable(true)]
		public bool Enabled { [DebuggerStepThrough]get { return this.mEnabled; } set { if (this.mEnabled != value) { this.mEnabled = value; this.OnEnabledChanged(EventArgs.Empty); } } }
		[System.ComponentModel.Category("Behavior")][DefaultValue(typeof(bool), "true")][System.ComponentModel.Browsable(true)]
		public bool Visible { [DebuggerStepThrough]get { return this.mVisible; } set { if (this.mVisible != value) { this.mVisible = value; this.OnVisibleChanged(EventArgs.Empty); } } }

		[System.ComponentModel.Category("Behavior")]
		public Image NormalImage { [DebuggerStepThrough]get { return this.mNormalImage; } set { if (this.mNormalImage != value) { this.mNormalImage = value; this.UpdateRuler(); } } }
		[System.ComponentModel.Category("Behavior")][DefaultValue(typeof(Color), "Yellow")][System.ComponentModel.Browsable(true)]
		public Color NormalColor { [DebuggerStepThrough]get { return this.mNormalColor; } set { if (this.mNormalColor != value) { this.mNormalColor = value; this.UpdateRuler(); } } }
		[System.ComponentModel.Category("Behavior")][DefaultValue(typeof(Point), "0;0")][System.ComponentModel.Browsable(true)]
		public Point ImageOffset { [DebuggerStepThrough]get { return this.mImageOffset; } set { if (this.mImageOffset != value) { this.mImageOffset = value; this.UpdateRuler(); } } }

		internal bool Editable { [DebuggerStepThrough]get { return (this.Visible && this.Enabled); } }

		/// <summary>
		/// Does nothing until a ruler has been assigned, so a marker can be configured before it is
		/// added.
		/// </summary>
		public void UpdateRuler() { if (this.Ruler != null) this.Ruler.Update(); }
		/// <summary>
		/// The select and hover flags are ignored, and every state uses NormalImage.
		/// </summary>
		internal Image GetImage(bool select, bool hover) { return this.NormalImage; }

		public TimeRulerBobItem(RulerBobType type)
		{
			this.mType			= type;
			// Time starts at double.MinValue, so assigning any ordinary time counts as a change
			// and raises TimeChanged.
			this.mTime			= double.MinValue;
		}
		protected override void Dispose(bool disposing)
		{
			// Nulling the events releases every subscriber, and clearing Ruler through the
			// internal setter triggers no update.
			if(disposing)
			{
				this.Ruler			= null;
				this.TimeChanged	= null;
				this.EnabledChanged	= null;
				this.VisibleChanged	= null;
			}
			base.Dispose(disposing);
		}

		private TimeRulerControl	mRuler;
		private RulerBobType		mType;
		private double				mTime;
		private Image				mNormalImage;
		/// <summary>
		/// These initial values match the DefaultValue attributes, so the designer serializes only
		/// values that differ.
		/// </summary>
		private bool				mEnabled			= true;
		private bool				mVisible			= true;
		private Color				mNormalColor		= Color.Yellow;
		private Point				mImageOffset		= new Point(0, 0);
	};
};
