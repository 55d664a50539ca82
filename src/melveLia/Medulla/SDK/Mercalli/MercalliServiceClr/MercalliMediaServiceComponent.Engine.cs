using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr
{
	/// <summary>
	/// The part of the service that works with the stabilisation engine: the Mercalli unit of the
	/// clip shown, the analysis (PerformAnalysis), what the analysis measured, the result the
	/// viewer shows, the settings that the Set* methods change (each recorded for undo, each
	/// marking the project) with the camera lens, and the clean-up of the native objects.
	/// </summary>
	public unsafe partial class MercalliMediaServiceComponent
	{
		#region //------ [Unit] ------

		/// <summary>
		/// A new Mercalli unit (a deshaker without analysis) for a clip.
		/// </summary>
		public static object NewUnit()
		{
			return Module1.NewMercalliUnit();
		}

		// The clip shown when the media is no clip of the source clips.
		private MediaClip mOwnClip;

		/// <summary>
		/// The clip whose media is shown: the source bin's caret clip of the media's file, checked
		/// or not; else the source clip the media service has loaded (or, with no media service,
		/// the one of the media's file); else a clip of the media's file.
		/// </summary>
		private MediaClip FindShownClip()
		{
			ISuperMedia media = Media;
			if (media == null)
			{
				return null;
			}
			MediaClip caret = (ExportBinService == null || ExportBinService.SourceMediaBin == null) ? null : ExportBinService.SourceMediaBin.CaretClip;
			if (caret != null && caret.GetFullFileName() == media.Path)
			{
				return caret;
			}
			if (SourceClips != null)
			{
				foreach (MediaClip clip in SourceClips)
				{
					if ((MediaService != null) ? MediaService.IsClipLoaded(clip) : clip.GetFullFileName() == media.Path)
					{
						return clip;
					}
				}
			}
			if (mOwnClip == null || mOwnClip.GetFullFileName() != media.Path)
			{
				mOwnClip = new MediaClip(media.Path, (MediaService != null) ? MediaService.MediaID : Guid.NewGuid());
			}
			return mOwnClip;
		}

		/// <summary>
		/// The unit of the clip from the project; without a project service the service keeps one
		/// unit of its own (FixedUnit), for the clip shown.
		/// </summary>
		private object UnitFor(MediaClip clip)
		{
			if (ProjectService != null)
			{
				if (FixedUnit)
				{
					ReleaseFixedUnit();
				}
				return ProjectService.MercalliUnitFor(clip);
			}
			if (!FixedUnit || mMercalliUnit == null)
			{
				FixedUnit = true;
				return NewUnit();
			}
			return mMercalliUnit;
		}

		private void ReleaseFixedUnit()
		{
			object unit = mMercalliUnit;
			FixedUnit = false;
			mMercalliUnit = null;
			mDeshaker = null;
			melveLia.MedullaClr.Medulla.DisposeObject(unit);
		}

		/// <summary>
		/// The media changed: the clip shown and its unit are fetched again and all properties
		/// follow.
		/// </summary>
		private void OnSuperMediaExchanged()
		{
			if (FixedUnit)
			{
				ReleaseFixedUnit();
			}
			MediaClip clip = FindShownClip();
			MercalliUnit = (clip == null) ? null : UnitFor(clip);
			mDeshaker = Module1.DeshakerOf(MercalliUnit);
			ApplySettingsToDeshaker();

			LastTargetMedia = null;
			ProcessingEnabled = (Media != null);
			InvalidateProperties();
			OnMediaChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Hands the clip's unit to the export: a clip that is the one shown gets the shown
		/// settings into its unit, every other clip the camera settings, keeping its own effect
		/// values.
		/// </summary>
		public void UpdateExportClipIdentity(MediaClip clip, object clipIdentity)
		{
			if (clip == null || clipIdentity == null)
			{
				return;
			}
			if (clipIdentity == MercalliUnit)
			{
				ApplySettingsToDeshaker();
			}
			else
			{
				CDeshakerV4* deshaker = Module1.DeshakerOf(clipIdentity);
				if (deshaker != null)
				{
					ApplyCameraSettingsTo(deshaker);
				}
			}
		}

		private void UpdateExportClipIdentity()
		{
			MediaClip clip = FindShownClip();
			if (clip != null)
			{
				UpdateExportClipIdentity(clip, MercalliUnit);
			}
		}

		public CommonDisplayAttributs GetCommonDisplayAttributs()
		{
			CommonDisplayAttributs attributs = new CommonDisplayAttributs();
			if (SplitscreenMode != Guid.Empty)
			{
				attributs.SplitscreenMode = SplitscreenMode;
			}
			return attributs;
		}

		#endregion

		#region //------ [Analysis] ------

		/// <summary>
		/// Analyses the clip shown, as the export's analyse step does
		/// (MercalliClipTranscoderAnalyzeAction), reporting AnalyzingProgress and keeping the
		/// window responsive. AbortAnalyze ends it early; AnalyzeAbortMode then keeps the part
		/// analysed or drops it. An error of the analysis is thrown.
		/// </summary>
		public void PerformAnalysis()
		{
			MediaClip clip = FindShownClip();
			if (clip == null)
			{
				throw new InvalidOperationException("No media to analyze");
			}
			object unit = MercalliUnit ?? UnitFor(clip);
			MercalliUnit = unit;
			mDeshaker = Module1.DeshakerOf(unit);

			bool finished = false;
			AbortingAnalyze = false;
			AnalyzeLevel = MercalliAnalyzeLevel.Motion;
			AnalyzingProgress = 0;
			Analyzing = true;
			try
			{
				using (MercalliClipTranscoderAnalyzeAction action = new MercalliClipTranscoderAnalyzeAction(clip, null, unit, AnalyzeRangeMode))
				{
					int lastShownTick = Environment.TickCount - 1000;
					while (!AbortingAnalyze && action.MoveNext())
					{
						AnalyzingProgress = action.Progress;
						if (Environment.TickCount - lastShownTick >= 200)
						{
							lastShownTick = Environment.TickCount;
							ShowAnalyzingFrame();
						}
						Application.DoEvents();
					}
					finished = !AbortingAnalyze;
					AnalyzingProgress = finished ? 1.0f : action.Progress;
				}
				if (!finished && mDeshaker != null)
				{
					if (AnalyzeAbortMode == MercalliAnalyzeAbortMode.AdjustRangeOrDiscard && mDeshaker->GetFieldAnalyzed() > 1)
					{
						mDeshaker->TruncateAnalysis();
					}
					else
					{
						mDeshaker->ResetAnalysis();
					}
				}
			}
			finally
			{
				SetAnalyzingFrame(null);
				Analyzing = false;
				AbortingAnalyze = false;
				ApplySettingsToDeshaker();
				InvalidateProperties();
				UpdateProperties();
				TouchProject();
			}
		}

		/// <summary>
		/// Hands the frame the analysis has reached, a small copy, to the analyse window's preview
		/// and CMOS map (the engine here measures no rolling shutter: the map is the frame itself).
		/// </summary>
		private void ShowAnalyzingFrame()
		{
			int count = (mDeshaker == null) ? 0 : mDeshaker->GetFieldAnalyzed();
			VideoStreamInfo info = (Media == null || count == 0) ? null : Media.VideoStreamInf;
			if (info == null || info.Size.Width <= 0 || info.Size.Height <= 0)
			{
				return;
			}
			Size size = new Size(320, Math.Max(1, 320 * info.Size.Height / info.Size.Width));
			TimeCode code = TimeCode.FromSeconds(mDeshaker->GetRangeStart() + (count - 1) / mDeshaker->GetFrameRate());
			SetAnalyzingFrame(Media.GetVideoFrame(size, code, MediaParam.MediaFormat_BGRA_UNIT8));
		}

		/// <summary>
		/// Shows the frame in both analyse views, then closes the frame they showed before.
		/// </summary>
		private void SetAnalyzingFrame(ISuperVidFrame frame)
		{
			ISuperVidFrame old = mAnalyzingPreviewFrame;
			AnalyzingPreviewFrame = frame;
			AnalyzingInfoFrame = frame;
			if (old != null && old != frame)
			{
				old.Close();
			}
		}

		/// <summary>
		/// The motion the analysis measured for a frame (index from the start of the analysed
		/// range) against the frame before, in pixels of the source; null outside the analysis.
		/// </summary>
		public AnalyzeFrameInfo GetAnalyzedRawMotionFrameInfo(int index)
		{
			if (mDeshaker == null || index < 0 || index >= mDeshaker->GetFieldAnalyzed())
			{
				return null;
			}
			PointF motion = mDeshaker->GetMotion(index);
			AnalyzeFrameInfo info = new AnalyzeFrameInfo();
			info.XTranslate = motion.X;
			info.YTranslate = motion.Y;
			return info;
		}

		/// <summary>
		/// The correction the stabilised frame at the time gets: the smoothed camera path less the
		/// measured one (pixels of the source); null outside the analysis.
		/// </summary>
		public DeshakeFrameInfo GetDeshakeFrameInfoAt(TimeCode code)
		{
			if (mDeshaker == null)
			{
				return null;
			}
			int index = mDeshaker->IndexOfTime(code.Time);
			if (index < 0)
			{
				return null;
			}
			PointF correction = mDeshaker->GetCorrection(index);
			DeshakeFrameInfo info = new DeshakeFrameInfo();
			info.XTranslate = correction.X;
			info.YTranslate = correction.Y;
			info.ZRotation = mDeshaker->GetZAxisRotationOffset();
			info.ZoomIn = 1.0f;
			info.RequiredZoomIn = 1.0f;
			return info;
		}

		/// <summary>
		/// The rolling-shutter repair of the frame. The engine here measures no rolling shutter,
		/// so there is none to report.
		/// </summary>
		private UnjelloFrameInfo GetUnjelloFrameInfoAt(TimeCode code)
		{
			return null;
		}

		private void RefreshPathology()
		{
			int count = (mDeshaker == null) ? 0 : mDeshaker->GetFieldAnalyzed();
			double rate = (mDeshaker == null) ? 0 : mDeshaker->GetFrameRate();
			double start = (mDeshaker == null) ? 0 : mDeshaker->GetRangeStart();
			TimeCode[] tcs = new TimeCode[count];
			DeshakeFrameInfo[] fis = new DeshakeFrameInfo[count];
			for (int i = 0; i < count; i++)
			{
				tcs[i] = TimeCode.FromSeconds(start + i / rate);
				fis[i] = GetDeshakeFrameInfoAt(tcs[i]);
			}
			mPathology.Set(tcs, fis);
			mLastRefreshPathologyCompModifiredCount = (mDeshaker == null) ? 0 : (int)mDeshaker->GetPathologyCompModifiredCount();
			mLastEventPathologyCompModifiredCount = mLastRefreshPathologyCompModifiredCount;
			OnPathologyChanged(EventArgs.Empty);
		}

		private uint RedrawModifiedCounter
		{
			get { return (mDeshaker == null) ? 0 : mDeshaker->GetRedrawModifiedCounter(); }
		}

		/// <summary>
		/// Brings the properties read from the engine up to date: whether the clip shown needs an
		/// analysis, whether its frames can be shown stabilised, and the pathology.
		/// </summary>
		public void UpdateProperties()
		{
			try
			{
				UpdatePropertiesNestCount++;
				MediaClip clip = FindShownClip();
				ProcessingEnabled = (Media != null);
				if (clip == null)
				{
					AnalysisRequired = false;
					ProcessingRenderEnabled = false;
				}
				else
				{
					bool required = (ProjectService != null)
						? ProjectService.AnalysisRequired(clip, AnalyzeRangeMode)
						: (mDeshaker == null || !mDeshaker->IsAnalyzed());
					AnalysisRequired = required;
					ProcessingRenderEnabled = !required && OperationEnabled;
				}
				ColorEnhancerEnabled = mVE_EnhancerContrast.GetFLOAT32() != 0 || mVE_EnhancerBrightness.GetFLOAT32() != 0;
				if (mDeshaker != null && mLastEventPathologyCompModifiredCount != (int)mDeshaker->GetPathologyCompModifiredCount())
				{
					RefreshPathology();
				}
			}
			finally
			{
				UpdatePropertiesNestCount--;
			}
		}

		/// <summary>
		/// Moves the effect editors to the time shown, where a keyframed value is read and set.
		/// </summary>
		private void UpdateValueEditorTime()
		{
			foreach (MediaParameterSelectionEditor[] editors in EffectGroups.Values)
			{
				foreach (MediaParameterSelectionEditor editor in editors)
				{
					editor.Time = TimePosition;
				}
			}
			CurrentDeshakeFrameInfo = null;
			CurrentUnjelloFrameInfo = null;
			OnTimePositionChanged(EventArgs.Empty);
		}

		private void OnSourceBinListViewSelectionChanged(object sender, EventArgs e)
		{
			NeedUpdateProperties = true;
			NeedUpdateText = true;
		}

		/// <summary>
		/// A media of the clip shown as the viewer shows the result: its frames rendered by the
		/// clip's deshaker, as the export renders them (the source frames where nothing is
		/// analysed or operation is off).
		/// </summary>
		private ISuperMedia CreateTargetMedia(bool realTime)
		{
			if (Media == null)
			{
				return null;
			}
			if (MercalliUnit == null)
			{
				return (MediaService == null) ? null : MediaService.CreateMedia(Media.Path);
			}
			return SuperMedia.FromMedia(Module1.OpenStabilizedMedia(Media.Path, MercalliUnit));
		}

		/// <summary>
		/// Drops the target media, so the viewer obtains a new one (on MediaChanged) that renders
		/// with the unit and analysis the clip has now.
		/// </summary>
		private void RenewTargetMedia()
		{
			if (LastTargetMedia != null)
			{
				LastTargetMedia = null;
				if (Initialized && !DesignMode && !Disposing)
				{
					OnMediaChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The largest correction the zoom (ViewScale) hides without showing a border; the gauge
		/// of the suppression warns where a frame's correction goes beyond it.
		/// </summary>
		public SuppressionLimitsInfo GetSuppressionLimitsInfo()
		{
			SuppressionLimitsInfo info = new SuppressionLimitsInfo();
			if (mDeshaker != null)
			{
				mDeshaker->GetSuppressionLimits(out info.XTranslate, out info.YTranslate, out info.ZRotation, out info.Scale);
			}
			return info;
		}

		/// <summary>
		/// The picture of the rolling-shutter map at the time, at the size asked for: the frame as
		/// the rolling-shutter repair leaves it. The engine here measures no rolling shutter, so it
		/// is the source frame; null without media or frame.
		/// </summary>
		public Bitmap GetRollingShutterVisualFrame(Size size, TimeCode code)
		{
			if (Media == null || size.Width <= 0 || size.Height <= 0)
			{
				return null;
			}
			ISuperVidFrame frame = Media.GetVideoFrame(size, code, MediaParam.MediaFormat_BGRA_UNIT8);
			if (frame == null)
			{
				return null;
			}
			try
			{
				return frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None);
			}
			finally
			{
				frame.Close();
			}
		}

		#endregion

		#region //------ [Settings] ------

		private Guid mDefaultRollingShutterMode = Guid.Empty;
		public Guid DefaultRollingShutterMode
		{
			get { return mDefaultRollingShutterMode; }
			set { mDefaultRollingShutterMode = value; }
		}

		/// <summary>
		/// The settings that undo puts back.
		/// </summary>
		private class SettingsSnapshot
		{
			public Guid Profile, RollingShutterMode, SplitscreenMode, SourceIntrinsic, TargetIntrinsic;
			public bool CameraSmooth, DynamicCamera, RollingShutter, Suppress, ZoomSmoothOn, XRotOn, YRotOn, ZRotOn, ColorFilling, UnjelloSensible;
			public float TranslationSmoothing, ZoomSmoothing, XRot, YRot, ZRot, DynScale, ViewScale, Sharp;
			public CameraIntrinsicInfo SourceLens, TargetLens;
			public BorderMode Border;
			public UnjelloTRemoveWavesMode Waves;
			public UnjelloTRemoveVibrationMode Vibration;
		}

		private SettingsSnapshot TakeSettings()
		{
			SettingsSnapshot s = new SettingsSnapshot();
			s.Profile = Profile; s.RollingShutterMode = RollingShutterMode; s.SplitscreenMode = SplitscreenMode;
			s.SourceIntrinsic = CurrentSourceCameraIntrinsicID; s.TargetIntrinsic = CurrentTargetCameraIntrinsicID;
			s.SourceLens = CopyOf(mCurrentSourceCameraIntrinsic); s.TargetLens = CopyOf(mCurrentTargetCameraIntrinsic);
			s.CameraSmooth = CameraSmoothEnabled; s.DynamicCamera = DynamicCameraEnabled; s.RollingShutter = RollingShutterCompenstationEnabled;
			s.Suppress = SuppressEnabled; s.ZoomSmoothOn = ZoomSmoothingEnabled; s.XRotOn = XRotationSmoothingEnabled;
			s.YRotOn = YRotationSmoothingEnabled; s.ZRotOn = ZRotationSmoothingEnabled; s.ColorFilling = VideoColorFilling;
			s.UnjelloSensible = UnjelloSensible;
			s.TranslationSmoothing = TranslationSmoothing; s.ZoomSmoothing = ZoomSmoothing; s.XRot = XRotationSmoothing;
			s.YRot = YRotationSmoothing; s.ZRot = ZRotationSmoothing; s.DynScale = DynScaleFactor; s.ViewScale = ViewScale;
			s.Sharp = VideoSharpIntensity;
			s.Border = Border; s.Waves = UnjelloTRemoveWaves; s.Vibration = UnjelloTRemoveVibration;
			return s;
		}

		private object RestoreSettings(object snapshot)
		{
			SettingsSnapshot before = TakeSettings();
			SettingsSnapshot s = (SettingsSnapshot)snapshot;
			Profile = s.Profile; RollingShutterMode = s.RollingShutterMode; SplitscreenMode = s.SplitscreenMode;
			CurrentSourceCameraIntrinsicID = s.SourceIntrinsic; CurrentTargetCameraIntrinsicID = s.TargetIntrinsic;
			mCurrentSourceCameraIntrinsic = CopyOf(s.SourceLens); mCurrentTargetCameraIntrinsic = CopyOf(s.TargetLens);
			RaiseCameraIntrinsicChanged();
			CameraSmoothEnabled = s.CameraSmooth; DynamicCameraEnabled = s.DynamicCamera; RollingShutterCompenstationEnabled = s.RollingShutter;
			SuppressEnabled = s.Suppress; ZoomSmoothingEnabled = s.ZoomSmoothOn; XRotationSmoothingEnabled = s.XRotOn;
			YRotationSmoothingEnabled = s.YRotOn; ZRotationSmoothingEnabled = s.ZRotOn; VideoColorFilling = s.ColorFilling;
			UnjelloSensible = s.UnjelloSensible;
			TranslationSmoothing = s.TranslationSmoothing; ZoomSmoothing = s.ZoomSmoothing; XRotationSmoothing = s.XRot;
			YRotationSmoothing = s.YRot; ZRotationSmoothing = s.ZRot; DynScaleFactor = s.DynScale; ViewScale = s.ViewScale;
			VideoSharpIntensity = s.Sharp;
			Border = s.Border; UnjelloTRemoveWaves = s.Waves; UnjelloTRemoveVibration = s.Vibration;
			ApplySettingsToDeshaker();
			NeedUpdateProperties = true;
			TouchProject();
			return before;
		}

		/// <summary>
		/// Records the settings as they are now, so one Undo puts them back.
		/// </summary>
		private void RecordUndoSnapshot(object reserved)
		{
			if (UndoService != null && Initialized && !DesignMode)
			{
				UndoService.Record(TakeSettings(), RestoreSettings);
			}
		}

		/// <summary>
		/// The settings the deshaker renders with (it moves frames only while the Stabilization
		/// switch, CameraSmoothEnabled, is on); the effect editors edit the effect values of the
		/// clip's deshaker.
		/// </summary>
		private void ApplySettingsToDeshaker()
		{
			if (mDeshaker != null)
			{
				ApplyCameraSettingsTo(mDeshaker);
				mVE_ImageExposure.SetObject(mDeshaker->GetEffectValue(EffectValue.Exposure));
				mVE_ImageContrast.SetObject(mDeshaker->GetEffectValue(EffectValue.Contrast));
				mVE_ImageBrightness.SetObject(mDeshaker->GetEffectValue(EffectValue.Brightness));
				mVE_ImageSaturation.SetObject(mDeshaker->GetEffectValue(EffectValue.Saturation));
				mVE_EnhancerContrast.SetObject(mDeshaker->GetEffectValue(EffectValue.EnhancerContrast));
				mVE_EnhancerBrightness.SetObject(mDeshaker->GetEffectValue(EffectValue.EnhancerBrightness));
				mVE_ImageWhitePoint.SetObject(mDeshaker->GetEffectValue(EffectValue.WhitePoint));
				mVE_ImageTintColor.SetObject(mDeshaker->GetEffectValue(EffectValue.TintColor));
				mVE_ImageTranslate.SetObject(mDeshaker->GetEffectValue(EffectValue.Translate));
			}
		}

		private void ApplyCameraSettingsTo(CDeshakerV4* deshaker)
		{
			deshaker->SetOperationEnabled(OperationEnabled && CameraSmoothEnabled);
			if (TranslationSmoothing > 0)
			{
				deshaker->SetSmoothing(TranslationSmoothing);
			}
			deshaker->SetSplitscreenMode(SplitscreenMode);
		}

		private void Changing()
		{
			RecordUndoSnapshot(null);
		}

		private void Changed()
		{
			ApplySettingsToDeshaker();
			NeedUpdateProperties = true;
			// Without a clip's unit (the main window setting its defaults) no project data changed.
			if (MercalliUnit != null)
			{
				TouchProject();
			}
		}

		public void SetProfile(Guid profile) { Changing(); Profile = profile; Changed(); }
		public void SetCameraSmoothEnabled(bool value) { Changing(); CameraSmoothEnabled = value; Changed(); }
		public void SetDynamicCameraEnabled(bool value) { Changing(); DynamicCameraEnabled = value; Changed(); }
		public void SetRollingShutterMode(Guid mode) { Changing(); RollingShutterMode = mode; Changed(); }
		public void SetRollingShutterCompenstationEnabled(bool value) { Changing(); RollingShutterCompenstationEnabled = value; Changed(); }
		public void SetSuppressEnabled(bool value) { Changing(); SuppressEnabled = value; Changed(); }
		public void SetBorder(BorderMode value) { Changing(); Border = value; Changed(); }
		public void SetTranslationSmoothing(float value) { Changing(); TranslationSmoothing = value; Changed(); }
		public void SetZoomSmoothing(float value) { Changing(); ZoomSmoothing = value; Changed(); }
		public void SetZoomSmoothingEnabled(bool value) { Changing(); ZoomSmoothingEnabled = value; Changed(); }
		public void SetXRotationSmoothing(float value) { Changing(); XRotationSmoothing = value; Changed(); }
		public void SetXRotationSmoothingEnabled(bool value) { Changing(); XRotationSmoothingEnabled = value; Changed(); }
		public void SetYRotationSmoothing(float value) { Changing(); YRotationSmoothing = value; Changed(); }
		public void SetYRotationSmoothingEnabled(bool value) { Changing(); YRotationSmoothingEnabled = value; Changed(); }
		public void SetZRotationSmoothing(float value) { Changing(); ZRotationSmoothing = value; Changed(); }
		public void SetZRotationSmoothingEnabled(bool value) { Changing(); ZRotationSmoothingEnabled = value; Changed(); }
		public void SetDynScaleFactor(float value) { Changing(); DynScaleFactor = value; Changed(); }
		public void SetVideoColorFilling(bool value) { Changing(); VideoColorFilling = value; Changed(); }
		public void SetSplitscreenMode(Guid mode) { SplitscreenMode = mode; if (mDeshaker != null) mDeshaker->SetSplitscreenMode(mode); NeedUpdateProperties = true; }
		public void SetUnjelloSensible(bool value) { Changing(); UnjelloSensible = value; Changed(); }
		public void SetUnjelloTRemoveWaves(UnjelloTRemoveWavesMode value) { Changing(); UnjelloTRemoveWaves = value; Changed(); }
		public void SetUnjelloTRemoveVibration(UnjelloTRemoveVibrationMode value) { Changing(); UnjelloTRemoveVibration = value; Changed(); }
		public void SetCurrentSourceCameraIntrinsic(Guid id) { Changing(); CurrentSourceCameraIntrinsicID = id; mCurrentSourceCameraIntrinsic = CameraIntrinsicOf(id); Changed(); }
		public void SetCurrentTargetCameraIntrinsic(Guid id) { Changing(); CurrentTargetCameraIntrinsicID = id; mCurrentTargetCameraIntrinsic = CameraIntrinsicOf(id); Changed(); }

		#endregion

		#region //------ [Camera lens] ------

		// The lens values in use for the camera (source) and for the output (target); null: no
		// lens correction. A lens model chosen by id brings its values; values set on their own
		// take the id of the model with the same values, or none.
		private CameraIntrinsicInfo mCurrentSourceCameraIntrinsic;
		private CameraIntrinsicInfo mCurrentTargetCameraIntrinsic;

		public CameraIntrinsicInfo CurrentSourceCameraIntrinsic
		{
			get { return CopyOf(mCurrentSourceCameraIntrinsic); }
		}

		public CameraIntrinsicInfo CurrentTargetCameraIntrinsic
		{
			get { return CopyOf(mCurrentTargetCameraIntrinsic); }
		}

		public void SetCurrentSourceCameraIntrinsic(CameraIntrinsicInfo info)
		{
			Changing();
			mCurrentSourceCameraIntrinsic = CameraIntrinsicInfo.DisabledOrNull(info) ? null : CopyOf(info);
			CurrentSourceCameraIntrinsicID = CameraIntrinsicIDOf(mCurrentSourceCameraIntrinsic);
			RaiseCameraIntrinsicChanged();
			Changed();
		}

		public void SetCurrentTargetCameraIntrinsic(CameraIntrinsicInfo info)
		{
			Changing();
			mCurrentTargetCameraIntrinsic = CameraIntrinsicInfo.DisabledOrNull(info) ? null : CopyOf(info);
			CurrentTargetCameraIntrinsicID = CameraIntrinsicIDOf(mCurrentTargetCameraIntrinsic);
			RaiseCameraIntrinsicChanged();
			Changed();
		}

		/// <summary>
		/// The name of the lens model; null for none (Guid.Empty) or an id the lens service does
		/// not know.
		/// </summary>
		public string GetCameraIntrinsicName(Guid id)
		{
			int index = (mCameraIntrinsicService == null || id == Guid.Empty) ? -1 : mCameraIntrinsicService->IndexOf(MercalliService.ToGUID(id));
			return (index < 0) ? null : mCameraIntrinsicService->GetName(index);
		}

		private void RaiseCameraIntrinsicChanged()
		{
			if (Initialized && !DesignMode && !Disposing)
			{
				OnCurrentCameraIntrinsicChanged(EventArgs.Empty);
			}
		}

		private CameraIntrinsicInfo CameraIntrinsicOf(Guid id)
		{
			int index = (mCameraIntrinsicService == null || id == Guid.Empty) ? -1 : mCameraIntrinsicService->IndexOf(MercalliService.ToGUID(id));
			if (index < 0)
			{
				return null;
			}
			CameraIntrinsic v = mCameraIntrinsicService->GetIntrinsic(index);
			return NewCameraIntrinsic(v.Width, v.Height, v.Fx, v.Fy, v.Px, v.Py, v.Projection, v.K0);
		}

		private Guid CameraIntrinsicIDOf(CameraIntrinsicInfo info)
		{
			if (info != null && mCameraIntrinsicIDs != null)
			{
				foreach (Guid id in mCameraIntrinsicIDs)
				{
					if (CameraIntrinsicInfo.Equal(info, CameraIntrinsicOf(id)))
					{
						return id;
					}
				}
			}
			return Guid.Empty;
		}

		private static CameraIntrinsicInfo CopyOf(CameraIntrinsicInfo info)
		{
			return (info == null) ? null : NewCameraIntrinsic(info.Width, info.Height, info.Fx, info.Fy, info.Px, info.Py, info.Projection, info.K0);
		}

		private static CameraIntrinsicInfo NewCameraIntrinsic(int width, int height, float fx, float fy, float px, float py, int projection, double k0)
		{
			CameraIntrinsicInfo info = new CameraIntrinsicInfo();
			info.Width = width; info.Height = height; info.Fx = fx; info.Fy = fy;
			info.Px = px; info.Py = py; info.Projection = projection; info.K0 = k0;
			return info;
		}

		#endregion

		#region //------ [Presets] ------

		private static readonly Guid PresetKey_Profile = new Guid("35bb4566-d440-48be-aba3-c9453d449b1a");
		private static readonly Guid PresetKey_RollingShutterMode = new Guid("97dda94f-7c2d-4671-93f9-e8875624b9db");
		private static readonly Guid PresetKey_CameraSmooth = new Guid("2a4600ca-adfb-490a-95b9-62aa5c42e6b9");
		private static readonly Guid PresetKey_RollingShutter = new Guid("22e80dfa-058e-4dab-8110-04aa647106f3");
		private static readonly Guid PresetKey_Border = new Guid("43b99c21-569e-4930-b6fe-a2857da56253");
		private static readonly Guid PresetKey_TranslationSmoothing = new Guid("512ee6e7-8cc3-43c3-ba84-bb50926641eb");
		private static readonly Guid PresetKey_Sharp = new Guid("ffaba393-5ca0-4635-bc62-97496c17afa0");

		private Dictionary<Guid, MediaParameterSelectionEditor[]> mEffectGroups;

		/// <summary>
		/// The effect editors of each group the preset filter offers, by the group's filter ID.
		/// </summary>
		private Dictionary<Guid, MediaParameterSelectionEditor[]> EffectGroups
		{
			get
			{
				if (mEffectGroups == null)
				{
					mEffectGroups = new Dictionary<Guid, MediaParameterSelectionEditor[]>();
					mEffectGroups[MercalliParam.ParameterFilter_ColorEnhancer] = new[] { mVE_EnhancerContrast, mVE_EnhancerBrightness };
					mEffectGroups[MercalliParam.ParameterFilter_WhiteBalance] = new[] { mVE_ImageWhitePoint };
					mEffectGroups[MercalliParam.ParameterFilter_ColorBasic] = new[] { mVE_ImageExposure, mVE_ImageContrast, mVE_ImageBrightness, mVE_ImageSaturation };
					mEffectGroups[MercalliParam.ParameterFilter_ColorTune] = new[] { mVE_ImageTemperatureV1, mVE_ImageTintColor, mVE_ImageColorShift };
					mEffectGroups[MercalliParam.ParameterFilter_ColorToneCurve] = new[] { mVE_ImageMasterShadow, mVE_ImageMasterDark, mVE_ImageMasterLight, mVE_ImageMasterHighlight };
					mEffectGroups[MercalliParam.ParameterFilter_ColorSplitToning] = new[] { mVE_ImageShadowTone, mVE_ImageMiddleTone, mVE_ImageLightTone };
					mEffectGroups[MercalliParam.ParameterFilter_ColorChannel] = new[] { mVE_ImageExposureComp, mVE_ImageContrastComp, mVE_ImageSaturationComp };
					mEffectGroups[MercalliParam.ParameterFilter_ColorNoise] = new[] { mVE_VideoSharp };
					mEffectGroups[MercalliParam.ParameterFilter_Location] = new[] { mVE_ImageScale, mVE_ImageRotation, mVE_ImageTranslate, mVE_ImageBorderFillMode };
					mEffectGroups[MercalliParam.ParameterFilter_Vignette] = new[] { mVE_ImageVigneteAngle, mVE_ImageVigneteShapness, mVE_ImageVignetePar, mVE_ImageVigneteCenter };
					mEffectGroups[MercalliParam.ParameterFilter_SpotlightBasic] = new[] { mVE_SpotlightColor, mVE_SpotlightSize, mVE_SpotlightDiffusion };
					mEffectGroups[MercalliParam.ParameterFilter_SpotlightLocation] = new[] { mVE_SpotlightCenter, mVE_SpotlightPar };
					mEffectGroups[MercalliParam.ParameterFilter_SpotlightTint] = new[] { mVE_SpotlightDarkening, mVE_SpotlightTintShadows, mVE_SpotlightTintMiddles, mVE_SpotlightTintLights };
				}
				return mEffectGroups;
			}
		}

		/// <summary>
		/// Writes the settings of the groups the filter chooses into the serialization's elements:
		/// the camera values and each chosen group's effect values. A group the filter does not
		/// name (or no filter) is chosen.
		/// </summary>
		private void SavePreset(ComObject filter, MedullaSerialization serialization)
		{
			SettingsSnapshot s = TakeSettings();
			ValueSetObject values = serialization.ObtainElements();
			ValueSetObject groupFilter = new ValueSetObject(filter);
			bool Chosen(Guid group) => !groupFilter.ContainsBool(group) || groupFilter.GetBool(group);
			if (Chosen(MercalliParam.ParameterFilter_CameraSmooth))
			{
				values.SetGuid(PresetKey_Profile, s.Profile);
				values.SetBool(PresetKey_CameraSmooth, s.CameraSmooth);
				values.SetSINT32(PresetKey_Border, (int)s.Border);
				values.SetFLOAT32(PresetKey_TranslationSmoothing, s.TranslationSmoothing);
			}
			if (Chosen(MercalliParam.ParameterFilter_Rollingshutter))
			{
				values.SetGuid(PresetKey_RollingShutterMode, s.RollingShutterMode);
				values.SetBool(PresetKey_RollingShutter, s.RollingShutter);
			}
			if (Chosen(MercalliParam.ParameterFilter_ColorNoise))
			{
				values.SetFLOAT32(PresetKey_Sharp, s.Sharp);
			}
			foreach (KeyValuePair<Guid, MediaParameterSelectionEditor[]> group in EffectGroups)
			{
				if (Chosen(group.Key))
				{
					values.SetObject(group.Key, ValueEditor.SaveValues(group.Value));
				}
			}
		}

		/// <summary>
		/// Applies the settings and effect values a preset carries; those it does not hold stay.
		/// </summary>
		private void ApplyPreset(MedullaSerialization serialization)
		{
			SettingsSnapshot s = TakeSettings();
			ValueSetObject values = serialization.ObtainElements();
			if (values.ContainsGuid(PresetKey_Profile)) s.Profile = values.GetGuid(PresetKey_Profile);
			if (values.ContainsGuid(PresetKey_RollingShutterMode)) s.RollingShutterMode = values.GetGuid(PresetKey_RollingShutterMode);
			if (values.ContainsBool(PresetKey_CameraSmooth)) s.CameraSmooth = values.GetBool(PresetKey_CameraSmooth);
			if (values.ContainsBool(PresetKey_RollingShutter)) s.RollingShutter = values.GetBool(PresetKey_RollingShutter);
			if (values.ContainsSINT32(PresetKey_Border)) s.Border = (BorderMode)values.GetSINT32(PresetKey_Border);
			if (values.ContainsFLOAT32(PresetKey_TranslationSmoothing)) s.TranslationSmoothing = values.GetFLOAT32(PresetKey_TranslationSmoothing);
			if (values.ContainsFLOAT32(PresetKey_Sharp)) s.Sharp = values.GetFLOAT32(PresetKey_Sharp);
			foreach (KeyValuePair<Guid, MediaParameterSelectionEditor[]> group in EffectGroups)
			{
				byte[] effects = values.GetObject(group.Key) as byte[];
				if (effects != null) ValueEditor.LoadValues(effects, group.Value);
			}
			RestoreSettings(s);
		}

		#endregion

		#region //------ [Clean-up] ------

		private void BuildCameraIntrinsics()
		{
			if (mCameraIntrinsicService == null)
			{
				mCameraIntrinsicService = CCameraIntrinsicService.Create();
			}
			int count = mCameraIntrinsicService->GetCount();
			Guid[] ids = new Guid[count];
			for (int i = 0; i < count; i++)
			{
				ids[i] = MercalliService.FromGUID(mCameraIntrinsicService->GetID(i));
			}
			mCameraIntrinsicIDs = ids;
		}

		/// <summary>
		/// Detaches from the linked services and releases the native objects this service owns
		/// (the units belong to the project, except a unit of its own).
		/// </summary>
		private void Cleanup()
		{
			Application.Idle -= this.application_Idle;
			if (propertyChangedTimer != null)
			{
				propertyChangedTimer.Stop();
			}
			MediaService = null;
			MediaProperty = null;
			ExportBinService = null;
			SourceBinListView = null;
			UndoService = null;
			LastTargetMedia = null;
			if (FixedUnit)
			{
				ReleaseFixedUnit();
			}
			mMercalliUnit = null;
			mDeshaker = null;
			if (mCameraIntrinsicService != null)
			{
				CCameraIntrinsicService.Release(mCameraIntrinsicService);
				mCameraIntrinsicService = null;
			}
		}

		#endregion
	}
}
