/*
 * A WinForms user control that hands one media service component to five child option controls and
 * re-raises three of that service's change events as its own OptionChanged event. The profile menu
 * button's Service property holds the current service, and the Service setter swaps subscriptions
 * whenever it changes. The control starts with a transparent background, and AdjustLayout sets
 * MinimumSize to PreferredSize.
 */
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MercalliUI {
    public partial class GroupOptionProfileAndRSControl: UserControl {

        public GroupOptionProfileAndRSControl() {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            base.BackColor = System.Drawing.Color.Transparent;
            opticLabel.Values.Text = Localize.Checkbox_UsedCameraOptics_F1AB045F47AE4E3E8782E05914E3E08D;
        }

        /// <summary>
        /// Assigning null through the Service setter unsubscribes from the old service before the
        /// event's listeners are dropped.
        /// </summary>
        private void PrvDispose() {
            Service = null;
            OptionChanged = null;
        }

        #region Events

        public event EventHandler OptionChanged;

        /// <summary>
        /// The null check skips raising the event when no listener is attached.
        /// </summary>
        public virtual void OnOptionChanged(EventArgs e) {
            if (OptionChanged != null)
                OptionChanged(this, e);
        }

        #endregion

        #region Attributes

        [DefaultValue(typeof(MercalliMediaServiceComponent), "null"), Category("Linking")]
        public MercalliMediaServiceComponent Service {
            [System.Diagnostics.DebuggerStepThrough]
            get { return optionProfileMenuButton.Service; }
            set {
                // Assigning the same service again does nothing, so handlers are never subscribed
                // twice.
                if (optionProfileMenuButton.Service != value) {
                    MercalliMediaServiceComponent service = optionProfileMenuButton.Service;
                    // Handlers are removed from the outgoing service first, so it can no longer
                    // raise OptionChanged here.
                    if (service != null) {
                        service.RollingShutterModeChanged -= ServiceOptionChanged;
                        service.ProfileChanged -= ServiceOptionChanged;
                        service.CurrentCameraIntrinsicChanged -= ServiceOptionChanged;
                    }
                    optionProfileMenuButton.Service = value;
                    optionRollingShutterMenuButton.Service = value;
                    optionRollingShutterCheckbox.Service = value;
                    optionCameraSmoothCheckbox.Service = value;
                    optionCameraIntrinsicMenuButton.Service = value;
                    // The service is read back from the profile button. A null value leaves
                    // nothing subscribed.
                    service = optionProfileMenuButton.Service;
                    if (service != null) {
                        service.RollingShutterModeChanged += ServiceOptionChanged;
                        service.ProfileChanged += ServiceOptionChanged;
                        service.CurrentCameraIntrinsicChanged += ServiceOptionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The rolling-shutter, profile and intrinsic events all arrive here. Their sender and
        /// arguments are dropped, so listeners always see this control as the sender.
        /// </summary>
        private void ServiceOptionChanged(object sender, EventArgs e) {
            OnOptionChanged(EventArgs.Empty);
        }

        [DefaultValue(typeof(System.Drawing.Color), "Transparent"), Category("Style")]
        public new System.Drawing.Color BackColor {
            get { return base.BackColor; }
            set { 
                base.BackColor = value;
                // Of the child controls, only the rolling shutter checkbox is given the new color.
                optionRollingShutterCheckbox.BackColor = value;
            }
        }

        [DefaultValue(typeof(ComponentFactory.Krypton.Toolkit.LabelStyle), "NormalControl"), Category("Style")]
        public ComponentFactory.Krypton.Toolkit.LabelStyle LabelStyle {
            [System.Diagnostics.DebuggerStepThrough]
            get { return optionRollingShutterCheckbox.LabelStyle; }
            set { optionRollingShutterCheckbox.LabelStyle = value; }
        }
        #endregion

        /// <summary>
        /// Returns true only when MinimumSize changes. For example, with PreferredSize 300x80 and
        /// MinimumSize 300x60, it sets 300x80 and returns true, and the next call returns false.
        /// MinimumSize can also shrink.
        /// </summary>
        public bool AdjustLayout() {
            var preferredSize = this.PreferredSize;
            if (this.MinimumSize == preferredSize)
                return false;
            this.MinimumSize = preferredSize;
            return true;
        }

    }
}
