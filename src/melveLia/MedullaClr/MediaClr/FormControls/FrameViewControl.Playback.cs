/*
 * Plays video on two background threads that share a frame queue. The render thread decodes frames
 * ahead of a software clock and appends them to PlayFrames. The trigger thread takes frames from
 * the head of that queue, waits until each is due, paints it, and puts finished frames into
 * DelPlayFrames so the render thread disposes them. The clock is a timecode plus a system-time
 * anchor: UpdatePlaybackTime sets it and GetCurrentPlaybackTimeCode reads it, and both lists are
 * guarded by lock(this). The rest handles keyboard and MIDI input for scrolling, zooming and the
 * 3D display.
 */
namespace melveLia.MedullaClr.MediaClr.FormControls
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using System.Timers;
	using System.Runtime.InteropServices;
	using System.Collections.Generic;
	using melveLia.MedullaClr;
	using melveLia.MedullaClr.MediaClr;
	using melveLia.MedullaClr.MediaClr.Service;
	using WinForm = System.Windows.Forms;
	using WinDraw = System.Drawing;

	public partial class FrameViewControl : WinForm.UserControl, ISupportInitialize, IAppKeyCodeHandler
	{
		/// <summary>
		/// Display loop, run until Playing turns false. Each pass resyncs the clock if it has
		/// drifted from the media position, takes the head frame, waits until it is due, paints it,
		/// then draws overlays. If nothing has been painted for a second and the queue is over its
		/// limit, the queue is dropped.
		/// </summary>
		private void PlaybackTriggerThreadFunc()
		{
			double lastPaintTime = SystemTime;
			List<PlayFrame> delList = new List<PlayFrame>();
			TimeCode tcLastRest = this.PlaybackStartTimeCode;
			TimeCode tcPainted = TimeCode.Disabled;
			// One Graphics is kept for the whole life of the thread and disposed after the loop
			// ends; overlays and the HDC fallback both use it.
			WinDraw.Graphics g = this.CreateGraphics();
			int lostFrameCount = 0;
			double ptime = this.PlaybackFrameTime;
			Thread.Sleep(50);
			while (this.Playing)
			{
				TimeCode tc = GetCurrentPlaybackTimeCode();
				double pspeed = MediaPlayback == null ? 1 : MediaPlayback.PlaybackSpeed;
				double pspeed1 = Math.Max(1, pspeed);

				bool foundPaint = false;
				bool hadError = false;

				TimeCode tcMedia = MediaProperty.MediaTimeCode;
				// True when the media timecode and the clock differ by more than pspeed1 in Time;
				// pspeed1 is never below 1, and at speed 2 the threshold becomes 2.
				bool tcReady = Math.Abs(tcMedia.Time - tc.Time) > pspeed1;
				bool tcLastPaintReady = TimeCode.IsDisabledOrInvalid(tcPainted) ?
					false :
					Math.Abs(tcPainted.Time - tc.Time) > pspeed1;
				// A resync runs when the media position moved since the last reset, when the media
				// sits on the start timecode, or when the clock is off from the media or from the
				// last painted frame. The first case only applies while tcLastRest is set, and a
				// successful paint clears it.
				if (TimeCode.IsDisabledOrInvalid(tcLastRest) == false && tcLastRest != tcMedia
					|| tcMedia == this.PlaybackStartTimeCode
					|| tcReady
					|| tcLastPaintReady)
				{
					int timeBreakIndex = -1;
					lock (this)
					{
						// Finds the first place where frame times go backwards, which marks frames
						// queued before a jump. For example, times 10, 11, 12, 2, 3 give index 3,
						// and the loop below moves 10, 11 and 12 to DelPlayFrames.
						for (int i = 1; i < this.PlayFrames.Count; i++)
						{
							if (this.PlayFrames[i - 1].Time > this.PlayFrames[i].Time)
							{
								timeBreakIndex = i;
								break;
							}
						}
						if (timeBreakIndex > 0)
						{
							for (int i = timeBreakIndex; --i >= 0; )
							{
								PlayFrame oldFrame = this.PlayFrames[0];
								this.DelPlayFrames.Add(oldFrame);
								this.PlayFrames.Remove(oldFrame);
							}
						}
					}
					if (Medulla.Verbose && (this.VerboseFlags & VerboseFlagsType.ResetPlayTimer) == VerboseFlagsType.ResetPlayTimer)
						Medulla.VerboseWriteLine(
							"PlaybackTriggerThreadFunc: Reset Playtimer: "
							+ MedullaMedia.SmpteTimeCodeTextFrom(tc)
							+ " Real:" + MedullaMedia.SmpteTimeCodeTextFrom(tcMedia)
							+ " LastRestTC:" + MedullaMedia.SmpteTimeCodeTextFrom(tcLastRest)
							+ " TimeBrkIndex:" + timeBreakIndex
							);

					this.UpdatePlaybackTime(); // <<-- make sure to restart the playback time
					tcPainted = TimeCode.Disabled;
					tcLastRest = tcMedia;
					this.UpdatePlaybackTime();
					tc = GetCurrentPlaybackTimeCode(); // <<-- re-read the realtime timecode
				}


				// some prereqisites:
				TimeCode tcFrame = TimeCode.Disabled;
				double timeWaitFrame = 0;
				double lengthPlaytime = this.PlaybackDurationTime;
				// Forecast window is 60% of the playback duration, clamped to 0.8..5 and scaled by
				// speed. A duration of 3 gives 1.8 and 20 gives 5. The render thread uses it to
				// detect a prediction that has run too far ahead.
				this.MaxForcastTime = Math.Min(5, Math.Max(0.8, lengthPlaytime * 0.6)) * pspeed1;

				PlayFrame pf = null;
				DisplayOption displayOption = null;
				lock (this)
				{
					if (this.PlayFrames.Count > 0)
					{
						// The head frame is removed under the lock; the rest of the pass works on
						// pf without holding it, so the render thread is not blocked while
						// painting.
						pf = this.PlayFrames[0];
						this.PlayFrames.RemoveAt(0);
					}
				}


				// A frame with the timecode already on screen is not painted again; it is only
				// handed back for disposal.
				if (pf == null || tcPainted == pf.TimeCode)
				{
					// nothing to paint:
					if (pf != null)
						lock (this)
							this.DelPlayFrames.Add(pf);
					Thread.Sleep(15);
				}
				else
				{
					SlimDXLib.MediaDXGraphicsClr displayGr = null;
					
					IntPtr hdc = IntPtr.Zero;

					// Average display time above 91% of the frame period counts as a display
					// problem for the paint call. At 25 fps (0.04 s) the limit is 0.0364 s.
					bool lastFrameHadDisplayError =
						this.PlaybackAvgDisplayFrameTime > ptime * 0.91d;

					// With a DirectX display the frame goes through its graphics object, which is
					// presented and closed below; otherwise a raw HDC of the control is used and
					// released after painting.
					if (this.MediaDisplay != null)
						displayGr = this.MediaDisplay.CreateGraphics();
					else
						hdc = g.GetHdc();

					// Wait time is the frame time minus the clock. A late frame (negative) or one
					// at least 0.5 s plus a frame period ahead moves the clock to the frame and
					// paints it at once. At 25 fps a frame 0.6 s ahead takes this path.
					timeWaitFrame = pf.Time - tc.Time;
					if (timeWaitFrame < 0
						|| timeWaitFrame >= 0.5 + ptime
						)
					{
						// either really skipped a frame or timer shift
						this.UpdatePlaybackTimeTo(pf.TimeCode);
						foundPaint = this.PaintFrameSyncThread(
							displayGr, hdc,
							pf, delList,
							lastFrameHadDisplayError,
							ref displayOption, out tcFrame);
					}
					else
					{
						// The frame-changed event fires before waiting, and only when more than 10
						// ms remain, so listeners get the frame while the thread would idle
						// anyway.
						bool fireEvents = this.mDisplayFrameChanged != null && this.FireDisplayFrameEventOnPlayback;
						if (fireEvents
							&& timeWaitFrame > 0.01)
						{
							pf.ReallyDispose = false;
							this.OnDisplayFrameChanged(
								new DisplayFrameEventArgs(new SuperVidFrame((IMediaFrame)pf.Frame.GetWrapperObject()), pf.TimeCode));
						}

						// Polls the clock up to 1000 times until the frame is due. It sleeps 1 ms
						// only while more than 25 ms remain and spins below that for exact timing.
						// It also leaves when the wait exceeds 1, which happens if the clock
						// jumped back.
						for (int i = 0; i < 1000; i++)
						{
							tc = GetCurrentPlaybackTimeCode();
							timeWaitFrame = pf.Time - tc.Time;
							if (timeWaitFrame <= 0 || timeWaitFrame > 1)
								break;
							if (timeWaitFrame > 0.025)
								Thread.Sleep(1);
						}

						// The display-error flag is true here only if the clock moved back so far
						// that the frame is more than half a second away.
						foundPaint = this.PaintFrameSyncThread(
							displayGr, hdc,
							pf, delList,
							timeWaitFrame > 0.5,
							ref displayOption, out tcFrame);
					}

					if (hdc != IntPtr.Zero)
						g.ReleaseHdc(hdc);
					if (displayGr != null)
					{
						// Present and border drawing happen only after a real paint; an empty pass
						// leaves the last image unchanged.
						if (foundPaint)
						{
							displayGr.Present();
							// draw border only when painting a new frame
							// to prevent flickering.
							PaintBorder(g);
						}
						displayGr.Close();
					}
				}
				StorePlayingDisplayFrameState();

				this.PlaybackIsRealtime = this.IsRealtimePlayback();
				if (displayOption != null)
					this.LastDisplayOption = displayOption;


				if (displayOption != null
					&& this.LowPlaybackWarningEnabled)
				{
					this.DrawPlaybackWarn(g, displayOption.DrawBounds);
				}
				if (this.PlayDetailsViewVisible)
				{
					DrawPlayStatistics(g, this.ClientRectangle);
				}


				// After a paint tcLastRest is cleared, so the "media moved" resync condition stays
				// off until the next reset.
				double now = SystemTime;
				if (foundPaint)
				{
					lastPaintTime = now;
					tcLastRest = TimeCode.Disabled;
				}
				else if (now - lastPaintTime > 1.0)
				{
					// nothing painted for 1 second: reset the frame list:
					lock (this)
					{
						// The queue is dropped only if it is longer than MaxPlayFrameCount.
						// Raising the frame step makes the render thread skip more frames so it
						// can catch up.
						if (this.PlayFrames.Count > this.MaxPlayFrameCount)
						{
							if (Medulla.Verbose)
								Medulla.VerboseWriteLine(
									"PlaybackTriggerThreadFunc Reset PlayFrames");

							this.mPlaybackFrameStep++;
							this.DelPlayFrames.AddRange(this.PlayFrames);
							this.PlayFrames.Clear();
						}
					}
				}

				if (foundPaint)
					tc = tcFrame;

				// Counts passes that neither painted nor showed the same timecode; any paint
				// resets the count to zero.
				if (foundPaint)
					lostFrameCount = 0;
				else if (TimeCode.ValueEquals(tcPainted, tcFrame) == false)
					lostFrameCount++;

				if (Medulla.Verbose
					&& (this.VerboseFlags & VerboseFlagsType.PlayStat) == VerboseFlagsType.PlayStat)
					Medulla.VerboseWriteLine(
						"PlaybackTriggerThreadFunc " + MedullaMedia.SmpteTimeCodeTextFrom(tc)
						+ " Waited: " + Math.Round(timeWaitFrame, 4)
						+ " Step:" + mPlaybackFrameStep
						+ " LostFrame:" + lostFrameCount
						+ (foundPaint ? " Painted" : "")
						+ (hadError ? " corrected-TC" : "")
						);

				// tcPainted is updated last so the lost-frame check above still compares against
				// the previously painted frame.
				if (foundPaint)
					tcPainted = tcFrame;
			}
			g.Dispose();
		}
		#region DECODE_THREAD

		/// <summary>
		/// Decode loop. It predicts the next timecode tcWas from the clock and decodes it unless a
		/// queued frame already covers it. It then moves tcWas ahead by the frame step, disposes
		/// handed-back frames, and adjusts the step from the measured render and display times.
		/// </summary>
		private void PlaybackRenderThreadFunc()
		{
			ComObject videoDecoder = MedullaMedia.GetVidCpuFrameDecoderFromMedia(this.ThreadMedia);
			List<PlayFrame> delList = new List<PlayFrame>();
			int renderedFrameCount = 0;
			int wasFrame = 0;
			int numCollect = 10;
			double lastResetTime = SystemTime;
			TimeCode tcFrame = TimeCode.Disabled;
			TimeCode tcWas = GetCurrentPlaybackTimeCode();
			double ptime = PlaybackFrameTime;

			while (this.Playing)
			{
				TimeCode tcStart = this.PlaybackStartTimeCode;
				TimeCode tcLast = this.PlaybackLastTimeCode;
				int loopCount = 0;
				double pspeed = MediaPlayback == null ? 1 : MediaPlayback.PlaybackSpeed;
				double pspeed1 = Math.Max(1, pspeed);

				TimeCode tcReal = GetCurrentPlaybackTimeCode();
				RoundPlaybackTC(ref tcReal);
				RoundPlaybackTC(ref tcWas);

				// The resync only applies to frame periods under one second. It fires when the
				// prediction is more than pspeed1 behind the clock, at least MaxForcastTime ahead
				// of it, or past the last timecode.
				if (ptime < 1)
				{
					// do not re-set for high frame rates
					// we need some time to re-correct the value:
					double dif = tcReal.Time - tcWas.Time;
					if (dif > 1 * pspeed1
						|| dif <= -MaxForcastTime
						|| tcWas > tcLast)
					{
						if (Medulla.Verbose
							&& (VerboseFlags & VerboseFlagsType.SyncRender) == VerboseFlagsType.SyncRender)
							Medulla.VerboseWriteLine(
								"PlaybackRenderThreadFunc: Sync with Playtimer PlayTC:"
								+ MedullaMedia.SmpteTimeCodeTextFrom(tcWas)
								+ " RealTC:" + MedullaMedia.SmpteTimeCodeTextFrom(tcReal)
								);
						this.UpdatePlaybackTime();
						tcReal = GetCurrentPlaybackTimeCode();
						tcWas = tcReal;
						RoundPlaybackTC(ref tcWas);
					}
				}

				if (tcWas > tcLast)
				{
					UpdatePlaybackTime();
					tcWas = GetCurrentPlaybackTimeCode();
				}


				// An empty queue restarts the prediction at the clock, and the disabled tcFrame
				// forces a new decode.
				loopCount = PlayFrames.Count;
				if (loopCount == 0)
				{
					tcFrame = TimeCode.Disabled;
					tcWas = GetCurrentPlaybackTimeCode();
					if (Medulla.Verbose
						&& (this.VerboseFlags & VerboseFlagsType.SyncRender) == VerboseFlagsType.SyncRender)
						Medulla.VerboseWriteLine(
							"PlaybackRenderThreadFunc Empty-List sync at:" + MedullaMedia.SmpteTimeCodeTextFrom(tcWas)
							);
				}
				// The prediction never passes the last timecode, so the final frame is decoded
				// instead of running off the end.
				if (tcWas > tcLast)
					tcWas = tcLast;
				RoundPlaybackTC(ref tcWas);


				if (loopCount < 2)
				{
					wasFrame = 0;
				}
				else
				{
					wasFrame++;
				}


				// When the queue is over its limit, nothing is decoded: once numCollect has
				// dropped to 2 or below a collection runs and the counter goes back to 20;
				// otherwise the thread sleeps 10 ms.
				if (loopCount > this.MaxPlayFrameCount)
				{
					if (numCollect <= 2)
					{
						System.GC.Collect();
						numCollect = 20;
					}
					else
						System.Threading.Thread.Sleep(10);
				}
				else
				{
					// Decodes only when the target differs from the last one handled, so a stalled
					// prediction does not decode the same frame twice.
					if (TimeCode.IsDisabledOrInvalid(tcFrame)
						|| tcFrame != tcWas
						)
					{
						// render a new frame:
						double frameTime = tcWas.Time;
						bool frameFound = false;

						lock (this)
						{
							// A queued frame within half a frame period (scaled by speed) of the
							// target counts as present. At 25 fps and speed 1 that is ±0.02 s.
							for (int i = this.PlayFrames.Count; --i >= 0; )
							{
								if (Math.Abs(this.PlayFrames[i].Time - frameTime) < ptime * pspeed / 2.0)
								{
									frameFound = true;
									break;
								}
							}
						}

						if (frameFound == false)
						{
							double st = SystemTime;
							ComObject img = null;
							Guid format = MediaParam.MediaFormat_BGR_UNIT8;
							// BGRA is used only without a DirectX display and with both
							// fields shown as they are; otherwise frames are BGR.
							if (MediaDisplay == null
								&& this.DisplayFieldType == MedullaMedia.DeinterlaceModeType.None)
							{
								format = MediaParam.MediaFormat_BGRA_UNIT8;
							}
							try
							{
								if (this.UseDisplaySizeAtPlaybackEnabled)
								{
									bool usefieldAsRequested = true;

									double smoothedScale = 1.0;
									double decodeScale = 1.0;
									if (this.ReducePlaybackFrameSizeAtLowSpeedEnabled)
									{
										// The render time is divided by PlaybackDecodeScale, the
										// scale of the last decode, to estimate the cost at full
										// size. E.g. at 25 fps with 0.06 s per frame, cnt = 0.1 +
										// 1.5 = 1.6; with a step of 1.21, smoothedScale = 1 / 1.6 / 1.1,
										// about 0.568, clamped to 0.2..1.
										double frameStep = this.mPlaybackFrameStep;
										// lets say: a render cycle will use up <= max 0.5 sec (2 frames per sec playback)
										double boundRenderingTime = Math.Min(0.5, Math.Max(
											this.PlaybackAvgDisplayFrameTime,
											this.PlaybackAvgRenderFrameTime / this.PlaybackDecodeScale
											));
										double cnt = Math.Max(1, 0.1 + boundRenderingTime / this.PlaybackFrameTime);
										if (pspeed < 1)
											cnt *= pspeed;
										// The estimate is divided by the cost factor and by the
										// square root of the frame step, then clamped to 0.2..1.
										smoothedScale /= cnt;
										smoothedScale /= Math.Sqrt(frameStep);
										smoothedScale = Math.Min(1, smoothedScale);
										smoothedScale = Math.Max(0.2, smoothedScale);
										// Blends in log space, 90% old and 10% new, so the scale
										// drifts geometrically. Old 1.0 and new 0.568 give exp(0.1
										// × ln 0.568), about 0.945.
										const double moveEff = 0.1;
										smoothedScale = Math.Exp(Math.Log(this.PlaybackSmoothedScale) * (1 - moveEff) + Math.Log(smoothedScale) * moveEff);

										// decodeScale uses the scale from before this update, rounded
										// up to a multiple of 1/16 (0.945 becomes 1.0). So the
										// decode size lags the estimate by one frame and changes
										// in coarse steps.
										decodeScale = this.PlaybackSmoothedScale;
										decodeScale = Math.Ceiling(decodeScale * 16) / 16.0;
										decodeScale = Math.Max(0.1, decodeScale);
										this.PlaybackSmoothedScale = smoothedScale;
										this.PlaybackDecodeScale = decodeScale;
									}
									// An interlaced source shown without field handling is decoded
									// as full frames rather than at the field size.
									if (this.DisplayFieldType == MedullaMedia.DeinterlaceModeType.None
										&& this.PlaybackVideoInfo.Interlaced)
									{
										usefieldAsRequested = false;
									}


									Size size = this.GetOptimalDisplayFrameSize(this.PlaybackVideoInfo,
										decodeScale,
										usefieldAsRequested);
									img = MedullaMedia.GetVideoFrameFormDecoder(videoDecoder, frameTime, format,
										MediaParam.MediaPurpose_Playback,
										size, this.S3DEyeMask);
									this.PlaybackRenderSize = size;
								}
								else
								{
									img = MedullaMedia.GetVideoFrameFormDecoder(videoDecoder, frameTime, format,
										MediaParam.MediaPurpose_Playback,
										this.S3DEyeMask);
								}

								MedullaMedia.TryLockUnlockFrame(img);

								// Editors paint onto a bitmap copy of the decoded frame. The
								// render timecode property is set first so they draw for the
								// frame's own time, not the display time.
								if (this.PaintEditorsOnPlayback)
								{
									if (this.MediaRenderTimeProperty != null)
										this.MediaRenderTimeProperty.MediaTimeCode = tcWas;

									using (SuperDisplayVidFrame frame = new SuperDisplayVidFrame((IMediaFrame)img.GetWrapperObject()))
									using (WinDraw.Bitmap bmp = ((ISuperVidFrame)frame).CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
									using (WinDraw.Graphics gr = WinDraw.Graphics.FromImage(bmp))
										this.EditorPaint(new SmartGraphics(gr));
								}

								// Counts successful decodes; once the counter drops below zero a
								// collection runs after the cleanup below, about every 21 frames.
								numCollect--;
							}
							catch (Exception ex)
							{
								Medulla.VerboseException(ex);
							}
							if (img != null)
							{
								// Render time is a running average weighted 7:1 toward the old
								// value; the first frame sets it directly. Old 0.04 and new 0.12
								// give 0.05.
								st = SystemTime - st;
								if (renderedFrameCount == 0)
									this.PlaybackAvgRenderFrameTime = st;
								else
									this.PlaybackAvgRenderFrameTime = (this.PlaybackAvgRenderFrameTime * 7 + st) / 8;
								renderedFrameCount++;
								if (Medulla.Verbose
									&& (this.VerboseFlags & VerboseFlagsType.FrameRendered) == VerboseFlagsType.FrameRendered)
									Medulla.VerboseWriteLine(
										"PlaybackRenderThreadFunc New Rendered Frame:" + MedullaMedia.SmpteTimeCodeTextFrom(tcWas)
										+ " ElapsTime:" + Math.Round(st, 5)
										+ " RealTC:" + MedullaMedia.SmpteTimeCodeTextFrom(tcReal)
										);

								// New frames go to the tail; after a clock jump their times drop,
								// which the trigger thread detects as a time break.
								PlayFrame pf = new PlayFrame(tcWas, img);
								lock (this)
									this.PlayFrames.Add(pf);
							}
						}
						// Recorded even when the frame was already queued or the decode failed, so
						// the same timecode is not tried again.
						tcFrame = tcWas;
					}
					// The cast truncates the step, so steps from 1.01 to 1.99 advance one frame
					// and 2.5 advances two.
					tcWas.Value += tcWas.Step * (int)this.mPlaybackFrameStep;
					if (pspeed > 1)
						tcWas.Value += tcWas.Value % (long)(tcWas.Step * pspeed);
				}


				// clean (now) not needed frames:
				if (this.DelPlayFrames.Count > 0)
				{
					// Handed-back frames are moved to a local list under the lock and disposed
					// outside it, so disposal never blocks the trigger thread.
					lock (this)
					{
						this.PlaybackDeleteUnusedFrameCount = this.DelPlayFrames.Count;
						delList.AddRange(this.DelPlayFrames);
						this.DelPlayFrames.Clear();
					}
				}
				foreach (PlayFrame pf in delList)
					pf.Dispose();
				delList.Clear();

				if (numCollect < 0)
				{
					System.GC.Collect();
					numCollect = 20;
				}


				// analyse whether we need to change the step size:
				if (SystemTime - lastResetTime > 0.1
					&& renderedFrameCount > 0)
				{
					// Worked for a target of 1.35 in the comment below: starting from 1.01, the
					// 3:1 blend gives (3 × 1.01 + 1.35) / 4 = 1.095.
					int queuedFrames = this.PlayFrames.Count;
					int half = this.MaxPlayFrameCount / 2;
					float previousStep = this.mPlaybackFrameStep;
					double frameProcessTime = Math.Min(0.5, Math.Max(this.PlaybackAvgDisplayFrameTime, this.PlaybackAvgRenderFrameTime));
					// Target step is 0.1 plus the display or render time in frame periods, times
					// speed. E.g. at 25 fps with frameProcessTime 0.05 this gives 1.35, and the 3:1 smoothing
					// from 1.01 gives 1.095.
					double processInTime =
						0.1								// important: the work needed every render cycle
						+ (frameProcessTime / this.PlaybackFrameTime)	// the nominal speed the rendering thread has
							* pspeed;						// the speed-factor of the upper display thread
					// With three or fewer frames queued and a limit of at least 8, the target
					// rises by 0.85 so more frames are skipped.
					if (half > 3 && queuedFrames <= 3)
						processInTime += 0.85f; // if nearly no images left we have to slow
					this.mPlaybackFrameStep = (3 * previousStep + (float)processInTime) / (3 + 1);
					// Final step is clamped to 1.01..16.
					this.mPlaybackFrameStep = Math.Max(1.01f, this.mPlaybackFrameStep);
					this.mPlaybackFrameStep = Math.Min(16, this.mPlaybackFrameStep);
					if (Medulla.Verbose
						&& (this.VerboseFlags & VerboseFlagsType.PlaybackFrameStep) == VerboseFlagsType.PlaybackFrameStep)
						Medulla.VerboseWriteLine(
							string.Format("PlaybackRenderThreadFunc Recalc PlaybackFrameStep {0:0.0} -> {1:0.0} ({2:0.000}) AvgDisplay:{3:0.000}s AvgRender:{4:0.000}s F:{5}",
								previousStep,
								this.mPlaybackFrameStep,
								processInTime,
								this.PlaybackAvgDisplayFrameTime,
								this.PlaybackAvgRenderFrameTime,
								queuedFrames)
							);

					lastResetTime = SystemTime;
				}
			}
		}
		#endregion
		// for endless-threads (for VisualStudio debugging)
		private void PlaybackTriggerThreadCallFunc()
		{
			// An exception here clears Playing, which also ends the render loop; the render
			// wrapper below only logs, so a render failure leaves the trigger thread running.
			try
			{
				this.PlaybackTriggerThreadFunc();
			}
			catch (Exception ex)
			{
				this.Playing = false;
				Medulla.VerboseException(ex);
			}
		}
		private void PlaybackRenderThreadCallFunc()
		{
			try
			{
				this.PlaybackRenderThreadFunc();
			}
			catch (Exception ex)
			{
				Medulla.VerboseException(ex);
			}
		}
		/// <summary>
		/// Frame step returns to 1 and both time averages to zero, so the next playback starts
		/// without old measurements.
		/// </summary>
		private void ResetPlaybackParms()
		{
			this.mPlaybackFrameStep = 1;
			this.PlaybackAvgRenderFrameTime = 0;

			this.PlaybackAvgDisplayFrameTime = 0;
		}
		/// <summary>
		/// Playing is cleared first so both loops exit. Each thread gets up to one second to
		/// finish, and its reference is dropped either way. The decoder media and all queued frames
		/// are then released, and the idle refresh timer restarts.
		/// </summary>
		private void StopPlayThread()
		{
			this.Playing = false;
			if (this.PlaybackTriggerThread != null)
			{
				if (this.PlaybackTriggerThread.IsAlive)
					this.PlaybackTriggerThread.Join(1000);
				this.PlaybackTriggerThread = null;
			}
			if (this.PlaybackThread != null)
			{
				if (this.PlaybackThread.IsAlive)
					this.PlaybackThread.Join(1000);
				this.PlaybackThread = null;
			}
			if (this.ThreadMedia != null)
			{
				this.ThreadMedia.Release();
				this.ThreadMedia = null;
			}

			if (this.PlaybackDisplayPFrame != null)
			{
				this.PlaybackDisplayPFrame.Dispose();
				this.PlaybackDisplayPFrame = null;
			}
			ClearPlayFrames();
			this.refreshTimer.Start();
		}
		/// <summary>
		/// Threads still alive are reused and finished ones replaced. Both start only when neither
		/// is running: the render thread first, then up to 20 polls 50 ms apart for a first queued
		/// frame, then a clock reset so timing starts when display begins.
		/// </summary>
		private void StartPlayThread()
		{
			this.refreshTimer.Stop();
			this.ResetPlayingDisplayFrameState();
			this.Playing = true;

			this.PlaybackPredDisplayFrameTime = SystemTime;
			this.PlaybackCurrDisplayFrameTime = SystemTime;
			this.PlaybackLastDisplayedFrameTime = -1;
			this.PlaybackSmoothedScale = 1;
			this.PlaybackDecodeScale = 1;

			if (this.PlaybackTriggerThread != null)
			{
				if (this.PlaybackTriggerThread.IsAlive == false)
					this.PlaybackTriggerThread = null;
			}
			if (this.PlaybackThread != null)
			{
				if (this.PlaybackThread.IsAlive == false)
					this.PlaybackThread = null;
			}

			if (this.PlaybackTriggerThread == null)
			{
				this.PlaybackTriggerThread = new Thread(new ThreadStart(this.PlaybackTriggerThreadCallFunc));
				this.PlaybackTriggerThread.IsBackground = true;
				this.PlaybackTriggerThread.Priority = ThreadPriority.Highest;
			}
			if (this.PlaybackThread == null)
			{
				this.PlaybackThread = new Thread(new ThreadStart(this.PlaybackRenderThreadCallFunc));
				this.PlaybackThread.IsBackground = true;
				this.PlaybackThread.Priority = ThreadPriority.AboveNormal;
				// Separate media reference for the render thread's decoder; StopPlayThread
				// releases it.
				this.ThreadMedia = ComObject.FromIUnknown(this.Media.Media, typeof(IMedia).GUID);
			}

			if (this.PlaybackThread != null)
			{
				this.PlaybackVideoInfo = this.Media.VideoStreamInf;
				this.PlaybackIsRealtime = true;
				this.FrameBitmap = null;
				this.DisplayFrame = null;
				if (!this.PlaybackThread.IsAlive && !this.PlaybackTriggerThread.IsAlive)
				{
					this.UpdatePlaybackTime();
					this.PlaybackThread.Start();
					int maxWaitLoops = 20;
					while (--maxWaitLoops >= 0)
					{
						lock (this)
						{
							if (this.PlayFrames.Count > 0)
								break;
						}
						System.Threading.Thread.Sleep(50);
					}
					this.UpdatePlaybackTime();
					this.PlaybackTriggerThread.Start();
				}
			}
		}
		/// <summary>
		/// The play threads start only with media loaded, no custom frame or draw callbacks, and
		/// more than one processor. Also, more than two 4-byte-per-pixel frames must fit in 256 MB;
		/// 1920 × 1080 × 4 bytes gives 32.
		/// </summary>
		private void StartPlayThreadIfGood()
		{
			if (this.Media != null
				&& this.Media.Media != null
				&& this.FrameToBitmap == null
				&& this.DrawBitmap == null
				&& this.GetFrame == null
				&& System.Environment.ProcessorCount > 1
				)
			{
				// decompression plunger game to detect if it is useful to start a player thread
				VideoStreamInfo vsi = this.Media.VideoStreamInf;
				long maxFrameBytes = 256 * 1024 * 1024;
				long frameBytes = vsi.Size.Width * vsi.Size.Height * 4;
				int maxFrameCount = (int)(maxFrameBytes / frameBytes);
				if (maxFrameCount > 2)
				{
					this.StartPlayThread();
				}
			}
		}
		private void ClearPlayFrames()
		{
			// Disposes both queued and handed-back frames under the lock, leaving both lists
			// empty.
			lock (this)
			{
				// assuming this is fine:
				foreach (PlayFrame pf in this.PlayFrames)
				{
					pf.Dispose();
				}
				this.PlayFrames.Clear();
				foreach (PlayFrame pf in this.DelPlayFrames)
				{
					pf.Dispose();
				}
				this.DelPlayFrames.Clear();
			}
		}
		/// <summary>
		/// Anchors the clock at the media timecode and the current system time. The display rate is
		/// capped at 30 fps, or 60 when enabled, and the cap is raised by 1/speed below speed 1.
		/// </summary>
		private void UpdatePlaybackTime()
		{
			lock (this)
			{
				double maxPlaybackRate = this.UseHighPlaybackRateEnabled ? 60 : 30;
				double pspeed = MediaPlayback == null ? 1 : MediaPlayback.PlaybackSpeed;
				this.PlaybackTimeCode = this.MediaProperty.MediaTimeCode;
				this.PlaybackSysTime = SystemTime;
				this.PlaybackRate = this.MediaProperty.FrameRate;
				// reduce display framerate for slower:
				if (pspeed < 1)
					maxPlaybackRate /= pspeed;
				// in case the time based actual frame-rate is higher than the
				// time-base we use the frame-rate is unusable:
				int cnt = (int)Math.Ceiling(this.PlaybackRate.Rate / maxPlaybackRate);
				// Multiplies the denominator by a growing factor until the rate fits the cap. 50/1
				// under a cap of 30 starts with cnt 2 and stops at 25; 100/1 starts with cnt 4 and
				// stops at 25.
				while (this.PlaybackRate.Rate > maxPlaybackRate)
				{
					this.PlaybackTimeCode = this.MediaProperty.MediaTimeCode; // re-read!
					this.PlaybackRate.Den *= cnt;
					cnt++;
				}

				// convert the tc-value to fit the new 30 cfs timebase: round/ceiling:
				this.PlaybackTimeCode = TimeCode.ChangeTimebase(this.PlaybackTimeCode,
					this.PlaybackRate.Inverse, TimeCode.TimeCodeRound.Ceiling);

				PlaybackSysTime -= this.PlaybackRate.IRate;

				this.PlaybackRateTime = this.PlaybackRate.Rate;
				this.PlaybackFrameTime = 1 / this.PlaybackRateTime;
				// Queue limit is 2 frames in low-latency mode and 8 otherwise.
				this.MaxPlayFrameCount = this.UseNonePlaybackLatency ? 2 : 8;
			}
		}
		/// <summary>
		/// Moves the clock to the given timecode without changing the rate, so the next read starts
		/// counting from there.
		/// </summary>
		private void UpdatePlaybackTimeTo(TimeCode tc)
		{
			this.PlaybackTimeCode = tc;
			this.PlaybackSysTime = this.SystemTime;
		}
		/// <summary>
		/// Clock read: elapsed seconds × rate × speed, truncated to whole frames. Above speed 1 the
		/// count is rounded down to a multiple of the whole speed. At 25 fps and speed 3, 0.5 s
		/// gives 37, which becomes 36; that count is then added in timecode steps to the anchor.
		/// </summary>
		private TimeCode GetCurrentPlaybackTimeCode()
		{
			// read the actual playback time:
			double dif = SystemTime - this.PlaybackSysTime; // interval between first set and current
			double pspeed = MediaPlayback == null ? 1 : MediaPlayback.PlaybackSpeed;
			long dvalue = (long)(dif * PlaybackRateTime * pspeed); // scale
			if (pspeed > 1)
				dvalue -= dvalue % (int)pspeed;

			TimeCode tc = new TimeCode(
				dvalue * this.PlaybackTimeCode.Step + this.PlaybackTimeCode.Value,
				this.PlaybackTimeCode.Step,
				this.PlaybackTimeCode.Scale
				);
			return tc;
		}
		/// <summary>
		/// Builds a timecode with value tm × Num, step Den and scale Num. At 25/1, 2.0 s gives
		/// value 50, step 1 and scale 25.
		/// </summary>
		private string PlaybackSmpteTimeCodeTextFromTime(double tm)
		{
			TimeCode tc = new TimeCode(
				(long)(tm * this.PlaybackRate.Num),
				this.PlaybackRate.Den,
				this.PlaybackRate.Num
				);
			return MedullaMedia.SmpteTimeCodeTextFrom(tc);
		}
		private string PlaybackSmpteTimeCodeTextFromTime(TimeCode tm)
		{
			return MedullaMedia.SmpteTimeCodeTextFrom(tm);
		}

		/// <summary>
		/// Acts only for the C key group. Arrows scroll, PageUp and PageDown zoom, L, R and A pick
		/// the eye or anaglyph view, and N and M change zero-parallax depth. Home, End, O, P and Q
		/// are matched but left unhandled.
		/// </summary>
		public void OnKeyCode(melveLia.MedullaClr.MediaClr.Service.AppKeyCodeEventArgs args)
		{
			if (args.SuperGroup == WinForm.Keys.C)
			{
				switch (args.Code)
				{
					case WinForm.Keys.Left:
						this.ScrollLeft();
						args.Handled = true;
						break;
					case WinForm.Keys.Right:
						this.ScrollRight();
						args.Handled = true;
						break;
					case WinForm.Keys.Up:
						this.ScrollUp();
						args.Handled = true;
						break;
					case WinForm.Keys.Down:
						this.ScrollDown();
						args.Handled = true;
						break;
					case WinForm.Keys.PageUp:
						this.AddDisplayZoom();
						args.Handled = true;
						break;
					case WinForm.Keys.PageDown:
						this.SubDisplayZoom();
						args.Handled = true;
						break;

					case WinForm.Keys.L:
						this.DisplayType = MediaParam.MediaDisplayType_OnlyLeftEye;
						args.Handled = true;
						break;
					case WinForm.Keys.R:
						this.DisplayType = MediaParam.MediaDisplayType_OnlyRightEye;
						args.Handled = true;
						break;
					case WinForm.Keys.A:
						this.DisplayType = MediaParam.MediaDisplayType_AnaglpyhRC;
						args.Handled = true;
						break;
					case WinForm.Keys.N:
						AddZeroParallaxDepth();
						args.Handled = true;
						break;
					case WinForm.Keys.M:
						SubZeroParallaxDepth();
						args.Handled = true;
						break;
					case WinForm.Keys.Home:
					case WinForm.Keys.End:
					case WinForm.Keys.O:
					case WinForm.Keys.P:
					case WinForm.Keys.Q:
						break;
				}
			}
		}
		/// <summary>
		/// Each item is removed from the device and its field nulled, so SetupMIDI can create fresh
		/// ones.
		/// </summary>
		private void CleanupMIDI()
		{
			if (this.MidiInputDevice != null)
			{
				if (this.MidiHrzScroll != null)
				{
					this.MidiInputDevice.RemoveEventItem(MidiHrzScroll);
					this.MidiHrzScroll = null;
				}
				if (this.MidiVrtScroll != null)
				{
					this.MidiInputDevice.RemoveEventItem(this.MidiVrtScroll);
					this.MidiVrtScroll = null;
				}
				if (this.MidiZoom != null)
				{
					this.MidiInputDevice.RemoveEventItem(this.MidiZoom);
					this.MidiZoom = null;
				}
				if (this.MidiZeroParallaxDepth != null)
				{
					this.MidiInputDevice.RemoveEventItem(this.MidiZeroParallaxDepth);
					this.MidiZeroParallaxDepth = null;
				}
			}
		}
		/// <summary>
		/// Creates four device items with fixed ids, gives them localized names and wires their
		/// change handlers; nothing is created without a device.
		/// </summary>
		private void SetupMIDI()
		{
			if (this.MidiInputDevice != null)
			{
				this.MidiHrzScroll = this.MidiInputDevice.CreateEventItem(MIDI_HrzScroll_ID);
				this.MidiVrtScroll = this.MidiInputDevice.CreateEventItem(MIDI_VrtScroll_ID);
				this.MidiZoom = this.MidiInputDevice.CreateEventItem(MIDI_Zoom_ID);
				this.MidiZeroParallaxDepth = this.MidiInputDevice.CreateEventItem(MIDI_ZeroParallaxDepth_ID);
				this.MidiHrzScroll.Name = Localize.Txt_ListOption_DisplayHorizontalScroll_EAD3C3ED59584E5F8AFC33321A8A863C;
				this.MidiVrtScroll.Name = Localize.Txt_ListOption_DisplayVerticalScroll_D2D277B32A714B19A2C016005D263EC9;
				this.MidiZoom.Name = Localize.Txt_ListOption_DisplayZoom_F65F104D50AF4254AD3FFEE06F8ADDF2;
				this.MidiZeroParallaxDepth.Name = Localize.Txt_ListOption_Display3DZeroDepth_B3B48A1EA13749978EAF0F5072CF0733;

				this.MidiHrzScroll.Changed += new EventHandler(MidiHrzScroll_Changed);
				this.MidiVrtScroll.Changed += new EventHandler(MidiVrtScroll_Changed);
				this.MidiZoom.Changed += new EventHandler(MidiZoom_Changed);
				this.MidiZeroParallaxDepth.Changed += new EventHandler(MidiZeroParallaxDepth_Changed);
			}
		}
		/// <summary>
		/// The device delta is multiplied by 8 before scrolling; the vertical handler below does
		/// the same.
		/// </summary>
		private void MidiHrzScroll_Changed(object sender, EventArgs e)
		{
			MediaInputDeviceEventItem it = (MediaInputDeviceEventItem)sender;
			this.ScrollView(it.Delta * 8, 0);
		}
		private void MidiVrtScroll_Changed(object sender, EventArgs e)
		{
			MediaInputDeviceEventItem it = (MediaInputDeviceEventItem)sender;
			this.ScrollView(0, it.Delta * 8);
		}
		/// <summary>
		/// Zoom factor is 1 plus one hundredth of the delta, so a delta of 5 zooms by 1.05 and -5
		/// by 0.95.
		/// </summary>
		private void MidiZoom_Changed(object sender, EventArgs e)
		{
			MediaInputDeviceEventItem it = (MediaInputDeviceEventItem)sender;
			this.AddDisplayZoom(1f + it.Delta * 0.01f);
		}
	}
}
