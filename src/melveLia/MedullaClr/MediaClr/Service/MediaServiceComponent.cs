/*
 * Holds the media currently open for a form and manages opening, replacing and closing it,
 * reporting waiting state and error text through events. A component can be linked to a master.
 * Its media, ID and crypt properties and its open and close calls are then forwarded to that
 * master, and the master's MediaChanged and PropertyTick events are raised again here, so several
 * components share one media. Opening runs from OpenFromFileName through OpenFromPath and
 * CreateMedia, which raises Waiting while loading, to OpenMedia. OpenMedia swaps the media, raises
 * MediaChanged, closes the old media and starts a one-second timer that raises PropertyTick.
 * Static helpers check file extensions and decide whether many selected images should open as one
 * directory sequence.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using melveLia.MedullaClr;



namespace melveLia.MedullaClr.MediaClr.Service {
[Description("SuperMedia öffnen und schließen verwalten")]
[DefaultEvent("MediaChanged")]
[ToolboxItem(true)]
public class MediaServiceComponent : Component
{

/// <summary>
/// Raised during an open, a close and each timer tick. The timer skips its tick while this is
/// nonzero, so PropertyTick is not raised from inside a swap or from inside another tick.
/// </summary>
private int DisableNotifyCount = 0;
/// <summary>
/// Nesting depth of StartWaiting and StopWaiting calls. Waiting is true while it is above zero.
/// </summary>
private int WaitingCount = 0;

// Ereignisdefinitionen

[Description("Property 'Media' modified")] 
public event System.EventHandler MediaChanged ; 

[Description("Wird zyklisch aufgerufen, um Änderungen der Media-Propertes zu signalisieren")]
public event System.EventHandler PropertyTick ; 

[Description("Property 'Waiting' modified")]
public event System.EventHandler WaitingChanged ; 

[Description("Property 'ErrorText' modified")]
public event System.EventHandler ErrorTextChanged ; 

/// <summary>
/// Rise event 'ErrorTextChanged'
/// </summary>
public virtual void OnErrorTextChanged(EventArgs e) {
if (ErrorTextChanged != null) { 
ErrorTextChanged(this,e) ; 
} 
} 

/// <summary>
/// Rise event 'WaitingChanged'
/// </summary>
public virtual void OnWaitingChanged(EventArgs e) {
if (WaitingChanged != null) { 
WaitingChanged(this,e) ; 
} 
} 

/// <summary>
/// Rise event 'PropertyTick'
/// </summary>
public virtual void OnPropertyTick(EventArgs e) {
if (PropertyTick != null) { 
PropertyTick(this,e) ; 
} 
} 

/// <summary>
/// Rise event 'MediaChanged'
/// </summary>
public virtual void OnMediaChanged(EventArgs e) {
if (MediaChanged != null) { 
MediaChanged(this,e) ; 
} 
} 

[Category("Media")]
public ISuperMedia Media {
[System.Diagnostics.DebuggerStepThrough()]
get { 
if (MasterMediaService != null) {
return MasterMediaService.Media;
}                
return mMedia ; 
} 
private set {
if (MasterMediaService != null) {
MasterMediaService.Media = value;
} else { 
mMedia = value ; 
}           
}
} 

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Guid MediaID {
[System.Diagnostics.DebuggerStepThrough()]
get { 
if (MasterMediaService != null) {
return MasterMediaService.MediaID;
}
return mMediaID ; 
} 
set { 
if (MasterMediaService != null) {
MasterMediaService.MediaID = value;
} else {
mMediaID = value ; 
}
} 
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string FileName {
[System.Diagnostics.DebuggerStepThrough()]
get {
// Returns "" when no media is open.
ISuperMedia m = Media;
if (m == null) {
return "";
}
return m.Path;
}
} // end of member FileName

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Guid CryptType {
[System.Diagnostics.DebuggerStepThrough()]
get { 
if (MasterMediaService != null) {
return MasterMediaService.CryptType;
}
return mCryptType ; 
} 
set { 
if (MasterMediaService != null) {
MasterMediaService.CryptType = value;
} else {
mCryptType = value ; 
}
} 
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public string CryptKey
{
[System.Diagnostics.DebuggerStepThrough()]
get { 
if (MasterMediaService != null) {
return MasterMediaService.CryptKey;
}
return mCryptKey ; 
} 
set { 
if (MasterMediaService != null) {
MasterMediaService.CryptKey = value;
} else {
mCryptKey = value ; 
}
} 
}

[Category("Linking")]
[DefaultValue(typeof(MediaServiceComponent), "null")]
public MediaServiceComponent MasterMediaService
{
[System.Diagnostics.DebuggerStepThrough()]
get { 
return mMasterMediaService ; 
} 
set { 
if (value != this && mMasterMediaService != value) {
if (mMasterMediaService != null) {
mMasterMediaService.MediaChanged -= new EventHandler(mMasterMediaService_MediaChanged);
mMasterMediaService.PropertyTick -= new EventHandler(mMasterMediaService_PropertyTick);
}
mMasterMediaService = value ; 
if (mMasterMediaService != null) {
mMasterMediaService.MediaChanged += new EventHandler(mMasterMediaService_MediaChanged);
mMasterMediaService.PropertyTick += new EventHandler(mMasterMediaService_PropertyTick);
}
}
} 
} 

/// <summary>
/// Raises the event again with this component as sender and the master's event args.
/// </summary>
private void mMasterMediaService_PropertyTick(object sender, EventArgs e) {
OnPropertyTick(e);
}

private void mMasterMediaService_MediaChanged(object sender, EventArgs e) {
OnMediaChanged(e);
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public bool Waiting
{
[System.Diagnostics.DebuggerStepThrough()]
get {
return mWaiting; 
} 
set { 
// Raises WaitingChanged only when the value actually changes.
if (mWaiting != value) {
mWaiting = value; 
OnWaitingChanged(EventArgs.Empty); 
}
} 
}

[Browsable(false)]
public string ErrorText {
get;
private set;
}

[Browsable(false)]
public ErrorExtensionType ErrorExtension {
get;
private set;
}

public enum ErrorExtensionType {
None,
InstallCodec
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public bool TestConfigIgnoreFileSystem {
[System.Diagnostics.DebuggerStepThrough()]
get {
return mTestConfigIgnoreFileSystem;
}
set {
mTestConfigIgnoreFileSystem = value;
}
}

/// <summary>
/// Created with a 1000 ms interval in InitializeComponent, started by OpenMedia and stopped by
/// Close.
/// </summary>
private System.Windows.Forms.Timer propertyTimer;

private ISuperMedia mMedia = null;
private Guid mMediaID = Guid.Empty;
private Guid mCryptType = Guid.Empty;
private string mCryptKey = null;
private MediaServiceComponent mMasterMediaService = null;
private bool mWaiting = false;
private bool mTestConfigIgnoreFileSystem = false;

private System.ComponentModel.IContainer components = null;

public MediaServiceComponent()
{
// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
InitializeComponent();
}

public MediaServiceComponent(System.ComponentModel.IContainer container) {
container.Add(this);
//
// Required for Windows.Forms Class Composition Designer support
//
InitializeComponent();
}

/// <summary>
/// Only an unlinked component closes its media. A linked one just unlinks, so disposing it leaves
/// the master's media open. With the master cleared, setting Media to null clears the own field.
/// </summary>
private void PrvDispose() {
if (MasterMediaService == null) {
Close();
}
MasterMediaService = null;
Media = null;
MediaChanged = null;
PropertyTick = null;
WaitingChanged = null;
}

public void ObjectDispose() {
PrvDispose();            
}

/// <summary>
/// Waiting stays true during the load, and finally decrements the counter even if FromPath throws.
/// The result may be null, which callers check.
/// </summary>
public virtual ISuperMedia CreateMedia(OpenMediaParam[] par, ValueItem[] props) {
ISuperMedia res = null;            
StartWaiting();
try {
res = SuperMedia.FromPath(par, props, false);            
} finally {
StopWaiting();
}
return res;
}

/// <summary>
/// The single-parameter overloads wrap the parameter in a one-element array and pass its own
/// Properties.
/// </summary>
public ISuperMedia CreateMedia(OpenMediaParam par) {
return CreateMedia(new OpenMediaParam[] { par }, par.Properties);
}

public ISuperMedia CreateMedia(string path, Guid cryptType, string cryptKey) {
return CreateMedia(new OpenMediaParam(path, cryptType, cryptKey));
}

public ISuperMedia CreateMedia(string path) {
return CreateMedia(path, Guid.Empty, null);
}

public void SetError_MediaOffline(string path) {
string errorText = Localize.Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8;
errorText = errorText + "\n\n" + path ;
SetError(errorText, ErrorExtensionType.None);
}

/// <summary>
/// All five values must match. When linked, the values read come from the master. The file name
/// comparison is ordinal, so a path that differs only in case counts as not loaded.
/// </summary>
public bool IsClipLoaded(MediaClip clip) {
if (Media == null) {
return false;
}
if (FileName != clip.GetFullFileName()) {
return false;
}
if (MediaID != clip.GID) {
return false;
}
if (CryptType != clip.CryptType) {
return false;
}
if (CryptKey != clip.CryptKey) {
return false;
}
return true;
}

/// <summary>
/// The timer stops before the media is cleared. MediaID resets even when nothing is open.
/// MediaChanged fires before the old media closes, so listeners already see null. With realClose
/// false, the old object is detached but left open.
/// </summary>
public void Close(bool realClose)
{
if (MasterMediaService != null) {
MasterMediaService.Close(realClose);
return;
}
propertyTimer.Stop() ;
try { 
DisableNotifyCount ++ ;
MediaID = Guid.Empty;
if (Media != null) {
ISuperMedia oldMedia = Media;
Media = null; 
OnMediaChanged(System.EventArgs.Empty) ; 
if (realClose) {                    
oldMedia.Close() ; 
}
}
} finally {
DisableNotifyCount --;
}
}

public void Close() {
Close(true);    
}

/// <summary>
/// Opening the media already open changes nothing. The return value reports whether any media is
/// now open, which, when linked, is the master's.
/// </summary>
public bool OpenMedia(ISuperMedia newMedia) {
if (MasterMediaService != null) {
MasterMediaService.OpenMedia(newMedia);
} else {
if (newMedia != Media) {            
try {
DisableNotifyCount ++ ;

ISuperMedia oldMedia = Media;
// The order is: set the new media, notify listeners, then close the old one. This way listeners
// never see media that has already been closed.
Media = newMedia;
OnMediaChanged(System.EventArgs.Empty) ; 
if (oldMedia != null) {
oldMedia.Close() ; 
}
if (Media != null) { 
// An immediate tick gives listeners the properties without waiting one second for the timer.
OnPropertyTick(EventArgs.Empty);            
propertyTimer.Start();
}
} finally {
DisableNotifyCount --; 
}
}
}
return (Media != null) ;
}

/// <summary>
/// On failure, the cause is diagnosed in order: missing codec service, then a missing file, then an
/// existing file that could not be decoded. If several files are missing, the last one is named. An
/// exception becomes the error text and closes the media. SetError always runs, so success resets
/// the error to null and None.
/// </summary>
public bool OpenFromPath(OpenMediaParam[] p, ValueItem[] props)
{
ErrorExtensionType errorExtension = ErrorExtensionType.None;
string errorText = null ;
bool ok = false ;            
try {
ok = OpenMedia(CreateMedia(p, props));
if (!ok) {
// extended error info:
if (!MedullaMedia.HasInstalledMediaFileImportService()) {
errorText = Localize.Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC ;
errorExtension = ErrorExtensionType.InstallCodec;
}
if (errorText == null) {
// Test2: File exists func ?
foreach (OpenMediaParam param in p) {                        
if (!File.Exists(param.FileName)) { 
errorText = Localize.Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8;
errorText = errorText + "\n\n" + param.FileName ;                
}
}
}
if (errorText == null) {
// Test3: Multimedia pakage functioning ?
foreach (OpenMediaParam param in p) {            
if (File.Exists(param.FileName)) {
errorText = Localize.Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA ;
errorText = errorText + "\n\n" + param.FileName ;
}
}
}
}            
} catch (Exception ex) {
Medulla.VerboseWriteLine(ex.StackTrace + "\n" + ex.Message);
errorText = ex.Message ; 
Close() ;                
}            
SetError(errorText, errorExtension);
return ok ;
}

public bool OpenFromPath(OpenMediaParam p)
{
return OpenFromPath(new OpenMediaParam[] { p }, p.Properties);
}

public bool OpenFromPath(string path, Guid cryptType, string cryptKey) {
return OpenFromPath(new OpenMediaParam(path, cryptType, cryptKey));
}

public bool OpenFromPath(string path) {
return OpenFromPath(path, Guid.Empty, null);
}

/// <summary>
/// Only the first parameter's path is checked. The result is Offline if that path is missing, Ready
/// if the open succeeds, and Error otherwise.
/// </summary>
public MediaClip.StatusType OpenFromFileName(OpenMediaParam[] par, ValueItem[] props) {
MediaClip.StatusType res = MediaClip.StatusType.Error;
if (!CanOpenPathExistsCheck(par[0].FileName)) {
res = MediaClip.StatusType.Offline;
} else if (OpenFromPath(par, props)) {
res = MediaClip.StatusType.Ready ;
}
return res;
}

public MediaClip.StatusType OpenFromFileName(OpenMediaParam par) {
return OpenFromFileName(new OpenMediaParam[] { par }, par.Properties);
}

public MediaClip.StatusType OpenFromFileName(string fileName, Guid cryptType, string cryptKey) {
return OpenFromFileName(new OpenMediaParam(fileName, cryptType, cryptKey));
}

public MediaClip.StatusType OpenFromFileName(string fileName) {
return OpenFromFileName(fileName, Guid.Empty, null);
}

/// <summary>
/// Clip identity and crypt settings are copied only after a successful open, so a failed open
/// leaves the previous values.
/// </summary>
public MediaClip.StatusType OpenFromFileName(MediaClip clip)
{
if (clip == null) {
return MediaClip.StatusType.Offline;
}
OpenMediaParam[] p = CreateOpenMediaParam(clip);
MediaClip.StatusType res = OpenFromFileName(p, clip.PropertiesToArray());
if (res == MediaClip.StatusType.Ready) {
MediaID = clip.GID;            
CryptType = clip.CryptType;
CryptKey = clip.CryptKey;
}
return res;
}

/// <summary>
/// Trial open: the media is created and closed at once, and Waiting toggles meanwhile.
/// </summary>
public bool CanLoadMedia(OpenMediaParam p) {
ISuperMedia m = CreateMedia(p);
if (m == null) {
return false;
}
m.Close();
return true;
}

public bool CanLoadMedia(string fileName, Guid cryptType, string cryptKey) {
return CanLoadMedia(new OpenMediaParam(fileName, cryptType, cryptKey));
}

public bool CanLoadMedia(string fileName) {
return CanLoadMedia(fileName, Guid.Empty, null);
}

/// <summary>
/// An empty path is rejected even when the file system check is switched off. Directories count as
/// openable.
/// </summary>
public bool CanOpenPathExistsCheck(string path) 
{
if (string.IsNullOrEmpty(path)) {
return false;
}
if (TestConfigIgnoreFileSystem) {
return true;
}
if (File.Exists(path)) {
return true;
}
if (Directory.Exists(path)) {
return true;
}
return false;
}

public bool CanOpenPathExistsCheck(MediaClip clip) {
return ((clip != null) && CanOpenPathExistsCheck(clip.GetFullFileName()));
}

/// <summary>
/// Pattern entries are assumed to look like "*.ext". Substring(1) drops the first character, so
/// "*.avi" becomes ".avi", which matches GetExtension output including the dot.
/// </summary>
public static bool QuickCanLoadCheck(string fileName) {
if (string.IsNullOrEmpty(fileName)) {
return false;
}
if (Directory.Exists(fileName)) {
return true;
}
string ext = Path.GetExtension(fileName);
foreach (string item in MedullaMedia.MediaSuffixPattern.Split(';')) {
if (string.Equals(ext, item.Substring(1), StringComparison.CurrentCultureIgnoreCase))
{
return true;
}
}
return false;
}

/// <summary>
/// A name without an extension is never an image.
/// </summary>
public static bool IsImageFileName(string fileName) {
string ext = Path.GetExtension(fileName);
if (string.IsNullOrEmpty(ext)) {
return false;
}
foreach (string item in MedullaMedia.ImageSuffixPattern.Split(';')) {
if (string.Equals(ext, item.Substring(1), StringComparison.CurrentCultureIgnoreCase))
{
return true;
}
}
return false;
}

/// <summary>
/// Returns the directory of the first image in the list, or "" when there is none.
/// </summary>
public static string GetImageSequenceFileNamesFrom(string[] fileNames) {
if (fileNames.Length < 1) {
return "";
}
foreach (string item in fileNames) {            
if (IsImageFileName(item)) { 
return Path.GetDirectoryName(item);                
}
}
return "";
}

/// <summary>
/// Needs at least 10 names and counts the images in the same directory as the first image. The
/// integer division requires more than half of the names to be such images. For example, with 25
/// names, 12 images gives 25/12 = 2 and fails, while 13 images gives 25/13 = 1 and passes.
/// </summary>
public static bool CanLoadAsImageSquence(string[] fileNames) {
if (fileNames.Length < 10) {
return false;
}
int cnt = 0 ;
string lastDir = "";
foreach (string item in fileNames) {
if (IsImageFileName(item)) {
string dir = Path.GetDirectoryName(item) ;
if (cnt == 0) { 
lastDir = dir;
cnt ++;
} else if (string.Equals(lastDir, dir, StringComparison.CurrentCultureIgnoreCase)) {
cnt++;
}
}
}
if (cnt >= 10 && fileNames.Length / cnt < 2) {
return true;
}
return false;
}

/// <summary>
/// Keeps the individual files when the directory holds more than 1.2 times as many images as were
/// selected. For example, 25 images for 20 selected gives 1.25. If the user is asked, Cancel
/// returns an empty array, No keeps the files, and Yes returns the directory alone.
/// </summary>
public static string[] ConvertImageSequenceFileNames(string[] fileNames, bool ask) {
if (fileNames.Length <= 1) {
return fileNames;
}
if (!CanLoadAsImageSquence(fileNames)) {
return fileNames;
}
string dir = GetImageSequenceFileNamesFrom(fileNames);
if (string.IsNullOrEmpty(dir)) { 
return fileNames;
}
string[] dirFiles = Array.FindAll<string>(Directory.GetFiles(dir), IsImageFileName);
if (((float)dirFiles.Length / (float)fileNames.Length) > 1.2f) {
return fileNames;
}
if (ask) {
DialogResult res = MessageBox.Show(Localize.Dialog_LoadSingleImagesAsSequence_56A126170CA24A809AE02F17EB095263, "", 
MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
if (res == DialogResult.Cancel) {
return new string[0];
} else if (res == DialogResult.No) {
return fileNames;
}
}
return new string[] { dir } ; 
}

/// <summary>
/// Static, so it opens media without touching any component state, Waiting or error reporting.
/// </summary>
public static ISuperMedia DirectOpenMedia(MediaClip clip, bool forExporting) {
if (clip == null) {
return null;
}
OpenMediaParam[] openParams = CreateOpenMediaParam(clip);                                    
return SuperMedia.FromPath(openParams, clip.PropertiesToArray(), forExporting);   
}

/// <summary>
/// Only the outermost call changes Waiting, so nested loads raise WaitingChanged once.
/// </summary>
private void StartWaiting() {
if (++WaitingCount == 1) {
Waiting = true;
}
}

private void StopWaiting() {
if (--WaitingCount == 0) {
Waiting = false;
}
}

/// <summary>
/// ErrorTextChanged fires only when the text or the extension actually changes.
/// </summary>
private void SetError(string text, ErrorExtensionType ext) {
bool changed = false;
if (ErrorExtension != ext || ErrorText != text) {
changed = true;
}
ErrorExtension = ext;
ErrorText = text;
if (changed) {
OnErrorTextChanged(EventArgs.Empty);
}
}

/// <summary>
/// Builds one parameter per clip part. The first part uses the clip's full file name and crypt
/// settings, and the others use their own part file names. Each part's properties are then
/// assigned, replacing what the first constructor set. With no parts, writing index 0 throws.
/// </summary>
private static OpenMediaParam[] CreateOpenMediaParam(MediaClip clip) {
if (clip == null) {
return null;
}
OpenMediaParam[] openParams = new OpenMediaParam[clip.Parts.Count];
openParams[0] = new OpenMediaParam(clip.GetFullFileName(), clip.CryptType, clip.CryptKey, clip.PropertiesToArray());
for (int i = 1;i < openParams.Length; ++i) {
openParams[i] = new OpenMediaParam(clip.Parts[i].FileName);
}
for (int i = 0; i < openParams.Length; ++i) {
openParams[i].Properties = clip.Parts[i].PropertiesToArray();
}
return openParams;
}

private void propertyTimer_Tick(object sender, EventArgs e) {
// Skipped while no media is open or while an open, a close or another tick is running.
if (Media != null && DisableNotifyCount == 0) {
try {
DisableNotifyCount ++;
OnPropertyTick(EventArgs.Empty);                
} finally {
DisableNotifyCount --;
}
}
}

protected override void Dispose( bool disposing ) {
if (disposing) {
PrvDispose();
}
if( disposing && (components != null) ) {
components.Dispose();
}
base.Dispose( disposing );
}

/// <summary>
/// The timer is owned by components, so disposing the container disposes the timer.
/// </summary>
private void InitializeComponent() {
this.components = new System.ComponentModel.Container();

this.propertyTimer = new System.Windows.Forms.Timer(this.components);
this.propertyTimer.Interval = 1000;
this.propertyTimer.Tick += new System.EventHandler(this.propertyTimer_Tick);
}

} // end of class MediaServiceComponent 
} // end of namespace melveLia.MedullaClr.MediaClr.Service
