/*
 * Tracks asynchronous frame-loading progress and sets up the media display. BeginAsyncFrameProgess
 * stores the progress object and starts AsyncFrameProgessTimer. UpdateDisplayFrameStatus turns
 * that object into DisplayFrameStatus; when the pending state flips it changes the cursor and
 * notifies editors, and when loading ends it stops the timer and forces a refresh.
 */
using System;

using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl
    {


        void ReleaseAsyncFrameProgess()
        {
            AsyncFrameProgessTimer.Stop();
            AsyncFrameProgess = null;
        }


        void BeginAsyncFrameProgess(IAsyncProgress ap)
        {

            // While playing, the given progress is ignored and the previous AsyncFrameProgess
            // stays in place.
            if (Playing)
            {

                // Can't use asynchronous progress

            }
            else
            {
                AsyncFrameProgess = ap;

                if (ap != null)
                {
                    AsyncFrameProgessTimer.Start();
                }
            }
        }


        // @brief - 비동기 프레임 진행율이 변경되었는지를 체크하고
        // 진행상황을 재계산해 Invalidate의 주기를 조절하는 역할을 맡는다
        void UpdateDisplayFrameStatus()
        {

            NeedUpdateDisplayFrameStatus = false;

            IAsyncProgress ap = AsyncFrameProgess;
            bool oldProgressPending = DisplayFrameStatus.Pending;

            // No progress object, finished progress, playback or missing media all count as
            // complete, with a ratio of 1.
            if (ap == null || !ap.Pending || Playing || Media == null)
            {
                DisplayFrameStatus = new DisplayFrameStatusType(false, 1.0f);
            }
            else
            {
                // Progress that cannot be measured stays pending with a ratio of 1.
                if (!ap.Assessable)
                {
                    // pending infinite..  do not need to progress informtion...else
                    DisplayFrameStatus = new DisplayFrameStatusType(true, 1.0f);
                }
                else
                {

                    long currentProgress;
                    long totalProgress;
                    ap.GetProgress(out currentProgress, out totalProgress);
                    // For example, 30 of 120 gives 0.25. A total of zero or less is treated as 1.
                    DisplayFrameStatus = new DisplayFrameStatusType(
                        true, totalProgress <= 0 ? 1.0f : ((float)currentProgress / (float)totalProgress));

                    // force update frame rendering status...
                    RefreshPendingFrame();
                }
            }


            if (oldProgressPending != DisplayFrameStatus.Pending)
            {
                this.Cursor = DisplayFrameStatus.Pending ? Cursors.AppStarting : Cursors.Default;

                // Update DisplayOption's frame
                EditorFramePendingChanged(EventArgs.Empty);
            }

            // Only the pending-to-done transition stops the timer and calls RefreshFrame, which
            // forces the finished frame to be drawn.
            if (oldProgressPending == true && DisplayFrameStatus.Pending == false)
            {
                AsyncFrameProgessTimer.Stop();
                RefreshFrame();
            }
        }


        void OnDisplayPropertyChanged()
        {
            // Every editor is notified, whether it is enabled or not.
            foreach (EditorBase editor in this.Editors)
            {
                editor.OnDisplayPropertyChanged(this, EventArgs.Empty);
            }
        }

        void CreateMediaDisplay()
        {
            // If the availability test fails, an error box is shown and MediaDisplay is left
            // unassigned.
            if ( MediaDisplayClr.TestAvailable())
            {
                this.MediaDisplay = new MediaDisplayClr();
            }else
            {
                MessageBox.Show("DirectX 9c not available\nPlease install it first.\n\n https://www.microsoft.com/en-us/download/details.aspx?id=8109 ",
                    "melveLia",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
