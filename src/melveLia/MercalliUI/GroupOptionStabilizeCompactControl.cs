/*
 * A WinForms user control that binds the stabilization settings of a MercalliMediaServiceComponent
 * to a rolling-shutter chooser, a defish toggle and a camera-optics menu button. Assigning Service
 * hands the component to three child controls and moves this control's event subscriptions from
 * the old component to the new one. Service events call UpdateButton, which reads the service
 * state into the chooser and the defish button. User actions on those controls write back to the
 * service and call TouchProject. DisableNotifyCount and Initialized keep values the control sets
 * itself from echoing back as new changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using melveLia;
using melveLia.Medulla;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
namespace melveLia.MercalliUI {
	public partial class GroupOptionStabilizeCompactControl : UserControl, ISupportInitialize {

		#region Fields
        /// <summary>
        /// Nonzero while the control is pushing values into its own widgets or into the service;
        /// every guarded handler requires zero, and each increment is paired with a decrement in a
        /// finally block so an exception cannot leave it raised.
        /// </summary>
        int DisableNotifyCount = 0;
        /// <summary>
        /// Starts true and is false only between BeginInit and EndInit; the guarded handlers do
        /// nothing while it is false.
        /// </summary>
        private bool Initialized = true;
		#endregion

		#region Constructors and Deconstructors

		public GroupOptionStabilizeCompactControl() {
			InitializeComponent();

            rollingShutterChooser.MinimumSize = new System.Drawing.Size( 40, 24 );

			// Localize Controls
			opticLabel.Values.Text = Localize.Checkbox_UsedCameraOptics_F1AB045F47AE4E3E8782E05914E3E08D + " :";

            optionCameraSmoothCheckbox.Text = Localize.Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E;

			this.toolTip1.SetToolTip( defishSwitchButton, Localize.ToolTip_Defish_9065B71A411E4A788F43C850440D4F4E );
            // A ToolTip shows only while the pointer is over the exact control it was set on, so
            // these are attached to each option control's InnerControl rather than to the wrapper.
            this.toolTip1.SetToolTip( this.optionCameraIntrinsicMenuButton.InnerControl, Localize.ToolTip_UsedCameraOptics_0FBFCA8E271A464AB3051BD2160F0972 );
            this.toolTip1.SetToolTip( this.optionCameraSmoothCheckbox.InnerControl, Localize.ToolTip_EnableDisableVidStabilization_4119497D46DF46528053E797A9732FE8 );
            this.toolTip1.SetToolTip( this.optionRollingShutterCheckbox.InnerControl, Localize.ToolTip_EnableDisableRollingshutterComp_77D3B5A6C04F4716BAFED066C3E3BF58 );
            this.toolTip1.SetToolTip( this.rollingShutterChooser, Localize.ToolTip_RSStarIntensity_1DD940DD8FFE4F2488FC42B8054D6D08 );

		}

		/// <summary>
		/// Called from Dispose only when disposing with a non-null container; assigning null to
		/// Service runs the setter, which unsubscribes from the old component and clears the child
		/// controls' services.
		/// </summary>
		private void PrvDispose() {
			this.Service = null;
            this.OptionChanged = null;
            this.AnalyzeVideo = null;
		}

		#endregion

		#region Properties

        public void BeginInit() {
            Initialized = false;
        }

        public void EndInit() {
            Initialized = true;
        }

        public event EventHandler OptionChanged;

        public event EventHandler AnalyzeVideo;

        [Description( "CamOptic Menu-Item 'Custom' clicked" )]
        public event EventHandler CustomCamOpticClicked;

            /// <summary>
            /// Raised from the stabilize checkbox click when smoothing is on and the service
            /// reports that analysis is required.
            /// </summary>
            public void OnAnalyzeVideo( EventArgs e ) {
            if( AnalyzeVideo != null ) AnalyzeVideo( this, e );
        }

        public void OnOptionChanged( EventArgs e ) {
            if( OptionChanged != null ) OptionChanged( this, e );
        }

        public void OnCustomCamOpticClicked( EventArgs e ) {
            if( CustomCamOpticClicked != null ) CustomCamOpticClicked( this, e );
        }

        /// <summary>
        /// Link to the MercalliMediaService component.
        /// </summary>
        [DefaultValue( typeof( MercalliMediaServiceComponent ), "null" ), Category( "Linking" )]
        public MercalliMediaServiceComponent Service {
            [DebuggerStepThrough]
            get {
                return optionCameraIntrinsicMenuButton.Service;
            }
            // Does nothing when the same instance is assigned again. The getter reads
            // optionCameraIntrinsicMenuButton.Service, so that child holds the current value, and
            // the old component must be read from it before the children are overwritten.
            set {
                if( optionCameraIntrinsicMenuButton.Service != value ) {
                    MercalliMediaServiceComponent oldService = optionCameraIntrinsicMenuButton.Service;
                    if( oldService != null ) {
                        // Service geändert
                        oldService.RollingShutterModeChanged -= RollingShutterModeChanged;
                        oldService.ProfileChanged -= ServiceOptionChanged;
                        oldService.CurrentCameraIntrinsicChanged -= Service_CurrentCameraIntrinsicChanged;
                        // Mode changes and enable changes share one handler because UpdateButton
                        // re-reads both the enabled flag and the mode.
                        oldService.RollingShutterCompenstationEnabledChanged -= RollingShutterModeChanged;
                        oldService.CameraSmoothEnabledChanged -= this.CameraSmoothEnabledChanged;
                    }
                    optionRollingShutterCheckbox.Service = value;
                    optionCameraSmoothCheckbox.Service = value;
                    optionCameraIntrinsicMenuButton.Service = value;
                    // The variable is reused here to hold the new component, so the block below
                    // subscribes to the new value, not the old one.
                    oldService = value;
                    if( oldService != null ) {
                        // Service geändert
                        oldService.RollingShutterModeChanged += RollingShutterModeChanged;
                        oldService.ProfileChanged += ServiceOptionChanged;
                        oldService.CurrentCameraIntrinsicChanged += Service_CurrentCameraIntrinsicChanged;
                        oldService.RollingShutterCompenstationEnabledChanged += RollingShutterModeChanged;
                        oldService.CameraSmoothEnabledChanged += CameraSmoothEnabledChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards profile changes unconditionally, without the Initialized, DisableNotifyCount or
        /// DesignMode checks the other service handlers apply.
        /// </summary>
        private void ServiceOptionChanged( object sender, EventArgs e ) {
            OnOptionChanged( EventArgs.Empty );
        }

        /// <summary>
        /// Raises OptionChanged first, then refreshes the chooser and the defish state for the new
        /// intrinsic.
        /// </summary>
        private void Service_CurrentCameraIntrinsicChanged( object sender, EventArgs e ) {
            if( Initialized && DisableNotifyCount == 0 && !DesignMode ) {
                OnOptionChanged( EventArgs.Empty );
                UpdateButton();
            }
        }
        private void CameraSmoothEnabledChanged( object sender, EventArgs e ) {
            if( Initialized && DisableNotifyCount == 0 && !DesignMode ) {
                UpdateButton();
            }
        }
        private void RollingShutterModeChanged( object sender, System.EventArgs e ) {
            if( Initialized && DisableNotifyCount == 0 && !DesignMode ) {
                UpdateButton();
            }
        }


        #region Styles
        /// <summary>
        /// Hides the base property so the rolling-shutter checkbox gets the same background; the
        /// other children keep their own colors.
        /// </summary>
        [Category( "Style" ), DefaultValue( typeof( System.Drawing.Color ), "Transparent" )]
        public new Color BackColor {
            get {
                return base.BackColor;
            }
            set {
                base.BackColor = value;
                optionRollingShutterCheckbox.BackColor = value;
            }
        }

        [Category( "Style" ), DefaultValue( typeof( ComponentFactory.Krypton.Toolkit.LabelStyle ), "NormalControl" )]
        public ComponentFactory.Krypton.Toolkit.LabelStyle LabelStyle {
            [DebuggerStepThrough]
            get {
                return this.optionRollingShutterCheckbox.LabelStyle;
            }
            set {
                this.optionRollingShutterCheckbox.LabelStyle = value;
            }
        }
        #endregion


        /// <summary>
        /// Große Version des Group Stabiliize Icons.
        /// </summary>
		public static Image StabilizeImage32 { get { return melveLia.MercalliUI.Properties.Resources.Stabilize32; } }

        #endregion


        #region Methods

        /// <summary>
        /// Returns true only when MinimumSize actually changed, so a caller can skip relayout when
        /// the preferred size is unchanged.
        /// </summary>
        public bool AdjustLayout() {
            Size calcSize = this.PreferredSize;
            if( this.MinimumSize == calcSize )
                return false;

            this.MinimumSize = calcSize;
            return true;
        }

        /// <summary>
        /// Maps service state to the chooser. It is disabled when there is no service or
        /// compensation is off. Otherwise RS gives 1 with camera smoothing on and 0 with it off,
        /// Pfp gives 2 and Pof gives 3. Any other mode leaves the value as it was.
        /// </summary>
        private void UpdateButton() {
            try {
                // Setting rollingShutterChooser.Value fires ValueChanged, which sees a nonzero
                // count and returns instead of writing the same mode back to the service.
                DisableNotifyCount++;
                if( this.Service == null || !this.Service.RollingShutterCompenstationEnabled ) {
                    rollingShutterChooser.Enabled = false;
                } else {
                    Guid mode = Service.RollingShutterMode;
                    rollingShutterChooser.Enabled = true;
                    if( mode == MercalliParam.RollingShutter_RS ) {
                        if( Service.CameraSmoothEnabled ) {
                            rollingShutterChooser.Value = 1;
                        } else {
                            rollingShutterChooser.Value = 0;
                        }
                    } else if( mode == MercalliParam.RollingShutter_Pfp ) {
                        rollingShutterChooser.Value = 2;
                    } else if( mode == MercalliParam.RollingShutter_Pof ) {
                        rollingShutterChooser.Value = 3;
                    }
                }
                if( this.Service == null ) {
                    defishSwitchButton.Enabled = false;
                } else {
                    defishSwitchButton.Enabled = true;
                    // Checked means source and target intrinsics differ; for example, differing
                    // IDs check the button, which corresponds to defishing turned on in
                    // SetDefishing.
                    defishSwitchButton.Checked = Service.CurrentSourceCameraIntrinsicID != Service.CurrentTargetCameraIntrinsicID;
                }
            } finally {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// True restricts the menu button to proposing the source optics, and false lets it propose
        /// both. The menu is then reapplied and the project marked changed. Service must be
        /// non-null here.
        /// </summary>
        private void SetDefishing( bool value ) {
            if( value ) {
                optionCameraIntrinsicMenuButton.Propose = OptionCameraIntrinsicMenuButtonControl.ProposeMode.Source;
            } else {
                optionCameraIntrinsicMenuButton.Propose = OptionCameraIntrinsicMenuButtonControl.ProposeMode.Both;
            }
            optionCameraIntrinsicMenuButton.SetAgainAndClearOppositeCam();
            Service.TouchProject();
        }

        #endregion

        #region Events
        /// <summary>
        /// Inverse of UpdateButton: 1 selects RS, 2 selects Pfp, 3 selects Pof, and 0 or any other
        /// value falls back to RS. Values 0 and 1 differ only in that 1 also turns camera smoothing
        /// on if it is off. Service is dereferenced without a null check; UpdateButton disables the
        /// chooser when Service is null.
        /// </summary>
        private void rollingShutterChooser_ValueChanged( object sender, System.EventArgs e ) {
            if( Initialized && DisableNotifyCount == 0 && !DesignMode ) {
                try {
                    Guid mode = MercalliParam.RollingShutter_RS;
                    // Raised before calling the service, so the mode and smoothing change events
                    // those calls raise skip UpdateButton and do not rewrite the chooser
                    // mid-update.
                    DisableNotifyCount++;
                    switch( rollingShutterChooser.Value ) {
                        case 1:
                            mode = MercalliParam.RollingShutter_RS;
                            break;
                        case 2:
                            mode = MercalliParam.RollingShutter_Pfp;
                            break;
                        case 3:
                            mode = MercalliParam.RollingShutter_Pof;
                            break;

                    }
                    Service.SetRollingShutterMode( mode );
                    if( !Service.CameraSmoothEnabled && rollingShutterChooser.Value == 1 ) {
                        Service.SetCameraSmoothEnabled( true );
                    }
                    Service.TouchProject();
                } finally {
                    DisableNotifyCount--;
                }
            }
        }

        /// <summary>
        /// Reads the button's Checked state after the click has toggled it, and applies defishing
        /// under the notify guard.
        /// </summary>
        private void defishSwitchButton_Click( object sender, System.EventArgs e ) {
            if( Initialized && DisableNotifyCount == 0 && !DesignMode ) {
                try {
                    DisableNotifyCount++;
                    SetDefishing( defishSwitchButton.Checked );
                } finally {
                    DisableNotifyCount--;
                }
            }
        }
        #endregion


        /// <summary>
        /// Not guarded by Initialized or DisableNotifyCount. It refreshes the service properties
        /// and marks the project changed, then asks listeners to analyze the video only when
        /// smoothing ended up enabled and analysis is still required.
        /// </summary>
        private void optionCameraSmoothCheckbox_Click( object sender, System.EventArgs e ) {
            if( !this.DesignMode && this.Service != null ) {
                this.Service.UpdateProperties();
                Service.TouchProject();
                if( Service.CameraSmoothEnabled && Service.AnalysisRequired ) {
                    this.OnAnalyzeVideo( System.EventArgs.Empty );
                }
            }
        }

        /// <summary>
        /// Forwards the menu's Custom item only when a service is linked and not in design mode.
        /// </summary>
        private void optionCameraIntrinsicMenuButton_CustomClicked( object sender, System.EventArgs e ) {
            if( !this.DesignMode && this.Service != null ) {
                this.OnCustomCamOpticClicked( EventArgs.Empty );
            }
        }
	}
}
