using System;
using System.ComponentModel;
using System.Diagnostics;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// A context menu entry holding the export settings panel (EncodeSettingsMenuControl) of a
	/// transcode service. Opening the menu shows the service's settings; the panel changes them at
	/// once; closing the menu keeps them among the stored settings.
	/// </summary>
	public class EncodeSettingsToolStripItem : KryptonToolStripControlHost {
		public EncodeSettingsToolStripItem()
			: base(new EncodeSettingsMenuControl()) {
		}

		public new EncodeSettingsMenuControl Control {
			[DebuggerStepThrough()]
			get { return (EncodeSettingsMenuControl)base.Control; }
		}

		[Category("Linking")]
		public MediaTranscodeServiceComponent TranscodeService {
			get { return Control.TranscodeService; }
			set { Control.TranscodeService = value; }
		}

		/// <summary>
		/// The first layout: format, audio and quality; no pixel depth and no frame size. The
		/// caller turns on what else its menu shows afterwards.
		/// </summary>
		public void ConfigTypeA() {
			Control.VideoFormatType = EncodeFormatCombobox.FormatType.VideoOrImage;
			Control.AudioFormatType = EncodeFormatCombobox.FormatType.AudioOrNone;
			Control.QualityVisible = true;
			Control.PixelDepthVisible = false;
			Control.PixelSizeVisible = false;
			Control.KeepPixelSizeAspect = false;
		}

		protected override void OnOpening(EventArgs e) {
			// The settings may have changed since the menu was last open (e.g. by LoadSettings).
			Control.UpdateControlValues();
			base.OnOpening(e);
		}

		protected override void OnClosed(EventArgs e) {
			base.OnClosed(e);
			if (TranscodeService != null && Medulla.Envwriteable)
				TranscodeService.SaveSettings();
		}
	}
}
