using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

namespace melveLia.MercalliUI
{
	/// <summary>
	/// Lists the facts of the clip the service works on (video format, scan mode, rate, duration,
	/// cut in/out, range, required view scale), one caption and one value a row, taken from the
	/// service's text properties and refreshed when they change.
	/// </summary>
	public class InformationControl : UserControl, ISupportInitialize
	{
		private enum Row
		{
			Video,
			ScanMode,
			Rate,
			Duration,
			CutIn,
			CutOut,
			Range,
			ViewScale,
		}

		private readonly TableLayoutPanel table;
		private readonly KryptonLabel[] captions;
		private readonly KryptonLabel[] values;
		/// <summary>
		/// True by default so a control built in code without BeginInit still refreshes; between
		/// BeginInit and EndInit refreshes are skipped and EndInit does one.
		/// </summary>
		private bool Initialized = true;
		private bool mMediaDurationVisible = true;
		private MercalliMediaServiceComponent mService;

		public InformationControl()
		{
			// Row values index both arrays and the table rows, so enum order is display order; a
			// new member also needs its caption set below.
			int count = Enum.GetValues(typeof(Row)).Length;
			captions = new KryptonLabel[count];
			values = new KryptonLabel[count];

			table = new TableLayoutPanel();
			table.Dock = DockStyle.Fill;
			table.BackColor = Color.Transparent;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			// One extra row takes the leftover height (Percent 100 below), so the auto-sized rows
			// stay packed at the top.
			table.RowCount = count + 1;
			for (int i = 0; i < count; i++)
			{
				table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				captions[i] = NewLabel(Color.Silver);
				values[i] = NewLabel(Color.White);
				table.Controls.Add(captions[i], 0, i);
				table.Controls.Add(values[i], 1, i);
			}
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			Controls.Add(table);

			captions[(int)Row.Video].Text = Localize.Status_Video_60FC82C9018647CDABE68F0E2D490F1B;
			captions[(int)Row.ScanMode].Text = Localize.Status_ScanMode_6169F786FA38415BAC004A4D65A5F3D6;
			captions[(int)Row.Rate].Text = Localize.Status_Rate_1E374B277DB2444DAB1D7D603B22F9A1;
			captions[(int)Row.Duration].Text = Localize.Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888;
			captions[(int)Row.CutIn].Text = Localize.Status_CutIn_21D24A5643A749AA8D99F25D0490445B;
			captions[(int)Row.CutOut].Text = Localize.Status_CutOut_788B2384E756456480D5579D4236E5EA;
			captions[(int)Row.Range].Text = Localize.Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E;
			captions[(int)Row.ViewScale].Text = Localize.Status_ViewScale_D80633F2FEEA4A28A9B3A559689B9630;
		}

		private static KryptonLabel NewLabel(Color color)
		{
			KryptonLabel label = new KryptonLabel();
			label.AutoSize = true;
			label.Margin = new Padding(1);
			label.StateCommon.ShortText.Color1 = color;
			return label;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Going through the setter detaches every handler, so the service holds no
				// reference to this control after disposal.
				Service = null;
			}
			base.Dispose(disposing);
		}

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
			UpdateValues();
		}

		/// <summary>
		/// Whether the duration row is shown (the analysis window hides it).
		/// </summary>
		[Category("Style"), DefaultValue(true)]
		public bool MediaDurationVisible
		{
			get { return mMediaDurationVisible; }
			set
			{
				if (mMediaDurationVisible != value)
				{
					mMediaDurationVisible = value;
					// While initializing, layout waits for the refresh in EndInit.
					if (Initialized)
					{
						FixLayout();
					}
				}
			}
		}

		[Category("Linking"), DefaultValue(typeof(MercalliMediaServiceComponent), "null")]
		public MercalliMediaServiceComponent Service
		{
			get { return mService; }
			set
			{
				if (mService != value)
				{
					if (mService != null)
					{
						Hook(mService, false);
					}
					mService = value;
					if (mService != null)
					{
						Hook(mService, true);
					}
					// In the designer the service's text is never read.
					if (Initialized && !DesignMode)
					{
						UpdateValues();
					}
				}
			}
		}

		private void Hook(MercalliMediaServiceComponent service, bool add)
		{
			// A fresh delegate is built on every call; removal still works because delegates with
			// the same target and method compare equal, so the remove branch drops the handlers
			// the add branch attached.
			EventHandler h = new EventHandler(Service_TextChanged);
			if (add)
			{
				service.MediaChanged += h;
				service.VideoFormatTextChanged += h;
				service.VideoRateTextChanged += h;
				service.MediaDurationTextChanged += h;
				service.FieldOrderTextChanged += h;
				service.CutInOutTextChanged += h;
				service.CutInOutDurationTextChanged += h;
				service.RequiredViewScaleTextChanged += h;
			}
			else
			{
				service.MediaChanged -= h;
				service.VideoFormatTextChanged -= h;
				service.VideoRateTextChanged -= h;
				service.MediaDurationTextChanged -= h;
				service.FieldOrderTextChanged -= h;
				service.CutInOutTextChanged -= h;
				service.CutInOutDurationTextChanged -= h;
				service.RequiredViewScaleTextChanged -= h;
			}
		}

		private void Service_TextChanged(object sender, EventArgs e)
		{
			if (Initialized && !DesignMode)
			{
				if (InvokeRequired)
				{
					// Service events may be raised off the UI thread; BeginInvoke moves the
					// refresh onto it without blocking the thread that raised the event.
					BeginInvoke(new MethodInvoker(UpdateValues));
				}
				else
				{
					UpdateValues();
				}
			}
		}

		private void UpdateValues()
		{
			MercalliMediaServiceComponent s = mService;
			values[(int)Row.Video].Text = s == null ? "" : s.VideoFormatText;
			values[(int)Row.ScanMode].Text = s == null ? "" : s.FieldOrderText;
			values[(int)Row.Rate].Text = s == null ? "" : s.VideoRateText;
			values[(int)Row.Duration].Text = s == null ? "" : s.MediaDurationText;
			values[(int)Row.CutIn].Text = s == null ? "" : s.CutInTimeText;
			values[(int)Row.CutOut].Text = s == null ? "" : s.CutOutTimeText;
			values[(int)Row.Range].Text = s == null ? "" : s.CutInOutDurationText;
			values[(int)Row.ViewScale].Text = s == null ? "" : s.RequiredViewScaleText;
			FixLayout();
		}

		/// <summary>
		/// Shows the rows that have something to say: a row whose value is empty is hidden, and
		/// the duration row only while MediaDurationVisible.
		/// </summary>
		public void FixLayout()
		{
			// Suspending lets all the visibility changes cause a single layout pass.
			table.SuspendLayout();
			for (int i = 0; i < values.Length; i++)
			{
				// With no service every value is empty, so every row is hidden.
				bool visible = !string.IsNullOrEmpty(values[i].Text);
				if (i == (int)Row.Duration)
				{
					visible = visible && mMediaDurationVisible;
				}
				captions[i].Visible = visible;
				values[i].Visible = visible;
			}
			table.ResumeLayout(true);
		}
	}
}
