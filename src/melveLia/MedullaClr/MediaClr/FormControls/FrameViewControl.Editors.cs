/*
 * Persists the frame view's display settings, drives frame refresh from two timers and the idle
 * event, and defines the editors that receive the control's input and paint calls. Settings go
 * through Serialize/Deserialize, either inside a MedullaSerialization group or straight into the
 * persistent ValueSet used by SaveSettings and LoadSettings. refreshTimer_Tick and
 * AsyncFrameProgessTimer_Tick share the DisableTimerEvent counter as a re-entry guard, and
 * DisableNotifyCount keeps scroll notifications quiet while settings load. Each EditorBase hook
 * gets the view as an argument. DefaultEditor and InstantMagnifierEditor read and change the
 * view's state through it, and SmartGraphics and SmartMetric give drawing and geometry a shared
 * interface.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.FormControls {
    public partial class FrameViewControl : UserControl, System.ComponentModel.ISupportInitialize, IAppKeyCodeHandler {
        /// <summary>
        /// Fixed identifiers, one per input-device control (horizontal scroll, vertical scroll,
        /// zoom, zero parallax depth), static so every instance uses the same values.
        /// </summary>
        private readonly static Guid MIDI_HrzScroll_ID = new Guid("9BD01807-2A29-4708-BF4E-3C7594754909");
        private readonly static Guid MIDI_VrtScroll_ID = new Guid("19C2C6D3-4CFE-422e-A8CF-67E72358E29A");
        private readonly static Guid MIDI_Zoom_ID = new Guid("24C68D03-B872-4b89-A173-60E1C607A918");
        private readonly static Guid MIDI_ZeroParallaxDepth_ID = new Guid("C92CCA11-DC1A-4f31-883A-1CF6275C14CC");

        #region Win32
        /// <summary>
        /// Built once from the BlankCursor resource bytes; being static, every FrameViewControl
        /// shares this one Cursor instance.
        /// </summary>
        private readonly static Cursor HiddenCursor = new Cursor(new System.IO.MemoryStream(melveLia.MedullaClr.MediaClr.FormControls.Properties.Resources.BlankCursor));
        #endregion

        private static readonly float SphericalDisplayTextureScale = 1.25f;

        #region Fields

        /// <summary>
        /// Frame loading state: a pending flag plus a progress value that only has meaning while
        /// pending.
        /// </summary>
        public struct DisplayFrameStatusType {
            public bool Pending;
            public float Progress;

            public DisplayFrameStatusType(bool pending, float progress) {
                Pending = pending;
                Progress = progress;
            }
            /// <summary>
            /// Progress is compared only while pending, so (false, 0.3) equals (false, 0.9), but
            /// (true, 0.3) differs from (true, 0.9); a pending and a non-pending status never
            /// compare equal.
            /// </summary>
            public static bool operator == (DisplayFrameStatusType a, DisplayFrameStatusType b) {
                return a.Pending == b.Pending && (!a.Pending || a.Progress == b.Progress);
            }
            public static bool operator != (DisplayFrameStatusType a, DisplayFrameStatusType b) {
                return !(a == b);
            }
        }
        

        [System.Diagnostics.DebuggerDisplay("Time:{Time}")]
        private class PlayFrame : IDisposable {
            public TimeCode TimeCode;
            public melveLia.MedullaClr.ComObject Frame;
            public bool ReallyDispose = true;

            public PlayFrame(TimeCode tc, melveLia.MedullaClr.ComObject frame) {
                this.TimeCode = tc;
                Frame = frame;
            }
            public double Time {
                get { return this.TimeCode.Time; }
            }

            /// <summary>
            /// Does nothing when Frame is null or ownership was handed off with ReallyDispose =
            /// false.
            /// </summary>
            public void Dispose() {
                if (Frame != null && ReallyDispose) {
                    Frame.Dispose();
                }
            }
        }

        #endregion

        #region Const Values

        /// <summary>
        /// Keys under which each setting is stored in a ValueSet; ID_FrameViewSettings names the
        /// group that wraps them when written through MedullaSerialization.
        /// </summary>
        private static readonly Guid ID_FrameViewSettings = new Guid("{A777B9B5-B918-42ee-8600-FD76D18764E9}");
        private static readonly Guid ID_MaximumPauseRenderScale = new Guid("{40CF9DEF-2144-4515-9CF6-4B968D01CFD7}");
        private static readonly Guid ID_MaximumPlaybackRenderScale = new Guid("{663A65D3-2EC9-4639-8BD2-008DD134CA88}");
        private static readonly Guid ID_PlayDetailsViewVisible = new Guid("{251E6688-8126-4a67-A8FF-AC18C0C1EF68}");
        private static readonly Guid ID_ReducePlaybackFrameSizeAtLowSpeedEnabled = new Guid("{C99C3B56-3444-456c-B94F-07816AA14DFD}");
        private static readonly Guid ID_UseHighPlaybackRateEnabled = new Guid("{8BD27686-3E54-46ae-937A-89A881BA828B}");
        private static readonly Guid ID_ShowSphereOverlayGrid = new Guid("{887B29FA-418A-41b0-8364-1359AE463F92}");

        #endregion

        #region Private Function

        /// <summary>
        /// The sender must be a MediaInputDeviceEventItem, or the cast throws. The step is Delta *
        /// sqrt(|Delta|) * 0.005, so larger turns accelerate and the sign is kept: Delta 4 gives 4
        /// * 2 * 0.005 = 0.04, Delta 16 gives 16 * 4 * 0.005 = 0.32, and Delta -4 gives -0.04.
        /// </summary>
        private void MidiZeroParallaxDepth_Changed(object sender, EventArgs e) {
            MediaInputDeviceEventItem item = (MediaInputDeviceEventItem) sender;
            float factor = (float) Math.Sqrt(Math.Abs(item.Delta));
            this.AddZeroParallaxDepth(item.Delta * factor * 0.005F, true);
        }
        #endregion
        #region Settings

        /// <summary>
        /// Opens the ID_FrameViewSettings group, writes the values into its elements, and then
        /// commits. Committing must come after the values are written, so the group holds the
        /// complete set.
        /// </summary>
        public void Serialize(MedullaSerialization writer) {
            MedullaSerialization enums = new MedullaSerialization();
            enums.CreateEnum(writer, ID_FrameViewSettings);
            this.Serialize(writer.ObtainElements());
            enums.CommitFinished();
        }

        /// <summary>
        /// Writes all six settings unconditionally, as two FLOAT32 values and four bools, each
        /// under its own ID.
        /// </summary>
        public void Serialize(ValueSet Elements) {
            Elements.SetFLOAT32(ID_MaximumPauseRenderScale, MaximumPauseRenderScale);
            Elements.SetFLOAT32(ID_MaximumPlaybackRenderScale, MaximumPlaybackRenderScale);
            Elements.SetBool(ID_PlayDetailsViewVisible, PlayDetailsViewVisible);
            Elements.SetBool(ID_ReducePlaybackFrameSizeAtLowSpeedEnabled, ReducePlaybackFrameSizeAtLowSpeedEnabled);
            Elements.SetBool(ID_UseHighPlaybackRateEnabled, UseHighPlaybackRateEnabled);
            Elements.SetBool(ID_ShowSphereOverlayGrid, ShowSphereOverlayGrid);
        }

        /// <summary>
        /// Raises DisableNotifyCount for the whole load so handlers that check it, such as
        /// FrameViewControl_Scroll, stay silent while properties are assigned. The finally block
        /// restores the count even when an exception is logged and swallowed. If the group is
        /// absent, every property keeps its current value.
        /// </summary>
        public void Deserialize(MedullaSerialization reader) {
            try {
                DisableNotifyCount++;

                MedullaSerialization enums = new MedullaSerialization();
                if(enums.OpenIfExist(reader, ID_FrameViewSettings)) {
                    this.Deserialize(reader.ObtainElements());
                }
            } catch(Exception e) {
                Medulla.VerboseException(e);
            }
            finally {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Each value is assigned only when the set contains it with the expected type, so a store
        /// that lacks a key leaves that property unchanged.
        /// </summary>
        public void Deserialize(ValueSet Elements) {
            if(Elements.ContainsFLOAT32(ID_MaximumPauseRenderScale)) MaximumPauseRenderScale = Elements.GetFLOAT32(ID_MaximumPauseRenderScale);
            if(Elements.ContainsFLOAT32(ID_MaximumPlaybackRenderScale)) MaximumPlaybackRenderScale = Elements.GetFLOAT32(ID_MaximumPlaybackRenderScale);
            if(Elements.ContainsBool(ID_PlayDetailsViewVisible)) PlayDetailsViewVisible = Elements.GetBool(ID_PlayDetailsViewVisible);
            if(Elements.ContainsBool(ID_ReducePlaybackFrameSizeAtLowSpeedEnabled)) ReducePlaybackFrameSizeAtLowSpeedEnabled = Elements.GetBool(ID_ReducePlaybackFrameSizeAtLowSpeedEnabled);
            if(Elements.ContainsBool(ID_UseHighPlaybackRateEnabled)) UseHighPlaybackRateEnabled = Elements.GetBool(ID_UseHighPlaybackRateEnabled);
            if(Elements.ContainsBool(ID_ShowSphereOverlayGrid)) ShowSphereOverlayGrid = Elements.GetBool(ID_ShowSphereOverlayGrid);
        }

        /// <summary>
        /// Writes directly into the persistent ValueSet, without the ID_FrameViewSettings group
        /// that the MedullaSerialization overload adds. It is skipped when the environment is not
        /// writeable. The using block disposes the set, and errors are only logged.
        /// </summary>
        public void SaveSettings() {
            try {
                if(Medulla.Envwriteable) {
                    using(ValueSet Elements = Medulla.PersistentEnvarc()) {
                        this.Serialize(Elements);
                    }
                }
            } catch(Exception e) {
                Medulla.DebugException(e);
            }
        }

        /// <summary>
        /// Reads back what SaveSettings writes, only when the environment is readable. Unlike
        /// Deserialize(MedullaSerialization), this does not raise DisableNotifyCount around the
        /// assignments.
        /// </summary>
        public void LoadSettings() {
            try {
                if(Medulla.EnvReadable) {
                    using(ValueSet Elements = Medulla.PersistentEnvarc()) {
                        this.Deserialize(Elements);
                    }
                }
            } catch(Exception e) {
                Medulla.DebugException(e);
            }
        }

        #endregion

        #region Event Handler
        /// <summary>
        /// CtrlLoaded becomes true only for an initialized control at run time; in the designer, or
        /// before initialization, it stays unchanged.
        /// </summary>
        private void FrameViewControl_Load(object sender, EventArgs e) {
            if(Initialized && !this.DesignMode) {
                CtrlLoaded = true;
            }
        }

        private static readonly int RefreshAfterTimeSlideEnableCountDefault = 3;
        /// <summary>
        /// On every idle pass, resets RefreshAfterTimeSlideEnableCount to its default of 3, then
        /// runs the deferred slider and frame-status updates. These updates are batched until the
        /// message queue is empty.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e) {
            this.RefreshAfterTimeSlideEnableCount = RefreshAfterTimeSlideEnableCountDefault;
            if(NeedUpdateSliders) {
                ExtraUpdateSliders();
            }
            if(NeedUpdateDisplayFrameStatus) {
                UpdateDisplayFrameStatus();
            }
        }

        /// <summary>
        /// Read once when the type is initialized, so all controls share this value for the life of
        /// the process.
        /// </summary>
        private static readonly double DoubleClickIntervalTime = Medulla.GetDoubleClickTime();
        /// <summary>
        /// Returns at once in the designer, when AsynRefresh is off, or while either timer handler
        /// is running. DisableTimerEvent is shared with AsyncFrameProgessTimer_Tick, so the two
        /// never overlap, and the finally block always decrements it.
        /// </summary>
        private void refreshTimer_Tick(object sender, EventArgs e) {
            if(this.DesignMode || !this.AsynRefresh || DisableTimerEvent != 0) {
                return;
            }

            try {
                DisableTimerEvent++;

                // Without a service, media or property there is nothing to show, so the displayed
                // frame is dropped; a hidden control fetches nothing but can still invalidate
                // below.
                if(MediaService == null || Media == null || MediaProperty == null) {
                    DisplayFrame = null;
                } else if(Visible) {
                    // Half of FrameRate.IRate is the tolerance for refetching. For example, with
                    // IRate 0.04 a time-code move of 0.01 keeps the current frame, while a move of
                    // 0.03 fetches a new one. A null DisplayFrame always triggers a fetch.
                    double halfFrameDuration = MediaProperty.FrameRate.IRate * 0.5;
                    if(DisplayFrame == null || Math.Abs(DisplayFrameTimeCode - CurrentTimeCode) > halfFrameDuration) {
                        // Normal Frame
                        RedawRequired = true;
                        DisplayFrameTimeCode = CurrentTimeCode;
                        InternalErrorText = null;
                        DisplayFrame = GetNormalFrame(DisplayFrameTimeCode);
                        // A failed read clears the bitmap and sets a localized error text in place
                        // of the image; otherwise the bitmap is rebuilt from the new frame.
                        if(DisplayFrame == null) {
                            FrameBitmap = null;
                            InternalErrorText = Localize.Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776;
                        } else {
                            UpdateBitmapFromDisplayFrame();
                        }
                        GC.Collect();
                    }
                }

                // The flag may also have been set before this tick; clearing it before Invalidate
                // yields one repaint per tick however many changes came in.
                if(RedawRequired) {
                    RedawRequired = false;
                    Invalidate();
                }
            } catch(Exception err) {
                Medulla.VerboseException(err);
            }
            finally {
                DisableTimerEvent--;
            }
        }

        /// <summary>
        /// Uses the same re-entry guard as refreshTimer_Tick, but runs even when AsynRefresh is
        /// off; it only refreshes the frame status.
        /// </summary>
        private void AsyncFrameProgessTimer_Tick(object sender, EventArgs e) {
            if(this.DesignMode || DisableTimerEvent != 0) {
                return;
            }

            try {
                DisableTimerEvent++;
                UpdateDisplayFrameStatus();
            } catch(Exception err) {
                Medulla.VerboseException(err);
            }
            finally {
                DisableTimerEvent--;
            }
        }

        /// <summary>
        /// Scroll input goes to the current metric only after initialization and while
        /// DisableNotifyCount is zero, and each accepted scroll then raises
        /// OnDisplayPropertyChanged.
        /// </summary>
        private void FrameViewControl_Scroll(object sender, ScrollEventArgs e) {
            if (Initialized && DisableNotifyCount == 0) {
                Metric.OnScrollSliders(e);
                OnDisplayPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Any change in the editor collection repaints the view, so added or changed editors draw
        /// at once.
        /// </summary>
        private void Editors_Modifiled(object sender, EventArgs e) {
            Invalidate();
        }

        /// <summary>
        /// Drops FocusedEditor when that editor leaves the collection, so the control keeps no
        /// reference to a removed editor.
        /// </summary>
        private void Editors_ItemRemoved(object sender, ContainerCollectionItemEventArgs<EditorBase> e) {
            if(e.Item == FocusedEditor) FocusedEditor = null;
        }

        /// <summary>
        /// Text item with a style and optional styling. The colors default to Transparent, Font to
        /// null and Padding to empty, and Tag carries caller data.
        /// </summary>
        public class Overlay {
            public string Text;
            public Color FgColor;
            public Color BgColor;
            public Font Font;
            public StyleType Style;
            public Padding Padding;
            public object Tag;

            public Overlay(string text, StyleType style) {
                Text = text;
                Style = style;
                FgColor = Color.Transparent;
                BgColor = Color.Transparent;
                Font = null;
                Padding = Padding.Empty;
            }
            public Overlay(string text) : this(text, StyleType.Normal) {
            }

            public event EventHandler Click;

            /// <summary>
            /// Copies the delegate to a local first, so an unsubscribe between the null check and
            /// the call cannot cause a null call. Returns whether any handler was attached, which
            /// tells the caller whether the click was consumed.
            /// </summary>
            internal bool OnClick(EventArgs e) {
                EventHandler handler = Click;
                if(handler != null) {
                    handler(this, e);
                }
                return handler != null;
            }
        }

        /// <summary>
        /// Base for pluggable input and paint handlers. Every hook receives the view, so one editor
        /// instance keeps no stored reference to it. All hooks are empty except the key handling,
        /// which links playback keys to the view's services.
        /// </summary>
        public abstract class EditorBase {
            public bool Enabled = true;
            public bool Visisble = true;

            public virtual void OnPaint(FrameViewControl view, Graphics g) {
            }
            public virtual void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e) {
            }
            public virtual void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e) {
            }
            public virtual void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e) {
            }
            public virtual void OnMouseDoubleClick(FrameViewControl view, EditorMouseEventArgs e) {
            }
            public virtual void OnMouseWheel(FrameViewControl view, EditorMouseEventArgs e) {
            }
            public virtual void OnKeyUp(FrameViewControl view, KeyEventArgs e) {
            }
            public virtual void OnKeyPress(FrameViewControl view, KeyPressEventArgs e) {
            }
            public virtual void OnEnter(FrameViewControl view, EventArgs e) {
            }
            public virtual void OnLeave(FrameViewControl view, EventArgs e) {
            }
            public virtual void OnMouseEnter(FrameViewControl view, EventArgs e) {
            }
            public virtual void OnMouseLeave(FrameViewControl view, EventArgs e) {
            }

            /// <summary>
            /// Marks playback keys as input keys so WinForms delivers them to KeyDown and does not
            /// use them for navigation. They are marked only when the matching service exists:
            /// MediaPlayback for the play keys, MediaBinService for next and previous track.
            /// </summary>
            public virtual void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e) {
                switch(e.KeyCode) {
                    case Keys.Space:
                    case Keys.MediaStop:
                    case Keys.MediaPlayPause:
                    case Keys.Play:
                        if(view != null && view.MediaPlayback != null) {
                            e.IsInputKey = true;
                        }
                        break;
                    case Keys.MediaNextTrack:
                    case Keys.MediaPreviousTrack:
                        if(view != null && view.MediaBinService != null) {
                            e.IsInputKey = true;
                        }
                        break;
                }
            }

            /// <summary>
            /// Of the keys marked above, this method acts only on Return, Space and MediaPlayPause.
            /// Ctrl combinations are left to other handlers. Setting SuppressKeyPress as well as
            /// Handled stops a KeyPress from following the toggle.
            /// </summary>
            public virtual void OnKeyDown(FrameViewControl view, KeyEventArgs e) {
                Medulla.VerboseEvent("FrameViewControl::EditorBase Key: " + e.Modifiers.ToString() + "+" + e.KeyCode.ToString());
                switch(e.KeyCode) {
                    case Keys.Return:
                    case Keys.Space:
                    case Keys.MediaPlayPause:
                        if(view != null && view.MediaPlayback != null && !e.Control) {
                            view.MediaPlayback.TogglePlayback();
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                        }
                        break;
                }
            }

            public virtual void OnFramePendingChanged(FrameViewControl view, EventArgs e) {
            }
            public virtual void OnPlayingChanged(FrameViewControl view, EventArgs e) {
            }
            public virtual void OnDisplayPropertyChanged(FrameViewControl view, EventArgs e) {
            }

            /// <summary>
            /// Forward to the view, letting editors defined outside this class trigger a repaint.
            /// </summary>
            public void OnlyInvalidate(FrameViewControl view) {
                view.OnlyInvalidate();
            }
            public void OnlyRefresh(FrameViewControl view) {
                view.OnlyRefresh();
            }
        }

        /// <summary>
        /// Adds a Handled flag that editors set to claim an event. The dir argument multiplies the
        /// wheel delta, so dir -1 turns a Delta of 120 into -120.
        /// </summary>
        public class EditorMouseEventArgs : MouseEventArgs {
            public bool Handled;

            public EditorMouseEventArgs(MouseButtons mouseButtons, int clicks, int x, int y, int delta) : base(mouseButtons, clicks, x, y, delta) {
            }
            public EditorMouseEventArgs(MouseEventArgs e, int dir) : this(e.Button, e.Clicks, e.X, e.Y, e.Delta * dir) {
            }
            public EditorMouseEventArgs(MouseEventArgs e) : this(e, 1) {
            }
        }

        /// <summary>
        /// Rectangles from the last layout. The magnifier uses DrawBounds to map client coordinates
        /// onto bitmap pixels.
        /// </summary>
        private class DisplayOption {
            public Rectangle DrawBounds;
            public Rectangle VirtualDrawBounds;
            public Rectangle VideoFrameBounds;
        }

        public class EditorCollection : ContainerCollection<EditorBase> {
        }

        public class DefaultEditor : EditorBase {
            private bool ViewMoveMode;
            private Point LastViewMoveMousePosition;
            private MediaProgressBar ProgressBar;

            /// <summary>
            /// Reads the global modifier state, so Ctrl+Shift held down counts as moving even when
            /// e is null or no button is pressed.
            /// </summary>
            public static bool IsMovingCanvas(FrameViewControl view, EditorMouseEventArgs e) {
                return ((Control.ModifierKeys & Keys.Control) != 0 && (Control.ModifierKeys & Keys.Shift) != 0)
                    || (e != null && (e.Button & MouseButtons.Middle) != 0);
            }

            /// <summary>
            /// Each notch multiplies or divides the scale by 1.125, and results within [1/1.1, 1.1]
            /// snap to exactly 1. For example, 0.95 scrolled up gives 1.06875, which snaps to 1,
            /// while 1 scrolled up gives 1.125 and stays. A Delta of 0 takes the zoom-out branch.
            /// </summary>
            public override void OnMouseWheel(FrameViewControl view, EditorMouseEventArgs e) {
                float zoomStep = 1.125f;
                float snapRange = 1.1f;
                float zoom = e.Delta > 0 ? view.DisplayScale * zoomStep : view.DisplayScale / zoomStep;
                if(zoom <= snapRange && zoom >= 1f / snapRange) {
                    zoom = 1f;
                }
                Medulla.VerboseEvent("FrameViewControl::DefaultEditor MouseWheel Zoom: " + zoom);
                view.SetDisplayZoomWithEnlargement(zoom, e.Location);
                e.Handled = true;
            }

            public override void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e) {
                base.OnPreviewKeyDown(view, e);
                if(!e.IsInputKey) {
                    switch(e.KeyCode) {
                        case Keys.End:
                        case Keys.Home:
                        case Keys.I:
                        case Keys.O:
                            e.IsInputKey = view.MediaProperty != null;
                            break;
                    }
                }
            }

            /// <summary>
            /// The base runs first, so its playback toggle takes precedence. Without a media
            /// property nothing below applies. The letter keys match whatever modifiers are held.
            /// </summary>
            public override void OnKeyDown(FrameViewControl view, KeyEventArgs e) {
                base.OnKeyDown(view, e);
                if(e.Handled) {
                    return;
                }
                Medulla.VerboseEvent("FrameViewControl::DefaultEditor Key: " + e.Modifiers.ToString() + "+" + e.KeyCode.ToString());
                if(view.MediaProperty == null) {
                    return;
                }
                switch(e.KeyCode) {
                    case Keys.Home:
                        view.MediaProperty.GotoIn();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.End:
                        view.MediaProperty.GotoOut();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.I:
                        view.MediaProperty.SetInAtCurrent();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.O:
                        view.MediaProperty.SetOutAtCurrent();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                }
            }

            /// <summary>
            /// Starting a pan records the press point as the origin for the first move delta; any
            /// other press goes to the base handler.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e) {
                Medulla.VerboseEvent("FrameViewControl::DefaultEditor MouseDown: " + Control.ModifierKeys.ToString() + "+" + e.Button.ToString());
                if(IsMovingCanvas(view, e)) {
                    e.Handled = true;
                    ViewMoveMode = true;
                    LastViewMoveMousePosition = e.Location;
                    view.Cursor = Cursors.NoMove2D;
                    return;
                }
                base.OnMouseDown(view, e);
            }

            /// <summary>
            /// Outside a pan, only shows the move cursor while the modifiers are held. During a
            /// pan, the view scrolls by the delta since the last event, and the origin then
            /// advances so deltas do not add up. For example, moving from (100,50) to (103,48)
            /// scrolls by (3,-2).
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e) {
                if(!ViewMoveMode) {
                    if(IsMovingCanvas(view, e)) {
                        view.Cursor = Cursors.NoMove2D;
                    }
                    base.OnMouseMove(view, e);
                    return;
                }
                if(LastViewMoveMousePosition != e.Location) {
                    view.ScrollView(e.Location.X - LastViewMoveMousePosition.X, e.Location.Y - LastViewMoveMousePosition.Y);
                    LastViewMoveMousePosition = e.Location;
                    view.Invalidate();
                }
                e.Handled = true;
                view.Cursor = Cursors.NoMove2D;
            }

            /// <summary>
            /// Any button release ends a pan that is in progress and restores the default cursor.
            /// </summary>
            public override void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e) {
                Medulla.VerboseEvent("FrameViewControl::DefaultEditor MouseUp: " + Control.ModifierKeys.ToString() + "+" + e.Button.ToString());
                if(!ViewMoveMode) {
                    base.OnMouseUp(view, e);
                    return;
                }
                e.Handled = true;
                ViewMoveMode = false;
                view.Cursor = Cursors.Default;
            }

            /// <summary>
            /// Creates the bar once, as a sibling in the parent's Controls, which requires the view
            /// to have a parent. Its height is (font height + 2) / 3, so a 13-pixel font gives 5.
            /// It is placed on the view's bottom edge by converting view coordinates to screen
            /// coordinates and then to parent coordinates. When loading ends, the bar is removed
            /// and disposed.
            /// </summary>
            public override void OnFramePendingChanged(FrameViewControl view, EventArgs e) {
                if(view.DisplayFrameStatus.Pending) {
                    if(ProgressBar == null) {
                        Rectangle client = view.ClientRectangle;
                        Control parent = view.Parent;
                        int barHeight = (view.Font.Height + 2) / 3;
                        ProgressBar = new MediaProgressBar();
                        ProgressBar.ForeColor = Color.Gold;
                        ProgressBar.BackColor = Color.DimGray;
                        ProgressBar.Location = new Point(0, client.Height - barHeight);
                        ProgressBar.Style = ProgressBarStyle.Marquee;
                        ProgressBar.Size = new Size(client.Width, barHeight);
                        ProgressBar.Location = view.PointToScreen(ProgressBar.Location);
                        ProgressBar.Location = parent.PointToClient(ProgressBar.Location);
                        parent.Controls.Add(ProgressBar);
                        ProgressBar.BringToFront();
                    }
                } else if(ProgressBar != null) {
                    ProgressBar.Parent.Controls.Remove(ProgressBar);
                    ProgressBar.Dispose();
                    ProgressBar = null;
                }
            }
        }

        /// <summary>
        /// While the media is paused and the cursor is over the view, draws a TargetSize box around
        /// the cursor showing the frame bitmap enlarged by Scale. Left-drag pans the view, and
        /// holding any other button hides the box until release.
        /// </summary>
        public class InstantMagnifierEditor : EditorBase {
            private bool ViewMoveMode;
            private bool InnerControl;
            private bool ExtraHide;
            private Point LastPosition;

            public Size TargetSize = new Size(120, 120);
            public float Scale = 2f;

            /// <summary>
            /// Shifts r, without resizing it, until it lies inside frame. For example, x = -5 with
            /// width 20 in a frame spanning 0 to 100 becomes x = 0. If r is wider than frame, the
            /// right-edge rule runs last and wins: width 120 gives x = -20.
            /// </summary>
            private static RectangleF MoveInner(RectangleF r, RectangleF frame) {
                if(r.Left < frame.Left) r.X = frame.Left;
                if(r.Top < frame.Top) r.Y = frame.Top;
                if(r.Right > frame.Right) r.X = frame.Right - r.Width;
                if(r.Bottom > frame.Bottom) r.Y = frame.Bottom - r.Height;
                return r;
            }

            /// <summary>
            /// Repaints only when paused, because while playing the box is not drawn anyway.
            /// </summary>
            public override void OnMouseEnter(FrameViewControl view, EventArgs e) {
                InnerControl = true;
                if(!view.Playing) OnlyInvalidate(view);
            }

            public override void OnMouseLeave(FrameViewControl view, EventArgs e) {
                InnerControl = false;
                if(!view.Playing) OnlyInvalidate(view);
            }

            /// <summary>
            /// A left press focuses the view and starts a pan; any other button hides the box until
            /// release.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, EditorMouseEventArgs e) {
                if((e.Button & MouseButtons.Left) != 0) {
                    view.Focus();
                    e.Handled = true;
                    ViewMoveMode = true;
                    LastPosition = e.Location;
                } else {
                    ExtraHide = true;
                }
                if(!view.Playing) OnlyInvalidate(view);
            }

            public override void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e) {
                if(ViewMoveMode) {
                    e.Handled = true;
                    ViewMoveMode = false;
                }
                ExtraHide = false;
                if(!view.Playing) OnlyInvalidate(view);
            }

            /// <summary>
            /// Ignored while playing, while hidden, or when the position has not changed. Panning
            /// scrolls and repaints; otherwise the new position is stored and a synchronous refresh
            /// moves the box with the cursor.
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e) {
                if(Visisble && !view.Playing && LastPosition != e.Location) {
                    if(ViewMoveMode) {
                        view.ScrollView(e.Location.X - LastPosition.X, e.Location.Y - LastPosition.Y);
                        LastPosition = e.Location;
                        view.Invalidate();
                        return;
                    }
                    LastPosition = e.Location;
                    OnlyRefresh(view);
                }
            }

            /// <summary>
            /// The cursor is mapped into bitmap pixels through DrawBounds. For example, with
            /// DrawBounds at x = 10 and width 400 and an 800-pixel bitmap, mouse x = 110 maps to x
            /// = 200. The source size is 120 * 800 / 400 / 2 = 120 bitmap pixels, which normally
            /// cover 60 screen pixels and are drawn into 120, a 2x enlargement. The client area is
            /// shrunk by one pixel to keep the box inside the edges. The system cursor is hidden
            /// only while the box is drawn.
            /// </summary>
            public override void OnPaint(FrameViewControl view, Graphics g) {
                bool drawn = false;
                if(InnerControl && !view.Playing && Visisble && !ExtraHide) {
                    DisplayOption option = view.LastDisplayOption;
                    Bitmap bitmap = view.FrameBitmap;
                    if(bitmap != null && option != null) {
                        Rectangle client = view.ClientRectangle;
                        Rectangle frameRect = new Rectangle(Point.Empty, bitmap.Size);
                        PointF srcCenter = new PointF(
                            (float)(LastPosition.X - option.DrawBounds.X) * (float)bitmap.Width / option.DrawBounds.Width,
                            (float)(LastPosition.Y - option.DrawBounds.Y) * (float)bitmap.Height / option.DrawBounds.Height);
                        client.Inflate(new Size(-1, -1));
                        SizeF srcSize = new SizeF(
                            (float)TargetSize.Width * (float)bitmap.Width / option.DrawBounds.Width / Scale,
                            (float)TargetSize.Height * (float)bitmap.Height / option.DrawBounds.Height / Scale);
                        RectangleF srcRect = MoveInner(new RectangleF(srcCenter.X - srcSize.Width / 2f, srcCenter.Y - srcSize.Height / 2f, srcSize.Width, srcSize.Height), frameRect);
                        RectangleF dstRect = MoveInner(new RectangleF(LastPosition.X - TargetSize.Width / 2, LastPosition.Y - TargetSize.Height / 2, TargetSize.Width, TargetSize.Height), client);
                        drawn = true;
                        g.DrawImage(bitmap, dstRect, srcRect, GraphicsUnit.Pixel);
                        using(Pen pen = new Pen(Color.Black, 2f)) {
                            g.DrawRectangle(pen, (int)dstRect.X, (int)dstRect.Y, (int)dstRect.Width, (int)dstRect.Height);
                        }
                    }
                }
                if(drawn) {
                    view.HideCursor();
                } else {
                    view.ShowCursor();
                }
            }
        }

        /// <summary>
        /// Binds a view to a translation mode so callers can transform points without passing the
        /// mode each time. Inverse builds a transformer for the opposite mode. A null view throws
        /// NullReferenceException.
        /// </summary>
        public class PointTransformer {
            private TranslationMode Mode;
            private FrameViewControl View;

            public PointTransformer(FrameViewControl view, TranslationMode mode) {
                if(view == null) {
                    throw new NullReferenceException("view");
                }
                View = view;
                Mode = mode;
            }

            public PointTransformer Inverse() {
                return new PointTransformer(View, FrameViewControl.InvertTranslationMode(Mode));
            }

            public void TransformPoints(PointF[] pts) {
                View.TransformPoints(Mode, pts);
            }

            public PointF TransformPoint(PointF pts) {
                return View.TransformPoint(Mode, pts);
            }
        }

        /// <summary>
        /// Draws through DX when a display is given and through the supplied GDI Graphics
        /// otherwise. Callers draw through Graphics and then call Present. Dispose closes the DX
        /// graphics.
        /// </summary>
        private class SmartGraphics : IDisposable {
            private MediaDXGraphicsClr mDXGfx;
            private Graphics mDXOverlayGraphics;
            private Graphics mGdiGraphics;
            private bool mNeedPresent;

            public SmartGraphics(MediaDisplayClr dis, Graphics g) {
                mDXGfx = dis == null ? null : dis.CreateGraphics();
                mGdiGraphics = g;
                mNeedPresent = false;
            }
            public SmartGraphics(Graphics g) : this((MediaDisplayClr)null, g) {
            }

            public void Dispose() {
                if(mDXGfx != null) {
                    mDXGfx.Close();
                    mDXGfx = null;
                }
            }

            /// <summary>
            /// mDXOverlayGraphics is cleared even when nothing is presented, so the next Graphics access
            /// starts a fresh DX graphics.
            /// </summary>
            public void Present() {
                mDXOverlayGraphics = null;
                if(mDXGfx != null && mNeedPresent) {
                    mNeedPresent = false;
                    mDXGfx.Present();
                }
            }

            public void NeedPresent() {
                mNeedPresent = true;
            }

            public MediaDXGraphicsClr DXG {
                get { return mDXGfx; }
            }

            /// <summary>
            /// The first access after a Present creates the DX overlay Graphics and marks a present
            /// as due; without a DX display, the GDI Graphics is returned.
            /// </summary>
            public Graphics Graphics {
                get {
                    if(mDXGfx != null && mDXOverlayGraphics == null) {
                        NeedPresent();
                        mDXOverlayGraphics = mDXGfx.CreateGraphics();
                    }
                    if(mDXOverlayGraphics != null) {
                        return mDXOverlayGraphics;
                    }
                    return mGdiGraphics;
                }
            }
        }

        /// <summary>
        /// Per-geometry strategy for layout, scrollbars, decode size and point mapping. Dispose
        /// only clears View, and EyeType is 0 unless a subclass overrides it.
        /// </summary>
        private abstract class SmartMetric : IDisposable {
            public abstract DisplayGeometry DisplayGeometry { get; }
            public abstract DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale);
            public abstract void UpdateScrollSliders(DisplayOption dis);
            public abstract void OnScrollSliders(ScrollEventArgs e);
            public abstract Size GetOptimalDisplayFrameSize(VideoStreamInfo vidInf, double extaScale, bool scaleEnabled);
            public abstract DisplayFrameParams GetDecodeDisplayFrameParams();
            public abstract void ScrollView(int dx, int dy);
            public abstract void TransformPoints(TranslationMode mode, PointF[] pts);
            public abstract PointF GetWorldUnitPixel();

            public FrameViewControl View { get; private set; }

            public SmartMetric(FrameViewControl view) {
                View = view;
            }

            public void Dispose() {
                View = null;
            }

            public virtual int EyeType {
                get { return 0; }
            }
        }

        private partial class NormalMetric : SmartMetric {
            /// <summary>
            /// Geometry for the normal display: DisplayGeometry reports Normal, and each override
            /// forwards to the matching _NormalDisplay or _NormalView method of the view.
            /// </summary>
            public NormalMetric(FrameViewControl view) : base(view) {
            }

            public override DisplayGeometry DisplayGeometry {
                [System.Diagnostics.DebuggerStepThrough]
                get { return FrameViewControl.DisplayGeometry.Normal; }
            }

            public override DisplayOption GetDisplayOption(VideoStreamInfo vidInf, VideoFrameInfo frameInf, float frameScale) {
                return View.GetDisplayOption_NormalDisplay(vidInf, frameInf, frameScale);
            }

            public override void UpdateScrollSliders(DisplayOption dis) {
                View.UpdateScrollSliders_NormalDisplay(dis);
            }

            public override void OnScrollSliders(ScrollEventArgs e) {
                View.ScrollSlider_NormalView(e);
            }
        }
    }
}
