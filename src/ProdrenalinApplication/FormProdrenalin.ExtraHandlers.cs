/*
 * Handles extra events of the main form: dropping effect presets onto the frame view, media bin
 * tool commands, printing the current frame, and disposal. The drop handler repeats the drag-over
 * checks, so a preset is applied only under the same conditions that let the drag offer a copy.
 */
namespace ProdrenalinApplication {
    using System.Drawing;
    using System.Windows.Forms;
    using melveLia;
    using melveLia.Medulla;
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.MediaClr.Service;
    using melveLia.MedullaClr.MediaClr.FormControls;
    using melveLia.MedullaClr.MediaClr.Krypton;
    using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;

    /// <summary>
    /// FormProdrenalin
    /// </summary>
    public partial class FormProdrenalin : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
		private void FrameView_ExtraDragOver(object sender, FrameViewControl.DragValueEventArgs e) {
			DragValueSetData data = e.Data;
			// Only accept the drag when processing is enabled and the first data type is an effect
			// preset. Null data or an empty type list is refused.
			if (!mercalliMediaService.ProcessingEnabled || (object)data == null || data.Types.Length == 0 ||
				data.Types[0] != melveLia.MedullaClr.Medulla.ValueTreeDataType_EffectPreset) {
				e.Effect = DragDropEffects.None;
				return;
			}
			e.Effect = System.Windows.Forms.DragDropEffects.Copy;
		}
		private void FrameView_ExtraDragDrop(object sender, FrameViewControl.DragValueEventArgs e) {
			DragValueSetData data = e.Data;
			if (!mercalliMediaService.ProcessingEnabled || (object)data == null || data.Types.Length == 0 ||
				data.Types[0] != melveLia.MedullaClr.Medulla.ValueTreeDataType_EffectPreset) {
				e.Effect = DragDropEffects.None;
				return;
			}
			// The dragged values are turned into clipboard data and handed to the service as a
			// preset.
			mercalliMediaService.ApplyPreset(data.CreateClipboardData());
		}
		private void targetMediaBinTools_EditProperties(object sender, MediaBinListViewControl.ItemEventArgs e) {
			PerformTargetClipProperties(e.Clips);
		}
		private void targetMediaBinTools_OpenFolder(object sender, MediaBinListViewControl.ItemEventArgs e) {
			ribbonMediaTranscodeUIGrear.ShowExportedMediaWindow();
		}
		private void mediaPrint_PrintPage(object sender, MediaPrintComponent.PrintingEventArgs e) {
			// The bitmap is disposed only after both print calls have used it.
			using(Image image = frameView.GetCurrentSaveableBitmap()) {
				e.Printing.PrintBackgroundImage(image);
				e.Printing.PrintBackgroundImageHeadText(e.Printing.MediaMetaText, image);
			}
		}
        /// <summary>
        /// Disposes
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // PrvDispose runs before the components are disposed, and only when disposing with
                // components present.
                PrvDispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
