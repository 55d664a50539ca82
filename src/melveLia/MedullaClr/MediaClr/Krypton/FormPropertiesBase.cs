using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// What the property dialogs (FormTabProperties, FormCommonItemProperties) share: the OK,
	/// Cancel, Apply and Undo buttons over IPropertryPage pages, and the window place kept under
	/// WindowID. A page is set up (Setup) the first time it is shown; OK and Apply write back the
	/// shown pages that report Modified, Cancel takes back the shown pages that report UndoAble,
	/// Undo takes back the current page.
	/// </summary>
	public abstract class FormPropertiesBase : KryptonForm {
		private readonly List<Control> mSetupPages = new List<Control>();
		private IContainer components;
		private Timer stateTimer;
		private KryptonPanel buttonPanel;
		private FlowLayoutPanel buttonFlow;
		private KryptonButton okButton;
		private KryptonButton cancelButton;
		private KryptonButton applyButton;
		private KryptonButton undoButton;
		private Guid mWindowID = Guid.Empty;

		protected FormPropertiesBase() {
			components = new Container();
			stateTimer = new Timer(components);
			buttonPanel = new KryptonPanel();
			buttonFlow = new FlowLayoutPanel();
			okButton = new KryptonButton();
			cancelButton = new KryptonButton();
			applyButton = new KryptonButton();
			undoButton = new KryptonButton();
			SuspendLayout();
			//
			// buttons, right to left: Cancel, OK, Apply, Undo
			//
			okButton.Text = "OK";
			okButton.Name = "okButton";
			okButton.Size = new Size(80, 25);
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton.Text = "Cancel";
			cancelButton.Name = "cancelButton";
			cancelButton.Size = new Size(80, 25);
			cancelButton.Click += new EventHandler(cancelButton_Click);
			applyButton.Text = "Apply";
			applyButton.Name = "applyButton";
			applyButton.Size = new Size(80, 25);
			applyButton.Visible = false;
			applyButton.Click += new EventHandler(applyButton_Click);
			undoButton.Text = "Undo";
			undoButton.Name = "undoButton";
			undoButton.Size = new Size(80, 25);
			undoButton.Visible = false;
			undoButton.Click += new EventHandler(undoButton_Click);
			buttonFlow.FlowDirection = FlowDirection.RightToLeft;
			buttonFlow.Dock = DockStyle.Fill;
			buttonFlow.Padding = new Padding(4, 6, 4, 4);
			buttonFlow.BackColor = Color.Transparent;
			buttonFlow.Controls.Add(cancelButton);
			buttonFlow.Controls.Add(okButton);
			buttonFlow.Controls.Add(applyButton);
			buttonFlow.Controls.Add(undoButton);
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 40;
			buttonPanel.Name = "buttonPanel";
			buttonPanel.Controls.Add(buttonFlow);
			//
			// stateTimer: Apply and Undo follow the pages' Modified and UndoAble
			//
			stateTimer.Interval = 250;
			stateTimer.Tick += new EventHandler(stateTimer_Tick);
			//
			// FormPropertiesBase
			//
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.Sizable;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Controls.Add(buttonPanel);
			ResumeLayout(false);
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The pages belong to the caller, who disposes them (often after reading them).
				DetachPages();
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Keys the window's size and place among the stored settings; empty: not kept.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid WindowID {
			get { return mWindowID; }
			set { mWindowID = value; }
		}

		[DefaultValue(false)]
		public bool ShowApplyButton {
			get { return applyButton.Visible; }
			set { applyButton.Visible = value; }
		}

		[DefaultValue(false)]
		public bool ShowUndoButton {
			get { return undoButton.Visible; }
			set { undoButton.Visible = value; }
		}

		/// <summary>Every page of the dialog, shown or not.</summary>
		protected abstract IEnumerable<Control> AllPages { get; }

		/// <summary>The page shown now (null when none).</summary>
		protected abstract Control CurrentPage { get; }

		/// <summary>Takes the pages out of the dialog's controls, so disposing the dialog leaves them.</summary>
		protected abstract void DetachPages();

		/// <summary>The size of the page area that shows every page whole.</summary>
		protected Size LargestPageSize() {
			Size size = new Size(320, 200);
			foreach (Control page in AllPages) {
				Size s = page.MinimumSize;
				if (page.AutoSize)
					s = Size.Ceiling(page.GetPreferredSize(Size.Empty));
				s = new Size(Math.Max(s.Width, page.Width), Math.Max(s.Height, page.Height));
				size = new Size(Math.Max(size.Width, s.Width), Math.Max(size.Height, s.Height));
			}
			return size;
		}

		protected int ButtonBarHeight {
			get { return buttonPanel.Height; }
		}

		/// <summary>Sets the page up once, the first time it is shown.</summary>
		protected void SetupPage(Control page) {
			IPropertryPage pp = page as IPropertryPage;
			if (pp == null || mSetupPages.Contains(page))
				return;
			mSetupPages.Add(page);
			pp.Setup();
			UpdateButtonStates();
		}

		/// <summary>Writes back every shown page that reports a change.</summary>
		public void ApplyPages() {
			foreach (Control page in mSetupPages) {
				IPropertryPage pp = (IPropertryPage)page;
				if (pp.Modified)
					pp.Apply();
			}
			UpdateButtonStates();
		}

		/// <summary>Takes back what the shown pages changed at once.</summary>
		public void UndoPages() {
			foreach (Control page in mSetupPages) {
				IPropertryPage pp = (IPropertryPage)page;
				if (pp.UndoAble)
					pp.Undo();
			}
			UpdateButtonStates();
		}

		private void UpdateButtonStates() {
			bool modified = false;
			foreach (Control page in mSetupPages) {
				if (((IPropertryPage)page).Modified)
					modified = true;
			}
			applyButton.Enabled = modified;
			IPropertryPage current = CurrentPage as IPropertryPage;
			undoButton.Enabled = current != null && mSetupPages.Contains(CurrentPage) && current.UndoAble;
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			RestoreWindowPlace();
			UpdateButtonStates();
			if (!DesignMode)
				stateTimer.Start();
		}

		protected override void OnFormClosed(FormClosedEventArgs e) {
			stateTimer.Stop();
			SaveWindowPlace();
			base.OnFormClosed(e);
		}

		private void okButton_Click(object sender, EventArgs e) {
			try {
				ApplyPages();
			}
			catch (Exception ex) {
				// The dialog stays open, so the user can correct the value.
				Medulla.VerboseException(ex);
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void cancelButton_Click(object sender, EventArgs e) {
			UndoPages();
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void applyButton_Click(object sender, EventArgs e) {
			try {
				ApplyPages();
			}
			catch (Exception ex) {
				Medulla.VerboseException(ex);
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void undoButton_Click(object sender, EventArgs e) {
			IPropertryPage current = CurrentPage as IPropertryPage;
			if (current != null && current.UndoAble)
				current.Undo();
			UpdateButtonStates();
		}

		private void stateTimer_Tick(object sender, EventArgs e) {
			UpdateButtonStates();
		}

		#region Window place

		private static readonly Guid ID_Left = new Guid("{3E6F7C1A-52B8-4D0E-9A41-7B2C5D8E1F01}");
		private static readonly Guid ID_Top = new Guid("{3E6F7C1A-52B8-4D0E-9A41-7B2C5D8E1F02}");
		private static readonly Guid ID_Width = new Guid("{3E6F7C1A-52B8-4D0E-9A41-7B2C5D8E1F03}");
		private static readonly Guid ID_Height = new Guid("{3E6F7C1A-52B8-4D0E-9A41-7B2C5D8E1F04}");

		/// <summary>
		/// The stored size is taken when it is not smaller than the pages need, the stored place
		/// when the window stands on a screen there.
		/// </summary>
		private void RestoreWindowPlace() {
			if (mWindowID == Guid.Empty || !Medulla.EnvReadable)
				return;
			using (ValueSet env = Medulla.PersistentEnvarc()) {
				if (!env.ContainsValueSet(mWindowID))
					return;
				using (ValueSet values = env.GetValueSet(mWindowID)) {
					if (!values.ContainsSINT32(ID_Width) || !values.ContainsSINT32(ID_Height))
						return;
					Size size = new Size(Math.Max(values.GetSINT32(ID_Width), Width), Math.Max(values.GetSINT32(ID_Height), Height));
					Rectangle bounds = new Rectangle(new Point(values.GetSINT32(ID_Left), values.GetSINT32(ID_Top)), size);
					bool onScreen = false;
					foreach (Screen screen in Screen.AllScreens) {
						if (screen.WorkingArea.IntersectsWith(bounds))
							onScreen = true;
					}
					Size = size;
					if (onScreen) {
						StartPosition = FormStartPosition.Manual;
						Location = bounds.Location;
					}
				}
			}
		}

		private void SaveWindowPlace() {
			if (mWindowID == Guid.Empty || !Medulla.Envwriteable || WindowState != FormWindowState.Normal)
				return;
			using (ValueSet env = Medulla.PersistentEnvarc())
			using (ValueSetObject values = new ValueSetObject()) {
				values.Create();
				values.SetSINT32(ID_Left, Left);
				values.SetSINT32(ID_Top, Top);
				values.SetSINT32(ID_Width, Width);
				values.SetSINT32(ID_Height, Height);
				env.SetValueSet(mWindowID, values);
			}
		}

		#endregion
	}
}
