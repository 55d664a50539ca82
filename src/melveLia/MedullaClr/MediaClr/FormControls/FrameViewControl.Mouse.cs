/*
 * Routes paint, mouse, keyboard, focus and drag events from the control to its Editors list.
 * Painting goes from the first editor to the last, so later editors draw over earlier ones. Most
 * input goes from the last editor to the first and stops at the first that marks it handled. Mouse
 * down and double click also move FocusedEditor to the editor that took the event. Enter, leave
 * and the custom notifications reach every editor, and drag data is wrapped for OnExtraDragOver
 * and OnExtraDragDrop.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl
    {
        /// <summary>
        /// Nothing is painted without a display option. The graphics state is saved before each
        /// visible editor and restored after it, so transforms or clipping set by one editor do not
        /// carry into the next.
        /// </summary>
        void EditorPaint(SmartGraphics sg)
        {
            if (this.Editors.Count > 0)
            {
                if (LastDisplayOption == null)
                    return;

                Graphics g = sg.Graphics;
                var state = g.Save();
                
                for (int i = 0; i < Editors.Count; ++i)
                {
                    if (Editors[i].Visisble)
                    {
                        Editors[i].OnPaint(this, g);
                        g.Restore(state);
                        state = g.Save();
                    }
                }
            }
        }
        /// <summary>
        /// FocusedEditor is cleared first, so a click that no editor handles leaves no editor
        /// focused. Disabled editors are skipped, but args.Handled is still checked after each
        /// step.
        /// </summary>
        public bool EditorMouseDown(MouseEventArgs e)
        {
            EditorMouseEventArgs args = new EditorMouseEventArgs(e);

            this.FocusedEditor = null;

            for (int i = this.Editors.Count; --i >= 0; )
            {
                EditorBase editor = this.Editors[i];

                if (editor.Enabled)
                {
                    editor.OnMouseDown(this, args);
                }

                if (args.Handled)
                {

                    //
                    // New focus owner
                    //
                    if (this.Editors.Contains(editor))
                    {
                        this.FocusedEditor = editor;
                        break;
                    }

                    //
                    // mybe owner is deleted during event processing...
                    // editor->OnMouseDown() 내부에서 Focus를 날려버렸을 수 있음
                    //
                    else if (this.FocusedEditor == editor)
                    {
                        this.FocusedEditor = null;
                        break;
                    }
                    break;
                }
            }

            return args.Handled;
        }



        public bool EditorMouseUp(MouseEventArgs e)
        {

            EditorMouseEventArgs args = new EditorMouseEventArgs(e);

            for (int i = this.Editors.Count; --i >= 0; )
            {
                if (this.Editors[i].Enabled)
                {
                    this.Editors[i].OnMouseUp(this, args);
                }
                if (args.Handled)
                    break;
            }

            return args.Handled;
        }


        public bool EditorMouseMove(MouseEventArgs e)
        {

            // Without a display option there is no frame to hit-test, so the move is reported as
            // unhandled and no editor sees it.
            if (LastDisplayOption == null)
                return false;

            EditorMouseEventArgs args = new EditorMouseEventArgs(e);

            for (int i = this.Editors.Count; --i >= 0; )
            {
                if (Editors[i].Enabled)
                {
                    Editors[i].OnMouseMove(this, args);
                }
                if (args.Handled)
                    break;
            }

            return args.Handled;
        }

        public bool EditorMouseWheel(MouseEventArgs e)
        {

            // The wheel direction is +1 or -1 depending on the global MouseWheelForward setting,
            // and is carried in the args for every editor.
            int wheelForwardValue = MediaSingletonComponent.Singleton.MouseWheelForward ? 1 : -1;

            EditorMouseEventArgs args = new EditorMouseEventArgs(e, wheelForwardValue);

            for (int i = this.Editors.Count; --i >= 0; )
            {
                if (Editors[i].Enabled)
                {
                    Editors[i].OnMouseWheel(this, args);
                }
                if (args.Handled)
                    break;
            }
            return args.Handled;
        }

        public bool EditorMouseDoubleClick(MouseEventArgs e)
        {

            EditorMouseEventArgs args = new EditorMouseEventArgs(e);
            // Focus is handled as in EditorMouseDown: the editor that handles the double click
            // becomes focused, but only while it is still in Editors.
            this.FocusedEditor = null;
            for (int i = this.Editors.Count; --i >= 0; )
            {
                EditorBase editor = Editors[i];
                if (editor.Enabled)
                {
                    editor.OnMouseDoubleClick(this, args);
                }

                if (args.Handled)
                {
                    if (this.Editors.Contains(editor))
                    {
                        FocusedEditor = editor;
                        break;
                    }
                    else if (this.FocusedEditor == editor)
                    {
                        FocusedEditor = null;
                        break;
                    }
                    break;
                }
            }
            return args.Handled;
        }

        public bool EditorKeyDown(KeyEventArgs e)
        {

            // Uses the caller's KeyEventArgs. If Handled is already true on entry, at most the
            // last editor is called before the loop stops.
            for (int i = this.Editors.Count; --i >= 0; )
            {
                if (Editors[i].Enabled)
                {
                    Editors[i].OnKeyDown(this, e);
                }
                if (e.Handled)
                    break;
            }

            return e.Handled;
        }

        public bool EditorKeyUp(KeyEventArgs e)
        {

            for (int i = this.Editors.Count; --i >= 0; )
            {
                if (Editors[i].Enabled)
                {
                    Editors[i].OnKeyUp(this, e);
                }
                if (e.Handled)
                    break;
            }
            return e.Handled;
        }

        public bool EditorKeyPress(KeyPressEventArgs e)
        {

            for (int i = this.Editors.Count; --i >= 0; )
            {
                if (Editors[i].Enabled)
                {
                    Editors[i].OnKeyPress(this, e);
                }
                if (e.Handled)
                    break;
            }

            return e.Handled;
        }

        /// <summary>
        /// Unlike the other input handlers, this goes from the first editor to the last, and stops
        /// once an editor sets IsInputKey.
        /// </summary>
        public bool EditorPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            foreach (var v in Editors)
            {
                if (v.Enabled)
                {
                    v.OnPreviewKeyDown(this, e);
                }
                if (e.IsInputKey)
                {
                    break;
                }
            }
            return e.IsInputKey;
        }


        //
        // WinForm event..
        //
        public void EditorEnter(EventArgs e)
        {

            // Enter, leave and mouse enter/leave reach every editor, including disabled ones, with
            // no stop condition.
            foreach (EditorBase editor in this.Editors)
            {
                editor.OnEnter(this, e);
            }
        }

        public void EditorLeave(EventArgs e)
        {

            foreach (EditorBase editor in this.Editors)
            {
                editor.OnLeave(this, e);
            }
        }

        public void EditorMouseEnter(EventArgs e)
        {

            foreach (EditorBase editor in this.Editors)
            {
                editor.OnMouseEnter(this, e);
            }
        }

        public void EditorMouseLeave(EventArgs e)
        {

            foreach (EditorBase editor in this.Editors)
            {
                editor.OnMouseLeave(this, e);
            }
        }


        // Custom event..

        public void EditorFramePendingChanged(EventArgs e)
        {

            foreach (EditorBase editor in this.Editors)
            {
                editor.OnFramePendingChanged(this, e);
            }
        }

        /// <summary>
        /// Broadcast to all editors regardless of Enabled.
        /// </summary>
        public void EditorPlayingChanged(EventArgs e)
        {

            foreach (EditorBase editor in this.Editors)
            {
                editor.OnPlayingChanged(this, e);
            }
        }

        void DragOver_ValueSetData(DragEventArgs e, melveLia.MedullaClr.DragValueSetData data)
        {

            // The effect chosen by the OnExtraDragOver handlers is copied back to the WinForms
            // event.
            DragValueEventArgs dve = new DragValueEventArgs(e, data);

            this.OnExtraDragOver(dve);


            e.Effect = dve.Effect;
        }



        void DragDrop_ValueSetData(DragEventArgs e, melveLia.MedullaClr.DragValueSetData data)
        {
            DragValueEventArgs dve = new DragValueEventArgs(e, data);

            this.OnExtraDragDrop(dve);

            e.Effect = dve.Effect;

        }

        // @brief 뷰에서 사용할 에러 텍스트를 설정한다.
        public void DisplayError(string text)
        {
            // Null or empty text clears CurrentOverlay, which removes whatever overlay is shown,
            // not only an error one.
            if (string.IsNullOrEmpty(text))
            {
                CurrentOverlay = null;
                return;
            }
            CurrentOverlay = new Overlay(text, StyleType.Error);
        }


    }
}
