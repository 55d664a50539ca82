/*
 * Catches keyboard messages for the whole application before they reach any control and passes
 * them as key codes to registered handlers. One static MessageFilter is added to the application
 * once, by Install. It passes each message to its member filters in the order they joined and
 * stops at the first that claims it. Each component joins in EndInit, outside the designer, and
 * leaves when disposed. Ctrl+Tab or Ctrl+? starts a group: the next letter or digit becomes
 * SuperGroup, and later keys go to handlers tagged with it until Ctrl is released. Other keys go
 * to handlers directly, and a true return swallows the message.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using melveLia.MedullaClr;



namespace melveLia.MedullaClr.MediaClr.Service {

public class AppKeysComponent : Component, ISupportInitialize, System.Windows.Forms.IMessageFilter {

/// <summary>
/// A single instance of this class is registered with Application and shared by every
/// AppKeysComponent through the static Filter field.
/// </summary>
private class MessageFilter : System.Windows.Forms.IMessageFilter {
private List<System.Windows.Forms.IMessageFilter> Filters = new List<System.Windows.Forms.IMessageFilter>();
public MessageFilter() {
Application.AddMessageFilter(this);   
}
public void AddFilter(System.Windows.Forms.IMessageFilter v) {
// Adding the same filter twice throws, so EndInit must not run twice on one component.
if (Filters.IndexOf(v) >= 0) {
throw new Exception("Already Member");
}
Filters.Add(v);
}
public void RemoveFilter(System.Windows.Forms.IMessageFilter v) {
if (Filters.IndexOf(v) >= 0) {
Filters.Remove(v);
}
}
/// <summary>
/// Members are asked in the order they were added, and the first one that returns true swallows the
/// message for the whole application.
/// </summary>
public bool PreFilterMessage(ref Message m) {
foreach (System.Windows.Forms.IMessageFilter f in Filters) {
if (f.PreFilterMessage(ref m)) {
return true;
}
}            
return false;
}
}

/// <summary>
/// Standard Win32 message identifiers for key down, key up, character and timer.
/// </summary>
const int WM_KEYDOWN = 0x0100;
const int WM_KEYUP = 0x0101;
const int WM_CHAR = 0x0102;
const int WM_TIMER = 0x0113;

private System.ComponentModel.IContainer components = null;

/// <summary>
/// Both constructors create components, so PrvDispose runs on every disposing call.
/// </summary>
protected override void Dispose( bool disposing ) {
if( disposing && (components != null) )
{
PrvDispose();
components.Dispose();
}
base.Dispose( disposing );
}

private void InitializeComponent() {
components = new System.ComponentModel.Container();
}

public AppKeysComponent() {
// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
InitializeComponent();
}

public AppKeysComponent(System.ComponentModel.IContainer container) {
container.Add(this);
//
// Required for Windows.Forms Class Composition Designer support
//
InitializeComponent();
}


/// <summary>
/// Removing from the shared filter has no effect if the component never joined, for example in the
/// designer.
/// </summary>
private void PrvDispose()
{
if (CtrlKeyHandlers != null)
{
CtrlKeyHandlers.Clear();
}
if (Filter != null) {
Filter.RemoveFilter(this);
}
}

/// <summary>
/// Static and created lazily by Install, so all instances share one registration with Application.
/// </summary>
static MessageFilter Filter;
private bool Initialized = true;
private List<IAppKeyCodeHandler> CtrlKeyHandlers = new List<IAppKeyCodeHandler>();
/// <summary>
/// True from a Ctrl+Tab or Ctrl+? key-down until Ctrl is released.
/// </summary>
private bool InnerGroupKey = false;
/// <summary>
/// Stays None until the first letter or digit after the group start, then tags every later key in
/// the group.
/// </summary>
private Keys SuperGroup = Keys.None;

public void BeginInit() {
Initialized = false;
}

/// <summary>
/// Install must come before AddFilter, because Filter is null until Install creates it.
/// </summary>
public void EndInit() {
Initialized = true;
if (!DesignMode && !Medulla.IsInDesigner) {
Install();
Filter.AddFilter(this);            
}
}

/// <summary>
/// Maps a character code to Keys. For example, 'c' (99) gives Keys.A + 2 = Keys.C. The control
/// character 3, which Ctrl+C produces, also gives Keys.C. Any other code gives Keys.None.
/// </summary>
private static Keys ToKeyCode(int c) {
if ((c >= 48) && (c <= 57)) {
return Keys.D0 + (c - 48);
} else if ((c >= 'a') && (c <= 'z')) {
return Keys.A + (c - 'a');
} else if ((c >= 'A') && (c <= 'Z')) {
return Keys.A + (c - 'A');
} else if ((c >= 1) && (c <= 31)) {
return Keys.A + (c - 1);
}
return Keys.None;
}

public bool PreFilterMessage(ref Message m) {
bool handled = false;
switch (m.Msg)
{
case WM_KEYDOWN:
{
Keys key = (Keys)m.WParam.ToInt32();
// Bit 30 of lParam is set when the key was already down, which marks auto-repeat.
bool repeat = (m.LParam.ToInt32() & (1 << 30)) != 0;
switch (key) {
// Shift pressed alone is never passed to handlers.
case Keys.ShiftKey: {
break;
}
case Keys.Tab:
case Keys.OemQuestion: {
// Requires Ctrl held without Alt. A new group start clears any SuperGroup already chosen.
if ((Control.ModifierKeys & (Keys.Control | Keys.Alt)) == Keys.Control) {
InnerGroupKey = true;
SuperGroup = Keys.None;
handled = true;
}
break;
}
default: {
Keys modkeys = Control.ModifierKeys;
if (InnerGroupKey) {
if (SuperGroup == Keys.None) {
// Only letters and digits can become the super group. Any other key here is left unhandled, and
// the group stays open.
if (((key >= Keys.A) && (key <= Keys.Z)) || ((key >= Keys.D0) && (key <= Keys.D9))) {
SuperGroup = key;
handled = true;
}
} else {
// The group stays open after dispatch, so each further key-down before Ctrl is released goes out
// with the same SuperGroup.
try {
AppKeyCodeEventArgs e = new AppKeyCodeEventArgs();
e.SuperGroup = SuperGroup;
e.Code = key;
e.Control = true;
foreach (IAppKeyCodeHandler h in CtrlKeyHandlers) {
h.OnKeyCode(e);
if (e.Handled) {
handled = true;
break;
}
}
} catch (Exception ex) {
Medulla.DebugException(ex);
}
}
} else if ((modkeys & (Keys.Control | Keys.Alt)) == Keys.Control) {
try {
AppKeyCodeEventArgs e = new AppKeyCodeEventArgs();
e.Code = key;
e.Control = true;
foreach (IAppKeyCodeHandler h in CtrlKeyHandlers) {
h.OnKeyCode(e);
if (e.Handled) {
handled = true;
break;
}
}
} catch (Exception ex) {
Medulla.DebugException(ex);
}
} else {
try {
AppKeyCodeEventArgs e = new AppKeyCodeEventArgs();
e.Code = key;
e.Control = ((modkeys & Keys.Control) != 0);
e.Repeat = repeat;
foreach (IAppKeyCodeHandler h in CtrlKeyHandlers) {
h.OnKeyCode(e);
if (e.Handled) {
handled = true;
break;
}
}
} catch (Exception ex) {
Medulla.DebugException(ex);
}
}
break;
}
}
break;
}
case WM_KEYUP: {
Keys key = (Keys)m.WParam.ToInt32();
// Releasing Ctrl always ends group mode. The key-up is swallowed only if a group was in progress.
if (key == Keys.ControlKey) {
if (InnerGroupKey || (SuperGroup != Keys.None)) {
handled = true;
}
SuperGroup = Keys.None;
InnerGroupKey = false;
} else {
// Key-ups of other keys are swallowed while a group is open.
if (InnerGroupKey) {
handled = true;
}
}
break;
}
case WM_CHAR: {
int c = m.WParam.ToInt32();
// Every character is swallowed during a group. A character can also choose SuperGroup, through
// ToKeyCode, if no key-down has chosen it yet.
if (InnerGroupKey) {
handled = true;
if (SuperGroup == Keys.None) {
SuperGroup = ToKeyCode(c);
} else {
try {
AppKeyCodeEventArgs e = new AppKeyCodeEventArgs();
e.SuperGroup = SuperGroup;
e.Code = ToKeyCode(c);
e.Control = true;
foreach (IAppKeyCodeHandler h in CtrlKeyHandlers) {
h.OnKeyCode(e);
if (e.Handled) {
break;
}
}
} catch (Exception ex) {
Medulla.DebugException(ex);
}
}
} else if ((Control.ModifierKeys & (Keys.Control | Keys.Alt)) == Keys.Control) {
try {
AppKeyCodeEventArgs e = new AppKeyCodeEventArgs();
e.Code = ToKeyCode(c);
e.Control = true;
foreach (IAppKeyCodeHandler h in CtrlKeyHandlers) {
h.OnKeyCode(e);
if (e.Handled) {
handled = true;
break;
}
}
} catch (Exception ex) {
Medulla.DebugException(ex);
}
}
break;
}
}
return handled;
}

/// <summary>
/// Idempotent: only the first call creates and registers the shared filter.
/// </summary>
public static void Install() {
if (Filter == null) {
Filter = new MessageFilter();
}
}

/// <summary>
/// A null handler throws, and duplicates are ignored. Registration order is the order handlers are
/// asked, and the first one that sets Handled stops the rest.
/// </summary>
public void RegisterCtrlKeyHandler(IAppKeyCodeHandler h)
{
if (h == null) {
throw new NullReferenceException("h");
}
if (CtrlKeyHandlers.IndexOf(h) < 0)
{
CtrlKeyHandlers.Add(h);
}
}

public void UnregisterCtrlKeyHandler(IAppKeyCodeHandler h)
{
if (h != null && CtrlKeyHandlers.IndexOf(h) >= 0 )
{
CtrlKeyHandlers.Remove(h);
}
}

} // end of class AppKeysComponent 
} // end of namespace melveLia.MedullaClr.MediaClr.Service
