/*
 * Shows a five-row caption/value table summing up an export: the number of source clips, the count
 * the transcode service still reports as needing an export, how many clips have an exported clip
 * in the export bin, the encode profile text and the target folder. The constructor builds the
 * rows once from RowCaptions; after that, only the value labels' texts change. Linking either
 * service subscribes its change events to service_Changed. Like the setters and EndInit, that
 * handler recomputes every value through UpdateTable; between BeginInit and EndInit these
 * refreshes are skipped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// The export at a glance: how many clips are chosen for export, how many of them still need
	/// an export, how many have an exported clip, the export format and the target folder. It
	/// follows the transcode service's clip list, its settings and the ends of its exports, and the
	/// export bin's exported clips.
	/// </summary>
	public class MediaExportInfoTableControl : UserControl, ISupportInitialize {
		/// <summary>
		/// Each value is used as an index into RowCaptions and valueLabels, so its order must match
		/// RowCaptions.
		/// </summary>
		public enum InfoRow {
			Clips,
			ExportRequired,
			Exported,
			Format,
			Folder
		}

		/// <summary>
		/// One caption per InfoRow, in the same order.
		/// </summary>
		private static readonly string[] RowCaptions = new string[] { "Clips", "To export", "Exported", "Format", "Folder" };

		private TableLayoutPanel tableLayoutPanel;
		private Label[] valueLabels;
		/// <summary>
		/// False between BeginInit and EndInit, while a designer sets the links in any order; the
		/// table is refreshed once in EndInit instead.
		/// </summary>
		private bool Initialized = true;

		public MediaExportInfoTableControl() {
			tableLayoutPanel = new TableLayoutPanel();
			SuspendLayout();
			tableLayoutPanel.Dock = DockStyle.Fill;
			tableLayoutPanel.ColumnCount = 2;
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			tableLayoutPanel.BackColor = Color.Transparent;
			// One row more than there are captions: the last, percent-sized row takes the spare
			// height, so the auto-sized rows stay together at the top.
			tableLayoutPanel.RowCount = RowCaptions.Length + 1;
			valueLabels = new Label[RowCaptions.Length];
			for (int i = 0; i < RowCaptions.Length; i++) {
				tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
				Label caption = new Label();
				caption.Text = RowCaptions[i];
				caption.AutoSize = true;
				caption.ForeColor = Color.Silver;
				caption.Margin = new Padding(1);
				// The enum cast names each label after its row, for example captionExported for
				// index 2.
				caption.Name = "caption" + (InfoRow)i;
				Label value = new Label();
				value.AutoSize = true;
				value.AutoEllipsis = true;
				value.ForeColor = Color.White;
				value.Margin = new Padding(1);
				value.Name = "value" + (InfoRow)i;
				valueLabels[i] = value;
				tableLayoutPanel.Controls.Add(caption, 0, i);
				tableLayoutPanel.Controls.Add(value, 1, i);
			}
			tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
			Controls.Add(tableLayoutPanel);
			Name = "MediaExportInfoTableControl";
			Size = new Size(125, 73);
			ResumeLayout(false);
			// Fills the labels before any service is linked: Clips shows 0 and every other row is
			// blank.
			UpdateTable();
		}

		private MediaTranscodeServiceComponent mMediaTranscodeService;
		[DefaultValue(typeof(MediaTranscodeServiceComponent), "null")]
		[Category("Linking")]
		public MediaTranscodeServiceComponent MediaTranscodeService {
			get { return mMediaTranscodeService; }
			set {
				if (mMediaTranscodeService != value) {
					// The handlers leave the old service before the new one is subscribed, so a
					// replaced service no longer refreshes this table.
					if (mMediaTranscodeService != null) {
						mMediaTranscodeService.SourceClipsChanged -= new EventHandler(service_Changed);
						mMediaTranscodeService.TranscodeRequiredClipCountChanged -= new EventHandler(service_Changed);
						mMediaTranscodeService.EndTranscoding -= new EventHandler(service_Changed);
					}
					mMediaTranscodeService = value;
					if (mMediaTranscodeService != null) {
						mMediaTranscodeService.SourceClipsChanged += new EventHandler(service_Changed);
						mMediaTranscodeService.TranscodeRequiredClipCountChanged += new EventHandler(service_Changed);
						mMediaTranscodeService.EndTranscoding += new EventHandler(service_Changed);
					}
					if (Initialized)
						UpdateTable();
				}
			}
		}

		private MediaExportBinServiceComponent mMediaExportBinService;
		[DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
		[Category("Linking")]
		public MediaExportBinServiceComponent MediaExportBinService {
			get { return mMediaExportBinService; }
			set {
				if (mMediaExportBinService != value) {
					if (mMediaExportBinService != null) {
						mMediaExportBinService.ExportedClipsChanged -= new EventHandler(service_Changed);
						mMediaExportBinService.SourceClipsChanged -= new EventHandler(service_Changed);
					}
					mMediaExportBinService = value;
					if (mMediaExportBinService != null) {
						mMediaExportBinService.ExportedClipsChanged += new EventHandler(service_Changed);
						mMediaExportBinService.SourceClipsChanged += new EventHandler(service_Changed);
					}
					if (Initialized)
						UpdateTable();
				}
			}
		}

		/// <summary>
		/// The value a row shows.
		/// </summary>
		public string GetRowText(InfoRow row) {
			return valueLabels[(int)row].Text;
		}

		public void BeginInit() {
			Initialized = false;
		}

		public void EndInit() {
			Initialized = true;
			UpdateTable();
		}

		/// <summary>
		/// Shows the current state again, for example after the export settings were changed.
		/// </summary>
		public void UpdateTable() {
			MediaTranscodeServiceComponent ts = mMediaTranscodeService;
			// The transcode service's clip list wins; the export bin's list is used only when no
			// transcode service is linked. For example, with 4 clips, 3 of them with an exported
			// clip in the bin, Clips shows 4 and Exported shows 3.
			IMediaClipCollection clips = ts != null ? ts.SourceClips : (mMediaExportBinService != null ? mMediaExportBinService.SourceClips : null);
			int count = clips == null ? 0 : clips.Count;
			int exported = 0;
			// Exported is counted only when both a clip list and the export bin exist, with one
			// GetExportedClip lookup per clip.
			if (clips != null && mMediaExportBinService != null) {
				foreach (MediaClip clip in clips)
					if (mMediaExportBinService.GetExportedClip(clip) != null)
						exported++;
			}
			valueLabels[(int)InfoRow.Clips].Text = count.ToString();
			// Rows that depend on an unlinked service are left blank rather than showing 0, which
			// keeps a missing service apart from a real zero.
			valueLabels[(int)InfoRow.ExportRequired].Text = ts == null ? string.Empty : ts.TranscodeRequiredClipCount.ToString();
			valueLabels[(int)InfoRow.Exported].Text = mMediaExportBinService == null ? string.Empty : exported.ToString();
			valueLabels[(int)InfoRow.Format].Text = ts == null ? string.Empty : MediaTranscodeServiceComponent.EncodeProfileText(ts.Profile);
			// A null target folder is shown as an empty value.
			valueLabels[(int)InfoRow.Folder].Text = ts == null ? string.Empty : (ts.TargetFolder ?? string.Empty);
		}

		/// <summary>
		/// Shared by all five subscribed events; it ignores them while initialization is in
		/// progress.
		/// </summary>
		private void service_Changed(object sender, EventArgs e) {
			if (Initialized)
				UpdateTable();
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// Clearing both links through the setters unsubscribes from services that may
				// outlive this control.
				MediaTranscodeService = null;
				MediaExportBinService = null;
			}
			base.Dispose(disposing);
		}
	}
}
