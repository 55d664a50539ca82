/*
 * Hosts a settings control inside a Krypton tool-strip menu item, passing the service through to
 * that control and refreshing the control each time the menu opens. The control's close request is
 * routed to the item's Close, so the control can dismiss the menu it sits in.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MercalliUI
{
    public class UnjelloSmartSettingsMenuItem : KryptonToolStripControlHost
    {
        public UnjelloSmartSettingsMenuItem()
            : base(new UnjelloSmartSettingsMenuControl())
        {
            UnjelloSmartSettings.CloseContextMenu += new EventHandler(UnjelloSmartSettings_CloseContextMenu);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        void UnjelloSmartSettings_CloseContextMenu(object sender, EventArgs e)
        {
            Close();
        }

        public UnjelloSmartSettingsMenuControl UnjelloSmartSettings
        {
            [DebuggerStepThrough()]
            get { return (UnjelloSmartSettingsMenuControl)Control; }
        }

        [Category("Linking")]
        public melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent Service
        {
            [DebuggerStepThrough()]
            get { return UnjelloSmartSettings != null ? UnjelloSmartSettings.Service : null; }

            set
            {
                if (UnjelloSmartSettings != null)
                    UnjelloSmartSettings.Service = value;
            }
        }

        protected override void OnOpening(EventArgs e)
        {
            // The refresh runs before base.OnOpening, so Opening handlers already see the updated
            // states and layout.
            UnjelloSmartSettings.UpdateControlStates(true);
            UnjelloSmartSettings.UpdateLayout();
            base.OnOpening(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

    }
}
