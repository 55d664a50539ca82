/*
 * Decides how the current media stream is shown and paints the control's non-video layers.
 * UpdateMediaDisplay reads VideoStreamInf to set the S3D and Spherical flags, adjusts the
 * requested display type, and when the effective type changes it swaps Metric and raises
 * NeedUpdateSliders. ExtraUpdateSliders later hands LastDisplayOption to the current Metric. The
 * slider routines and the scroll handlers share mScrollOffset or mSphericalOffset and
 * AutoScrollPosition, and hold DisableNotifyCount raised while they write. Playback diagnostics
 * share mPlaybackFrameStepArray, a sliding window of recent frame-number steps written by
 * StorePlayingDisplayFrameState and read by IsRealtimePlayback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl : UserControl, ISupportInitialize, IAppKeyCodeHandler
    {

        /// <summary>
        /// True once a LastDisplayOption exists. EditorPaint and EditorMouseMove check the same
        /// field and do nothing while it is null.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool Displayable
        {
            [DebuggerStepThrough]
            get
            {
                return LastDisplayOption != null;
            }

        }

        /// <summary>
        /// Set by UpdateMediaDisplay. It is false for an S3D stream in neither anaglyph nor
        /// single-eye mode, and for a spherical stream whose display type is Guid.Empty. It is true
        /// otherwise.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool ValidEditMetric { get; private set; }

        #region 디스플레이 주기 계산

        /// <summary>
        /// Must be paired with EndNormalRenderFrame in the same frame. Otherwise RenderFrameTime is
        /// measured from a stale start.
        /// </summary>
        void StartNormalRenderFrame()
        {
            RenderFrameStartTime = SystemTime;
        }

        void EndNormalRenderFrame()
        {
            // The elapsed SystemTime between the two calls.
            RenderFrameTime = SystemTime - RenderFrameStartTime;
        }
        #endregion


        void UpdateVideoStreamInf()
        {
            // Without media, VideoStreamInf is null, and UpdateMediaDisplay then treats the stream
            // as plain, neither S3D nor spherical.
            if (mMedia == null)
            {
                VideoStreamInf = null;
                return;
            }
            VideoStreamInf = mMedia.VideoStreamInf;
        }

        /// <summary>
        /// Recomputes the stereo and spherical flags, the eye mask and the effective display type
        /// on every call. Returns true only when the effective type differs from RealDisplayType,
        /// which is also the only case that replaces Metric.
        /// </summary>
        bool UpdateMediaDisplay()
        {

            bool result = false;

            // Flags are reset on each call, so a newly loaded plain stream does not keep the
            // values of the previous one.
            S3D = false;

            this.Spherical = false;
            this.ValidEditMetric = true;

            // Both mask bits set. For S3D streams, the block below narrows it to 1 for OnlyLeftEye
            // and 2 for OnlyRightEye.
            this.S3DEyeMask = 3u;

            if (VideoStreamInf!=null)
            {
                S3D = VideoStreamInf.FramePacking == MediaParam.FramePacking_S3D_SideBySide
                     || VideoStreamInf.FramePacking == MediaParam.FramePacking_S3D_TopBottom;

                Spherical = VideoStreamInf.CameraType== MediaParam.CameraType_Spherical;
            }

            Guid displayType = DisplayType;
            bool AnaglpyhRC = displayType == MediaParam.MediaDisplayType_AnaglpyhRC;
            bool OnlyLeftEye = displayType == MediaParam.MediaDisplayType_OnlyLeftEye;
            bool OnlyRightEye = displayType == MediaParam.MediaDisplayType_OnlyRightEye;
            // True for any of the three single-image modes: anaglyph, left eye only or right eye
            // only.
            bool AnySingleMono= AnaglpyhRC || OnlyLeftEye || OnlyRightEye;

            if (S3D)
            {
                if (OnlyLeftEye)
                        S3DEyeMask = 1u;
                else if (OnlyRightEye)
                        S3DEyeMask = 2u;
            }

            if (S3D)
            {
                if (!AnySingleMono)
                    this.ValidEditMetric = false;
            }
            else if (Spherical)
            {
                if (displayType== Guid.Empty)
                    this.ValidEditMetric = false;
            }
            else
            {
                // A flat stream has no second view, so any single-image mode falls back to
                // Guid.Empty. For example, a plain clip with DisplayType = OnlyRightEye ends up
                // sending Guid.Empty to MediaDisplay and gets a NormalMetric.
                if (AnySingleMono)
                {
                    displayType = Guid.Empty;
                }
            }

            // MediaDisplay receives the adjusted type on every call, even when it did not change.
            if (MediaDisplay!=null)
            {
                MediaDisplay.DisplayType = displayType;
            }


            // RealDisplayType remembers the last applied type, so Metric is rebuilt only on a real
            // change. Anaglyph, left eye and right eye pass 0, -1 and 1 to SphericalMetric; every
            // other type, Guid.Empty included, gets NormalMetric.
            if (RealDisplayType != displayType)
            {
                RealDisplayType = displayType;

                if (displayType == MediaParam.MediaDisplayType_AnaglpyhRC)
                {
                    this.Metric = new SphericalMetric(this, 0);
                }
                else if (displayType == MediaParam.MediaDisplayType_OnlyLeftEye)
                {
                    this.Metric = new SphericalMetric(this, -1);
                }
                else if (displayType == MediaParam.MediaDisplayType_OnlyRightEye)
                {
                    this.Metric = new SphericalMetric(this, 1);
                }
                else
                {
                    this.Metric = new NormalMetric(this);
                }

                result = true;
            }

            if (result)
            {
                NeedUpdateSliders = true;

                // Before initialization finishes, no editor notification or repaint happens.
                // NeedUpdateSliders is still raised so the sliders catch up later.
                if (Initialized)
                {
                    OnDisplayPropertyChanged();
                    this.Invalidate();
                }
            }

            return result;
        }

        void ReadTimeValues()
        {
            // MediaProperty must be non-null here.
            this.PlayTimeBounds = MediaProperty.EditTimeRange;
        }

        /// <summary>
        /// Converts the maximum spherical rotation from radians to slider units: degrees times
        /// SphericalSliderScale, reduced by DisplayScale when zoomed below 1. For example, π/2 rad
        /// at DisplayScale 0.5 becomes π/4, which is 45°, and with a slider scale of 10 gives 450.
        /// </summary>
        Point GetMaximumSphericalDisplayRotationDEG()
        {
            PointF max = this.MaximumSphericalRotationRAD;
            if (this.DisplayScale < 1.0f)
            {
                max.X *= this.DisplayScale;
                max.Y *= this.DisplayScale;
            }
            return new Point(
                (int)Math.Round(max.X * 180.0f / Math.PI * this.SphericalSliderScale),
                (int)Math.Round(max.Y * 180.0f / Math.PI * this.SphericalSliderScale));
        }

        /// <summary>
        /// Shifts the window left by one, dropping the oldest step, then stores the latest
        /// frame-number step at the end. For example, [1,1,2] followed by a step of 1 becomes
        /// [1,2,1].
        /// </summary>
        void StorePlayingDisplayFrameState()
        {

            Array.Copy(mPlaybackFrameStepArray, 1, mPlaybackFrameStepArray, 0, mPlaybackFrameStepArray.Length - 1);

            mPlaybackFrameStepArray[mPlaybackFrameStepArray.Length - 1] = (int)(this.PlaybackCurrDisplayFrameNumber - this.PlaybackPredDisplayFrameNumber);
        }

        /// <summary>
        /// After a reset, IsRealtimePlayback depends only on the current frame step until new steps
        /// fill the window.
        /// </summary>
        void ResetPlayingDisplayFrameState()
        {
            for (int i = mPlaybackFrameStepArray.Length; --i >= 0; )
            {
                mPlaybackFrameStepArray[i] = 0;
            }
        }

        void UpdateMedia()
        {

            // With AutoMedia set, Media follows MediaService.Media, passed through CreateMedia
            // when one is set. A missing service or missing service media clears Media. Playback
            // parameters are reset in every case.
            if (AutoMedia)
            {
                if (MediaService == null)
                {
                    Media = null;
                }
                else if (MediaService.Media == null)
                {
                    Media = null;
                }
                else if (CreateMedia != null)
                {
                    Media = CreateMedia(MediaService.Media);
                }
                else
                {
                    Media = MediaService.Media;
                }

                NeedUpdateDisplayFrameStatus = true;
            }

            ResetPlaybackParms();
        }

        /// <summary>
        /// Invalidates only the area between the frame's DrawBounds and the client rectangle, so
        /// the border repaints without touching the video area. A null option invalidates the whole
        /// control.
        /// </summary>
        void InvalidateVideoBorder(DisplayOption dis)
        {
            if (dis == null)
            {
                Invalidate();
                return;
            }
            using (GraphicsPath tempPath = new GraphicsPath())
            {
                tempPath.AddRectangle(dis.DrawBounds);
                using (Region tempRegion = new Region(tempPath))
                {
                    // The same path now holds both rectangles, so the second region spans the
                    // client area. Excluding the first region leaves only the part outside
                    // DrawBounds.
                    tempPath.AddRectangle(this.ClientRectangle);
                    using (Region tempRegion2 = new Region(tempPath))
                    {
                        tempRegion2.Exclude(tempRegion);
                        base.Invalidate(tempRegion2);
                    }
                }
            }
        }

        void InvalidateVideoBorder()
        {
            InvalidateVideoBorder(LastDisplayOption);
        }

        /// <summary>
        /// Returns true only when it invalidated the control. In async mode it just sets
        /// RedawRequired. A nested call made while RefreshFrameEnterCount is non-zero returns false
        /// without doing anything.
        /// </summary>
        bool RefreshFrame()
        {
            bool result = false;


            //
            // 강제로 리프레시가 일어났다고 가정..
            // 오버로드 되는 상황에 대한 대비..
            //
            DisplayFrameTimeCode = double.MaxValue;

            if (AsynRefresh)
            {
                RedawRequired = true;
            }
            else if (RefreshFrameEnterCount == 0)
            {

                try
                {
                    ++RefreshFrameEnterCount;

                    if (MediaProperty != null && AsynRefresh && MediaProperty.Playing)
                    {
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }

                    if (result)
                    {
                        base.Invalidate();
                    }
                }
                finally
                {
                    // Decremented in finally, so an exception from Invalidate cannot leave the
                    // guard stuck and block later refreshes.
                    --RefreshFrameEnterCount;
                }
            }

            return result;
        }

        void RefreshPendingFrame()
        {
            // Acts only when MediaProperty exists and is not playing. In async mode, FrameBitmap
            // is rebuilt from DisplayFrame before the repaint is requested.
            if (MediaProperty != null && !MediaProperty.Playing)
            {

                if (AsynRefresh)
                {
                    UpdateBitmapFromDisplayFrame();
                }

                base.Invalidate();
            }
        }

        #region New High-Fidelity Drawing helpers

        /// <summary>
        /// Draws BackgroundImage scaled by BackgroundImageScale, rounding to the nearest pixel: 101
        /// px at 0.5 gives 50.5 + 0.5, which truncates to 51. Center and any unlisted layout are
        /// centred in the client area and shifted by BackgroundImageOffset. Zoom and Stretch leave
        /// the scaled rectangle at the origin.
        /// </summary>
        void DrawBackgoundImage(Graphics g)
        {

            if (BackgroundImage != null && BackgroundImageLayout != ImageLayout.None)
            {

                //
                // Calculate background image layout
                // 
                Rectangle imageRectangle = new Rectangle(Point.Empty, BackgroundImage.Size);
                imageRectangle.Width = (int)(imageRectangle.Width * BackgroundImageScale + 0.5f);
                imageRectangle.Height = (int)(imageRectangle.Height * BackgroundImageScale + 0.5f);
                switch (BackgroundImageLayout)
                {
                    case ImageLayout.Center:
                    default:
                        // For example, an 800 px wide client and a 300 px image give X = 250 plus
                        // the offset.
                        imageRectangle.X = (this.ClientSize.Width - imageRectangle.Width) / 2 + BackgroundImageOffset.X;
                        imageRectangle.Y = (this.ClientSize.Height - imageRectangle.Height) / 2 + BackgroundImageOffset.Y;
                        break;
                    case ImageLayout.Zoom:
                    case ImageLayout.Stretch:
                        break;
                }

                //
                // Draw background image
                //
                ColorMatrix imageColorMatrix = null;
                // Opacity scales alpha. BackgroundImageColors blends each colour channel between
                // itself and the average of all three: at 1 the matrix is identity, at 0 every
                // channel entry is 0.333 (grey), and at 0.5 the diagonal is about 0.667 with
                // 0.1665 off the diagonal.
                if (BackgroundImageOpacity != 1.0f || BackgroundImageColors != 1.0f)
                {
                    imageColorMatrix = new ColorMatrix();
                    imageColorMatrix.Matrix33 = BackgroundImageOpacity;
                    float colorAmount = BackgroundImageColors;
                    imageColorMatrix.Matrix00 = 0.333f + colorAmount * (1.0f - 0.333f);
                    imageColorMatrix.Matrix11 = 0.333f + colorAmount * (1.0f - 0.333f);
                    imageColorMatrix.Matrix22 = 0.333f + colorAmount * (1.0f - 0.333f);
                    imageColorMatrix.Matrix01 = 0.333f * (1.0f - colorAmount);
                    imageColorMatrix.Matrix02 = 0.333f * (1.0f - colorAmount);
                    imageColorMatrix.Matrix10 = 0.333f * (1.0f - colorAmount);
                    imageColorMatrix.Matrix12 = 0.333f * (1.0f - colorAmount);
                    imageColorMatrix.Matrix20 = 0.333f * (1.0f - colorAmount);
                    imageColorMatrix.Matrix21 = 0.333f * (1.0f - colorAmount);
                }

                // Stays null when no colour adjustment is needed, and is passed to DrawImage as
                // null in that case.
                ImageAttributes imageAttr = null;

                if (imageColorMatrix != null)
                {
                    if (imageAttr == null)
                        imageAttr = new ImageAttributes();
                    imageAttr.SetColorMatrix(imageColorMatrix);
                }

                g.CompositingQuality = CompositingQuality.HighQuality;
                g.DrawImage(
                    BackgroundImage,
                    imageRectangle,
                    0,
                    0, BackgroundImage.Width, BackgroundImage.Height,
                    GraphicsUnit.Pixel, imageAttr);
            }
        }


        /// <summary>
        /// Fills the whole client area with the style's background, then draws the text centred.
        /// Normal uses EmptyBackgroundColor plus the background image. Error draws white on dark
        /// red. ExtraText uses ExtraTextFgColor on EmptyBackgroundColor without the image. Any
        /// other style value is handled as Normal.
        /// </summary>
        void DrawStyleTextFrame(Graphics g, StyleType style, string text)
        {

            Color foreColor;

            switch (style)
            {

                default:
                case StyleType.Normal:
                    {
                        foreColor = EmptyBackgroundForeColor;
                        using (Brush emptyBrush = new SolidBrush(EmptyBackgroundColor))
                        {
                            g.FillRectangle(emptyBrush, ClientRectangle);
                        }

                        DrawBackgoundImage(g);

                    }
                    break;

                case StyleType.Error:
                    {
                        foreColor = Color.White;
                        using (Brush errorBrush = new SolidBrush(Color.DarkRed))
                        {
                            g.FillRectangle(errorBrush, ClientRectangle);
                        }
                    }
                    break;

                case StyleType.ExtraText:
                    {

                        foreColor = ExtraTextFgColor;
                        using (Brush emptyBrush = new SolidBrush(EmptyBackgroundColor))
                        {
                            g.FillRectangle(emptyBrush, ClientRectangle);
                        }
                    }
                    break;
            }


            if (!string.IsNullOrEmpty(text))
            {

                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;


                using (Brush textBrush = new SolidBrush(foreColor))
                {
                    g.DrawString(text, Font, textBrush, ClientRectangle, strFormat);
                }

            }

            return;
        }

        /// <summary>
        /// Centres the overlay on the control's Width and Height, not on ClientSize. The measured
        /// size is truncated and grown by one, so 120.4 x 15.2 becomes 121 x 16, and in a 400 x 300
        /// control it starts at (139, 142). A null font falls back to the control's Font, and a
        /// Transparent foreground falls back to ForeColor.
        /// </summary>
        void DrawOverlayTextFrame(Graphics g, Overlay ol)
        {
            Font font = ol.Font == null ? Font : ol.Font;

            SizeF textSize = g.MeasureString(ol.Text, font);

            Size textFrameSize = new Size((int)textSize.Width + 1, (int)textSize.Height + 1);

            Rectangle outterBounds = new Rectangle();
            outterBounds.X = (this.Width - textFrameSize.Width) / 2;
            outterBounds.Y = (this.Height - textFrameSize.Height) / 2;
            outterBounds.Width = textFrameSize.Width;
            outterBounds.Height = textFrameSize.Height;

            // The background box is the text rectangle grown by Padding on each side, and is drawn
            // only when BgColor is not Transparent.
            if (ol.BgColor != Color.Transparent)
            {
                Rectangle backBounds = outterBounds;

                backBounds.Width += ol.Padding.Horizontal;
                backBounds.Height += ol.Padding.Vertical;
                backBounds.X -= ol.Padding.Left;
                backBounds.Y -= ol.Padding.Top;

                using (Brush bgBrush = new SolidBrush(ol.BgColor))
                {
                    g.FillRectangle(bgBrush, backBounds);
                }
            }

            if (!string.IsNullOrEmpty(ol.Text))
            {

                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;

                using (Brush textBrush = new SolidBrush(ol.FgColor == Color.Transparent ? this.ForeColor : ol.FgColor))
                {
                    g.DrawString(ol.Text, font, textBrush, outterBounds, strFormat);
                }
            }

            return;
        }

        #endregion

        #region Playing Statistic & Warning

        /// <summary>
        /// Draws a diagnostic panel at the top left of bounds, Font.Height * 15 pixels wide, with
        /// six text lines and bars for queue fill, frame interval, render time, blit time and frame
        /// delta. Any exception is passed to Medulla.DebugException instead of escaping the paint.
        /// </summary>
        void DrawPlayStatistics(Graphics g, Rectangle bounds)
        {

            try
            {
                const int c_text_delta = 1;
                const int c_bar_height = 4;
                const int c_bar_gap = 6;
                const int c_maxima = 15;
                Brush textBrush = Brushes.White;

                Brush backBrush = Brushes.DimGray;

                int text_height = Font.Height + c_text_delta;


                int barWidth;
                {

                    int filled = PlayFrames.Count;

                    int frameStep = (int)Math.Floor((double)mPlaybackFrameStep);

                    barWidth = this.Font.Height * c_maxima;


                    // Speed is capped at 1, so faster-than-normal playback does not raise the
                    // displayed rate. A missing MediaPlayback counts as speed 1.
                    double speed = MediaPlayback == null ? 1 : Math.Min(1, MediaPlayback.PlaybackSpeed);

                    string text1 = string.Format(
                        "Rate:{0:0.00}  Queue:{1}  DelF:{2}",
                        (PlaybackRateTime * speed) / frameStep,
                        filled,
                        PlaybackDeleteUnusedFrameCount);

                    string text2 = string.Format(
                        "{0:0.0} ms (Frame to Frame)",
                        (PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime) * 1000);

                    string text3 = string.Format(
                        "{0:0.0} ms (Frame rendering)",
                        PlaybackAvgRenderFrameTime * 1000);

                    string text4 = string.Format(
                        "{0:0.0} ms (Blt Frame)",
                        PlaybackAvgDisplayFrameTime * 1000);

                    string text5 = string.Format(
                        "{0} Frame-Delta ({1:0.0}) {2}",
                        PlaybackCurrDisplayFrameNumber - PlaybackPredDisplayFrameNumber,
                        mPlaybackFrameStep,
                        PlaybackIsRealtime ? "(real-time)" : "");

                    string text6 = string.Format(
                        "Render-Size:  {0} x {1}  [1/{2}]",
                        this.PlaybackRenderSize.Width,
                        this.PlaybackRenderSize.Height,
                        1 / this.MaximumPlaybackRenderScale);


                    // The timing rows start 30 px below the top. The background is sized for five
                    // rows of text, gap and bar.
                    int barTop = bounds.Y + 30;


                    g.FillRectangle(
                        backBrush,
                        bounds.X,
                        bounds.Y,
                        barWidth,
                        barTop - bounds.Y + (text_height + c_bar_gap + c_bar_height) * 5);

                    //
                    // Text1
                    //
                    g.DrawString(text1, Font, textBrush, bounds.Location);
                    // The queue bar shows filled / (MaxPlayFrameCount + 1) of barWidth. For
                    // example, with a 13 px font (barWidth 195), 7 queued frames out of a maximum
                    // of 12 give 7 * 195 / 13 = 105 px.
                    g.FillRectangle(
                        Brushes.Cyan,
                        bounds.X,
                        bounds.Y + text_height,
                        filled * barWidth / (MaxPlayFrameCount + 1),
                        c_bar_gap);


                    //
                    //Text2
                    //
                    g.DrawString(text2, Font, textBrush, bounds.X, barTop);
                    barTop += text_height;
                    // Timing bars are one pixel per millisecond, capped at barWidth.
                    g.FillRectangle(
                        Brushes.Red,
                        bounds.X,
                        barTop,
                        Math.Min(barWidth, (int)((PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime) * 1000)),
                        c_bar_gap);
                    barTop += c_bar_gap;

                    barTop += c_bar_height;

                    //
                    // Text3
                    //
                    g.DrawString(text3, Font, textBrush, bounds.X, barTop);
                    barTop += text_height;
                    g.FillRectangle(
                        Brushes.Red,
                        bounds.X,
                        barTop,
                        Math.Min(barWidth, (int)(PlaybackAvgRenderFrameTime * 1000)),
                        c_bar_gap);
                    barTop += c_bar_gap;

                    barTop += c_bar_height;

                    //
                    // Text4
                    //
                    g.DrawString(text4, Font, textBrush, bounds.X, barTop);
                    barTop += text_height;
                    g.FillRectangle(
                        Brushes.Red,
                        bounds.X,
                        barTop,
                        Math.Min(barWidth, (int)(PlaybackAvgDisplayFrameTime * 1000)),
                        c_bar_gap);
                    barTop += c_bar_gap;


                    barTop += c_bar_height;

                    //
                    // Text5
                    //
                    g.DrawString(text5, Font, textBrush, bounds.X, barTop);
                    barTop += text_height;
                    // The frame-delta bar uses 4 px per frame advanced, also capped at barWidth.
                    g.FillRectangle(
                        Brushes.Red,
                        bounds.X,
                        barTop,
                        Math.Min(barWidth, 4 * (PlaybackCurrDisplayFrameNumber - PlaybackPredDisplayFrameNumber)),
                        c_bar_gap);
                    barTop += c_bar_gap;

                    barTop += c_bar_height;

                    //
                    // Text6
                    //
                    g.DrawString(text6, Font, textBrush, bounds.X, barTop);
                    barTop += text_height;
                    barTop += c_bar_height;



                }

            }
            catch (Exception ex)
            {
    #pragma warning disable 0612
                Medulla.DebugException(ex);
    #pragma warning restore 0612
            }

        }

        /// <summary>
        /// Keeps a smoothed playback rate in LastPlaybackWarnFps and shows a low-rate warning at
        /// the top right of bounds while playback is not real-time. Once shown, the warning also
        /// stays up until PlaybackWarnEndDisplayTime.
        /// </summary>
        void DrawPlaybackWarn(Graphics g, Rectangle bounds)
        {


            double frameDisplayTime = PlaybackCurrDisplayFrameTime - PlaybackPredDisplayFrameTime;
            double framesInc = PlaybackCurrDisplayFrameNumber - PlaybackPredDisplayFrameNumber;


            // The rate is capped at 1.5 divided by the last frame interval. The 0.00001 floor
            // keeps a zero interval from dividing by zero.
            double validPlaybackRate = Math.Min(PlaybackRateTime, 1.5 / Math.Max(0.00001, frameDisplayTime));

            double nowTime = SystemTime;

            bool realPlayback = PlaybackIsRealtime;

            bool warnDisplaying = false;
            //
            // calculate exp-average
            //
            if (framesInc > 0)
            {

                // The average is updated only when the frame number advanced, and it is
                // asymmetric: it rises fast and falls slowly. From 20, a sample of 30 gives (20 +
                // 90) / 4 = 27.5, while a sample of 10 gives (60 + 10) / 4 = 17.5. A value of 1 or
                // less is replaced by the sample directly.
                if (LastPlaybackWarnFps <= 1)
                {
                    LastPlaybackWarnFps = validPlaybackRate;
                }
                else if (validPlaybackRate > LastPlaybackWarnFps)
                {
                    LastPlaybackWarnFps = (LastPlaybackWarnFps + validPlaybackRate * 3) / 4;
                }
                else
                {
                    LastPlaybackWarnFps = (LastPlaybackWarnFps * 3 + validPlaybackRate) / 4;
                }
            }

            if (PlaybackWarnEndDisplayTime > 0 && nowTime < PlaybackWarnEndDisplayTime)
            {
                warnDisplaying = true;
            }

            if (!realPlayback || warnDisplaying)
            {
                const int delta = 4;

                Brush textBrush = Brushes.Red;
                Brush backBrush = Brushes.Black;

                // The shown rate is rounded up to an even number: 17.5 gives ceil(8.75) * 2 = 18.
                string text = string.Format(
        LowPlaybackRateText,
        Math.Ceiling(LastPlaybackWarnFps * 0.5) * 2);
                SizeF textSize = g.MeasureString(text, Font);

                Size textFrameSize = new Size(
                    (int)textSize.Width,
                    (int)textSize.Height);

                Rectangle outterBounds = new Rectangle(
                    bounds.Right - textFrameSize.Width - delta * 2,
                    bounds.Top,
                    textFrameSize.Width + delta,
                    textFrameSize.Height + delta * 2);

                g.FillRectangle(backBrush, outterBounds);
                g.DrawString(
                    text,
                    Font,
                    textBrush,
                    outterBounds.Left + delta,
                    outterBounds.Top + delta);

                // The end time is set once, when the warning first appears, to 2 later on the
                // SystemTime clock. It is cleared only when playback is real-time and that time
                // has passed.
                if (PlaybackWarnEndDisplayTime <= 0)
                {
                    PlaybackWarnEndDisplayTime = nowTime + 2;
                }

            }
            else
            {

                PlaybackWarnEndDisplayTime = 0;
            }
        }

        /// <summary>
        /// Real-time means the current step is exactly one frame and no step in the window exceeds
        /// one. For example, a window of [1,1,2,1] gives false even when the current step is 1.
        /// </summary>
        bool IsRealtimePlayback()
        {
            if (this.PlaybackCurrDisplayFrameNumber
                != this.PlaybackPredDisplayFrameNumber + 1)
            {
                return false;
            }

            for (int i = mPlaybackFrameStepArray.Length; --i >= 0; )
            {
                if (mPlaybackFrameStepArray[i] > 1)
                {
                    return false;
                }
            }

            return true;
        }


        #endregion



        void UpdateScrollSliders(DisplayOption dis)
        {
            // Metric is the object UpdateMediaDisplay swaps when the display type changes.
            this.Metric.UpdateScrollSliders(dis);
        }

        /// <summary>
        /// Runs only when AutoScroll is on. A non-null option resizes AutoScrollMinSize to its
        /// virtual bounds plus ScrollEnlargement; the scroll handlers pass null, which keeps the
        /// current size. DisableNotifyCount is held raised and always lowered in finally.
        /// </summary>
        void UpdateScrollSliders_NormalDisplay(DisplayOption dis)
        {

            if (this.AutoScroll)
            {

                try
                {
                    ++DisableNotifyCount;

                    Rectangle bounds = GetFrameDisplayRectangle();

                    if (dis != null)
                    {
                        this.AutoScrollMinSize = new Size(
                            dis.VirtualDrawBounds.Size.Width + ScrollEnlargement.Horizontal,
                            dis.VirtualDrawBounds.Size.Height + ScrollEnlargement.Vertical);
                    }

                    // The offset that centres the virtual area within the frame display rectangle.
                    // It is negative when the virtual area is larger.
                    int x = bounds.X + (bounds.Width - this.AutoScrollMinSize.Width) / 2;
                    int y = bounds.Y + (bounds.Height - this.AutoScrollMinSize.Height) / 2;

                    int max_hor = Math.Max(0, this.AutoScrollMinSize.Width - this.ClientSize.Width);
                    int max_ver = Math.Max(0, this.AutoScrollMinSize.Height - this.ClientSize.Height);

                    // Limits a negative offset to the scrollable overflow. For example, a 1200 px
                    // virtual width in an 800 px client gives max_hor 400, so an offset of -500
                    // becomes -400.
                    mScrollOffset.X = -Math.Min(max_hor, -mScrollOffset.X);
                    mScrollOffset.Y = -Math.Min(max_ver, -mScrollOffset.Y);

                    AutoScrollPosition = new Point(
                        -(mScrollOffset.X + x),
                        -(mScrollOffset.Y + y));


                }
                finally
                {
                    --DisableNotifyCount;
                }

            }
        }

        /// <summary>
        /// Maps spherical rotation onto the scroll bars. The scroll range is the maximum angle in
        /// slider units plus the client size minus one. Offsets are wrapped into a range centred on
        /// zero before being pushed to the scroll position and to MediaDisplay.
        /// </summary>
        void UpdateScrollSliders_SphericalDisplay(DisplayOption dis)
        {

            try
            {

                //
                // Get maximum angle
                //
                var max = GetMaximumSphericalDisplayRotationDEG();


                ++DisableNotifyCount;

                this.AutoScrollMinSize = new Size(
                    max.X + ClientSize.Width - 1,
                    max.Y + this.ClientSize.Height - 1);

                // The offset wraps into [-max/2, max/2). For example, with max.X 360 an offset of
                // 200 gives (200 + 540) % 360 - 180 = -160.
                this.mSphericalOffset.X = ((mSphericalOffset.X + max.X * 3 / 2) % max.X) - max.X / 2;
                this.mSphericalOffset.Y = ((mSphericalOffset.Y + max.Y * 3 / 2) % max.Y) - max.Y / 2;


                AutoScrollPosition = new Point(
                    mSphericalOffset.X + max.X / 2,
                    mSphericalOffset.Y + max.Y / 2);

                if (this.MediaDisplay != null)
                {
                    // The vertical offset goes in as the first rotation argument and the
                    // horizontal one as the second, both converted from scaled degrees back to
                    // radians.
                    this.MediaDisplay.SetSphericalViewRotation(
                        (float)(mSphericalOffset.Y * Math.PI / 180.0) / SphericalSliderScale,
                        (float)(mSphericalOffset.X * Math.PI / 180.0) / SphericalSliderScale);
                }



            }
            finally
            {
                --DisableNotifyCount;
            }


        }

        void ExtraUpdateSliders()
        {
            // The flag is cleared before recomputing the sliders from LastDisplayOption.
            NeedUpdateSliders = false;
            UpdateScrollSliders(LastDisplayOption);
        }

        /// <summary>
        /// Inverse of UpdateScrollSliders_NormalDisplay: it recovers mScrollOffset from the current
        /// AutoScrollPosition minus the centring offset, then reruns the update with null to clamp
        /// and reposition without resizing.
        /// </summary>
        void ScrollSlider_NormalView(ScrollEventArgs e)
        {

            Rectangle bounds = GetFrameDisplayRectangle();

            int x = bounds.X + (bounds.Width - this.AutoScrollMinSize.Width) / 2;
            int y = bounds.Y + (bounds.Height - this.AutoScrollMinSize.Height) / 2;

            mScrollOffset.X = this.AutoScrollPosition.X - x;
            mScrollOffset.Y = this.AutoScrollPosition.Y - y;
            UpdateScrollSliders(null);

        }

        void ScrollSlider_SphericalView(ScrollEventArgs e)
        {
            var max = GetMaximumSphericalDisplayRotationDEG();
            // AutoScrollPosition reads back negative, so negating it gives 0..max, and subtracting
            // max/2 gives the centred angle. The rerun then wraps it and updates MediaDisplay's
            // rotation.
            mSphericalOffset.X = -AutoScrollPosition.X - max.X / 2;
            mSphericalOffset.Y = -AutoScrollPosition.Y - max.Y / 2;
            UpdateScrollSliders(null);
        }


    }
}
