/*
 * Mirrors a linked MediaServiceComponent and MediaBinComponent into designer-bindable properties:
 * cursor time, duration, frame rate, offset, cut and mark ranges, and display texts. Events from
 * the service and the bin run into UpdateProperties, which snapshots the old values, recomputes
 * them and then raises one change event per difference. Cut and mark points live in two TimeLevel
 * structs, StdLevel and SliceLevel; Sliced picks the active one and Trimming picks whether the cut
 * or the mark range is the edit range. Texts are rebuilt lazily: changes set TextModified, and a
 * 150 ms timer started in EndInit calls UpdateTextProperties. DisableNotifyCount silences nested
 * notifications while a batch of writes is in progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using melveLia;
using pSystemClr=melveLia.pSystemClr;
using MC=melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{

	/// <summary>
	/// Implements ISupportInitialize so designer code can assign properties between BeginInit and
	/// EndInit without triggering refreshes or change events.
	/// </summary>
	[System.ComponentModel.DefaultEvent("MediaChanged")]
	[System.ComponentModel.Description("Media-Properties")]
	[System.ComponentModel.DefaultProperty("MediaService")]
	[System.ComponentModel.ToolboxItem(true)]
	public class MediaPropertyComponent : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize
	{
		#region Construction
		/// <summary>
		/// Owns the timer, so disposing this container in Dispose also disposes the timer.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Polls TextModified every 150 ms and rebuilds the texts when it is set; it only runs
		/// after EndInit outside the designer.
		/// </summary>
		private System.Windows.Forms.Timer textUpdateTimer;
		/// <summary>
		/// Starts true, so an instance built in code without BeginInit/EndInit notifies at once;
		/// its timer is never started in that case, and texts then refresh only on PropertyTick or
		/// when MediaRangeText is read.
		/// </summary>
		bool Initialized=true;

		public MediaPropertyComponent() {
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Adds itself to the container first, so the container disposes this component along with
		/// its siblings.
		/// </summary>
		public MediaPropertyComponent(System.ComponentModel.IContainer container) {
			container.Add(this);
			InitializeComponent();
			Init();
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
			textUpdateTimer = new System.Windows.Forms.Timer(components);
			textUpdateTimer.Interval = 150;
			textUpdateTimer.Tick += new System.EventHandler(textUpdateTimer_Tick);
		}

		/// <summary>
		/// Detaches from the service and the bin and clears subscribers before the timer container
		/// is disposed.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				PrvDispose();
			}
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The NTSC 29.97 rate matches the Ntsc2997Frame0 defaults of the timecode fields, so
		/// FrameDuration is consistent before any media arrives.
		/// </summary>
		void Init() {
			FrameRate=Rational.RateNtsc2997;
		}

		/// <summary>
		/// Raises DisableNotifyCount and never lowers it again, so afterwards every counter-guarded
		/// setter stays silent and UpdateProperties returns early. Playing is reset while
		/// PlayingChanged still has its subscribers, because that setter ignores the counter.
		/// Clearing MediaService and MediaBin unhooks this component from their events.
		/// </summary>
		void PrvDispose() {
			DisableNotifyCount++;
			Playing=false;
			MediaService=null;
			MediaBin=null;
			MediaDurationChanged=null;
			MediaTimeChanged=null;
			OnlineChanged=null;
			FrameRateChanged=null;
			MediaChanged=null;
			MarkRangeChanged=null;
			PlayingChanged=null;
			VideoFormatTextChanged=null;
			VideoRateTextChanged=null;
			MediaDurationTextChanged=null;
			VideoFieldOrderTextChanged=null;
			MediaRangeTextChanged=null;
			MultiSelectedChanged=null;
			OffsetTimeCodeChanged=null;
			TrimmingChanged=null;
			SlicedChanged=null;
			SliceLevelChanged=null;
			AudioTextChanged=null;
			VideoTextChanged=null;
			EditTimeRangeChanged=null;
			SliceEnabledChanged=null;
		}

		/// <summary>
		/// Runs the same teardown as Dispose without disposing the component; the notification
		/// counter stays raised afterwards.
		/// </summary>
		public void ObjectDispose() {
			PrvDispose();
		}

		/// <summary>
		/// Clears Initialized, so linking a service and assigning ranges only store values and
		/// raise no events until EndInit.
		/// </summary>
		public void BeginInit() {
			Initialized=false;
		}

		/// <summary>
		/// EndInit does not refresh properties itself; the first MediaChanged or PropertyTick from
		/// the linked service does. The timer is kept off both in DesignMode and when the global
		/// designer flag is set.
		/// </summary>
		public void EndInit() {
			Initialized=true;
			if (!DesignMode && !MC.Medulla.IsInDesigner) {
				textUpdateTimer.Start();
			}
		}
		#endregion

		#region Properties


		/// <summary>
		/// The events below are raised only through the public On methods; setters that check
		/// Initialized and DisableNotifyCount decide when those are called.
		/// </summary>
		[System.ComponentModel.Description("Property 'MediaDuration' modified")]
		public event System.EventHandler MediaDurationChanged;

		[System.ComponentModel.Description("Property 'MediaTime', 'MediaTimeCode', 'VideoFrameNumber' modified")]
		public event System.EventHandler MediaTimeChanged;

		/// <summary>
		/// Raised from UpdateProperties when Online flips and from SetVideoStreamInfo.
		/// </summary>
		[System.ComponentModel.Description("Property 'Media' modified or any other media-property was changed.")]
		public event System.EventHandler OnlineChanged;

		[System.ComponentModel.Description("Property 'FrameRate' modified")]
		public event System.EventHandler FrameRateChanged;

		/// <summary>
		/// Raised once per UpdateProperties pass when MediaCount moved since the last raise,
		/// however many individual values changed.
		/// </summary>
		[System.ComponentModel.Description("Property 'MediaDuration', 'MediaTime', 'MediaTimeCode', 'VideoFrameNumber', 'Media', 'FrameRate' modified")]
		public event System.EventHandler MediaChanged;

		[System.ComponentModel.Description("Property 'MediaCutInTime', 'MediaCutOutTime', 'MediaCutInTimeCode', 'MediaCutOutTimeCode' modified")]
		public event System.EventHandler MediaRangeChanged;

		[System.ComponentModel.Description("Property 'MarkInTime', 'MarkOutTime', 'MarkInTimeCode', 'MarkOutTimeCode' modified")]
		public event System.EventHandler MarkRangeChanged;

		[System.ComponentModel.Description("Property 'Playing' modified")]
		public event System.EventHandler PlayingChanged;

		[System.ComponentModel.Description("Property 'VideoFormatText' modified")]
		[System.ComponentModel.Category("Text")]
		public event System.EventHandler VideoFormatTextChanged;

		[System.ComponentModel.Category("Text")]
		[System.ComponentModel.Description("Property 'VideoRateText' modified")]
		public event System.EventHandler VideoRateTextChanged;

		[System.ComponentModel.Category("Text")]
		[System.ComponentModel.Description("Property 'MediaDurationText' modified")]
		public event System.EventHandler MediaDurationTextChanged;

		[System.ComponentModel.Description("Property 'VideoFieldOrderText' modified")]
		[System.ComponentModel.Category("Text")]
		public event System.EventHandler VideoFieldOrderTextChanged;

		[System.ComponentModel.Description("Property 'MediaRangeText' modified")]
		[System.ComponentModel.Category("Text")]
		public event System.EventHandler MediaRangeTextChanged;

		[System.ComponentModel.Description("Property 'MultiSelected' modified")]
		public event System.EventHandler MultiSelectedChanged;

		[System.ComponentModel.Description("Property 'OffsetTimeCode' modified")]
		public event System.EventHandler OffsetTimeCodeChanged;

		[System.ComponentModel.Description("Property 'Trimming' modified")]
		public event System.EventHandler TrimmingChanged;

		[System.ComponentModel.Description("Property 'Sliced' modified")]
		public event System.EventHandler SlicedChanged;

		[System.ComponentModel.Description("Property 'SliceLevel' modified")]
		public event System.EventHandler SliceLevelChanged;

		[System.ComponentModel.Description("Property 'EditTimeRange' modified")]
		public event System.EventHandler EditTimeRangeChanged;

		[System.ComponentModel.Description("Property 'SliceEnabled' modified")]
		public event System.EventHandler SliceEnabledChanged;

		/// <summary>
		/// Both are aggregate events: UpdateTextProperties raises each at most once per pass, when
		/// any text of that group changed.
		/// </summary>
		public event System.EventHandler VideoTextChanged;
		public event System.EventHandler AudioTextChanged;

		/// <summary>
		/// Each On method raises its event synchronously on the calling thread with this component
		/// as sender, and does nothing when there are no subscribers.
		/// </summary>
		public void OnMediaRangeTextChanged(System.EventArgs e) {
			if (MediaRangeTextChanged!=null)
				MediaRangeTextChanged(this,e);
		}

		public void OnVideoFieldOrderTextChanged(System.EventArgs e) {
			if (VideoFieldOrderTextChanged!=null)
				VideoFieldOrderTextChanged(this,e);
		}


		public void OnMediaDurationTextChanged(System.EventArgs e) {
			if (MediaDurationTextChanged!=null)
				MediaDurationTextChanged(this,e);
		}

		public void OnVideoRateTextChanged(System.EventArgs e) {
			if (VideoRateTextChanged!=null)
				VideoRateTextChanged(this,e);
		}

		public void OnVideoFormatTextChanged(System.EventArgs e) {
			if (VideoFormatTextChanged!=null)
				VideoFormatTextChanged(this,e);
		}

		public void OnPlayingChanged(System.EventArgs e) {
			if (PlayingChanged!=null)
				PlayingChanged(this,e);
		}

		/// <summary>
		/// This and the other range, media, frame-rate, online and duration notifications set
		/// TextModified first, so the range and info texts are rebuilt on the next timer tick,
		/// PropertyTick or MediaRangeText read.
		/// </summary>
		public void OnMediaRangeChanged(System.EventArgs e) {
			TextModified=true;
			if (MediaRangeChanged!=null)
				MediaRangeChanged(this,e);
		}

		public void OnMarkRangeChanged(System.EventArgs e) {
			TextModified=true;
			if (MarkRangeChanged!=null)
				MarkRangeChanged(this,e);
		}

		public void OnMediaChanged(System.EventArgs e) {
			TextModified=true;
			if (MediaChanged!=null)
				MediaChanged(this,e);
		}

		public void OnFrameRateChanged(System.EventArgs e) {
			TextModified=true;
			if (FrameRateChanged!=null)
				FrameRateChanged(this,e);
		}

		public void OnOnlineChanged(System.EventArgs e) {
			TextModified=true;
			if (OnlineChanged!=null)
				OnlineChanged(this,e);
		}

		/// <summary>
		/// Does not set TextModified, because no text property includes the cursor time.
		/// </summary>
		public void OnMediaTimeChanged(System.EventArgs e) {
			if (MediaTimeChanged!=null)
				MediaTimeChanged(this,e);
		}

		public void OnMediaDurationChanged(System.EventArgs e) {
			TextModified=true;
			if (MediaDurationChanged!=null)
				MediaDurationChanged(this,e);
		}

		public void OnMultiSelectedChanged(System.EventArgs e) {
			if (MultiSelectedChanged!=null)
				MultiSelectedChanged(this,e);
		}

		public void OnOffsetTimeCodeChanged(System.EventArgs e) {
			if (OffsetTimeCodeChanged!=null)
				OffsetTimeCodeChanged(this,e);
		}

		public void OnTrimmingChanged(System.EventArgs e) {
			if (TrimmingChanged!=null)
				TrimmingChanged(this,e);
		}

		public void OnSlicedChanged(System.EventArgs e) {
			if (SlicedChanged!=null)
				SlicedChanged(this,e);
		}

		public void OnSliceLevelChanged(System.EventArgs e) {
			if (SliceLevelChanged!=null)
				SliceLevelChanged(this,e);
		}

		public void OnAudioTextChanged(System.EventArgs e) {
			if (AudioTextChanged!=null)
				AudioTextChanged(this,e);
		}

		public void OnVideoTextChanged(System.EventArgs e) {
			if (VideoTextChanged!=null)
				VideoTextChanged(this,e);
		}

		public void OnEditTimeRangeChanged(System.EventArgs e) {
			if (EditTimeRangeChanged!=null)
				EditTimeRangeChanged(this,e);
		}

		public void OnSliceEnabledChanged(System.EventArgs e) {
			if (SliceEnabledChanged!=null)
				SliceEnabledChanged(this,e);
		}


		#endregion

		#region Members

		#region Media
		MediaServiceComponent mMediaService=null;
		[System.ComponentModel.Category("Linking")]
		public MediaServiceComponent MediaService
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return mMediaService; }
			// Reads the old service's media before the switch, so that unlinking a service that
			// had media still triggers a refresh to the empty state. Old handlers are removed
			// before the new ones are added, so each service has at most one subscription from
			// here. MediaCount is bumped so that MediaChanged fires even when every value happens
			// to stay equal; nothing is refreshed when neither the old nor the new service has
			// media.
			set {
				if (mMediaService!=value) {
					ISuperMedia oldMedia=(mMediaService==null ? null : mMediaService.Media);
					if (mMediaService!=null) {
						mMediaService.MediaChanged -= new System.EventHandler(mMediaService_MediaChanged);
						mMediaService.PropertyTick -= new System.EventHandler(mMediaService_PropertyTick);
					}
					mMediaService=value;
					if (mMediaService!=null) {
						mMediaService.MediaChanged += new System.EventHandler(mMediaService_MediaChanged);
						mMediaService.PropertyTick += new System.EventHandler(mMediaService_PropertyTick);
					}
					if (Initialized) {
						if ((mMediaService!=null && mMediaService.Media!=null)
						|| oldMedia!=null) {
							MediaCount++;
							UpdateProperties(true);
						}
					}
				}
			}
		}

		/// <summary>
		/// Periodic refresh from the service: properties first, then texts if anything flagged
		/// them, without waiting for the timer.
		/// </summary>
		private void mMediaService_PropertyTick(object sender, System.EventArgs e) {
			if (Initialized) {
				UpdateProperties();
				if (TextModified) UpdateTextProperties();
			}
		}

		/// <summary>
		/// New media: the count bump guarantees a MediaChanged event, and afterNewMedia makes
		/// UpdateProperties clamp the cut range and cursor to the new duration.
		/// </summary>
		private void mMediaService_MediaChanged(object sender, System.EventArgs e) {
			if (Initialized) {
				MediaCount++;
				UpdateProperties(true);
			}
		}

		MediaBinComponent mMediaBin=null;
		[System.ComponentModel.Category("Linking")]
		public MediaBinComponent MediaBin
		{
			[System.Diagnostics.DebuggerStepThrough]
			get	{ return mMediaBin; }
			set {
				// Swaps the bin subscriptions; assigning a bin triggers no refresh, so
				// MultiSelected and the offset follow on the bin's next event.
				if (mMediaBin!=value && mMediaBin!=value) {
					if (mMediaBin!=null) {
						mMediaBin.SelectedClipsChanged -= new EventHandler(mMediaBin_SelectedClipsChanged);
						mMediaBin.ClipPropertyChanged -= new EventHandler<MediaClipEventArgs>(mMediaBin_ClipPropertyChanged);
					}
					mMediaBin=value;
					if (mMediaBin!=null) {
						mMediaBin.SelectedClipsChanged += new EventHandler(mMediaBin_SelectedClipsChanged);
						mMediaBin.ClipPropertyChanged += new EventHandler<MediaClipEventArgs>(mMediaBin_ClipPropertyChanged);
					}
				}
			}
		}

		/// <summary>
		/// Offset and stream changes need a full refresh because the offset is read from CaretClip.
		/// A TimeRange change of the caret clip copies its cut points into StdLevel unclamped (trim
		/// false), and is ignored while notifications are suppressed.
		/// </summary>
		private void mMediaBin_ClipPropertyChanged(object sender, MediaClipEventArgs e) {
			if (Initialized) {
				if (e.PropertyName=="OffsetTimeCode" || e.PropertyName=="VideoStream")
					UpdateProperties();
				else if (e.PropertyName=="TimeRange" && DisableNotifyCount==0
					&& MediaBin!=null && MediaBin.CaretClip==e.Clip) 
					SetCutInOut(e.Clip.CutInTimeCode,e.Clip.CutOutTimeCode,false);
			}
		}

		/// <summary>
		/// Selection changes alter MultiSelected and, through CaretClip, the media offset.
		/// </summary>
		private void mMediaBin_SelectedClipsChanged(object sender, EventArgs e) {
			if (Initialized) UpdateProperties();
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISuperMedia Media {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return (MediaService==null ? null : MediaService.Media);
			}
		}


		[System.ComponentModel.Browsable(false)]
		public IMediaClipCollection SelectedClips {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return (MediaBin==null ? null : MediaBin.SelectedClips);
			}
		}


		[System.ComponentModel.Browsable(false)]
		public MediaClip CaretClip {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				return (MediaBin==null ? null : MediaBin.CaretClip);
			}
		}


		/// <summary>
		/// Duration of the media as a TimeCode; MediaEndTimeCode returns it as the exclusive end of
		/// the media.
		/// </summary>
		TimeCode mMediaDurationTimeCode=TimeCode.Ntsc2997Frame0;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MediaDuration { 
			get { return mMediaDurationTimeCode.Time; }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaDurationTimeCode { 
			get { return mMediaDurationTimeCode; }
			private set { mMediaDurationTimeCode=value; }
		}

		/// <summary>
		/// Start offset taken from the caret clip; Disabled means no offset, and the Relative
		/// properties then start at zero.
		/// </summary>
		TimeCode mMediaOffsetTimeCode=TimeCode.Disabled;
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public TimeCode MediaOffsetTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaOffsetTimeCode; }
			set { 
				// ValueEquals decides whether a change happened; the value is stored even while
				// events are suppressed.
				if (!TimeCode.ValueEquals(mMediaOffsetTimeCode,value)) {
					mMediaOffsetTimeCode=value;
					if (Initialized) {
						if (DisableNotifyCount==0) OnOffsetTimeCodeChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Converts the offset to the current frame timebase with rounding; every Relative property
		/// is built on this start. A disabled or invalid offset yields frame 0.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeMediaStartTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				Rational  rate=FrameDuration; 
				if (TimeCode.IsDisabledOrInvalid(mMediaOffsetTimeCode)) 
					return TimeCode.From(0L,rate);
				return TimeCode.ChangeTimebase(mMediaOffsetTimeCode,rate,TimeCode.TimeCodeRound.FormatRound);
			}
		}

		/// <summary>
		/// One step before the relative end; unlike MediaLastTimeCode it is not clamped, so empty
		/// media yields a value one step below the start.
		/// </summary>
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeMediaLastTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { TimeCode tc=RelativeMediaEndTimeCode; tc.Value-=tc.Step; return tc; }
		}

		/// <summary>
		/// Exclusive end: offset start plus duration.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeMediaEndTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return RelativeMediaStartTimeCode+MediaDurationTimeCode; }
		}

		/// <summary>
		/// A disabled cut-in falls back to the relative media start; the cut-out below falls back
		/// to the relative media end.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode RelativeMediaCutInTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode cutInTimeCode=Base_CutInTimeCode;
				if (TimeCode.IsDisabledOrInvalid(cutInTimeCode)) return RelativeMediaStartTimeCode;
				return RelativeMediaStartTimeCode+cutInTimeCode;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeMediaCutOutTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode cutOutTimeCode=Base_CutOutTimeCode;
				if (TimeCode.IsDisabledOrInvalid(cutOutTimeCode)) return RelativeMediaEndTimeCode;
				return RelativeMediaStartTimeCode+cutOutTimeCode;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode RelativeMarkInTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode markInTimeCode=Base_MarkInTimeCode;
				if (TimeCode.IsDisabledOrInvalid(markInTimeCode)) return RelativeMediaStartTimeCode;
				return RelativeMediaStartTimeCode+markInTimeCode;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode RelativeMarkOutTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode markOutTimeCode=Base_MarkOutTimeCode;
				if (TimeCode.IsDisabledOrInvalid(markOutTimeCode)) return RelativeMediaEndTimeCode;
				return RelativeMediaStartTimeCode+markOutTimeCode;
			}
		}

		/// <summary>
		/// The setter ignores disabled or invalid values and subtracts the offset start, storing a
		/// media-relative time through MediaTimeCode so its event rules apply.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeMediaTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode t=mMediaTimeCode;
				if (TimeCode.IsDisabledOrInvalid(t)) return RelativeMediaStartTimeCode;
				return RelativeMediaStartTimeCode+t;
			}
			set {
				if (!TimeCode.IsDisabledOrInvalid(value)) 
				{
					MediaTimeCode=value-RelativeMediaStartTimeCode;
				}
			}
		}

		/// <summary>
		/// Floors to the frame timebase and then drops any remainder of Value modulo Step, landing
		/// on a whole step; for example Value 3100 with Step 1001 leaves 3003.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode RelativeMediaCutInTimeCodeAtFrame {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode at=TimeCode.FromRoundFloor(RelativeMediaCutInTimeCode,FrameDuration);
				long r=at.Value%at.Step;
				at.Value-=System.Math.Abs(r);
				return at;
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeMediaCutOutTimeCodeAtFrame {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				TimeCode at=TimeCode.FromRoundFloor(RelativeMediaCutOutTimeCode,FrameDuration);
				long r=at.Value%at.Step;
				at.Value-=System.Math.Abs(r);
				return at;
			}
		}

		/// <summary>
		/// Offset-shifted versions of the edit bounds from ClippedInTimeCode and
		/// ClippedOutTimeCode.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode RelativeClippedInTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return RelativeMediaStartTimeCode+ClippedInTimeCode; }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode RelativeClippedOutTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return RelativeMediaStartTimeCode+ClippedOutTimeCode; }
		}

		/// <summary>
		/// Media-relative time always starts at zero, expressed in the current frame timebase.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		public TimeCode MediaStartTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TimeCode.From(0L,FrameDuration);}
		}


		/// <summary>
		/// Last whole frame before the exclusive end, clamped to zero; with a zero duration it
		/// returns 0 rather than a negative value.
		/// </summary>
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaLastTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { TimeCode tc=MediaEndTimeCode; tc.Value=System.Math.Max(0,tc.Value-tc.Step); return tc; }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		public TimeCode MediaEndTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return MediaDurationTimeCode; }
		}

		/// <summary>
		/// Cursor position relative to the media start, without the offset.
		/// </summary>
		TimeCode mMediaTimeCode=TimeCode.Ntsc2997Frame0;
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MediaTime {
			[System.Diagnostics.DebuggerStepThrough]
			get { return MediaTimeCode.Time; }
			// Seconds are rounded to the nearest frame of the current rate; an unchanged second
			// value leaves the timecode untouched.
			set { if (MediaTimeCode.Time!=value) MediaTimeCode=TimeCode.FromRoundSeconds(value,FrameDuration); }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.Category("Media")]
		public TimeCode MediaTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaTimeCode; }
			// Stores the new time always, but raises MediaTimeChanged only after initialization
			// and outside suppressed sections; UpdateProperties compares old and new afterwards
			// and raises the event itself.
			set {
				if (!TimeCode.ValueEquals(mMediaTimeCode,value)) 
				{
					mMediaTimeCode=value;
					if (Initialized) {
						if (DisableNotifyCount==0) OnMediaTimeChanged(EventArgs.Empty);
					}
				}
			}
		}

		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public long VideoFrameNumber { 
			[System.Diagnostics.DebuggerStepThrough]
			get { return MediaTimeCode.FrameNumber; }
			// The raw value is frame times FrameRate.Den; with a rate of 30000/1001, frame 10
			// gives 10010, ten steps of 1001.
			set { MediaTimeCode=TimeCode.From(value*FrameRate.Den,FrameDuration); }
		}


		/// <summary>
		/// The getter falls back to the media start while no cut-in is set; assigning
		/// Double.MinValue disables the cut-in instead of converting it.
		/// </summary>
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MediaCutInTime {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				if (Base_CutInTimeCode==TimeCode.Disabled) return MediaStartTimeCode.Time;
				return MediaCutInTimeCode.Time; 
			}
			set {
				if (MediaCutInTimeCode.Time!=value) {
					if (value==System.Double.MinValue) MediaCutInTimeCode=TimeCode.Disabled;
					else MediaCutInTimeCode=TimeCode.FromRoundSeconds(value,FrameDuration);
				}
			}
		}

		/// <summary>
		/// Enabling places the cut-in at the media start; disabling stores Disabled, after which
		/// the getters fall back to the start.
		/// </summary>
		public bool MediaCutInEnabled
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return Base_CutInTimeCode != TimeCode.Disabled; }
			set { if (MediaCutInEnabled!=value) {
					if (value) MediaCutInTimeCode = MediaStartTimeCode;
					else MediaCutInTimeCode = TimeCode.Disabled;
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public TimeCode MediaCutInTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_CutInTimeCode==TimeCode.Disabled) return MediaStartTimeCode;
				return Base_CutInTimeCode;
			}
			// Writes through Base_CutInTimeCode into the active level (SliceLevel when Sliced,
			// otherwise StdLevel); the getter reports the media start while the stored value is
			// Disabled.
			set {
				if (!TimeCode.ValueEquals(Base_CutInTimeCode,value)) {
					Base_CutInTimeCode=value;
					if (Initialized) {
						if (DisableNotifyCount==0) {
							OnMediaRangeChanged(EventArgs.Empty);
							OnEditTimeRangeChanged(EventArgs.Empty);
						}
					}
				}
			}
		}


		/// <summary>
		/// Floors the cut-in to a frame of the current rate, so an in point between frames includes
		/// the whole frame it falls in.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode MediaCutInTimeCodeAtRate {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_CutInTimeCode==TimeCode.Disabled) return MediaStartTimeCode;
				return TimeCode.FromRoundFloor(Base_CutInTimeCode,FrameDuration);
			}
		}

		/// <summary>
		/// Also removes any remainder of Value modulo Step, rounding down to a whole step.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaCutInTimeCodeAtFrame {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				TimeCode tc=MediaCutInTimeCodeAtRate;
				long r=tc.Value%tc.Step;
				tc.Value-=System.Math.Abs(r);
				return tc;
			}	
		}

		/// <summary>
		/// Relative to the offset and floored to a frame, formatted in the global timecode format.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SmpteCutInTimeCodeText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return MedullaMedia.SmpteTimeCodeTextFrom(RelativeMediaCutInTimeCodeAtFrame,TimeCodeFormat); }
		}

		/// <summary>
		/// Returns 0 for a non-positive rate, otherwise the frame index of the cut-in floored in
		/// the frame timebase.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		public long MediaCutInVideoFrameNumber {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				Rational rate=FrameDuration;
				if (rate.Num<=0 || rate.Den<=0) return 0;
				return TimeCode.ChangeTimebase(MediaCutInTimeCode,rate,TimeCode.TimeCodeRound.FormatFloor).FrameNumber;
			}
		}

		/// <summary>
		/// Start of the current edit range shifted by the offset.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SmpteRelativeClippedInTimeCodeText {
			[System.Diagnostics.DebuggerStepThrough]
			get { TimeBounds tr=RelativeTimeBounds(EditTimeRange); return MedullaMedia.SmpteTimeCodeTextFrom(tr.Start,TimeCodeFormat); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SmpteRelativeClippedOutTimeCodeText {
			// The edit end is exclusive, so PredTimeCode steps back to the last included frame
			// before formatting.
			[System.Diagnostics.DebuggerStepThrough]
			get { TimeBounds tr=RelativeTimeBounds(EditTimeRange); return MedullaMedia.SmpteTimeCodeTextFrom(PredTimeCode(tr.End),TimeCodeFormat); }
		}

		/// <summary>
		/// Falls back to the media end while no cut-out is set; Double.MinValue disables it in the
		/// setter.
		/// </summary>
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MediaCutOutTime {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (MediaCutOutTimeCode==TimeCode.Disabled) return MediaEndTimeCode.Time;
				return MediaCutOutTimeCode.Time;
			}
			set {
				if (MediaCutOutTimeCode.Time!=value) {
					if (value==System.Double.MinValue) MediaCutOutTimeCode=TimeCode.Disabled;
					else MediaCutOutTimeCode=TimeCode.FromRoundSeconds(value,FrameDuration);
				}
			}
		}

		/// <summary>
		/// Enabling places the cut-out at the exclusive media end; disabling stores Disabled.
		/// </summary>
		public bool MediaCutOutEnabled {
			[System.Diagnostics.DebuggerStepThrough]
			get { return Base_CutOutTimeCode != TimeCode.Disabled; }
			set { if (MediaCutOutEnabled != value) {
					if (value) MediaCutOutTimeCode = MediaEndTimeCode;
					else MediaCutOutTimeCode = TimeCode.Disabled;
				}
			}
		}

		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		public TimeCode MediaCutOutTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_CutOutTimeCode==TimeCode.Disabled) return MediaEndTimeCode;
				return Base_CutOutTimeCode;
			}
			set {
				if (!TimeCode.ValueEquals(Base_CutOutTimeCode,value)) {
					Base_CutOutTimeCode=value;
					if (Initialized) {
						if (DisableNotifyCount==0) {
							OnMediaRangeChanged(EventArgs.Empty);
							OnEditTimeRangeChanged(EventArgs.Empty);
						}
					}
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode MediaCutOutTimeCodeAtRate {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				if (Base_CutOutTimeCode==TimeCode.Disabled) return MediaEndTimeCode;
				// Rounds up, the opposite of the cut-in, so a cut-out between frames keeps the
				// partial frame in the range.
				return TimeCode.FromRoundCeil(Base_CutOutTimeCode,FrameDuration);
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MediaCutOutTimeCodeAtFrame {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				TimeCode tc=MediaCutOutTimeCodeAtRate;
				long r=tc.Value%tc.Step;
				// Rounds up to the next whole step; for example Value 3100 with Step 1001 leaves
				// remainder 97 and becomes 4004, while an exact multiple is kept.
				if (r!=0) tc.Value+=tc.Step-System.Math.Abs(r);
				return tc;
			}	
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public string SmpteCutOutTimeCodeText {
			// Steps back one frame from the rounded-up exclusive end so the text names the last
			// included frame.
			[System.Diagnostics.DebuggerStepThrough]
			get { return MedullaMedia.SmpteTimeCodeTextFrom(PredTimeCode(RelativeMediaCutOutTimeCodeAtFrame),TimeCodeFormat); }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		public long MediaCutOutVideoFrameNumber {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				Rational rate=FrameDuration;
				if (rate.Num<=0 || rate.Den<=0) return 0;
				// Uses ceiling rounding, matching the exclusive cut-out end.
				return TimeCode.ChangeTimebase(MediaCutOutTimeCode,rate,TimeCode.TimeCodeRound.FormatCeil).FrameNumber;
			}
		}

		/// <summary>
		/// Same sentinel rule as the cut points: Double.MinValue disables the mark-in, and the
		/// getter falls back to the media start.
		/// </summary>
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MarkInTime {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_MarkInTimeCode==TimeCode.Disabled) return MediaStartTimeCode.Time;
				return MarkInTimeCode.Time;
			}
			set {
				if (MarkInTimeCode.Time!=value) {
					if (value==System.Double.MinValue) MarkInTimeCode=TimeCode.Disabled;
					else MarkInTimeCode=TimeCode.FromRoundSeconds(value,FrameDuration);
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public TimeCode MarkInTimeCode { 
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_MarkInTimeCode==TimeCode.Disabled) return MediaStartTimeCode;
				return Base_MarkInTimeCode;
			}
			set { 
				// Writes into the active level and raises the mark-range and edit-range events
				// when initialized and not suppressed.
				if (!TimeCode.ValueEquals(Base_MarkInTimeCode,value)) {
					Base_MarkInTimeCode=value; 
					if (Initialized) {
						if (DisableNotifyCount==0) {
							OnMarkRangeChanged(EventArgs.Empty);
							OnEditTimeRangeChanged(EventArgs.Empty);
						}
					}
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode MarkInTimeCodeAtRate {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_MarkInTimeCode==TimeCode.Disabled) return MediaStartTimeCode;
				// Floors to the frame timebase like the cut-in, so a mark-in between frames
				// includes the whole frame.
				return TimeCode.FromRoundFloor(Base_MarkInTimeCode,FrameDuration);
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode MarkInTimeCodeAtFrame {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				TimeCode tc=MarkInTimeCodeAtRate;
				long r=tc.Value%tc.Step;
				tc.Value-=System.Math.Abs(r);
				return tc;
			}	
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SmpteMarkInTimeCodeText {
			// Unlike the cut texts, the mark texts are formatted without adding the media offset,
			// and the mark-out text is not stepped back a frame.
			[System.Diagnostics.DebuggerStepThrough]
			get { return MedullaMedia.SmpteTimeCodeTextFrom(MarkInTimeCodeAtFrame,TimeCodeFormat); }
		}

		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MarkOutTime {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (MarkOutTimeCode==TimeCode.Disabled) return MediaEndTimeCode.Time;
				return MarkOutTimeCode.Time;
			}
			set {
				if (MarkOutTimeCode.Time!=value) {
					if (value==System.Double.MinValue) MarkOutTimeCode=TimeCode.Disabled;
					else MarkOutTimeCode=TimeCode.FromRoundSeconds(value,FrameDuration);
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public TimeCode MarkOutTimeCode {
			[System.Diagnostics.DebuggerStepThrough]
			get {
				if (Base_MarkOutTimeCode==TimeCode.Disabled) return MediaEndTimeCode;
				return Base_MarkOutTimeCode;
			}
			set { 
				if (!TimeCode.ValueEquals(Base_MarkOutTimeCode,value)) {
					Base_MarkOutTimeCode=value; 
					if (Initialized) {
						if (DisableNotifyCount==0) {
							OnMarkRangeChanged(EventArgs.Empty);
							OnEditTimeRangeChanged(EventArgs.Empty);
						}
					}
				}
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeCode MarkOutTimeCodeAtRate {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				if (Base_MarkOutTimeCode==TimeCode.Disabled) return MediaEndTimeCode;
				// Rounds up like the cut-out, keeping a partial last frame.
				return TimeCode.FromRoundCeil(Base_MarkOutTimeCode,FrameDuration);
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeCode MarkOutTimeCodeAtFrame {
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				TimeCode tc=MarkOutTimeCodeAtRate;
				long r=tc.Value%tc.Step;
				if (r!=0) tc.Value+=tc.Step-System.Math.Abs(r);
				return tc;
			}	
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SmpteMarkOutTimeCodeText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return MedullaMedia.SmpteTimeCodeTextFrom(MarkOutTimeCodeAtFrame,TimeCodeFormat); }
		}

		/// <summary>
		/// In trimming mode the edit start is the cut-in; otherwise the later of cut-in and
		/// mark-in, so cut-in 10 with mark-in 25 gives 25.
		/// </summary>
		public TimeCode ClippedInTimeCode {
			get { 
				TimeCode tc=MediaCutInTimeCode;
				if (!Trimming) {
					TimeCode mi=MarkInTimeCode;
					if (mi>tc) tc=mi;
				}
				return tc; 
			}
		}

		/// <summary>
		/// Mirror of ClippedInTimeCode: the earlier of cut-out and mark-out when not trimming.
		/// </summary>
		public TimeCode ClippedOutTimeCode {
			get { 
				TimeCode tc=MediaCutOutTimeCode;
				if (!Trimming) {
					TimeCode mo=MarkOutTimeCode;
					if (mo<tc) tc=mo;
				}
				return tc; 
			}
		}

		/// <summary>
		/// Floors the exclusive clipped end to a frame and steps back one, giving the last included
		/// frame; disabled or invalid values pass through unchanged.
		/// </summary>
		public TimeCode ClippedOutLastTimeCode {
			get { 
				TimeCode tc=ClippedOutTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(tc)) {
					tc=TimeCode.FromRoundFloor(tc,FrameDuration);
					tc.Value-=tc.Step;
				}
				return tc; 
			}
		}

		/// <summary>
		/// Both durations are in seconds and use the getter fallbacks, so an unset range spans the
		/// whole media.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public double MediaCutInOutDuration {
			[System.Diagnostics.DebuggerStepThrough]
			get { return MediaCutOutTime-MediaCutInTime; }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public double MarkInOutDuration {
			[System.Diagnostics.DebuggerStepThrough]
			get { return MarkOutTime-MarkInTime; }
		}

		/// <summary>
		/// Set by UpdateProperties, CompactSetup and SetVideoStreamInfo; null while there is no
		/// video stream.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VideoStreamInfo VideoStreamInf { get; private set; }

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Online { get; private set; }

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public bool MultiSelected { get; private set; }

		/// <summary>
		/// The setter raises PlayingChanged without checking Initialized or DisableNotifyCount.
		/// </summary>
		bool mPlaying=false;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Playing {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mPlaying; }
			set { 
				if (mPlaying!=value) {
					mPlaying=value;
					OnPlayingChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// True by default: the edit range is the cut range. The setter checks Initialized but not
		/// DisableNotifyCount, so it notifies even inside suppressed sections.
		/// </summary>
		bool mTrimming=true;
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public bool Trimming {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mTrimming; }
			set { 
				if (mTrimming!=value) {
					mTrimming=value;
					TextModified=true;
					if (Initialized) {
						OnTrimmingChanged(EventArgs.Empty);
						OnEditTimeRangeChanged(EventArgs.Empty);
					}
				}
			}
		}

		bool mSliced=false;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Sliced {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mSliced; }
			// Turning slicing on needs SliceEnabled; turning it off is always allowed. Once Sliced
			// flips, Level, ClippedLevel and the Base accessors read and write SliceLevel instead
			// of StdLevel.
			set { 
				if (mSliced!=value) {
					if (SliceEnabled || !value)
					{
						mSliced=value;
						TextModified=true;
						if (Initialized) {
							if (DisableNotifyCount==0) {
								OnSlicedChanged(EventArgs.Empty);
								OnEditTimeRangeChanged(EventArgs.Empty);
							}
						}
					}
				}
			}
		}

		bool mSliceEnabled=false;
		[System.ComponentModel.Category("Media")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Description("Festlegen, ob TimeSlice-Objekt unterstützt werden")]
		public bool SliceEnabled {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mSliceEnabled; }
			// Turning this off leaves Sliced as it is; only the Sliced setter can leave slice
			// mode.
			set {
				if (mSliceEnabled!=value) {
					mSliceEnabled=value;
					if (Initialized && !DesignMode) {
						OnSliceEnabledChanged(EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// All points start as Disabled; getters then fall back to the media start and end.
		/// </summary>
		TimeLevel mStdLevel=new TimeLevel(0);
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeLevel StdLevel {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mStdLevel; }
			// Compares the old and new cut and mark pairs separately to choose which range events
			// to raise; EditTimeRangeChanged fires for any difference, including one in the media
			// start or end fields only.
			set { 
				if (mStdLevel!= value) {
					bool mediaChanged=(mStdLevel.CutInTimeCode != value.CutInTimeCode || mStdLevel.CutOutTimeCode !=value.CutOutTimeCode);
					bool markChanged=(mStdLevel.MarkInTimeCode != value.MarkInTimeCode || mStdLevel.MarkOutTimeCode !=value.MarkOutTimeCode);
					mStdLevel=value;
					if (Initialized) {
						if (DisableNotifyCount==0) {
							if (mediaChanged) OnMediaRangeChanged(EventArgs.Empty);
							if (markChanged) OnMarkRangeChanged(EventArgs.Empty);
							OnEditTimeRangeChanged(EventArgs.Empty);
						}
					}
				}
			}
		}

		TimeLevel mSliceLevel=new TimeLevel(0);
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeLevel SliceLevel {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mSliceLevel; }
			// SliceLevelChanged fires for any change, but the range events only while Sliced,
			// because otherwise the edit range comes from StdLevel.
			set { 
				if (mSliceLevel!= value) {
					bool mediaChanged=(mSliceLevel.CutInTimeCode != value.CutInTimeCode || mSliceLevel.CutOutTimeCode !=value.CutOutTimeCode);
					bool markChanged=(mSliceLevel.MarkInTimeCode != value.MarkInTimeCode || mSliceLevel.MarkOutTimeCode !=value.MarkOutTimeCode);
					mSliceLevel=value;
					if (Initialized) {
						if (DisableNotifyCount==0) {
							OnSliceLevelChanged(EventArgs.Empty);
							if (Sliced) {
								if (mediaChanged) OnMediaRangeChanged(EventArgs.Empty);
								if (markChanged) OnMarkRangeChanged(EventArgs.Empty);
								OnEditTimeRangeChanged(EventArgs.Empty);
							}
						}
					}
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeLevel ClippedSliceLevel {
			// Mode 1 bounds the slice by the standard cut range rather than the whole media.
			[System.Diagnostics.DebuggerStepThrough]
			get { return ClipTimeLevel(SliceLevel,1); }
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeLevel ClippedStdLevel {
			[System.Diagnostics.DebuggerStepThrough]
			get { return ClipTimeLevel(StdLevel,0); }
		}

		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeLevel ClippedLevel {
			// The setter stores the value as given, without clipping, into the active level.
			[System.Diagnostics.DebuggerStepThrough]
			get { if (!Sliced) return ClippedStdLevel; return ClippedSliceLevel; }
			set {
				if (Sliced) SliceLevel=value;
				else StdLevel=value;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public TimeLevel Level {
			[System.Diagnostics.DebuggerStepThrough]
			get { if (!Sliced) return StdLevel; return SliceLevel; }
			set {
				if (Sliced) SliceLevel=value;
				else StdLevel=value;
			}
		}


		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimeBounds EditTimeRange {
			// Uses the clipped active level, so the range is ordered, rounded to frames and inside
			// the media.
			get { TimeLevel tl=ClippedLevel;
				if (!Trimming) return tl.MarkRange;
				return tl.CutRange;
			}
		}

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public Rational  FrameRate { get; private set; }

		/// <summary>
		/// Reciprocal of FrameRate; this is the timebase used for every rounding and step in this
		/// component.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rational FrameDuration { 
			[System.Diagnostics.DebuggerStepThrough]
			get { return FrameRate.Reciprocal; }
		}

		Guid mVidCameraType=Guid.Empty;
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public Guid VidCameraType {
			get { return mVidCameraType; }
			private set { mVidCameraType = value; }
		}

		Guid mVidFramePacking=Guid.Empty;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Guid VidFramePacking {
			get { return mVidFramePacking; }
			private set { mVidFramePacking = value; }
		}

		/// <summary>
		/// Default used when there is no stereo media; the text multiplies the value by 1000 and
		/// appends mm, so 0.07 would show as 70 mm.
		/// </summary>
		float mIPD = 0.07f;
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float InterpupillaryDistance {
			get { return mIPD; }
			private set { mIPD = value; }
		}

		SphericalVideoCaptureMetric mSVCM = SphericalVideoCaptureMetric.Default;
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public SphericalVideoCaptureMetric SVCM {
			get { return mSVCM; }
			private set { mSVCM = value; }
		}


		/// <summary>
		/// S3D and SphericalVideo are recomputed in UpdateProperties only when the frame packing or
		/// camera type changes.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)] 
		public bool  S3D { get; private set; }

		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public bool  SphericalVideo { get; private set; }


		string mVideoFormatText=null;
		[System.ComponentModel.Category("Text")]
		public string VideoFormatText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVideoFormatText; }
			// Each video text setter counts changes in VideoTextModifiedCount, which
			// UpdateTextProperties turns into a single VideoTextChanged; only a few texts also
			// raise their own event.
			private set {
				if (mVideoFormatText!=value) {
					mVideoFormatText = value;
					VideoTextModifiedCount++;
					OnVideoFormatTextChanged(EventArgs.Empty);
				}
			}
		}

		string mVideoPixelText=null;
		[System.ComponentModel.Category("Text")]
		public string VideoPixelText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVideoPixelText; }
			private set { 
				if (mVideoPixelText!=value) {
					mVideoPixelText = value;
					VideoTextModifiedCount++;
				}
			}
		}

		string mVideoCodecText=null;
		[System.ComponentModel.Category("Text")]
		public string VideoCodecText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVideoCodecText; }
			private set {
				if (mVideoCodecText!=value) {
					mVideoCodecText = value;
					VideoTextModifiedCount++;
				}
			}
		}

		string mVideoRateText=null;
		[System.ComponentModel.Category("Text")]
		public string VideoRateText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVideoRateText; }
			private set {
				if (mVideoRateText!=value) {
					mVideoRateText = value;
					VideoTextModifiedCount++;
					OnVideoRateTextChanged(EventArgs.Empty);
				}
			}
		}

		string mVidFramePackingText=null;
		[System.ComponentModel.Category("Text")]
		public string VidFramePackingText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVidFramePackingText; }
			private set {
				if (mVidFramePackingText!=value) {
					mVidFramePackingText = value;
					VideoTextModifiedCount++;
				}
			}
		}

		string mVidCameraTypeText=null;
		[System.ComponentModel.Category("Text")]
		public string VidCameraTypeText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVidCameraTypeText; }
			private set {
				if (mVidCameraTypeText!=value) {
					mVidCameraTypeText = value;
					VideoTextModifiedCount++;
				}
			}
		}

		string mInterpupillaryDistanceText=null;
		[System.ComponentModel.Category("Text")]
		public string InterpupillaryDistanceText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mInterpupillaryDistanceText; }
			private set
			{
				if (mInterpupillaryDistanceText != value)
				{
					mInterpupillaryDistanceText = value;
					VideoTextModifiedCount++;
				}
			}
		}

		string mSVCMText=null;
		[System.ComponentModel.Category("Text")]
		public string SVCMText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mSVCMText; }
			private set
			{
				if (mSVCMText != value)
				{
					mSVCMText = value;
					VideoTextModifiedCount++;
				}
			}
		}

		string mMediaDurationText=null;
		[System.ComponentModel.Category("Text")]
		public string MediaDurationText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mMediaDurationText; }
			private set
			{
				if (mMediaDurationText != value)
				{
					mMediaDurationText = value;
					VideoTextModifiedCount++;
					OnMediaDurationTextChanged(EventArgs.Empty);
				}
			}
		}

		string mVideoFieldOrderText=null;
		[System.ComponentModel.Category("Text")]
		public string VideoFieldOrderText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVideoFieldOrderText; }
			private set
			{
				if (mVideoFieldOrderText != value)
				{
					mVideoFieldOrderText = value;
					VideoTextModifiedCount++;
					OnVideoFieldOrderTextChanged(EventArgs.Empty);
				}
			}
		}

		string mMediaRangeText=null;
		[System.ComponentModel.Category("Text")]
		public string MediaRangeText {
			// Reading this rebuilds pending texts first, so it is current even before the timer
			// fires. Its setter is not counted toward VideoTextChanged.
			[System.Diagnostics.DebuggerStepThrough]
			get { 
				if (TextModified) UpdateTextProperties();
				return mMediaRangeText; 
			}
			private set
			{
				if (mMediaRangeText != value)
				{
					mMediaRangeText = value;
					OnMediaRangeTextChanged(EventArgs.Empty);
				}
			}
		}

		[System.ComponentModel.Browsable(false)]
		public string TimeOffsetText {
			// Formats the raw offset; a disabled offset is passed to the formatter as it is.
			[System.Diagnostics.DebuggerStepThrough]
			get { return MedullaMedia.SmpteTimeCodeTextFrom(MediaOffsetTimeCode,TimeCodeFormat); }
		}

		string mAudioCodecText=null;
		[System.ComponentModel.Category("Text")]
		public string AudioCodecText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mAudioCodecText; }
			private set
			{
				// Audio texts are counted separately in AudioTextModifiedCount, which drives
				// AudioTextChanged.
				if (mAudioCodecText != value)
				{
					mAudioCodecText = value;
					AudioTextModifiedCount++;
				}
			}
		}

		string mAudioFormatText=null;
		[System.ComponentModel.Category("Text")]
		public string AudioFormatText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mAudioFormatText; }
			private set
			{
				if (mAudioFormatText != value)
				{
					mAudioFormatText = value;
					AudioTextModifiedCount++;
				}
			}
		}

		string mAudioSampleRateText=null;
		[System.ComponentModel.Category("Text")]
		public string AudioSampleRateText {
			[System.Diagnostics.DebuggerStepThrough]
			get { return mAudioSampleRateText; }
			private set
			{
				if (mAudioSampleRateText != value)
				{
					mAudioSampleRateText = value;
					AudioTextModifiedCount++;
				}
			}
		}

		#endregion

		#region Base
		TimeCodeFormatType TimeCodeFormat {
			get {
				// Timecode display format shared through the global singleton, used by every SMPTE
				// text here.
				return (MediaSingletonComponent.Singleton.TimeCodeFormat);
			}
		}

		TimeCode Base_CutInTimeCode {
			get { return Level.CutInTimeCode; }
			// TimeLevel is a struct, so each Base setter copies the active level, changes one
			// field and assigns the copy back; the assignment goes through the level setter and
			// may raise its range events.
			set { TimeLevel tl=Level; tl.CutInTimeCode=value; Level=tl; }
		}

		TimeCode Base_CutOutTimeCode {
			get { return Level.CutOutTimeCode; }
			set { TimeLevel tl=Level; tl.CutOutTimeCode=value; Level=tl; }
		}

		TimeCode Base_MarkInTimeCode {
			get { return Level.MarkInTimeCode; }
			set { TimeLevel tl=Level; tl.MarkInTimeCode=value; Level=tl; }
		}

		TimeCode Base_MarkOutTimeCode {
			get { return Level.MarkOutTimeCode; }
			set { TimeLevel tl=Level; tl.MarkOutTimeCode=value; Level=tl; }
		}

		#endregion
		#endregion

		#region Methods
		/// <summary>
		/// Returns a normalized copy of a level: media bounds filled in, cut points clamped and
		/// rounded to frames and put in order, then marks clamped inside the cut range. For example
		/// media 0 to 100 with cut-in Disabled, cut-out 120 and mark-in 50, mark-out 50 gives cut 0
		/// to 100 and marks reset to 0 to 100.
		/// </summary>
		public TimeLevel ClipTimeLevel(TimeLevel tl,int mode)
		{

			// Mode 0 bounds by the whole media, mode 1 by the standard cut range, and any other
			// value behaves like mode 0.
			switch (mode) {
				case 0: 
					tl.MediaStartTimeCode=TimeCode.FromRound(MediaStartTimeCode,FrameDuration);
					tl.MediaEndTimeCode=TimeCode.FromRound(MediaEndTimeCode,FrameDuration);
					// no media-sized
					break;
				case 1: 
					tl.MediaStartTimeCode=TimeCode.FromRound(MediaStartTimeCode,FrameDuration);
					tl.MediaEndTimeCode=TimeCode.FromRound(MediaEndTimeCode,FrameDuration);
					// media-sized (inner media length)
					if (!TimeCode.IsDisabledOrInvalid(mStdLevel.CutInTimeCode))
						 tl.MediaStartTimeCode=mStdLevel.CutInTimeCode;
					if (!TimeCode.IsDisabledOrInvalid(mStdLevel.CutOutTimeCode))
						tl.MediaEndTimeCode=mStdLevel.CutOutTimeCode;
					break;
				default:
					tl.MediaStartTimeCode=TimeCode.FromRound(MediaStartTimeCode,FrameDuration);
					tl.MediaEndTimeCode=TimeCode.FromRound(MediaEndTimeCode,FrameDuration);
					break;
			}

			// A disabled cut-in becomes the lower bound; an earlier one is raised to it; otherwise
			// it is only rounded. Only the lower bound is checked here; the swap below handles a
			// cut-in past the cut-out.
			if (TimeCode.IsDisabledOrInvalid(tl.CutInTimeCode)) tl.CutInTimeCode=tl.MediaStartTimeCode;
			else
			if (tl.CutInTimeCode<tl.MediaStartTimeCode) tl.CutInTimeCode=tl.MediaStartTimeCode;
			else tl.CutInTimeCode=TimeCode.FromRound(tl.CutInTimeCode,FrameDuration);

			// The cut-out gets the matching treatment against the upper bound, followed by
			// swapping the pair if in ended up after out.
			if (TimeCode.IsDisabledOrInvalid(tl.CutOutTimeCode)) tl.CutOutTimeCode=tl.MediaEndTimeCode;
			else
			if (tl.CutOutTimeCode>tl.MediaEndTimeCode) tl.CutOutTimeCode=tl.MediaEndTimeCode;
			else tl.CutOutTimeCode=TimeCode.FromRound(tl.CutOutTimeCode,FrameDuration);

			// swap if these are wrong ordered
			if (tl.CutInTimeCode>tl.CutOutTimeCode) TimeCode.Swap(ref tl.CutInTimeCode,ref tl.CutOutTimeCode);


			// absorbe mark-range
			if (TimeCode.IsDisabledOrInvalid(tl.MarkInTimeCode)) tl.MarkInTimeCode=tl.CutInTimeCode;
			else 
			if (tl.MarkInTimeCode<tl.CutInTimeCode) tl.MarkInTimeCode=tl.CutInTimeCode;
			else tl.MarkInTimeCode=TimeCode.FromRound(tl.MarkInTimeCode,FrameDuration);

			// Marks are clamped into the cut range the same way, after the cut range is final.
			if (TimeCode.IsDisabledOrInvalid(tl.MarkOutTimeCode)) tl.MarkOutTimeCode=tl.CutOutTimeCode;
			else 
			if (tl.MarkOutTimeCode>tl.CutOutTimeCode) tl.MarkOutTimeCode=tl.CutOutTimeCode;
			else tl.MarkOutTimeCode=TimeCode.FromRound(tl.MarkOutTimeCode,FrameDuration);

			// An empty or inverted mark range, such as mark-in 40 and mark-out 40, is replaced by
			// the full cut range.
			if (tl.MarkOutTimeCode.Value-tl.MarkInTimeCode.Value <= 0) {
				tl.MarkInTimeCode=tl.CutInTimeCode;
				tl.MarkOutTimeCode=tl.CutOutTimeCode;
			}

			return tl;
		}

		/// <summary>
		/// Shifts every enabled field by the media offset; disabled fields stay disabled, and
		/// without an offset the level is returned unchanged.
		/// </summary>
		public TimeLevel RelativeTimeLevel(TimeLevel tl)
		{
			if (!TimeCode.IsDisabledOrInvalid(mMediaOffsetTimeCode)) {
				if (!TimeCode.IsDisabledOrInvalid(tl.CutInTimeCode)) 
					tl.CutInTimeCode+=mMediaOffsetTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(tl.CutOutTimeCode)) 
					tl.CutOutTimeCode+=mMediaOffsetTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(tl.MarkInTimeCode)) 
					tl.MarkInTimeCode+=mMediaOffsetTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(tl.MarkOutTimeCode)) 
					tl.MarkOutTimeCode+=mMediaOffsetTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(tl.MediaStartTimeCode)) 
					tl.MediaStartTimeCode+=mMediaOffsetTimeCode;
				if (!TimeCode.IsDisabledOrInvalid(tl.MediaEndTimeCode)) 
					tl.MediaEndTimeCode+=mMediaOffsetTimeCode;
			}
			return tl;
		}

		/// <summary>
		/// Only Start is shifted, and only when both the offset and Start are usable.
		/// </summary>
		public TimeBounds RelativeTimeBounds(TimeBounds tb) {
			if (!TimeCode.IsDisabledOrInvalid(mMediaOffsetTimeCode) && !TimeCode.IsDisabledOrInvalid(tb.Start))
				tb.Start+=mMediaOffsetTimeCode;
			return tb;
		}

		/// <summary>
		/// Bounds depend on mode: trimming with slices uses the standard cut range, trimming
		/// without slices the whole media, and otherwise the active level's cut range. The input is
		/// rounded to a frame and clamped to the last frame before the exclusive out; with media 0
		/// to 100 steps and input 150, the result is step 99.
		/// </summary>
		public TimeCode ClipTimeCode(TimeCode tc) {
			TimeCode clippedIn, clippedOut;
			TimeLevel tl;
			if (Trimming) {
				tl=ClippedStdLevel;
				if (Sliced) {
					clippedIn=tl.CutInTimeCode;
					clippedOut=tl.CutOutTimeCode;
				} else {
					clippedIn=tl.MediaStartTimeCode;
					clippedOut=tl.MediaEndTimeCode;
				}
			} else {
				tl=ClippedLevel;
				clippedIn=tl.CutInTimeCode;
				clippedOut=tl.CutOutTimeCode;
			}
			TimeCode ret=TimeCode.FromRound(tc,FrameDuration);
			// The out bound is exclusive, so the last allowed frame is one step before it. Max is
			// applied after Min, so the in bound wins when the range is empty.
			clippedOut.Value-=clippedOut.Step;
			ret.Value=System.Math.Min(clippedOut.Value,ret.Value);
			ret.Value=System.Math.Max(clippedIn.Value,ret.Value);
			return ret;
		}

		public TimeCode WorkareaClipTimeCode(TimeCode tc) {
			TimeLevel tl=ClippedLevel;
			// Unlike ClipTimeCode this clamps to the edit range of the active level: the cut
			// points when trimming, the marks otherwise.
			TimeCode clippedIn  = Trimming ? tl.CutInTimeCode  : tl.MarkInTimeCode ;
			TimeCode clippedOut = Trimming ? tl.CutOutTimeCode : tl.MarkOutTimeCode;
			TimeCode ret=TimeCode.FromRound(tc,FrameDuration);
			ret.Value=System.Math.Min(clippedOut.Value-clippedOut.Step,ret.Value);
			ret.Value=System.Math.Max(clippedIn.Value,ret.Value);
			return ret;
		}

		public TimeCode SuccTimeCodeClipped(TimeCode tc,int steps) {
			// Rounds up to a frame before stepping forward, so a time between frames advances to
			// the frame after the next boundary; the result is then clamped by ClipTimeCode.
			TimeCode ret=TimeCode.FromRoundCeil(tc,FrameDuration);
			ret.Value+=(ret.Step*steps);
			ret=ClipTimeCode(ret);
			return ret;
		}

		public TimeCode SuccTimeCodeClipped(TimeCode tc) {
			TimeCode ret=TimeCode.FromRoundCeil(tc,FrameDuration);
			ret.Value+=ret.Step;
			ret=ClipTimeCode(ret);
			return ret;
		}

		/// <summary>
		/// The same forward step without clamping; callers that write slice or mark ends use it to
		/// get an exclusive end one frame past the cursor.
		/// </summary>
		public TimeCode SuccTimeCode(TimeCode tc,int steps) {
			TimeCode ret=TimeCode.FromRoundCeil(tc,FrameDuration);
			ret.Value+=(ret.Step*steps);
			return ret;
		}
		
		public TimeCode SuccTimeCode(TimeCode tc) {
			TimeCode ret=TimeCode.FromRoundCeil(tc,FrameDuration);
			ret.Value+=ret.Step;
			return ret;
		}

		/// <summary>
		/// Only the upper bound is applied: one step before the offset-shifted media end, rounded
		/// to the frame timebase.
		/// </summary>
		public TimeCode SuccRelativeTimeCodeClipped(TimeCode tc)
		{
			TimeCode clippedOut=TimeCode.FromRound(RelativeMediaEndTimeCode,FrameDuration);
			TimeCode ret=TimeCode.FromRoundCeil(tc,FrameDuration);
			ret.Value=System.Math.Min(clippedOut.Value-clippedOut.Step,ret.Value+ret.Step);
			return ret;
		}

		/// <summary>
		/// Floors to a frame and steps back one, then clamps; GotoCutOut and GotoMarkOut use it to
		/// land on the last frame before an exclusive end.
		/// </summary>
		public TimeCode PredTimeCodeClipped(TimeCode tc) {
			TimeCode ret=TimeCode.FromRoundFloor(tc,FrameDuration);
			ret.Value-=ret.Step;
			ret=ClipTimeCode(ret);
			return ret;
		}

		/// <summary>
		/// Only the lower bound is applied: the offset-shifted media start.
		/// </summary>
		public TimeCode PredRelativeTimeCodeClipped(TimeCode tc) {
			TimeCode clippedIn=TimeCode.FromRound(RelativeMediaStartTimeCode,FrameDuration);
			TimeCode ret=TimeCode.FromRoundFloor(tc,FrameDuration);
			ret.Value=System.Math.Max(clippedIn.Value,ret.Value-ret.Step);
			return ret;
		}

		/// <summary>
		/// Unclamped; converts an exclusive end into the last included frame for display and
		/// navigation.
		/// </summary>
		public TimeCode PredTimeCode(TimeCode tc) {
			TimeCode ret=TimeCode.FromRoundFloor(tc,FrameDuration);
			ret.Value-=ret.Step;
			return ret;
		}

		/// <summary>
		/// The casts truncate, so 3725.5 seconds gives hours 1, then minutes 2, leaving 5.5 and the
		/// text 1h 2m 5.50s. Below a minute it prints three decimals followed by the localized
		/// seconds unit.
		/// </summary>
		public static string TimeText(double timeValue) {
			long hours=(long)timeValue/3600;
			timeValue-=hours*3600;
			long minutes=(long)timeValue/60;
			timeValue-=minutes*60;
			if (hours>0)
				return String.Format(@"{0}h {1}m {2:0.00}s",hours,minutes,timeValue);
			else
			if (minutes>0)
				return String.Format(@"{0}m {1:0.00}s",minutes,timeValue);
			else
				return String.Format(@"{0:0.000} {1}",timeValue,Localize.Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13);
		}

		void UpdateTextProperties() {
			// Returns early in design mode, before EndInit and while notifications are suppressed.
			// TextModified is cleared first and set again when media exists without video info
			// yet, so the next tick retries.
			if (DesignMode || !Initialized || DisableNotifyCount!=0) return;
			TextModified=false;
			VideoStreamInfo inf=null;
			AudioStreamInfo aInf=null;
			if (Media!=null) {
				inf=Media.VideoStreamInf;
				aInf=Media.AudioStreamInf;
				if (inf==null) TextModified=true;
			}
			// The counters are reset here so the aggregate events at the end fire only for texts
			// whose value actually changed in this pass.
			VideoTextModifiedCount=0;
			// Without video info every video text is emptied, including the range text.
			if (inf==null) {
				VideoPixelText="";
				VideoCodecText="";
				VidFramePackingText="";
				VidCameraTypeText="";
				VideoFormatText="";
				VideoRateText="";
				MediaDurationText="";
				VideoFieldOrderText="";
				MediaRangeText="";
				InterpupillaryDistanceText="";
				SVCMText = "";
			} else {
				VideoPixelText=MedullaMedia.VideoFormatStaticText(inf.MediaFormat);
				VideoCodecText=inf.CodecName;
				VideoFormatText=String.Format(@"{0}x{1} : {2:0.000}",inf.Size.Width,inf.Size.Height,inf.PixelAspectRatio.Rate);
				// A variable-rate stream is marked with a leading tilde before the rate.
				VideoRateText = String.Format(@"{0}{1:0.000} {2}", (inf.VariableRate ? @"~" : @""), inf.FrameRate.Rate, Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755);
				if (inf.FramePacking==MediaParam.FramePacking_S3D_SideBySide) 
					VidFramePackingText=Localize.Standard_Left_Right_EE80BD8D831D431692F6275561A356FF;
				else if (inf.FramePacking==MediaParam.FramePacking_S3D_TopBottom) 
					VidFramePackingText=Localize.Standard_Top_Bottom_E6FF3BCCC4CC445DBE42DF13D15C4146;
				else VidFramePackingText="";
				if (SphericalVideo) VidCameraTypeText=Localize.Standard_Spherical_CD6A37021495431BB3AE04D6B2DC28EC;
				else VidCameraTypeText="";

				// The S3D and SphericalVideo flags come from the last UpdateProperties, while the
				// values shown are read from the stream info itself.
				if (!S3D) InterpupillaryDistanceText = "";
				else InterpupillaryDistanceText = Math.Round((double)(inf.IPD * 1000)) + String.Format(" mm");

				if (!SphericalVideo) SVCMText = "";
				else SVCMText = String.Format("{0}° {1}°",
					Math.Round(inf.SVCM.Longitude * 180 / Math.PI),
					Math.Round(inf.SVCM.Latitude * 180 / Math.PI));

				MediaDurationText=TimeText(inf.Duration.Time);
				if (!inf.Interlaced) 
					VideoFieldOrderText=Localize.Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A;
				else
					VideoFieldOrderText=(inf.TopFieldFirst ? Localize.Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85 : Localize.Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C);
				// The range text shows the offset-shifted start, the last included frame, and the
				// duration through TimeText.
				TimeBounds tr=RelativeTimeBounds(EditTimeRange);
				MediaRangeText= String.Format(@"{0}: {1} {2} {3} : {4}",
					Localize.Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E,
					MedullaMedia.SmpteTimeCodeTextFrom(tr.Start,TimeCodeFormat),
					Localize.Status_RangeTo_4428D15E872441BD98C6464393C761F9,
					MedullaMedia.SmpteTimeCodeTextFrom(PredTimeCode(tr.End),TimeCodeFormat),
					TimeText(tr.Duration.Time)
					);
			}
			// Audio texts are handled independently of video; with no media, aInf stays null and
			// they are emptied.
			AudioTextModifiedCount=0;
			if (aInf==null) {
				AudioCodecText="";
				AudioFormatText="";
				AudioSampleRateText="";
			} else {
				AudioCodecText=aInf.CodecName;
				AudioFormatText=MedullaMedia.AudioFormatStaticText(aInf.MediaFormat);
				AudioSampleRateText = String.Format(@"{0} {1}", aInf.SampleRate.ToDouble(), @"Hz");
			}
			if (VideoTextModifiedCount!=0) OnVideoTextChanged(EventArgs.Empty);
			if (AudioTextModifiedCount!=0) OnAudioTextChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Central sync: returns early while suppressed, snapshots the old values, recomputes from
		/// the media, then raises one event per difference. The counter stays raised for the whole
		/// pass, so setters called inside it and by event handlers run silently and cannot re-enter
		/// this method.
		/// </summary>
		public void UpdateProperties(bool afterNewMedia) {
			if (DesignMode || !Initialized || DisableNotifyCount!=0) return;
			try {
				bool rangeChanged=false;
				DisableNotifyCount++;
				TimeCode oldMediaDuration=MediaDurationTimeCode;
				TimeCode oldMediaTimeCode=MediaTimeCode;
				TimeCode oldMediaOffsetTimeCode=MediaOffsetTimeCode;
				Rational oldFrameRate=FrameRate;
				bool oldOnline=Online;
				bool oldMultiSelected=MultiSelected;

				Online = (Media!=null);
				// Counts as multi-selection only when the bin allows it and more than one clip is
				// selected.
				MultiSelected = MediaBin!=null && MediaBin.MultiSelectEnabled && MediaBin.SelectedClips.Count>1;
				
				// Without media everything returns to the NTSC defaults and the offset is
				// disabled.
				if (Media==null) {
					MediaDurationTimeCode=TimeCode.Ntsc2997Frame0;
					MediaTimeCode=TimeCode.Ntsc2997Frame0;
					FrameRate=Rational.RateNtsc2997;
					MediaOffsetTimeCode=TimeCode.Disabled;
					VidCameraType=Guid.Empty;
					VidFramePacking=Guid.Empty;
					InterpupillaryDistance=0.07f;
					SVCM=SphericalVideoCaptureMetric.Default;
					VideoStreamInf=null;
					Online=false;
					MultiSelected=false;
					S3D  = false;
					SphericalVideo=false;
				} else {
					VideoStreamInfo vi=Media.VideoStreamInf;
					// Media without a video stream gets the same defaults, but Online stays true.
					if (vi==null) {
						MediaDurationTimeCode=TimeCode.Ntsc2997Frame0;
						MediaTimeCode=TimeCode.Ntsc2997Frame0;
						FrameRate=Rational.RateNtsc2997;
						MediaOffsetTimeCode=TimeCode.Disabled;
						VidCameraType=Guid.Empty;
						VidFramePacking=Guid.Empty;
						InterpupillaryDistance=0.07f;
						SVCM=SphericalVideoCaptureMetric.Default;
						VideoStreamInf=null;
						S3D  = false;
						SphericalVideo=false;
					} else {
						// Replacing the stream info marks the texts for rebuild; an equal info
						// object changes nothing.
						if (!vi.Equals(VideoStreamInf)) {
							VideoStreamInf=vi;
							TextModified=true;
						}
						MediaDurationTimeCode=vi.Duration;
						FrameRate=vi.FrameRate;
						// The offset follows the caret clip of the bin, or is disabled when there
						// is none.
						MediaOffsetTimeCode=(CaretClip==null ? TimeCode.Disabled : CaretClip.OffsetTimeCode);

						if (VidCameraType != vi.CameraType) {
							VidCameraType = vi.CameraType;
							TextModified = true;
							SphericalVideo = vi.CameraType == MediaParam.CameraType_Spherical;
						}

						if (VidFramePacking != vi.FramePacking) {
							VidFramePacking = vi.FramePacking;
							TextModified = true;
							S3D  = vi.FramePacking==MediaParam.FramePacking_S3D_SideBySide 
								|| vi.FramePacking==MediaParam.FramePacking_S3D_TopBottom;
						}

						if (InterpupillaryDistance != vi.IPD)
						{
							InterpupillaryDistance = vi.IPD;
							TextModified = true;
						}

						if (SVCM != vi.SVCM)
						{
							SVCM = vi.SVCM;
							TextModified = true;
						}

						// For new media, a disabled cut point counts as a range change so the
						// range events still fire; enabled points outside the new media are pulled
						// to its start or end. These writes run silently, and the events come from
						// rangeChanged below.
						if (afterNewMedia) {
							if (!MediaCutInEnabled) rangeChanged=true;
							else if (MediaCutInTimeCode<MediaStartTimeCode) {
									MediaCutInTimeCode=MediaStartTimeCode;
									rangeChanged=true;
							}
							else if (MediaCutInTimeCode>MediaEndTimeCode) {
									MediaCutInTimeCode=MediaEndTimeCode;
									rangeChanged=true;
							}
							if (!MediaCutOutEnabled) rangeChanged=true;
							else if (MediaCutOutTimeCode<MediaStartTimeCode) {
									MediaCutOutTimeCode=MediaStartTimeCode;
									rangeChanged=true;
								}
							else if (MediaCutOutTimeCode>MediaEndTimeCode) {
									MediaCutOutTimeCode=MediaEndTimeCode;
									rangeChanged=true;
								}

							// The cursor is re-rounded to the new frame rate through seconds,
							// clamped into the media and then into the enabled cut range; at 25
							// fps with a 10 s media, a cursor at 12 s ends on the last frame.
							TimeCode wantedTimeCode = TimeCode.FromRoundSeconds(MediaTimeCode.Time, FrameDuration);
							if (wantedTimeCode > MediaLastTimeCode) wantedTimeCode = MediaLastTimeCode;
							if (wantedTimeCode < MediaStartTimeCode) wantedTimeCode = MediaStartTimeCode;
							if (MediaCutInEnabled && wantedTimeCode < MediaCutInTimeCode) wantedTimeCode = MediaCutInTimeCode;
							else if (MediaCutOutEnabled && wantedTimeCode > MediaCutOutTimeCode) wantedTimeCode = MediaCutOutTimeCode;
							MediaTimeCode = wantedTimeCode;
						}
					}
				}

				// Each changed value bumps MediaCount and raises its own event; MediaChanged below
				// fires once when MediaCount moved since the last raise, including bumps made by
				// the MediaService setter or the MediaChanged handler.
				if (oldMediaTimeCode!=MediaTimeCode) {
					MediaCount++;
					OnMediaTimeChanged(EventArgs.Empty);
				}
				if (!TimeCode.ValueEquals(oldMediaDuration,MediaDurationTimeCode)) {
					MediaCount++;
					OnMediaDurationChanged(EventArgs.Empty);
				}
				if (oldFrameRate!=FrameRate) {
					MediaCount++;
					OnFrameRateChanged(EventArgs.Empty);
				}
				if (oldMediaOffsetTimeCode!=MediaOffsetTimeCode) {
					MediaCount++;
					OnOffsetTimeCodeChanged(EventArgs.Empty);
				}
				if (rangeChanged) {
					MediaCount++;
					OnMediaRangeChanged(EventArgs.Empty);
					OnEditTimeRangeChanged(EventArgs.Empty);
				}
				if (MediaCount!=LastMediaCount) {
					LastMediaCount=MediaCount;
					OnMediaChanged(EventArgs.Empty);
				}
				if (Online!=oldOnline) OnOnlineChanged(EventArgs.Empty);
				if (MultiSelected!=oldMultiSelected) OnMultiSelectedChanged(EventArgs.Empty);
				// The range and duration notifications have already set TextModified; this also
				// covers new media and a change of Online.
				if (afterNewMedia || MediaCount!=LastMediaCount || Online!=oldOnline) TextModified=true;
			} finally {
				// The finally block restores the counter even if a handler throws, so later
				// updates are not blocked for good.
				DisableNotifyCount--;
			}
		}

		public void UpdateProperties() {
			UpdateProperties(false);
		}

		/// <summary>
		/// Writes straight into mStdLevel, bypassing the StdLevel setter, and raises the range
		/// events itself. With trim, enabled points are clamped to the media. Two enabled points
		/// are put in order; with one disabled, an in point after the current out pulls the out
		/// point along, so cut-out 100 and SetCutInOut(120, Disabled) stores 120 for both. With
		/// useDisabledTC false a disabled argument leaves the stored point unchanged.
		/// </summary>
		public void SetCutInOut(TimeCode cutIn,TimeCode cutOut,bool trim,bool useDisabledTC) {
			bool changed=false;
			bool inDis=TimeCode.IsDisabledOrInvalid(cutIn);
			bool outDis=TimeCode.IsDisabledOrInvalid(cutOut);

			if (!inDis) {
				if (trim) cutIn=TimeCode.Clamp(cutIn,MediaStartTimeCode,MediaEndTimeCode);
			}
			if (!outDis) {
				if (trim) cutOut=TimeCode.Clamp(cutOut,MediaStartTimeCode,MediaEndTimeCode);
			}

			if (!inDis && !outDis) {
				if (cutIn>cutOut) TimeCode.Swap(ref cutIn,ref cutOut);
			} else {
				// Base_CutOutTimeCode reads the active level, which is SliceLevel while Sliced,
				// even though the write below goes to StdLevel.
				if (!inDis && !TimeCode.IsDisabledOrInvalid(Base_CutOutTimeCode) && cutIn>Base_CutOutTimeCode) {
					cutOut=cutIn; outDis=false;
				} else if (!outDis && !TimeCode.IsDisabledOrInvalid(Base_CutInTimeCode) && Base_CutInTimeCode>cutOut) {
					cutIn=cutOut; inDis=false;
				}
			}

			// The change test compares the arguments with the stored values, so a disabled
			// argument against a set point counts as a change even when it is not written.
			if (mStdLevel.CutInTimeCode!=cutIn || mStdLevel.CutOutTimeCode!=cutOut) {
				changed=true;
			DisableNotifyCount++;
				if (useDisabledTC || !inDis) mStdLevel.CutInTimeCode=cutIn;
				if (useDisabledTC || !outDis) mStdLevel.CutOutTimeCode=cutOut;
			DisableNotifyCount--;
			}
			// Raised without checking Initialized; only a raised DisableNotifyCount silences them.
			if (changed && DisableNotifyCount==0) {
				OnMediaRangeChanged(EventArgs.Empty);
				OnEditTimeRangeChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Converts offset-relative times to media-relative ones by subtracting the relative start
		/// before delegating; disabled points pass through.
		/// </summary>
		public void SetRelativeCutInOut(TimeCode cutIn,TimeCode cutOut,bool trim) 
		{
			if (!TimeCode.IsDisabledOrInvalid(cutIn))
				cutIn-=RelativeMediaStartTimeCode;

			if (!TimeCode.IsDisabledOrInvalid(cutOut))
				cutOut-=RelativeMediaStartTimeCode;

			SetCutInOut(cutIn,cutOut,trim);
		}

		public void SetCutInOut(TimeCode cutIn,TimeCode cutOut,bool trim) {
			SetCutInOut(cutIn,cutOut,trim,false);
		}

		/// <summary>
		/// The two-argument forms clamp to the media (trim true) and keep stored points for
		/// disabled arguments.
		/// </summary>
		public void SetCutInOut(TimeCode cutIn,TimeCode cutOut) {
			SetCutInOut(cutIn,cutOut,true);
		}

		public void SetRelativeCutInOut(TimeCode cutIn,TimeCode cutOut) {
			SetRelativeCutInOut(cutIn,cutOut,true);
		}

		/// <summary>
		/// Same rules as SetCutInOut, applied to the mark points of StdLevel, raising mark-range
		/// and edit-range events.
		/// </summary>
		public void SetMarkInOut(TimeCode markIn,TimeCode markOut,bool trim,bool useDisabledTC,bool raiseEvent) {
			bool changed=false;
			bool inDis=TimeCode.IsDisabledOrInvalid(markIn);
			bool outDis=TimeCode.IsDisabledOrInvalid(markOut);

			if (!inDis) {
				if (trim) markIn=TimeCode.Clamp(markIn,MediaStartTimeCode,MediaEndTimeCode);
			}
			if (!outDis) {
				if (trim) markOut=TimeCode.Clamp(markOut,MediaStartTimeCode,MediaEndTimeCode);
			}

			if (!inDis && !outDis) {
				if (markIn>markOut) TimeCode.Swap(ref markIn,ref markOut);
			} else {
				if (!inDis && !TimeCode.IsDisabledOrInvalid(Base_MarkOutTimeCode) && markIn>Base_MarkOutTimeCode) {
					markOut=markIn; outDis=false;
				} else if (!outDis && !TimeCode.IsDisabledOrInvalid(Base_MarkInTimeCode) && Base_MarkInTimeCode>markOut) {
					markIn=markOut; inDis=false;
				}
			}

			if (mStdLevel.MarkInTimeCode!=markIn || mStdLevel.MarkOutTimeCode!=markOut) {
				changed=true;
			DisableNotifyCount++;
				if (useDisabledTC || !inDis) mStdLevel.MarkInTimeCode=markIn;
				if (useDisabledTC || !outDis) mStdLevel.MarkOutTimeCode=markOut;
			DisableNotifyCount--;
			}
			if (changed && DisableNotifyCount==0) {
				OnMarkRangeChanged(EventArgs.Empty);
				OnEditTimeRangeChanged(EventArgs.Empty);
			}
		}

		public void SetMarkInOut(TimeCode markIn,TimeCode markOut,bool trim) {
			
			SetMarkInOut(markIn,markOut,trim,false,true);
		}

		public void SetRelativeMarkInOut(TimeCode cutIn,TimeCode cutOut,bool trim) 
		{
			if (!TimeCode.IsDisabledOrInvalid(cutIn))
				cutIn-=RelativeMediaStartTimeCode;
			if (!TimeCode.IsDisabledOrInvalid(cutOut))
				cutOut-=RelativeMediaStartTimeCode;

			SetMarkInOut(cutIn,cutOut,trim);
		}

		public void SetMarkInOut(TimeCode markIn,TimeCode markOut) {
			SetMarkInOut(markIn,markOut,true);
		}

		public void SetRelativeMarkInOut(TimeCode markIn,TimeCode markOut) 
		{
			SetRelativeMarkInOut(markIn,markOut,true);
		}

		/// <summary>
		/// Sets whichever range is being edited: the cut range when trimming, the marks otherwise.
		/// </summary>
		public void SetInOut(TimeCode cutIn,TimeCode cutOut) 
		{
			if (Trimming)
				SetCutInOut(cutIn,cutOut);
			else
				SetMarkInOut(cutIn,cutOut);
		}
		
		/// <summary>
		/// A real slice replaces the slice level's ranges and keeps its media bounds; a null or
		/// folder slice makes the slice level a copy of StdLevel.
		/// </summary>
		public void SetTimeLevel(MediaTimeSlice slice) {
			if (slice!=null && !slice.IsFolder) {
				TimeLevel tl=SliceLevel;
				tl.MarkRange=slice.MarkTimeRange;
				tl.CutRange=slice.SliceTimeRange;
				SliceLevel=tl;
			} else {
				SliceLevel=StdLevel;
			}
		}

		/// <summary>
		/// Applies a stored clip state in one batch: the counter keeps every setter and the range
		/// methods silent, and useDisabledTC makes disabled arguments clear stored points. Duration
		/// and frame rate are not taken from inf here, so the cursor clamp uses the current
		/// MediaEndTimeCode.
		/// </summary>
		public void CompactSetup(
			VideoStreamInfo inf,
			TimeCode offsetTimeCode,
			TimeCode cutInTimeCode,
			TimeCode cutOutTimeCode,
			TimeCode markInTimeCode,
			TimeCode markOutTimeCode)
		{
			try {
				DisableNotifyCount++;
				VideoStreamInf=inf;
				MediaOffsetTimeCode=offsetTimeCode;
				if (MediaTimeCode>MediaEndTimeCode) MediaTimeCode=MediaEndTimeCode;
				if (MediaTimeCode<MediaStartTimeCode) MediaTimeCode=MediaStartTimeCode;
				SetCutInOut(cutInTimeCode,cutOutTimeCode,false,true);
				SetMarkInOut(markInTimeCode,markOutTimeCode,false,true,true);
			}
			finally {
				DisableNotifyCount--;
			}
			// now update properties
			OnOffsetTimeCodeChanged(EventArgs.Empty);
			// The events are raised after the finally block, unconditionally, so subscribers see
			// one consistent state.
			OnMediaRangeChanged(EventArgs.Empty);
			OnMarkRangeChanged(EventArgs.Empty);
			OnEditTimeRangeChanged(EventArgs.Empty);
            OnMediaTimeChanged(EventArgs.Empty);
		}

		#region Helper
		public void CorrectMarkInOut() {
			// The getters replace a disabled mark with the media start or end, so this makes the
			// marks explicit, clamps them to the media and orders them.
			SetMarkInOut(MarkInTimeCode,MarkOutTimeCode,true);
		}

		public void SetCutInAtCurrent() {
			// Only the in point is passed; the disabled out point keeps the stored cut-out, or
			// follows the in point when it would end before it.
			SetCutInOut(MediaTimeCode,TimeCode.Disabled);
		}

		public void SetCutOutAtCurrent() {
			// the 'cutOut'-point is exclusive because -> from 0 to 1 means 1 frame, not 2.
			SetCutInOut(TimeCode.Disabled,SuccTimeCodeClipped(MediaTimeCode));
		}

		/// <summary>
		/// In slice mode the clipped copy of the active level is assigned back, so its clipped
		/// media bounds and cut points are stored into SliceLevel too.
		/// </summary>
		public void SetMarkInAtCurrent() {
			if (Sliced) 
			{
				TimeLevel tl = ClippedLevel;
				tl.MarkInTimeCode=MediaTimeCode;
				ClippedLevel=tl;
			} else {
				SetMarkInOut(MediaTimeCode,TimeCode.Disabled);
			}
		}

		/// <summary>
		/// The slice-mode path uses the unclamped successor, while the standard path clamps it
		/// through SuccTimeCodeClipped.
		/// </summary>
		public void SetMarkOutAtCurrent() {
			if (Sliced) 
			{
				TimeLevel tl = ClippedLevel;
				tl.MarkOutTimeCode=SuccTimeCode(MediaTimeCode);
				ClippedLevel=tl;
			} else {
				// the 'markOut'-point is exclusive because -> from 0 to 1 means 1 frame, not 2.
				SetMarkInOut(TimeCode.Disabled,SuccTimeCodeClipped(MediaTimeCode));
			}
		}

		/// <summary>
		/// Slice points are written to SliceLevel whether or not Sliced is set; range events only
		/// follow while Sliced.
		/// </summary>
		public void SetSliceInAtCurrent() {
			TimeLevel tl = SliceLevel;
			tl.CutInTimeCode=MediaTimeCode;
			SliceLevel=tl;
		}

		public void SetSliceOutAtCurrent() {
			TimeLevel tl = SliceLevel;
			tl.CutOutTimeCode=SuccTimeCode(MediaTimeCode);
			SliceLevel=tl;
		}

		/// <summary>
		/// Chooses the target from the edit mode: slice or cut points when trimming, marks
		/// otherwise; SetOutAtCurrent follows the same choice.
		/// </summary>
		public void SetInAtCurrent() {
			if (Trimming)
			{
				if (Sliced)
					SetSliceInAtCurrent();
				else
					SetCutInAtCurrent();
			}
			else
				SetMarkInAtCurrent();
		}

		public void SetOutAtCurrent() {
			if (Trimming)
			{
				if (Sliced)
					SetSliceOutAtCurrent();
				else
					SetCutOutAtCurrent();
			}
			else
				SetMarkOutAtCurrent();
		}

		public void FrameForward() {
			// Both steps go through ClipTimeCode, so the cursor stops at the bounds chosen by
			// Trimming and Sliced.
			MediaTimeCode=SuccTimeCodeClipped(MediaTimeCode);
		}

		public void FrameBackward() {
			MediaTimeCode=PredTimeCodeClipped(MediaTimeCode);
		}

		public void GotoCutIn() {
			if (MediaCutInTimeCode!=TimeCode.Disabled) {
				// Clamps the cut-in so the cursor lands on an allowed frame; while no cut-in is
				// set the getter returns the media start.
				MediaTimeCode=ClipTimeCode(MediaCutInTimeCode);
			}
		}

		public void GotoCutOut() {
			if (MediaCutOutTimeCode!=TimeCode.Disabled) {
				// Moves to the last frame before the exclusive cut-out, clamped.
				MediaTimeCode=PredTimeCodeClipped(MediaCutOutTimeCode);
			}
		}

		public void GotoMarkIn() {
			if (MarkInTimeCode!=TimeCode.Disabled) {
				MediaTimeCode=ClipTimeCode(MarkInTimeCode);
			}
		}

		public void GotoMarkOut() {
			if (MarkOutTimeCode!=TimeCode.Disabled) {
				MediaTimeCode=PredTimeCodeClipped(MarkOutTimeCode);
			}
		}

		public void GotoInnerCutRange()
		{
			TimeLevel tl=ClippedLevel;
			GotoInnerRange(tl.CutInTimeCode,tl.CutOutTimeCode);
		}

		public void GotoInnerRange()
		{
			TimeLevel tl=ClippedLevel;
			if (Trimming)
				GotoInnerRange(tl.CutInTimeCode,tl.CutOutTimeCode);
			else
				GotoInnerRange(tl.MarkInTimeCode,tl.MarkOutTimeCode);
		}

		/// <summary>
		/// Moves the cursor only when it lies outside the range: up to the in point, or back to the
		/// last frame before the exclusive out point.
		/// </summary>
		public void GotoInnerRange(TimeCode inTC,TimeCode outTC) 
		{
			if (inTC!=TimeCode.Disabled && MediaTimeCode<inTC) MediaTimeCode=inTC;
			if (outTC!=TimeCode.Disabled) {
				TimeCode outTC2=PredTimeCodeClipped(outTC);
				if (MediaTimeCode>outTC2) MediaTimeCode=outTC2;
			}
		}

		public void GotoIn() {
			// These jumps use the edit range directly without ClipTimeCode; GotoOut steps back
			// from the exclusive end.
			MediaTimeCode=EditTimeRange.Start;
		}

		public void GotoOut() {
			MediaTimeCode=PredTimeCode(EditTimeRange.End);
		}

		/// <summary>
		/// Sets the stream directly, without a service: goes online, takes the duration and rate,
		/// resets the cursor to frame 0 and raises events unconditionally. A null argument throws
		/// at vi.Duration.
		/// </summary>
		public void SetVideoStreamInfo(VideoStreamInfo vi) {
			VideoStreamInf=vi;
			Online=true;
			MediaDurationTimeCode=vi.Duration;
			MediaTimeCode=TimeCode.Ntsc2997Frame0;
			FrameRate=vi.FrameRate;
			OnFrameRateChanged(EventArgs.Empty);
			OnMediaRangeChanged(EventArgs.Empty);
			OnEditTimeRangeChanged(EventArgs.Empty);
			OnOnlineChanged(EventArgs.Empty);
		}

		public void SetComposeVideoStreamInfo(Size vidSize, TimeCode duration)
		{
			VideoStreamInfo vi=new VideoStreamInfo();
			vi.Duration=duration;
			// The frame rate is Scale over Step of the given duration, and pixels are taken as
			// square.
			vi.FrameRate=Rational.From(duration.Scale, duration.Step);
			vi.PixelAspectRatio=Rational.From(1,1);
			vi.Size=vidSize;
			SetVideoStreamInfo(vi);
		}

		public void SetTestVideoStreamInfo() {
			SetComposeVideoStreamInfo(new Size(1280,720),TimeCode.From(2702700L,1001,30000));
		}
		#endregion

		#region Serialize
		/// <summary>
		/// Persists the edit mode and the cursor position in seconds.
		/// </summary>
		public void SerializeSettings(MC.MedullaSerialization writer) {
			using (MC.ValueSetObject vo=writer.ObtainMetas()) {
				vo.SetBool(MediaParam.ID_Trimming,Trimming);
				vo.SetBool(MediaParam.ID_Sliced,Sliced);
				vo.SetFLOAT64(MediaParam.ID_CursorTime,MediaTime);
			}
		}

		/// <summary>
		/// Only keys that are present are applied. Trimming comes before Sliced, and Sliced can
		/// only turn on if SliceEnabled is already set; the cursor seconds are rounded to the
		/// current frame rate.
		/// </summary>
		public void DeserializeSettings(MC.MedullaSerialization reader) {
			using (MC.ValueSetObject vo=reader.ObtainMetas()) {
				if (vo.ContainsBool(MediaParam.ID_Trimming))
					Trimming=vo.GetBool(MediaParam.ID_Trimming);
				if (vo.ContainsBool(MediaParam.ID_Sliced))
					Sliced=vo.GetBool(MediaParam.ID_Sliced);
				if (vo.ContainsFLOAT64(MediaParam.ID_CursorTime))
					MediaTime=vo.GetFLOAT64(MediaParam.ID_CursorTime);
			}
		}
		#endregion

		/// <summary>
		/// Switches editing to the mark range, and with slices enabled also into slice mode.
		/// </summary>
		public void ActivateWorkArea() {
			if (SliceEnabled) {
				Trimming=false;
				Sliced=true;
			} else {
				Trimming=false;
			}
		}

		private void textUpdateTimer_Tick(object sender, EventArgs e) {
			// The flag is cleared before the call; if UpdateTextProperties returns early because
			// notifications are suppressed, this pending rebuild is dropped until something sets
			// the flag again.
			if (TextModified) {
				TextModified=false;
				UpdateTextProperties();
			}
		}
		#endregion

		/// <summary>
		/// A value type: every property returns a copy, so callers change a copy and assign it back
		/// for the change and its events to take effect.
		/// </summary>
		public struct TimeLevel
		{
			public TimeCode CutInTimeCode;
			public TimeCode CutOutTimeCode;
			public TimeCode MarkInTimeCode;
			public TimeCode MarkOutTimeCode;
			public TimeCode MediaStartTimeCode;
			public TimeCode MediaEndTimeCode;

			/// <summary>
			/// Sets all six points to Disabled, which the clip and fallback logic treats as not
			/// chosen.
			/// </summary>
			public TimeLevel(int v) {
				CutInTimeCode=TimeCode.Disabled;
				CutOutTimeCode=TimeCode.Disabled;
				MarkInTimeCode=TimeCode.Disabled;
				MarkOutTimeCode=TimeCode.Disabled;
				MediaStartTimeCode=TimeCode.Disabled;
				MediaEndTimeCode=TimeCode.Disabled;
			}

			public TimeBounds CutRange {
				// Builds bounds from the in and out points; the setter splits bounds back into the
				// two points.
				get { return TimeBounds.FromFromAbsValue(CutInTimeCode,CutOutTimeCode); }
				set { CutInTimeCode=value.Start; CutOutTimeCode=value.End; }
			}
			public TimeBounds MarkRange {
				get { return TimeBounds.FromFromAbsValue(MarkInTimeCode,MarkOutTimeCode); }
				set { MarkInTimeCode=value.Start; MarkOutTimeCode=value.End; }
			}

			public bool CutRangeValid { 
				get { return !TimeCode.IsDisabledOrInvalid(CutInTimeCode) && !TimeCode.IsDisabledOrInvalid(CutOutTimeCode); } 
			}

			public bool MarkRangeValid { 
				get { return !TimeCode.IsDisabledOrInvalid(MarkInTimeCode) && !TimeCode.IsDisabledOrInvalid(MarkOutTimeCode); } 
			}

			/// <summary>
			/// Equality compares all six fields, media bounds included, so levels that differ only
			/// in their media bounds count as different.
			/// </summary>
			public static bool operator==(TimeLevel a,TimeLevel b) {
				return (a.MarkInTimeCode==b.MarkInTimeCode
					&& a.MarkOutTimeCode==b.MarkOutTimeCode
					&& a.CutInTimeCode==b.CutInTimeCode
					&& a.CutOutTimeCode==b.CutOutTimeCode
					&& a.MediaStartTimeCode==b.MediaStartTimeCode
					&& a.MediaEndTimeCode==b.MediaEndTimeCode);
			}

			public static bool operator!=(TimeLevel a,TimeLevel b) {
				return (a.MarkInTimeCode!=b.MarkInTimeCode
					|| a.MarkOutTimeCode!=b.MarkOutTimeCode
					|| a.CutInTimeCode!=b.CutInTimeCode
					|| a.CutOutTimeCode!=b.CutOutTimeCode
					|| a.MediaStartTimeCode!=b.MediaStartTimeCode
					|| a.MediaEndTimeCode!=b.MediaEndTimeCode);
			}
		}

        #region disableEventCount nicht synchronisieren
        /// <summary>
        /// Nesting counter: above zero it suppresses the counter-guarded events, UpdateProperties
        /// and UpdateTextProperties. None of these fields has locking; the WinForms timer raises
        /// Tick on the thread that owns its message loop.
        /// </summary>
        int DisableNotifyCount=0;
        /// <summary>
        /// UpdateProperties raises MediaChanged when MediaCount differs from LastMediaCount and
        /// then aligns the two.
        /// </summary>
        int MediaCount=0;
        int LastMediaCount=0;
        /// <summary>
        /// Dirty flag for the text properties, cleared by UpdateTextProperties and by the timer
        /// tick.
        /// </summary>
        bool TextModified=false;
        /// <summary>
        /// Per-pass change counters for the video and audio texts, reset at the start of each
        /// UpdateTextProperties.
        /// </summary>
        int VideoTextModifiedCount=0;
        int AudioTextModifiedCount=0;
        #endregion
    }
}
