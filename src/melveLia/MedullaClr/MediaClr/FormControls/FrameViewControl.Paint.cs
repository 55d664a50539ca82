/*
 * Drag-and-drop of media files, fetching of single frames, and painting of the current frame
 * through a DirectX device, a raw GDI device context or a GDI+ bitmap. PaintFrameSync decodes a
 * new frame through GetNormalFrame only when the shown time code differs from CurrentTimeCode,
 * then draws it. PaintFrameSyncThread draws a playback frame, keeps running display-time averages,
 * and moves painted frames from PlayFrames to DelPlayFrames while holding the control's monitor.
 * Draw rectangles come from GetDisplayOption, which hands off to Metric. The _NormalDisplay and
 * _SphericalDisplay variants fit, zoom and crop the frame inside the padded client area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

#pragma warning disable 0612

namespace melveLia.MedullaClr.MediaClr.FormControls
{
	public partial class FrameViewControl :
		UserControl, ISupportInitialize,
		IAppKeyCodeHandler
	{
		#region Instance Members -------------------------------------------------------------------------

		#region InstMem OverridedMethods -----------------------------------------------------------------

		/// <summary>
		/// Acts only when the payload is a DataObject and MediaBinService is set. File lists are
		/// filtered, may be merged into image sequences, and are offered to OnAddMedia handlers.
		/// Any other payload is tried as DragValueSetData.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			// OnDragDrop
			DataObject dataObj = e.Data as DataObject;
			if (dataObj != null && MediaBinService != null) {
				if (dataObj.ContainsFileDropList()) {
					Medulla.VerboseEvent("FrameViewControl FileDropList");

					List<String> names = new List<string>();
					var orgNames = dataObj.GetFileDropList();
					foreach (String s in orgNames) {
						// Each path is checked on its own; rejected files are only logged and then
						// dropped from the list.
						bool can = MediaServiceComponent.QuickCanLoadCheck(s);
						Medulla.VerboseWriteLine("QuickCanLoadCheck: " + s + " " + can);
						if (can)
							names.Add(s);
					}
					var items = names.ToArray();
					// Sequence detection runs after filtering, so sequences are built only from
					// files that passed the quick load check.
					if (AutoDetectImageSequence)
						items = MediaServiceComponent.ConvertImageSequenceFileNames(items, true);
					// When no file survives, nothing is raised or added.
					if (items.Length > 0) {
						AddMediaEventArgs args = new AddMediaEventArgs(items);
						this.OnAddMedia(args);
						// A handler takes over the add by setting Handled, or blocks it by setting
						// Error; in either case the bin is left unchanged.
						if (!args.Error && !args.Handled)
							MediaBinService.AddMediaRange(items);
					}
					// This return also covers an empty file list, so a file drop never falls
					// through to the DragValueSetData path.
					return;
				}

				// DragValueSetData
				DragValueSetData vSetData = DragValueSetData.From(e.Data);
				if (vSetData != null) {
					Medulla.VerboseEvent("FrameViewControl DragDrop DragValueSetData");
					this.DragDrop_ValueSetData(e, vSetData);
					return;
				}

				// fallback
				Medulla.VerboseEvent("FrameViewControl DragDrop unknown data");
			}
		}
		#endregion
		#region InstMem Normal Frame ---------------------------------------------------------------------

		/// <summary>
		/// Returns null when Media is null. Otherwise it uses the GetFrame delegate if one is set,
		/// or else decodes a BGR 8-bit frame at the given seconds using Metric's decoder parameters
		/// and S3DEyeMask.
		/// </summary>
		private ISuperVidFrame GetNormalFrame(double time)
		{
			ISuperVidFrame ret = null;

			// Waiting is set only by a call that found it clear while not playing, so the finally
			// block resets only what this call itself set.
			bool waitProgress = !Playing && !Waiting;

			if (Media != null) {
				try {
					// Start/EndNormalRenderFrame bracket the decode, and the finally block closes
					// the bracket even when the decode throws.
					this.StartNormalRenderFrame();
					if (waitProgress)
						Waiting = true;
					if (GetFrame != null) {
						ret = GetFrame.Invoke(Media, time);
					} else {
						DisplayFrameParams vfParams = Metric.GetDecodeDisplayFrameParams();
						ret = Media.GetDisplayVideoFrame(
							vfParams,
							TimeCode.FromSeconds(time),
							MediaParam.MediaFormat_BGR_UNIT8,
							S3DEyeMask
						);
						// Only a positive FrameScale is copied onto the frame; with empty
						// parameters the frame keeps its own scale.
						if (ret != null && vfParams.FrameScale > 0f) {
							ret.Scale = vfParams.FrameScale;
						}
					}
				} finally {
					this.EndNormalRenderFrame();
					if (waitProgress)
						Waiting = false;
				}
			}
			return ret;
		}

		#endregion
		#region Normal Paint -----------------------------------------------------------------------------

		/// <summary>
		/// The error text takes priority over everything else. Without a frame, the placeholder
		/// text shows unless RedawRequired is set. With a frame, it draws either FrameBitmap
		/// through GDI+ or the raw frame through the DX device.
		/// </summary>
		private void PaintFrameAsync(SmartGraphics sg)
		{
			if (!String.IsNullOrEmpty(InternalErrorText)) {
				DrawStyleTextFrame(sg.Graphics, StyleType.Error, InternalErrorText);
				return;
			}
			if (DisplayFrame == null) {
				if (!RedawRequired)
					DrawStyleTextFrame(sg.Graphics, StyleType.ExtraText, "Video reading...");
			} else {
				if (sg.DXG == null) {
					PaintBitmap(sg.Graphics, DisplayFrame.VideoFrameInf, FrameBitmap, DisplayFrame.Scale);
				} else {
					// The DX path has to store LastDisplayOption itself; PaintBitmap does the same
					// for the GDI+ path.
					LastDisplayOption = GetDisplayOption(Media == null ? null : Media.VideoStreamInf, DisplayFrame.VideoFrameInf, DisplayFrame.Scale);
					sg.DXG.DrawBitmap(DisplayFrame.Frame, this.DisplayFieldType, LastDisplayOption.DrawBounds);
				}
			}
		}

		/// <summary>
		/// Returns true only when a blit really took place. With skipBlt, the frame is still
		/// recorded as displayed and removed, but no blit happens. paintedTimeCode stays Disabled
		/// when displayFrame is null. UglyFrames belongs to the caller and is emptied before the
		/// method returns.
		/// </summary>
		private bool PaintFrameSyncThread(MediaDXGraphicsClr dxg, IntPtr HDC, PlayFrame displayFrame, List<PlayFrame> UglyFrames, bool skipBlt, ref DisplayOption displayOption, out TimeCode paintedTimeCode)
		{
			bool ret = false;
			paintedTimeCode = TimeCode.Disabled;
			// search playframe
			if (displayFrame != null) {
				paintedTimeCode = displayFrame.TimeCode;

				// dxg || HDC for Spherical Display
				if (HDC != IntPtr.Zero || dxg != null) {
					// Bounds come from the decoded frame's own info, not from pframe properties,
					// and are computed at scale 1.
					VideoFrameInfo vidFrameInf = MedullaMedia.GetVideoFrameInfo((IMediaFrame)displayFrame.Frame.GetWrapperObject());
					if (vidFrameInf != null) {
						DisplayOption displayOpt = GetDisplayOption(PlaybackVideoInfo, vidFrameInf, 1f);
						int deltaWidth = displayOpt.DrawBounds.Width - vidFrameInf.Size.Width;
						int deltaHeight = displayOpt.DrawBounds.Height - vidFrameInf.Size.Height;
						// When the fitted bounds are within 4 px of the decoded size on both axes,
						// they snap to that size and stay centred, so the frame is drawn 1:1.
						// Example: bounds 1924x1080 at X 0 with a 1920x1080 frame gives delta 4,
						// width 1920 and X 2.
						if (Math.Abs(deltaWidth) <= 4 && Math.Abs(deltaHeight) <= 4) {
							displayOpt.DrawBounds.Width -= deltaWidth;
							displayOpt.DrawBounds.Height -= deltaHeight;
							displayOpt.DrawBounds.X += (deltaWidth / 2);
							displayOpt.DrawBounds.Y += (deltaHeight / 2);
						}

						// paint bitmap
						double wstart = SystemTime;

						if (skipBlt) {
							// A skipped blit counts as 0.01 s in the 1/8-weight moving average.
							this.PlaybackAvgDisplayFrameTime = (this.PlaybackAvgDisplayFrameTime * 7 + 0.01) / 8;
						} else {
							ret = true;

							if (dxg != null) {
								dxg.DrawBitmap(displayFrame.Frame, this.DisplayFieldType, displayOpt.DrawBounds);
								this.DrawDxOverlayGrid(dxg, displayOpt.DrawBounds);
							} else {
								MedullaMedia.DrawBitmap(displayFrame.Frame, this.DisplayFieldType, HDC, displayOpt.DrawBounds);
							}
							// The previous and current blit start times are shifted so that their
							// difference gives the interval between blits for the verbose output.
							this.PlaybackPredDisplayFrameTime = this.PlaybackCurrDisplayFrameTime;
							this.PlaybackCurrDisplayFrameTime = wstart;
							wstart = SystemTime - wstart;
							// Exponential average with weight 1/8; for example, an average of 0.02
							// and a new time of 0.04 give (0.14 + 0.04) / 8 = 0.0225.
							this.PlaybackAvgDisplayFrameTime = (this.PlaybackAvgDisplayFrameTime * 7 + wstart) / 8;
						}
						// The caller's displayOption changes only when a target and frame info
						// existed.
						displayOption = displayOpt;
					}
				}

				// remember painted frame
				this.PlaybackPredDisplayFrameNumber = this.PlaybackCurrDisplayFrameNumber;
				this.PlaybackCurrDisplayFrameNumber = displayFrame.TimeCode.FrameNumber;

				if (displayFrame != null)
					UglyFrames.Add(displayFrame);
				this.PlaybackDisplayPFrame = displayFrame;
				this.PlaybackLastDisplayedFrameTime = displayFrame.Time;

				// verbose
				if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.DrawBitmap) == VerboseFlagsType.DrawBitmap)
					Medulla.VerboseWriteLine(
						"+++ PaintFrameSyncThread Paint: " + PlaybackSmpteTimeCodeTextFromTime(paintedTimeCode) +
						"  FrameElaps:" + Math.Round(
							this.PlaybackCurrDisplayFrameTime - this.PlaybackPredDisplayFrameTime, 4
						));
			}

			// delete uggly frame
			if (UglyFrames.Count > 0) {
				// PlayFrames and DelPlayFrames are changed here only while holding the control's
				// own monitor.
				lock (this) {
					foreach (PlayFrame f in UglyFrames) {
						if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.RemoveUglyFrame) == VerboseFlagsType.RemoveUglyFrame)
							Medulla.VerboseWriteLine("PaintFrameSyncThread Remove UglyFrame: " + PlaybackSmpteTimeCodeTextFromTime(f.TimeCode));
						this.DelPlayFrames.Add(f);
						this.PlayFrames.Remove(f);
					}
				}
				UglyFrames.Clear();
			}
			return ret;
		}
		/// <summary>
		/// Fetches a fresh frame only when none is shown or the time code has moved. It draws
		/// directly through DX or the HDC when neither FrameToBitmap nor DrawBitmap is set, and
		/// otherwise draws through a temporary bitmap. It then raises OnDisplayFrameChanged.
		/// </summary>
		private void PaintFrameSync(SmartGraphics sg)
		{
			// current frame
			var pframe = DisplayFrame;
			// A 1e-6 s tolerance keeps float noise in the time codes from forcing a new decode.
			if (pframe == null || Math.Abs(DisplayFrameTimeCode - CurrentTimeCode) > 0.000001) {
				if (Media != null) {
					this.DisplayFrameTimeCode = CurrentTimeCode;
					this.InternalErrorText = null;
					// The old frame and its cached bitmap are discarded before the decode, so a
					// failed decode leaves nothing stale on screen.
					this.ClearDisplayFrame();
					if (mFrameBitmap != null) {
						mFrameBitmap.Dispose();
						mFrameBitmap = null;
					}
					pframe = GetNormalFrame(CurrentTimeCode);
					// A frame that is still loading carries AsyncProgress, and any earlier
					// progress is released before the new one is tracked.
					if (pframe != null && pframe.AsyncProgress != null) {
						this.ReleaseAsyncFrameProgess();
						this.BeginAsyncFrameProgess(pframe.AsyncProgress);
					}
				}
			}
			if (pframe == null) {
				// Reached when the decode returned null, and also when Media is null and no frame
				// is held.
				DrawStyleTextFrame(sg.Graphics, StyleType.Error, Localize.Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776);
				return;
			}

			Bitmap bitmap = null;
			if (this.FrameToBitmap == null && this.DrawBitmap == null) {
				// Direct draw without Bitmap
				Graphics g = null;
				IntPtr HDC = IntPtr.Zero;
				try {
					LastDisplayOption = GetDisplayOption(Media == null ? null : Media.VideoStreamInf, pframe.VideoFrameInf, pframe.Scale);
					if (sg.DXG != null) {
						sg.DXG.DrawBitmap(pframe.Frame, this.DisplayFieldType, LastDisplayOption.DrawBounds);
						DrawDxOverlayGrid(sg.DXG, LastDisplayOption.DrawBounds);
						// The DX path only marks the surface for presenting and leaves the actual
						// present to SmartGraphics.
						sg.NeedPresent();
					} else {
						g = sg.Graphics;
						// The HDC is always released in the finally block, even if drawing throws.
						if (g != null)
							HDC = g.GetHdc();
						if (HDC != IntPtr.Zero) {
							MedullaMedia.DrawBitmap(pframe.Frame, this.DisplayFieldType, HDC, LastDisplayOption.DrawBounds);
							PaintBorder(g);
						}
					}
				}
				finally {
					if (HDC != IntPtr.Zero)
						g.ReleaseHdc(HDC);
				}
			} else {
				if (this.FrameToBitmap != null) {
					// A FrameToBitmap delegate takes priority over the frame's own CreateBitmap.
					bitmap = this.FrameToBitmap.Invoke(pframe);
				} else {
					bitmap = pframe.CreateBitmap(this.DisplayFieldType);
				}
				PaintBitmap(sg.Graphics, pframe.VideoFrameInf, bitmap, pframe.Scale);
				PaintBorder(sg.Graphics);

				// The bitmap is created for this paint only and is disposed right after drawing.
				if (bitmap != null)
					bitmap.Dispose();
			}
			OnDisplayFrameChanged(pframe);

			// A full garbage collection is forced after every synchronous paint.
			System.GC.Collect();
		}

		#endregion
		#region Coordinates ------------------------------------------------------------------------------

		/// <summary>
		/// Client size minus Padding; for example, 640x360 with padding 10 on every side gives (10,
		/// 10, 620, 340).
		/// </summary>
		private Rectangle GetFrameDisplayRectangle()
		{
			Padding padding = this.Padding;
			return new Rectangle(padding.Left, this.Padding.Top,
				this.Width - this.Padding.Horizontal, this.Height - this.Padding.Vertical);
		}

		private void DrawDxOverlayGrid(MediaDXGraphicsClr g, Rectangle bounds)
		{
			// The grid needs a spherical view, the grid option turned on, and a non-empty
			// RealDisplayType.
			if (Spherical && ShowSphereOverlayGrid && RealDisplayType != Guid.Empty) {
				g.DrawSphereGrid(0, bounds);
			}
		}

		#endregion
		#region DisplayOption ----------------------------------------------------------------------------

		private DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
		{
			// Every display-option request goes through Metric, whatever the view type.
			return this.Metric.GetDisplayOption(vidInf, frameInf, frameScale);
		}

		/// <summary>
		/// Empty option when both infos are null. The base size is the stream size, or else the
		/// frame size divided by frameScale to undo a reduced decode. Pixel aspect only ever
		/// enlarges one side. The result is fitted into the display area, zoomed by DisplayScale,
		/// centred and scroll-shifted. VirtualDrawBounds keeps the whole image's placement, and
		/// DrawBounds narrows to the ROI when one is set.
		/// </summary>
		private DisplayOption GetDisplayOption_NormalDisplay(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
		{
			DisplayOption ret = new DisplayOption();
			if (vidInf == null && frameInf == null)
				return ret;
			Rectangle displayBounds = GetFrameDisplayRectangle();
			Rectangle bounds;
			Rational par = vidInf != null ? vidInf.PixelAspectRatio : frameInf.PixelAspectRatio;
			Size size;
			if (vidInf != null) {
				size = vidInf.Size;
			} else {
				size = frameInf.Size;
				// A zero frameScale would divide by zero here; callers pass 1 or the frame's
				// Scale.
				size.Width = (int)(size.Width / frameScale);
				size.Height = (int)(size.Height / frameScale);
			}
			bounds = new Rectangle(0, 0, size.Width, size.Height);
			// Integer math with multiply before divide; for example, 720 wide with PAR 16:15 gives
			// 720*16/15 = 768.
			if (par.Num > 0 && par.Den > 0) {
				if (par.Num > par.Den)
					bounds.Width = bounds.Width * (int)par.Num / (int)par.Den;
				if (par.Num < par.Den)
					bounds.Height = bounds.Height * (int)par.Den / (int)par.Num;
			}
			ret.VideoFrameBounds = bounds;
			ret.DrawBounds = bounds;

			int w = ret.DrawBounds.Width;
			int h = ret.DrawBounds.Height;
			// Fit width first, then height, keeping the aspect. Example: 1920x1080 in 960x720
			// gives height 1080*960/1920 = 540 and width 960, and 540 already fits.
			if (w > displayBounds.Width) {
				ret.DrawBounds.Height = h * displayBounds.Width / w;
				ret.DrawBounds.Width = displayBounds.Width;
				w = ret.DrawBounds.Width;
				h = ret.DrawBounds.Height;
			}
			if (h > displayBounds.Height) {
				ret.DrawBounds.Width = w * displayBounds.Height / h;
				ret.DrawBounds.Height = displayBounds.Height;
			}

			ret.DrawBounds.Width = (int)(ret.DrawBounds.Width * this.DisplayScale);
			ret.DrawBounds.Height = (int)(ret.DrawBounds.Height * this.DisplayScale);
			// Zooming past the display area makes X or Y negative, with the excess split evenly on
			// both sides.
			ret.DrawBounds.X = displayBounds.X + (displayBounds.Width - ret.DrawBounds.Width) / 2;
			ret.DrawBounds.Y = displayBounds.Y + (displayBounds.Height - ret.DrawBounds.Height) / 2;
			ret.DrawBounds.X += this.ScrollOffset.X;
			ret.DrawBounds.Y += this.ScrollOffset.Y;

			ret.VirtualDrawBounds = ret.DrawBounds;
			// Without VirtualSize, the ROI is in screen pixels. With VirtualSize, it is scaled by
			// VirtualDrawBounds/VirtualSize; for example, 1920/960 gives scaleX 2, so a ROI X of
			// 100 moves X by 200.
			if (frameInf != null && frameInf.ROI != Rectangle.Empty) {
				if (frameInf.VirtualSize == SizeF.Empty) {
					ret.DrawBounds.X -= frameInf.ROI.X;
					ret.DrawBounds.Y -= frameInf.ROI.Y;
					ret.DrawBounds.Width = frameInf.ROI.Width;
					ret.DrawBounds.Height = frameInf.ROI.Height;
				} else {
					float scaleX = (float)ret.VirtualDrawBounds.Width / frameInf.VirtualSize.Width;
					float scaleY = (float)ret.VirtualDrawBounds.Height / frameInf.VirtualSize.Height;
					ret.DrawBounds.X -= (int)(frameInf.ROI.X * scaleX);
					ret.DrawBounds.Y -= (int)(frameInf.ROI.Y * scaleY);
					ret.DrawBounds.Width = (int)(frameInf.ROI.Width * scaleX);
					ret.DrawBounds.Height = (int)(frameInf.ROI.Height * scaleY);
				}
			}

			return ret;
		}

		/// <summary>
		/// Same base size and pixel-aspect handling as the normal view, but DrawBounds always fill
		/// the whole display area. DisplayScale and ScrollOffset are not applied, and
		/// VideoFrameBounds alone keeps the aspect-corrected size.
		/// </summary>
		private DisplayOption GetDisplayOption_SphericalDisplay(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale)
		{
			DisplayOption ret = new DisplayOption();
			if (vidInf == null && frameInf == null)
				return ret;
			Rectangle displayBounds = GetFrameDisplayRectangle();
			Rectangle bounds;
			Rational par = vidInf != null ? vidInf.PixelAspectRatio : frameInf.PixelAspectRatio;
			Size size;
			if (vidInf != null) {
				size = vidInf.Size;
			} else {
				size = frameInf.Size;
				size.Width = (int)(size.Width / frameScale);
				size.Height = (int)(size.Height / frameScale);
			}
			bounds = new Rectangle(0, 0, size.Width, size.Height);
			if (par.Num > 0 && par.Den > 0) {
				if (par.Num > par.Den)
					bounds.Width = bounds.Width * (int)par.Num / (int)par.Den;
				if (par.Num < par.Den)
					bounds.Height = bounds.Height * (int)par.Den / (int)par.Num;
			}
			ret.VideoFrameBounds = bounds;
			ret.DrawBounds = bounds;

			ret.DrawBounds.Width = displayBounds.Width;
			ret.DrawBounds.Height = displayBounds.Height;
			// With DrawBounds equal to the display area, this centring leaves X and Y at the
			// padding origin.
			ret.DrawBounds.X = displayBounds.X + (displayBounds.Width - ret.DrawBounds.Width) / 2;
			ret.DrawBounds.Y = displayBounds.Y + (displayBounds.Height - ret.DrawBounds.Height) / 2;

			ret.VirtualDrawBounds = ret.DrawBounds;
			if (frameInf != null && frameInf.ROI != Rectangle.Empty) {
				if (frameInf.VirtualSize == SizeF.Empty) {
					ret.DrawBounds.X -= frameInf.ROI.X;
					ret.DrawBounds.Y -= frameInf.ROI.Y;
					ret.DrawBounds.Width = frameInf.ROI.Width;
					ret.DrawBounds.Height = frameInf.ROI.Height;
				} else {
					float scaleX = (float)ret.VirtualDrawBounds.Width / frameInf.VirtualSize.Width;
					float scaleY = (float)ret.VirtualDrawBounds.Height / frameInf.VirtualSize.Height;
					ret.DrawBounds.X -= (int)(frameInf.ROI.X * scaleX);
					ret.DrawBounds.Y -= (int)(frameInf.ROI.Y * scaleY);
					ret.DrawBounds.Width = (int)(frameInf.ROI.Width * scaleX);
					ret.DrawBounds.Height = (int)(frameInf.ROI.Height * scaleY);
				}
			}

			return ret;
		}

		private DisplayOption GetDisplayOption(VideoStreamInfo vidInf)
		{
			// A stream-only request at scale 1, so ROI handling never applies.
			return this.GetDisplayOption(vidInf, null, 1f);
		}

		private DisplayOption GetDisplayOption()
		{
			// Reads MediaProperty rather than Media.
			return GetDisplayOption(this.MediaProperty.VideoStreamInf);
		}

		private void UpdateLastDisplayOption()
		{
			// With no Media, LastDisplayOption keeps its earlier value.
			if (Media != null)
				LastDisplayOption = GetDisplayOption(Media.VideoStreamInf, null, 1f);
		}

		// Ergebnis kann von den VideoFrameInf Size oder der Rasterung abweichen.
		// InterlaceSize passt sich deshalb nicht an solche Größen an. (deswegen Resize und InterlaceResize)
		private Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled)
		{
			// The size choice is handed to Metric.
			return this.Metric.GetOptimalDisplayFrameSize(vidInf, extaScale, scaleEnabled);
		}

		// Ergebnis kann von den VideoFrameInf Size oder der Rasterung abweichen.
		// InterlaceSize passt sich deshalb nicht an solche Größen an. (deswegen Resize und InterlaceResize)
		private Size GetOptimalDisplayFrameSize_NormalView(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled)
		{
			// Returns the stream size unchanged when scaling is off or PAR is unknown. Otherwise
			// the scale is min(1, width fit with PAR, height fit) against a display of at least
			// 128x64, times extaScale and min(1, DisplayScale), capped by
			// MaximumPlaybackRenderScale. Example: 1920x1080 at PAR 1 into 960x540 gives 0.5,
			// which is 960x540.
			Rectangle displayBounds = GetFrameDisplayRectangle();
			Size size = vidInf.Size;

			if (scaleEnabled && vidInf.PixelAspectRatio.Num > 0 && vidInf.PixelAspectRatio.Den > 0) {
				double par = vidInf.PixelAspectRatio.Rate;
				double scale = 1.0;
				displayBounds.Width = Math.Max(128, displayBounds.Width);
				displayBounds.Height = Math.Max(64, displayBounds.Height);
				if (displayBounds.Width < size.Width * par) {
					scale = Math.Min(scale, displayBounds.Width / (size.Width * par));
				}
				if (displayBounds.Height < size.Height) {
					scale = Math.Min(scale, (double)displayBounds.Height / (double)size.Height);
				}
				scale *= extaScale;
				scale *= Math.Min(1f, DisplayScale);
				scale = Math.Min(this.MaximumPlaybackRenderScale, scale);
				if (vidInf.Interlaced) {
					// Interlaced scales round up to 1/2^n. For example, 0.3 gives log2(3.33) =
					// 1.74, floor 1, and scale 0.5; 0.6 gives floor 0 and scale 1.
					double f = Math.Log(1.0 / scale, 2);
					f = Math.Floor(f);
					scale = 1.0 / Math.Pow(2, f);
				}
				size.Width = (int)(size.Width * scale + 0.5);
				size.Height = (int)(size.Height * scale + 0.5);
				// Width is rounded up to a multiple of 4 and height to an even number; for
				// example, 641x361 becomes 644x362.
				size.Width = (size.Width + 3) & ~3;
				size.Height = (size.Height + 1) & ~1; // Interlace
			}
			return size;
		}

		// Ergebnis kann von den VideoFrameInf Size oder der Rasterung abweichen.
		// InterlaceSize passt sich deshalb nicht an solche Größen an. (deswegen Resize und InterlaceResize)
		private Size GetOptimalDisplayFrameSize_SphericalView(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled)
		{
			// Like the normal view, but only the width limits the scale, and
			// SphericalDisplayTextureScale replaces DisplayScale.
			Rectangle displayBounds = GetFrameDisplayRectangle();
			Size size = vidInf.Size;

			if (scaleEnabled && vidInf.PixelAspectRatio.Num > 0 && vidInf.PixelAspectRatio.Den > 0) {
				double par = vidInf.PixelAspectRatio.Rate;
				double scale = 1.0;
				displayBounds.Width = Math.Max(128, displayBounds.Width);
				displayBounds.Height = Math.Max(64, displayBounds.Height);
				if (displayBounds.Width < size.Width * par) {
					scale = Math.Min(scale, displayBounds.Width / (size.Width * par));
				}
				scale *= extaScale;
				scale *= SphericalDisplayTextureScale;
				scale = Math.Min(this.MaximumPlaybackRenderScale, scale);
				if (vidInf.Interlaced) {
					double f = Math.Log(1.0 / scale, 2);
					f = Math.Floor(f);
					scale = 1.0 / Math.Pow(2, f);
				}
				size.Width = (int)(size.Width * scale + 0.5);
				size.Height = (int)(size.Height * scale + 0.5);
				size.Width = (size.Width + 3) & ~3;
				size.Height = (size.Height + 1) & ~1; // Interlace
			}
			return size;
		}

		/// <summary>
		/// Returns Empty unless ImageZoomViaDecoder or ReduceEditFrameSize is set, and zoom takes
		/// priority. In zoom mode the decoder gets the virtual image size, capped at the stream
		/// size, plus the visible part of it. In reduce mode it gets a scale that covers the client
		/// area. The spherical flag matters only in reduce mode.
		/// </summary>
		private DisplayFrameParams GetDecodeDisplayFrameParams_View(bool shperical)
		{
			if (this.ImageZoomViaDecoder) {
				VideoStreamInfo vidInf = Media.VideoStreamInf;
				DisplayOption dispOpt = GetDisplayOption(vidInf);
				Size decoderSize = vidInf.Size;
				SizeF virtualFrameSize = SizeF.Empty;
				Rectangle virtualFrameRange = Rectangle.Empty;
				Size clientSize = this.ClientSize;

				float virtualScale = (float)dispOpt.VirtualDrawBounds.Width / (float)vidInf.Size.Width;
				float parScale = (float)dispOpt.VirtualDrawBounds.Height / (float)vidInf.Size.Height;
				virtualFrameSize.Width = vidInf.Size.Width * virtualScale;
				virtualFrameSize.Height = vidInf.Size.Height * parScale;
				virtualFrameRange = dispOpt.VirtualDrawBounds;
				// A negative origin means the image is scrolled off the top-left, so the visible
				// part starts at -X, -Y, and its size is capped at the client area.
				virtualFrameRange.X = Math.Max(0, -virtualFrameRange.X);
				virtualFrameRange.Y = Math.Max(0, -virtualFrameRange.Y);
				virtualFrameRange.Width = Math.Min(clientSize.Width, virtualFrameRange.Width - virtualFrameRange.X);
				virtualFrameRange.Height = Math.Min(clientSize.Height, virtualFrameRange.Height - virtualFrameRange.Y);

				decoderSize.Width = Math.Min(vidInf.Size.Width, (int)virtualFrameSize.Width);
				decoderSize.Height = Math.Min(vidInf.Size.Height, (int)virtualFrameSize.Height);

				return new DisplayFrameParams(
					decoderSize, virtualFrameSize, virtualFrameRange, parScale
				);
			} else if (this.ReduceEditFrameSize) {
				VideoStreamInfo vidInf = Media.VideoStreamInf;
				Size decoderSize = vidInf.Size;
				Size clientSize = this.ClientSize;
				float decoderScale = 1f;

				decoderScale = (float)clientSize.Width / (float)decoderSize.Width;
				// Taking the larger ratio makes the decoded frame cover the client on both axes;
				// for example, 1920x1080 into 800x400 gives max(0.4167, 0.370) = 0.4167.
				decoderScale = Math.Max(decoderScale, (float)clientSize.Height / (float)decoderSize.Height);
				// The spherical view applies DisplayScale only when zooming in; the normal view
				// always applies it.
				if (shperical && this.DisplayScale > 1f) {
					decoderScale *= DisplayScale;
				} else if (!shperical) {
					decoderScale *= DisplayScale;
				}
				if (shperical)
					decoderScale *= SphericalDisplayTextureScale;
				decoderScale = Math.Min(this.MaximumPauseRenderScale, decoderScale);
				decoderScale = Math.Min(1f, decoderScale);

				// +1.5 then clearing bit 0 rounds to an even size; for example, 1920*0.4167 = 800,
				// plus 1.5 gives 801, which becomes 800, and 450 becomes 451 and then 450.
				decoderSize.Width = (int)(decoderSize.Width * decoderScale + 1.5f) & ~1;
				decoderSize.Height = (int)(decoderSize.Height * decoderScale + 1.5f) & ~1;

				return new DisplayFrameParams(decoderSize, decoderScale);
			}
			return DisplayFrameParams.Empty;
		}

		#endregion
		#region Paint ------------------------------------------------------------------------------------

		/// <summary>
		/// A null bitmap shows error text instead. Otherwise it stores LastDisplayOption, frames
		/// VirtualDrawBounds with a pen, draws the image into DrawBounds directly or through the
		/// DrawBitmap delegate, and then adds the hatched client border.
		/// </summary>
		private void PaintBitmap(Graphics g, VideoFrameInfo vidInf, Bitmap bitmap, float frameScale)
		{
			if (bitmap == null) {
				this.DrawStyleTextFrame(g, StyleType.Error, "Could not create bitmap");
			} else {
				LastDisplayOption = GetDisplayOption(Media == null ? null : Media.VideoStreamInf, vidInf, frameScale);
				Rectangle rect = LastDisplayOption.VirtualDrawBounds;
				Rectangle rectDraw = LastDisplayOption.DrawBounds;

				if (this.BorderColor != Color.Transparent && this.BorderSize > 0) {
					// The pen is centred on the rectangle edge; for example, BorderSize 3 moves
					// the corner out by (3+1)/2 = 2 and widens the rectangle by 3.
					Rectangle rectBorder = new Rectangle(
						rect.X - (this.BorderSize + 1) / 2,
						rect.Y - (this.BorderSize + 1) / 2,
						rect.Width + this.BorderSize,
						rect.Height + this.BorderSize
					);
					using (Pen pen = new Pen(this.BorderColor, this.BorderSize)) {
						g.DrawRectangle(pen, rectBorder);
					}
				}
				if (this.DrawBitmap == null) {
					g.DrawImage(bitmap, rectDraw);
				} else {
					this.DrawBitmap.Invoke(new DrawBitmapParam(g, bitmap, rectDraw, this.ClientRectangle));
				}
				PaintBorder(g);
			}
		}

		private void PaintBorder(Graphics g)
		{
			// Four hatched strips of BorderSize width run along the client edges, and they overlap
			// at the corners.
			if (BorderSize > 0 && BorderColor != Color.Transparent) {
				g.SmoothingMode = SmoothingMode.HighSpeed;
				using (HatchBrush brush = new HatchBrush(this.BorderHatchStyle, BorderColor, Color.Black)) {
					Rectangle rect = this.ClientRectangle;
					int w = BorderSize;
					// top, bottum, left, right
					g.FillRectangle(brush, rect.Left, rect.Top, rect.Width, w);
					g.FillRectangle(brush, rect.Left, rect.Bottom - w, rect.Width, w);
					g.FillRectangle(brush, rect.Left, rect.Top, w, rect.Height);
					g.FillRectangle(brush, rect.Right - w, rect.Top, w, rect.Height);
				}
			}
		}

		private void PaintBorder(MediaDXGraphicsClr dxg)
		{
			// Draws the same border through a Graphics taken from the DX device.
			if (BorderSize > 0 && BorderColor != Color.Transparent && dxg != null) {
				var g = dxg.CreateGraphics();
				PaintBorder(g);
			}
		}
		#endregion
		#region Synchron Playback ------------------------------------------------------------------------

		private void RoundPlaybackTC(ref TimeCode tc)
		{

			// Integer division drops any partial frame, and the frame number is then cut down to a
			// multiple of mPlaybackFrameStep. Example: Step 1000, Value 7500 and frame step 2 give
			// frame 7, then 6, then Value 6000.
			long frameNumber = tc.Value / tc.Step;
			frameNumber -= frameNumber % (int)mPlaybackFrameStep;
			tc.Value = frameNumber*tc.Step;
		}
		#endregion
		#endregion
	}
}
