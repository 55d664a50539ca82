/*
 * Edits the camera (source) and output (target) lens intrinsics held by a linked Mercalli service
 * component. Setup reads the current values through UpdateControlValues, which also records the
 * baselines, and then infers one of three modes from those baselines. When an IntrinsicControl
 * raises Modified or a mode radio button changes, OnSourceIntrinsicChanged or
 * OnTargetIntrinsicChanged writes values back to the service according to the mode. The service's
 * change event refreshes the controls. DisableNotifyCount is shared by every handler so that
 * values this page writes itself are not handled again as user edits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia;

namespace melveLia.MercalliUI
{
	public partial class PropPageIntrinsic : UserControl, ISupportInitialize, MedullaClr.MediaClr.Service.IPropertryPage
	{
		/// <summary>
		/// A counter rather than a flag, so nested sections keep handlers quiet until the outermost
		/// one ends. For example, Setup raises it to 1 and UpdateControlValues raises it to 2 and
		/// back to 1. The CheckedChanged events fired when Setup sets the radio buttons therefore
		/// still see a nonzero count and are ignored.
		/// </summary>
		int DisableNotifyCount = 0;

		/// <summary>
		/// Baseline taken the first time UpdateControlValues sees a null here, or for the output
		/// side the first time it runs. Undo and UndoAble compare against it, and Setup infers
		/// the mode from it.
		/// </summary>
		Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo OrigSourceIntrinsic = null;
		Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo OrigTargetIntrinsic = null;
		/// <summary>
		/// A separate flag is needed because the target baseline can legitimately be null, since
		/// Defish writes null. A null value cannot mean "not yet captured" here as it does for the
		/// source side.
		/// </summary>
		bool OrigTargetCaptured = false;

		/// <summary>
		/// Keep mirrors the source into the target, Defish writes a null target, and Custom lets
		/// the target be edited on its own, as OnSourceIntrinsicChanged and
		/// OnTargetIntrinsicChanged show.
		/// </summary>
		enum ModeType
		{
			Keep,
			Defish,
			Custom,
		}

		public PropPageIntrinsic()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Called from Dispose when disposing. Assigning null goes through the MercalliService
		/// setter, which unsubscribes from CurrentCameraIntrinsicChanged.
		/// </summary>
		void PrvDispose()
		{
			MercalliService = null;
		}

		/// <summary>
		/// Cleared between BeginInit and EndInit so that every event handler ignores changes made
		/// during initialization.
		/// </summary>
		bool Initialized = true;
		
		#region ISupportInitialize Members
		
		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
		}

		#endregion
		
		Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent mMercalliService = null;
		[Category("Linking")]
		public melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent MercalliService
		{
			get { return mMercalliService; }
			// The old component is unsubscribed before the swap. Assigning the same instance does
			// nothing, so the handler is never attached twice to one component.
			set
			{
				if (mMercalliService != value)
				{
					if (mMercalliService != null)
					{
						mMercalliService.CurrentCameraIntrinsicChanged -= new EventHandler(mMercalliService_CurrentCameraIntrinsicChanged);
					}
					mMercalliService = value;
					if (mMercalliService != null)
					{
						mMercalliService.CurrentCameraIntrinsicChanged += new EventHandler(mMercalliService_CurrentCameraIntrinsicChanged);
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the state first and then the values from the service. The refresh is skipped
		/// while this page's own writes hold DisableNotifyCount above zero.
		/// </summary>
		void mMercalliService_CurrentCameraIntrinsicChanged(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && !DesignMode)
			{
				UpdateControlState();
				UpdateControlValues();
			}
		}

		ModeType mMode;
		/// <summary>
		/// The setter recomputes control state only when the mode actually changes.
		/// </summary>
		ModeType Mode
		{
			get { return mMode; }
			set
			{
				if (mMode != value)
				{
					mMode = value;
					UpdateControlState();
				}
			}
		}

		#region IPropertryPage Members

		/// <summary>
		/// Always false. Pending changes are reported through UndoAble instead.
		/// </summary>
		public bool Modified
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// True when either side differs from its baseline. A side with no baseline is not
		/// compared.
		/// </summary>
		public bool UndoAble
		{
			get
			{
				if (OrigSourceIntrinsic != null && !melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo.Equal(OrigSourceIntrinsic, MercalliService.CurrentSourceCameraIntrinsic))
				{
					return true;
				}

				if (OrigTargetIntrinsic != null && !melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo.Equal(OrigTargetIntrinsic, MercalliService.CurrentTargetCameraIntrinsic))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Order matters here: UpdateControlValues must capture the baselines before the mode is
		/// inferred from them. Equal baselines give Keep. A target that is disabled, null or
		/// Neutral gives Defish. Anything else gives Custom.
		/// </summary>
		public void Setup()
		{
			try
			{
				DisableNotifyCount++;

				if (!DesignMode)
				{
					camOpticLabel.Values.Text = melveLia.MercalliUI.Localize.Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A;
					displayOpticLabel.Values.Text = melveLia.MercalliUI.Localize.Title_OutputOptics_FCF9E2DA6811405CBBB2509203064E3D;
					
					keepRadioButton.Values.Text = melveLia.MercalliUI.Localize.Button_KeepFisheye_3BF8DF4D823B4D418A908A502D0B9998;
					defishRadioButton.Values.Text = melveLia.MercalliUI.Localize.Button_Defish_30A5D9B9CF5047B89138768B81D84CBD;
					customRadioButton.Values.Text = melveLia.MercalliUI.Localize.Button_Customize_EF366A573ABF4B7D92A7AD56324DA219;

					sourceDisableStripButton.Text = melveLia.MercalliUI.Localize.Standard_Disable_D1B663DADED04C148425AA50BB7462B6;
					sourceEnableStripButton.Text = melveLia.MercalliUI.Localize.Standard_Enable_570F74594A184DEEA0DBB8E11722CA0B;

					targetDisableStripButton.Text = melveLia.MercalliUI.Localize.Standard_Disable_D1B663DADED04C148425AA50BB7462B6;
					targetEnableStripButton.Text = melveLia.MercalliUI.Localize.Standard_Enable_570F74594A184DEEA0DBB8E11722CA0B;
				}

				UpdateControlValues();
				UpdateControlState();

				if (melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo.Equal(OrigSourceIntrinsic, OrigTargetIntrinsic))
				{
					Mode = ModeType.Keep;
				}
				else if (melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo.DisabledOrNull(OrigTargetIntrinsic) || melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo.Equal(OrigTargetIntrinsic, melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo.Neutral()))
				{
					Mode = ModeType.Defish;
				}
				else
				{
					Mode = ModeType.Custom;
				}

				// These assignments run while the counter is raised, so the resulting
				// CheckedChanged events do not write the target back to the service.
				keepRadioButton.Checked = Mode == ModeType.Keep;
				defishRadioButton.Checked = Mode == ModeType.Defish;
				customRadioButton.Checked = Mode == ModeType.Custom;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Restores only the sides that have a baseline, then reloads the controls from the
		/// service. The counter stays raised so the resulting events are not echoed back.
		/// </summary>
		public void Undo()
		{
			try
			{
				DisableNotifyCount++;
			
				if (OrigSourceIntrinsic != null)
				{
					MercalliService.SetCurrentSourceCameraIntrinsic(OrigSourceIntrinsic);
				}
				if (OrigTargetIntrinsic != null)
				{
					MercalliService.SetCurrentTargetCameraIntrinsic(OrigTargetIntrinsic);
				}
				UpdateControlValues();
				UpdateControlState();
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Values are already written to the service as they are edited, so applying only touches
		/// the project.
		/// </summary>
		public void Apply()
		{
			if (MercalliService != null)
			{
				MercalliService.TouchProject();
			}
		}

		#endregion

		/// <summary>
		/// The target control is editable only in Custom. The target Enable and Disable buttons
		/// also require the target control to be enabled. On the source side exactly one of the two
		/// buttons is enabled, depending on Neutral.
		/// </summary>
		void UpdateControlState()
		{
			switch (Mode)
			{
				case ModeType.Keep:
					sourceIntrinsicControl.Enabled = true;
					targetIntrinsicControl.Enabled = false;

					sourceIntrinsicControl.DisableIfNeutral = true;
					targetIntrinsicControl.DisableIfNeutral = true;
					break;
				case ModeType.Defish:
					sourceIntrinsicControl.Enabled = true;
					targetIntrinsicControl.Enabled = false;

					sourceIntrinsicControl.DisableIfNeutral = false;
					targetIntrinsicControl.DisableIfNeutral = true;
					break;
				case ModeType.Custom:
					sourceIntrinsicControl.Enabled = true;
					targetIntrinsicControl.Enabled = true;

					sourceIntrinsicControl.DisableIfNeutral = false;
					targetIntrinsicControl.DisableIfNeutral = false;
					break;
			}

			sourceDisableStripButton.Enabled = !sourceIntrinsicControl.Neutral;
			sourceEnableStripButton.Enabled = sourceIntrinsicControl.Neutral;

			targetDisableStripButton.Enabled = !targetIntrinsicControl.Neutral && targetIntrinsicControl.Enabled;
			targetEnableStripButton.Enabled = targetIntrinsicControl.Neutral && targetIntrinsicControl.Enabled;
		}

		void UpdateControlValues()
		{
			// Without a service the method returns before the baselines are set, so they are
			// captured on the first call after a service is linked.
			if (MercalliService == null) return;
			try
			{
				DisableNotifyCount++;

				Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo sourceIntrinsic = MercalliService.CurrentSourceCameraIntrinsic;
				Medulla.SDK.Mercalli.MercalliServiceClr.CameraIntrinsicInfo targetIntrinsic = MercalliService.CurrentTargetCameraIntrinsic;
				if (OrigSourceIntrinsic == null)
				{
					OrigSourceIntrinsic = sourceIntrinsic;
				}
				if (!OrigTargetCaptured)
				{
					OrigTargetCaptured = true;
					OrigTargetIntrinsic = targetIntrinsic;
				}
				sourceIntrinsicControl.Intrinsic = sourceIntrinsic;
				targetIntrinsicControl.Intrinsic = targetIntrinsic;
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// In Keep, a source edit is written to both sides so that the output stays identical to
		/// the camera.
		/// </summary>
		void OnSourceIntrinsicChanged()
		{
			try
			{
				DisableNotifyCount++;

				switch (Mode)
				{
					case ModeType.Keep:
						MercalliService.SetCurrentSourceCameraIntrinsic(sourceIntrinsicControl.Intrinsic);
						MercalliService.SetCurrentTargetCameraIntrinsic(sourceIntrinsicControl.Intrinsic);
						break;
					case ModeType.Defish:
						MercalliService.SetCurrentSourceCameraIntrinsic(sourceIntrinsicControl.Intrinsic);
						break;
					case ModeType.Custom:
						MercalliService.SetCurrentSourceCameraIntrinsic(sourceIntrinsicControl.Intrinsic);
						break;
				}
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Also called on every mode switch, so choosing a mode immediately rewrites the target:
		/// Keep copies the source, Defish writes null, and Custom writes the target control's
		/// value.
		/// </summary>
		void OnTargetIntrinsicChanged()
		{
			try
			{
				DisableNotifyCount++;

				switch (Mode)
				{
					case ModeType.Keep:
						MercalliService.SetCurrentTargetCameraIntrinsic(sourceIntrinsicControl.Intrinsic);
						break;
					case ModeType.Defish:
						MercalliService.SetCurrentTargetCameraIntrinsic(null);
						break;
					case ModeType.Custom:
						MercalliService.SetCurrentTargetCameraIntrinsic(targetIntrinsicControl.Intrinsic);
						break;
				}
			}
			finally
			{
				DisableNotifyCount--;
			}
		}

		/// <summary>
		/// Sets the mode first so that OnTargetIntrinsicChanged uses the new mode's rule.
		/// </summary>
		private void keepRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && !DesignMode)
			{
				Mode = ModeType.Keep;

				OnTargetIntrinsicChanged();
			}
		}

		private void defishRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && !DesignMode)
			{
				Mode = ModeType.Defish;

				OnTargetIntrinsicChanged();
			}
		}

		private void customRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && !DesignMode)
			{
				Mode = ModeType.Custom;

				OnTargetIntrinsicChanged();
			}
		}
		private void sourceIntrinsicControl_Modified(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && !DesignMode)
			{
				OnSourceIntrinsicChanged();
			}
		}

		private void targetIntrinsicControl_Modified(object sender, EventArgs e)
		{
			if (Initialized && DisableNotifyCount == 0 && !DesignMode)
			{
				OnTargetIntrinsicChanged();
			}
		}

		/// <summary>
		/// After the control's value is changed, the Enable and Disable buttons are re-evaluated
		/// from the new Neutral state.
		/// </summary>
		private void sourceDisableStripButton_Click(object sender, EventArgs e)
		{
			sourceIntrinsicControl.SetNeutral();
			UpdateControlState();
		}

		private void sourceEnableStripButton_Click(object sender, EventArgs e)
		{
			sourceIntrinsicControl.SetGenericWide();
			UpdateControlState();
		}

		private void targetDisableStripButton_Click(object sender, EventArgs e)
		{
			targetIntrinsicControl.SetNeutral();
			UpdateControlState();
		}

		private void targetEnableStripButton_Click(object sender, EventArgs e)
		{
			targetIntrinsicControl.SetGenericWide();
			UpdateControlState();
		}



	}
}
