using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton {
	/// <summary>
	/// A list of the export formats the media engine can write: for video a container with its
	/// video codec (or a still image container), for audio a codec (or no audio) that fits the
	/// chosen Container. Codecs the engine lacks (MediaExportSpecification) are left out.
	/// </summary>
	public class EncodeFormatCombobox : ComboBox {
		public enum FormatType {
			/// <summary>Video containers with their codec, and still image containers.</summary>
			VideoOrImage,
			/// <summary>Audio codecs, and no audio.</summary>
			AudioOrNone,
		}

		/// <summary>One entry of the list.</summary>
		public class Format {
			public Format(string text, Guid container, Guid codec) {
				Text = text;
				Container = container;
				Codec = codec;
			}

			public string Text { get; private set; }

			/// <summary>The container (video entries); empty for audio entries.</summary>
			public Guid Container { get; private set; }

			/// <summary>The codec; empty for "no audio" and for a still image without one.</summary>
			public Guid Codec { get; private set; }

			public override string ToString() {
				return Text;
			}
		}

		private FormatType mFormatType = FormatType.VideoOrImage;
		private Guid mContainer = MediaParam.MediaContainerType_MP4;

		public EncodeFormatCombobox() {
			DropDownStyle = ComboBoxStyle.DropDownList;
			FillItems();
		}

		[DefaultValue(FormatType.VideoOrImage)]
		public FormatType Type {
			get { return mFormatType; }
			set {
				if (mFormatType != value) {
					mFormatType = value;
					FillItems();
				}
			}
		}

		/// <summary>The container the audio entries must fit (AudioOrNone lists only those).</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid Container {
			get { return mContainer; }
			set {
				if (mContainer != value) {
					mContainer = value;
					if (mFormatType == FormatType.AudioOrNone)
						FillItems();
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Format SelectedFormat {
			get { return SelectedItem as Format; }
		}

		/// <summary>
		/// Selects the entry of the container and codec (for audio: of the codec, or "no audio"
		/// when audioEnabled is false); false when the list has no such entry.
		/// </summary>
		public bool SelectFormat(Guid container, Guid codec, bool audioEnabled) {
			for (int i = 0; i < Items.Count; i++) {
				Format f = (Format)Items[i];
				bool match = mFormatType == FormatType.VideoOrImage
					? f.Container == container && f.Codec == codec
					: (audioEnabled ? f.Codec == codec && codec != Guid.Empty : f.Codec == Guid.Empty);
				if (match) {
					SelectedIndex = i;
					return true;
				}
			}
			return false;
		}

		public static bool IsImageContainer(Guid container) {
			return container == MediaParam.MediaContainerType_JPEG || container == MediaParam.MediaContainerType_TIFF;
		}

		/// <summary>
		/// Whether the container holds the audio codec: MP4 takes AAC, AC-3 and ALAC; MOV also
		/// PCM; AVI takes PCM and AC-3; still images take none.
		/// </summary>
		public static bool AudioFits(Guid container, Guid audioCodec) {
			if (IsImageContainer(container))
				return false;
			if (container == MediaParam.MediaContainerType_AVI)
				return audioCodec == MediaParam.MediaCodec_PCM16LE || audioCodec == MediaParam.MediaCodec_AC3;
			if (container == MediaParam.MediaContainerType_MOV)
				return audioCodec == MediaParam.MediaCodec_AAC || audioCodec == MediaParam.MediaCodec_PCM16LE
					|| audioCodec == MediaParam.MediaCodec_AC3 || audioCodec == MediaParam.MediaCodec_ALAC;
			return audioCodec == MediaParam.MediaCodec_AAC || audioCodec == MediaParam.MediaCodec_AC3 || audioCodec == MediaParam.MediaCodec_ALAC;
		}

		private static List<Format> VideoFormats() {
			MediaExportSpecification spec = new MediaExportSpecification();
			List<Format> list = new List<Format>();
			list.Add(new Format("MP4 - H.264", MediaParam.MediaContainerType_MP4, MediaParam.MediaCodec_H264));
			if (spec.EncCodecH265_Availabale)
				list.Add(new Format("MP4 - H.265 (HEVC)", MediaParam.MediaContainerType_MP4, MediaParam.MediaCodec_H265));
			list.Add(new Format("MOV - H.264", MediaParam.MediaContainerType_MOV, MediaParam.MediaCodec_H264));
			if (spec.EncCodecAppleProRes_Availabale)
				list.Add(new Format("MOV - ProRes", MediaParam.MediaContainerType_MOV, MediaParam.MediaCodec_PRORES));
			list.Add(new Format("AVI - Motion JPEG", MediaParam.MediaContainerType_AVI, MediaParam.MediaCodec_MJPEG));
			list.Add(new Format("JPEG image", MediaParam.MediaContainerType_JPEG, MediaParam.MediaCodec_MJPEG));
			list.Add(new Format("TIFF image", MediaParam.MediaContainerType_TIFF, Guid.Empty));
			return list;
		}

		private List<Format> AudioFormats() {
			MediaExportSpecification spec = new MediaExportSpecification();
			List<Format> all = new List<Format>();
			all.Add(new Format("AAC", Guid.Empty, MediaParam.MediaCodec_AAC));
			all.Add(new Format("PCM 16 bit", Guid.Empty, MediaParam.MediaCodec_PCM16LE));
			if (spec.EncCodecAC3_Availabale)
				all.Add(new Format("AC-3", Guid.Empty, MediaParam.MediaCodec_AC3));
			if (spec.EncCodecAppleALAC_Availabale)
				all.Add(new Format("ALAC", Guid.Empty, MediaParam.MediaCodec_ALAC));
			List<Format> list = all.FindAll(f => AudioFits(mContainer, f.Codec));
			list.Add(new Format("No audio", Guid.Empty, Guid.Empty));
			return list;
		}

		/// <summary>Fills the list anew; the selected entry stays when it is still listed.</summary>
		private void FillItems() {
			Format old = SelectedFormat;
			BeginUpdate();
			Items.Clear();
			foreach (Format f in mFormatType == FormatType.VideoOrImage ? VideoFormats() : AudioFormats())
				Items.Add(f);
			EndUpdate();
			if (old != null)
				SelectFormat(old.Container, old.Codec, old.Codec != Guid.Empty);
		}
	}
}
