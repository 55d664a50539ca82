// Stand-in for the native stabilisation engine that the Mercalli service holds by pointer: the
// deshaker (CDeshakerV4) of one clip with its analysis iterator (CDeshakerV4.AnalysisIterator),
// the engine-wide defaults (CDeshaker), the camera lens service (CCameraIntrinsicService) and the
// Mercalli unit object that carries a clip's deshaker. Not the maker's engine: the analysis
// measures each frame's global shift against the previous one on small grey copies of the
// decoded frames; the path is the sum of those shifts, the smoothed path its moving average, and a
// stabilised frame is the source frame moved by the smoothed path less the measured one, turned by
// the rotation offset and coloured by the clip's effect values; the split-screen mode shows the
// source beside it. The structs live in unmanaged memory and reach their managed state through a
// GC handle.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using melveLia.Medulla.Media;

namespace melveLia.Medulla.SDK.Mercalli
{
	/// <summary>A GUID as the native engine passes it.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct _GUID
	{
		public Guid Value;
	}

	/// <summary>The native three-state switch: left to the profile, on or off.</summary>
	public enum InheritBool_Enum
	{
		Inherit = 0,
		True = 1,
		False = 2,
	}

	/// <summary>The engine-wide defaults that new deshakers start from.</summary>
	public static class CDeshaker
	{
		// No default profile until the program sets one.
		static _GUID mDefaultProfile;
		static bool mDefaultOperationEnabled = true;
		static InheritBool_Enum mDefaultRollingShutter = InheritBool_Enum.Inherit;
		static _GUID mDefaultSourceIntrinsic, mDefaultTargetIntrinsic;

		public static _GUID GetC_DefaultProfile() { return mDefaultProfile; }
		public static void SetC_DefaultProfile(_GUID value) { mDefaultProfile = value; }
		public static bool GetC_DefaultOperationEnabled() { return mDefaultOperationEnabled; }
		public static void SetC_DefaultOperationEnabled(bool value) { mDefaultOperationEnabled = value; }
		public static InheritBool_Enum GetC_DefaultRollingShutterCompenstationEnabled() { return mDefaultRollingShutter; }
		public static void SetC_DefaultRollingShutterCompenstationEnabled(InheritBool_Enum value) { mDefaultRollingShutter = value; }
		public static _GUID GetC_DefaultSourceCameraIntrinsic() { return mDefaultSourceIntrinsic; }
		public static void SetC_DefaultSourceCameraIntrinsic(_GUID value) { mDefaultSourceIntrinsic = value; }
		public static _GUID GetC_DefaultTargetCameraIntrinsic() { return mDefaultTargetIntrinsic; }
		public static void SetC_DefaultTargetCameraIntrinsic(_GUID value) { mDefaultTargetIntrinsic = value; }
	}

	/// <summary>The values of one lens model (frame size, focal lengths, centre, projection, distortion).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct CameraIntrinsic
	{
		public int Width, Height;
		public float Fx, Fy, Px, Py;
		public int Projection;
		public double K0;
	}

	/// <summary>
	/// The lens (camera intrinsic) service: the known lens models, each with an id, a name and its
	/// values. The stand-in knows none but the ones registered with it, so the lists start empty.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct CCameraIntrinsicService
	{
		IntPtr mState;

		class Model
		{
			public Guid Id;
			public string Name;
			public CameraIntrinsic Values;
		}

		public static CCameraIntrinsicService* Create()
		{
			var p = (CCameraIntrinsicService*)Marshal.AllocHGlobal(sizeof(CCameraIntrinsicService));
			p->mState = GCHandle.ToIntPtr(GCHandle.Alloc(new List<Model>()));
			return p;
		}

		public static void Release(CCameraIntrinsicService* p)
		{
			if (p == null)
				return;
			GCHandle.FromIntPtr(p->mState).Free();
			Marshal.FreeHGlobal((IntPtr)p);
		}

		List<Model> Models { get { return (List<Model>)GCHandle.FromIntPtr(mState).Target; } }

		public int GetCount() { return Models.Count; }

		public _GUID GetID(int index) { return new _GUID { Value = Models[index].Id }; }

		public string GetName(int index) { return Models[index].Name; }

		public CameraIntrinsic GetIntrinsic(int index) { return Models[index].Values; }

		/// <summary>Index of the model with the id, -1 when there is none.</summary>
		public int IndexOf(_GUID id) { return Models.FindIndex(m => m.Id == id.Value); }

		/// <summary>Adds a lens model, or replaces the one with the same id.</summary>
		public void Register(_GUID id, string name, CameraIntrinsic values)
		{
			int i = IndexOf(id);
			Model m = new Model { Id = id.Value, Name = name, Values = values };
			if (i < 0)
				Models.Add(m);
			else
				Models[i] = m;
		}
	}

	/// <summary>
	/// The deshaker of one clip: its analysis (the shift of every analysed frame against the one
	/// before) and the settings the render uses.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct CDeshakerV4
	{
		IntPtr mState;

		public static CDeshakerV4* Create()
		{
			var p = (CDeshakerV4*)Marshal.AllocHGlobal(sizeof(CDeshakerV4));
			p->mState = GCHandle.ToIntPtr(GCHandle.Alloc(new DeshakerState()));
			return p;
		}

		public static void Release(CDeshakerV4* p)
		{
			if (p == null)
				return;
			GCHandle h = GCHandle.FromIntPtr(p->mState);
			((DeshakerState)h.Target).FreeEffectHandles();
			h.Free();
			Marshal.FreeHGlobal((IntPtr)p);
		}

		internal DeshakerState State { get { return (DeshakerState)GCHandle.FromIntPtr(mState).Target; } }

		public uint GetPathologyCompModifiredCount() { return State.ModifyCount; }

		/// <summary>Counts every change that alters a rendered frame, the effect values' included.</summary>
		public uint GetRedrawModifiedCounter() { return State.RedrawCount + State.EffectModifyCount(); }

		/// <summary>
		/// The value of one effect of the clip (a FLOAT32, 0 is neutral), as the object a value
		/// editor attaches to with SetObject.
		/// </summary>
		public IntPtr GetEffectValue(EffectValue value) { return State.EffectHandle(value); }

		/// <summary>Which of source and result the render shows (a MediaSplitscreenValue_* id; empty: the result).</summary>
		public void SetSplitscreenMode(Guid mode) { if (State.Splitscreen != mode) { State.Splitscreen = mode; State.RedrawCount++; } }

		public int GetFieldAnalyzed() { return State.Motion.Count; }

		public bool IsAnalyzed() { return State.Complete; }

		public void SetOperationEnabled(bool value) { if (State.OperationEnabled != value) { State.OperationEnabled = value; State.RedrawCount++; } }

		public void SetViewScale(float value) { if (State.ViewScale != value) { State.ViewScale = value; State.RedrawCount++; } }

		/// <summary>Frame size of the analysed video (0 before an analysis).</summary>
		public Size GetFrameSize() { return new Size(State.Width, State.Height); }

		/// <summary>
		/// The largest correction the view scale (zoom in by 1 + ViewScale) hides without a border:
		/// the shifts (pixels of the source) and the rotation about the centre (radians) whose
		/// uncovered edge stays inside the zoomed-away margin.
		/// </summary>
		public void GetSuppressionLimits(out float x, out float y, out float zRotation, out float scale)
		{
			DeshakerState st = State;
			scale = 1 + Math.Max(0, st.ViewScale);
			x = st.Width * (1 - 1 / scale) / 2;
			y = st.Height * (1 - 1 / scale) / 2;
			double halfDiagonal = Math.Sqrt((double)st.Width * st.Width + (double)st.Height * st.Height) / 2;
			zRotation = halfDiagonal > 0 ? (float)(Math.Min(x, y) / halfDiagonal) : 0;
		}

		public void SetVideoSharpIntensity(float value) { if (State.Sharp != value) { State.Sharp = value; State.RedrawCount++; } }

		public void SetSuperLoupe(bool value) { if (State.SuperLoupe != value) { State.SuperLoupe = value; State.RedrawCount++; } }

		public void SetSmoothing(float value) { if (State.Smoothing != value) { State.Smoothing = value; State.RedrawCount++; State.ModifyCount++; } }

		public void AddZAxisRotationOffset(float deltaRad, bool quadrant)
		{
			float r = State.ZRotationOffset + deltaRad;
			// In quadrant steps the offset snaps to the nearest quarter turn.
			if (quadrant)
				r = (float)(Math.Round(r / (Math.PI / 2)) * (Math.PI / 2));
			SetZAxisRotationOffset(r);
		}

		public void SetZAxisRotationOffset(float rad) { if (State.ZRotationOffset != rad) { State.ZRotationOffset = rad; State.RedrawCount++; } }

		public float GetZAxisRotationOffset() { return State.ZRotationOffset; }

		/// <summary>Frame rate and first frame of the analysed range (seconds of the source).</summary>
		public double GetFrameRate() { return State.Rate; }

		public double GetRangeStart() { return State.Rate > 0 ? State.FirstFrame / State.Rate : 0; }

		public double GetRangeEnd() { return State.Rate > 0 ? (State.FirstFrame + State.Motion.Count) / State.Rate : 0; }

		/// <summary>The measured shift of a frame (index in the analysed range) against the one before.</summary>
		public PointF GetMotion(int index) { return State.MotionAt(index); }

		/// <summary>The shift the render applies to a frame: smoothed path less measured path.</summary>
		public PointF GetCorrection(int index) { return State.CorrectionAt(index); }

		/// <summary>Index in the analysed range of the frame at the given source time, -1 outside it.</summary>
		public int IndexOfTime(double seconds) { return State.IndexOfTime(seconds); }

		/// <summary>
		/// The analysis and the render settings, the effect values with their keyframes included,
		/// as a blob (a project keeps it with the clip).
		/// </summary>
		public byte[] SaveState() { return State.Save(); }

		/// <summary>Takes the analysis and render settings from a blob SaveState wrote.</summary>
		public void LoadState(byte[] data) { State.Load(data); }

		/// <summary>Drops the analysis (a new one starts from nothing).</summary>
		public void ResetAnalysis() { State.Reset(); }

		/// <summary>Keeps the analysed frames as the whole analysis (an analysis ended early).</summary>
		public void TruncateAnalysis() { State.Complete = State.Motion.Count > 0; State.ModifyCount++; }

		/// <summary>
		/// Starts an analysis of the file from start to end (seconds; end &lt;= start: to the end of
		/// the file). Nothing is read before the first MoveNext.
		/// </summary>
		public AnalysisIterator* CreateAnalysisIterator(string path, double start, double end)
		{
			return AnalysisIterator.Create(State, path, start, end);
		}

		/// <summary>
		/// Moves a decoded frame (BGRA rows) of the analysed range by its correction into target,
		/// then turns, moves and colours it by the rotation offset and the effect values and puts the
		/// source beside it as the split-screen mode asks. False when the frame is outside the
		/// analysis or operation is off (target then holds the source frame with the effects).
		/// </summary>
		public bool RenderStabilized(byte[] source, byte[] target, int width, int height, double seconds)
		{
			return State.Render(source, target, width, height, seconds);
		}

		/// <summary>Steps through the frames of an analysis; MoveNext: 0 more, 1 done, negative error.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public unsafe struct AnalysisIterator
		{
			IntPtr mRun;

			internal static AnalysisIterator* Create(DeshakerState state, string path, double start, double end)
			{
				var p = (AnalysisIterator*)Marshal.AllocHGlobal(sizeof(AnalysisIterator));
				p->mRun = GCHandle.ToIntPtr(GCHandle.Alloc(new AnalysisRun(state, path, start, end)));
				return p;
			}

			public static void Release(AnalysisIterator* p)
			{
				if (p == null)
					return;
				GCHandle h = GCHandle.FromIntPtr(p->mRun);
				((AnalysisRun)h.Target).Dispose();
				h.Free();
				Marshal.FreeHGlobal((IntPtr)p);
			}

			AnalysisRun Run { get { return (AnalysisRun)GCHandle.FromIntPtr(mRun).Target; } }

			public int MoveNext() { return Run.MoveNext(); }

			public float GetProgress() { return Run.Progress; }

			public int GetFramesDone() { return Run.Done; }
		}
	}

	/// <summary>The effect values a deshaker renders its frames with.</summary>
	public enum EffectValue
	{
		Exposure,
		Contrast,
		Brightness,
		Saturation,
		EnhancerContrast,
		EnhancerBrightness,
		/// <summary>The colour that shows as white (an RGBA32f; white is neutral).</summary>
		WhitePoint,
		/// <summary>The colour the picture is filtered through (an RGBA32f; white is neutral).</summary>
		TintColor,
		/// <summary>The move of the picture (a Vector3D32f; X and Y as shares of the frame's width and height).</summary>
		Translate,
	}

	/// <summary>The managed state behind a CDeshakerV4.</summary>
	internal class DeshakerState
	{
		readonly melveLia.MedullaClr.MediaClr.ValueEditor[] mEffects;
		readonly IntPtr[] mEffectHandles;
		public Guid Splitscreen;

		public DeshakerState()
		{
			int n = Enum.GetValues(typeof(EffectValue)).Length;
			mEffects = new melveLia.MedullaClr.MediaClr.ValueEditor[n];
			mEffectHandles = new IntPtr[n];
			for (int i = 0; i < n; i++) {
				mEffects[i] = new melveLia.MedullaClr.MediaClr.ValueEditor();
				if (i == (int)EffectValue.Translate)
					melveLia.MedullaClr.MediaClr.Vector3D32f.Null.WriteTo(mEffects[i]);
				else if (i >= (int)EffectValue.WhitePoint)
					melveLia.MedullaClr.MediaClr.RGBA32f.White.WriteTo(mEffects[i]);
				else
					mEffects[i].SetFLOAT32(0f);
				mEffectHandles[i] = GCHandle.ToIntPtr(GCHandle.Alloc(mEffects[i]));
			}
		}

		public IntPtr EffectHandle(EffectValue value) { return mEffectHandles[(int)value]; }

		/// <summary>An effect's value at a time of the clip (seconds; a keyframed value follows it).</summary>
		public float Effect(EffectValue value, double seconds)
		{
			object v = mEffects[(int)value].GetValueAt(melveLia.MedullaClr.ValueItem.Type_FLOAT32, seconds);
			return (v is float) ? (float)v : 0f;
		}

		public melveLia.MedullaClr.MediaClr.RGBA32f EffectColor(EffectValue value, double seconds)
		{
			object v = mEffects[(int)value].GetValueAt(melveLia.MedullaClr.MediaClr.MediaParam.ValueType_RGBA32f, seconds);
			return (v is melveLia.MedullaClr.MediaClr.RGBA32f) ? (melveLia.MedullaClr.MediaClr.RGBA32f)v : melveLia.MedullaClr.MediaClr.RGBA32f.White;
		}

		public uint EffectModifyCount()
		{
			uint sum = 0;
			foreach (var e in mEffects)
				sum += e.ModifyCount;
			return sum;
		}

		public void FreeEffectHandles()
		{
			for (int i = 0; i < mEffectHandles.Length; i++) {
				if (mEffectHandles[i] != IntPtr.Zero)
					GCHandle.FromIntPtr(mEffectHandles[i]).Free();
				mEffectHandles[i] = IntPtr.Zero;
			}
		}

		public readonly List<PointF> Motion = new List<PointF>();
		public bool Complete;
		public double Rate;
		public long FirstFrame;
		public uint ModifyCount;
		public uint RedrawCount;
		public bool OperationEnabled = true;
		/// <summary>Frame size of the analysed video.</summary>
		public int Width, Height;
		public float ViewScale, Sharp, ZRotationOffset;
		public bool SuperLoupe;
		/// <summary>0..1; the smoothing window grows with it (0.5: one second each side).</summary>
		public float Smoothing = 0.5f;

		PointF[] mCorrection;
		uint mCorrectionCount = uint.MaxValue;

		public byte[] Save()
		{
			using (var stream = new System.IO.MemoryStream())
			using (var w = new System.IO.BinaryWriter(stream)) {
				w.Write(2);
				w.Write(Rate); w.Write(FirstFrame); w.Write(Width); w.Write(Height); w.Write(Complete);
				w.Write(OperationEnabled); w.Write(Smoothing); w.Write(ViewScale); w.Write(Sharp); w.Write(ZRotationOffset);
				w.Write(Motion.Count);
				foreach (PointF m in Motion) {
					w.Write(m.X);
					w.Write(m.Y);
				}
				byte[] effects = melveLia.MedullaClr.MediaClr.ValueEditor.SaveValues(mEffects);
				w.Write(effects.Length);
				w.Write(effects);
				w.Flush();
				return stream.ToArray();
			}
		}

		public void Load(byte[] data)
		{
			using (var r = new System.IO.BinaryReader(new System.IO.MemoryStream(data))) {
				if (r.ReadInt32() != 2)
					throw new System.IO.InvalidDataException("Unknown deshaker state");
				Rate = r.ReadDouble(); FirstFrame = r.ReadInt64(); Width = r.ReadInt32(); Height = r.ReadInt32(); Complete = r.ReadBoolean();
				OperationEnabled = r.ReadBoolean(); Smoothing = r.ReadSingle(); ViewScale = r.ReadSingle(); Sharp = r.ReadSingle(); ZRotationOffset = r.ReadSingle();
				int n = r.ReadInt32();
				Motion.Clear();
				for (int i = 0; i < n; i++)
					Motion.Add(new PointF(r.ReadSingle(), r.ReadSingle()));
				melveLia.MedullaClr.MediaClr.ValueEditor.LoadValues(r.ReadBytes(r.ReadInt32()), mEffects);
			}
			ModifyCount++;
			RedrawCount++;
		}

		public void Reset()
		{
			Motion.Clear();
			Complete = false;
			ModifyCount++;
			RedrawCount++;
		}

		public void Add(PointF shift)
		{
			Motion.Add(shift);
			ModifyCount++;
		}

		public PointF MotionAt(int index)
		{
			return index >= 0 && index < Motion.Count ? Motion[index] : PointF.Empty;
		}

		public int IndexOfTime(double seconds)
		{
			if (Rate <= 0 || Motion.Count == 0)
				return -1;
			long frame = (long)Math.Floor(seconds * Rate + 0.5);
			long index = frame - FirstFrame;
			return index >= 0 && index < Motion.Count ? (int)index : -1;
		}

		public PointF CorrectionAt(int index)
		{
			if (index < 0 || index >= Motion.Count)
				return PointF.Empty;
			if (mCorrectionCount != ModifyCount)
				Smooth();
			return mCorrection[index];
		}

		/// <summary>Path = running sum of the shifts; correction = moving average of the path less the path.</summary>
		void Smooth()
		{
			int n = Motion.Count;
			var px = new double[n];
			var py = new double[n];
			double x = 0, y = 0;
			for (int i = 0; i < n; i++) {
				x += Motion[i].X;
				y += Motion[i].Y;
				px[i] = x;
				py[i] = y;
			}
			double rate = Rate > 0 ? Rate : 25;
			int radius = Math.Max(1, (int)Math.Round(Math.Max(0.05f, Smoothing) * 2 * rate));
			mCorrection = new PointF[n];
			for (int i = 0; i < n; i++) {
				int a = Math.Max(0, i - radius), b = Math.Min(n - 1, i + radius);
				double sx = 0, sy = 0;
				for (int j = a; j <= b; j++) {
					sx += px[j];
					sy += py[j];
				}
				int c = b - a + 1;
				mCorrection[i] = new PointF((float)(sx / c - px[i]), (float)(sy / c - py[i]));
			}
			mCorrectionCount = ModifyCount;
		}

		public bool Render(byte[] source, byte[] target, int width, int height, double seconds)
		{
			int index = IndexOfTime(seconds);
			bool moved = OperationEnabled && index >= 0;
			object t = mEffects[(int)EffectValue.Translate].GetValueAt(melveLia.MedullaClr.MediaClr.Vector3D32f.ValueType, seconds);
			var translate = (t is melveLia.MedullaClr.MediaClr.Vector3D32f) ? (melveLia.MedullaClr.MediaClr.Vector3D32f)t : melveLia.MedullaClr.MediaClr.Vector3D32f.Null;
			PointF c = new PointF(translate.X * width, translate.Y * height);
			if (moved) {
				PointF m = CorrectionAt(index);
				// a frame decoded at another size moves by the correction scaled to it
				if (Width > 0 && Height > 0)
					m = new PointF(m.X * width / Width, m.Y * height / Height);
				c = new PointF(c.X + m.X, c.Y + m.Y);
			}
			if (c.IsEmpty)
				Buffer.BlockCopy(source, 0, target, 0, Math.Min(source.Length, target.Length));
			else
				Shift(source, target, width, height, c.X, c.Y);
			if (ZRotationOffset != 0)
				Rotate(target, width, height, ZRotationOffset);
			ApplyEffects(target, seconds);
			Split(source, target, width, height);
			return moved;
		}

		/// <summary>
		/// Puts the source into the part of the frame the split-screen mode gives it: all of it
		/// (source only), the left half (left to right) or the upper half (top to bottom).
		/// </summary>
		void Split(byte[] source, byte[] target, int w, int h)
		{
			int stride = w * 4, rows = 0, cols = 0;
			if (Splitscreen == melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_OnlySource) {
				rows = h;
				cols = w;
			}
			else if (Splitscreen == melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_LeftToRight) {
				rows = h;
				cols = w / 2;
			}
			else if (Splitscreen == melveLia.MedullaClr.MediaClr.MediaParam.MediaSplitscreenValue_TopToBottom) {
				rows = h / 2;
				cols = w;
			}
			for (int y = 0; y < rows; y++)
				Buffer.BlockCopy(source, y * stride, target, y * stride, cols * 4);
		}

		/// <summary>Turns the picture about its centre (positive: clockwise); uncovered parts are black.</summary>
		internal static void Rotate(byte[] pic, int w, int h, float rad)
		{
			byte[] src = (byte[])pic.Clone();
			double cos = Math.Cos(rad), sin = Math.Sin(rad), cx = (w - 1) / 2.0, cy = (h - 1) / 2.0;
			for (int y = 0; y < h; y++) {
				for (int x = 0; x < w; x++) {
					// target (x, y) samples the source point turned back by rad
					double dx = x - cx, dy = y - cy;
					int sx = (int)Math.Round(cx + dx * cos + dy * sin), sy = (int)Math.Round(cy - dx * sin + dy * cos);
					int o = (y * w + x) * 4;
					if (sx < 0 || sy < 0 || sx >= w || sy >= h) {
						pic[o] = pic[o + 1] = pic[o + 2] = 0;
						pic[o + 3] = 255;
					}
					else
						Buffer.BlockCopy(src, (sy * w + sx) * 4, pic, o, 4);
				}
			}
		}

		/// <summary>
		/// Colours the picture by the effect values at its time: the white point becomes white (each
		/// channel scaled by the white point's grey over its own value), the tint colour filters it,
		/// then exposure in stops, contrast about mid grey,
		/// brightness as a lift, saturation away from each pixel's grey; the enhancer stretches the
		/// picture's own luminance range (1 % to 99 %) by its contrast share and pulls its mean
		/// towards mid grey by its brightness share.
		/// </summary>
		void ApplyEffects(byte[] pic, double seconds)
		{
			float exposure = Effect(EffectValue.Exposure, seconds), contrast = Effect(EffectValue.Contrast, seconds);
			float brightness = Effect(EffectValue.Brightness, seconds), saturation = Effect(EffectValue.Saturation, seconds);
			float enhContrast = Effect(EffectValue.EnhancerContrast, seconds), enhBrightness = Effect(EffectValue.EnhancerBrightness, seconds);
			var white = EffectColor(EffectValue.WhitePoint, seconds);
			var tint = EffectColor(EffectValue.TintColor, seconds);
			double whiteGrey = 0.114 * white.B + 0.587 * white.G + 0.299 * white.R;
			double gb = whiteGrey / Math.Max(0.02, white.B) * tint.B, gg = whiteGrey / Math.Max(0.02, white.G) * tint.G, gr = whiteGrey / Math.Max(0.02, white.R) * tint.R;
			if (exposure == 0 && contrast == 0 && brightness == 0 && saturation == 0 && enhContrast == 0 && enhBrightness == 0
				&& Math.Abs(gb - 1) < 1e-6 && Math.Abs(gg - 1) < 1e-6 && Math.Abs(gr - 1) < 1e-6)
				return;
			double gain = 1, offset = 0;
			if (enhContrast != 0 || enhBrightness != 0) {
				var hist = new int[256];
				long sum = 0;
				int n = pic.Length / 4;
				for (int o = 0; o < pic.Length; o += 4) {
					int l = (114 * pic[o] + 587 * pic[o + 1] + 299 * pic[o + 2]) / 1000;
					hist[l]++;
					sum += l;
				}
				int lo = 0, hi = 255, acc = 0;
				while (lo < 255 && (acc += hist[lo]) < n / 100)
					lo++;
				acc = 0;
				while (hi > 0 && (acc += hist[hi]) < n / 100)
					hi--;
				double stretch = hi > lo ? 255.0 / (hi - lo) : 1;
				gain = 1 + (stretch - 1) * enhContrast;
				// v + ((v - lo) * stretch - v) * share
				offset = -(hi > lo ? lo : 0) * stretch * enhContrast;
				double mean = n > 0 ? (double)sum / n * gain + offset : 128;
				offset += (128 - mean) * enhBrightness;
			}
			double expo = Math.Pow(2, exposure), con = 1 + contrast, lift = brightness * 128, sat = 1 + saturation;
			var lut = new byte[256];
			for (int v = 0; v < 256; v++) {
				double x = (v * gain + offset) * expo;
				x = (x - 128) * con + 128 + lift;
				lut[v] = (byte)Math.Max(0, Math.Min(255, Math.Round(x)));
			}
			for (int o = 0; o < pic.Length; o += 4) {
				double b = lut[Math.Min(255, (int)(pic[o] * gb + 0.5))], g = lut[Math.Min(255, (int)(pic[o + 1] * gg + 0.5))], r = lut[Math.Min(255, (int)(pic[o + 2] * gr + 0.5))];
				if (sat != 1) {
					double grey = 0.114 * b + 0.587 * g + 0.299 * r;
					b = grey + (b - grey) * sat;
					g = grey + (g - grey) * sat;
					r = grey + (r - grey) * sat;
				}
				pic[o] = (byte)Math.Max(0, Math.Min(255, Math.Round(b)));
				pic[o + 1] = (byte)Math.Max(0, Math.Min(255, Math.Round(g)));
				pic[o + 2] = (byte)Math.Max(0, Math.Min(255, Math.Round(r)));
			}
		}

		/// <summary>Moves the picture by (dx, dy) with bilinear sampling; uncovered border is black.</summary>
		internal static void Shift(byte[] src, byte[] dst, int w, int h, float dx, float dy)
		{
			int stride = w * 4;
			int ix = (int)Math.Floor(dx), iy = (int)Math.Floor(dy);
			float fx = dx - ix, fy = dy - iy;
			// target (x, y) samples source (x - dx, y - dy)
			int w00 = (int)((1 - fx) * (1 - fy) * 256), w10 = (int)(fx * (1 - fy) * 256);
			int w01 = (int)((1 - fx) * fy * 256), w11 = 256 - w00 - w10 - w01;
			for (int y = 0; y < h; y++) {
				int sy1 = y - iy, sy0 = sy1 - 1;
				for (int x = 0; x < w; x++) {
					int sx1 = x - ix, sx0 = sx1 - 1;
					int o = y * stride + x * 4;
					if (sx0 < 0 || sy0 < 0 || sx1 >= w || sy1 >= h) {
						dst[o] = dst[o + 1] = dst[o + 2] = 0;
						dst[o + 3] = 255;
						continue;
					}
					int a = sy1 * stride + sx1 * 4, b = sy1 * stride + sx0 * 4;
					int c = sy0 * stride + sx1 * 4, d = sy0 * stride + sx0 * 4;
					for (int k = 0; k < 4; k++)
						dst[o + k] = (byte)((src[a + k] * w00 + src[b + k] * w10 + src[c + k] * w01 + src[d + k] * w11 + 128) >> 8);
				}
			}
		}
	}

	/// <summary>One run of an analysis: decodes the frames in order and measures their shifts.</summary>
	internal class AnalysisRun : IDisposable
	{
		readonly DeshakerState mState;
		readonly string mPath;
		readonly double mStart, mEnd;
		MediaSource mSource;
		VideoFrameReader mReader;
		float[] mPrev;
		int mSmallW, mSmallH;
		double mScaleX, mScaleY;
		long mFirst, mCount;
		bool mFinished;

		public int Done { get; private set; }

		public AnalysisRun(DeshakerState state, string path, double start, double end)
		{
			mState = state;
			mPath = path;
			mStart = start;
			mEnd = end;
		}

		public float Progress
		{
			get { return mFinished ? 1f : (mCount > 0 ? Math.Min(1f, (float)Done / mCount) : 0f); }
		}

		public int MoveNext()
		{
			if (mFinished)
				return 1;
			try {
				if (mReader == null)
					Open();
				SourceStreamInfo v = mSource.Video;
				byte[] frame = Done < mCount ? mReader.ReadFrame(mFirst + Done, Size.Empty) : null;
				if (frame == null) {
					// Nothing decodable at all is an error; a stream shorter than announced ends here.
					if (Done == 0)
						return -1;
					return Finish();
				}
				float[] grey = SmallGrey(frame, v.Width, v.Height);
				PointF shift = PointF.Empty;
				if (mPrev != null) {
					PointF s = MotionEstimator.Estimate(mPrev, grey, mSmallW, mSmallH);
					shift = new PointF((float)(s.X * mScaleX), (float)(s.Y * mScaleY));
				}
				mState.Add(shift);
				mPrev = grey;
				Done++;
				return Done >= mCount ? Finish() : 0;
			}
			catch (Exception e) {
				melveLia.MedullaClr.Medulla.VerboseException(e);
				return -1;
			}
		}

		int Finish()
		{
			mFinished = true;
			mState.Complete = true;
			mState.ModifyCount++;
			mState.RedrawCount++;
			Close();
			return 1;
		}

		void Open()
		{
			mSource = MediaSource.Open(mPath);
			SourceStreamInfo v = mSource.Video;
			if (v == null || v.Width <= 0 || v.Height <= 0)
				throw new System.IO.InvalidDataException("No video stream in " + mPath);
			double rate = v.RateNum > 0 && v.RateDen > 0 ? (double)v.RateNum / v.RateDen : 25.0;
			long total = v.FrameCount > 0 ? v.FrameCount : (long)Math.Round((v.Duration > 0 ? v.Duration : mSource.Duration) * rate);
			mFirst = Math.Max(0, (long)Math.Round(mStart * rate));
			long last = mEnd > mStart ? Math.Min(total, (long)Math.Round(mEnd * rate)) : total;
			mCount = Math.Max(0, last - mFirst);
			mState.Reset();
			mState.Rate = rate;
			mState.FirstFrame = mFirst;
			mState.Width = v.Width;
			mState.Height = v.Height;
			int factor = Math.Max(1, (int)Math.Ceiling(Math.Max(v.Width, v.Height) / 160.0));
			mSmallW = v.Width / factor;
			mSmallH = v.Height / factor;
			mScaleX = (double)v.Width / mSmallW;
			mScaleY = (double)v.Height / mSmallH;
			mReader = new VideoFrameReader(mSource);
		}

		/// <summary>A grey copy averaged down to mSmallW x mSmallH.</summary>
		float[] SmallGrey(byte[] bgra, int w, int h)
		{
			var g = new float[mSmallW * mSmallH];
			var n = new int[mSmallW * mSmallH];
			for (int y = 0; y < h; y++) {
				int sy = y * mSmallH / h;
				for (int x = 0; x < w; x++) {
					int o = (y * w + x) * 4;
					int i = sy * mSmallW + x * mSmallW / w;
					g[i] += 0.114f * bgra[o] + 0.587f * bgra[o + 1] + 0.299f * bgra[o + 2];
					n[i]++;
				}
			}
			for (int i = 0; i < g.Length; i++)
				g[i] /= Math.Max(1, n[i]);
			return g;
		}

		void Close()
		{
			if (mReader != null) {
				mReader.Dispose();
				mReader = null;
			}
			if (mSource != null) {
				mSource.Dispose();
				mSource = null;
			}
		}

		public void Dispose()
		{
			Close();
		}
	}

	/// <summary>Global shift between two grey pictures: best mean absolute difference, refined to sub-pixels.</summary>
	internal static class MotionEstimator
	{
		/// <summary>The shift (dx, dy) with cur(x + dx, y + dy) ~ prev(x, y).</summary>
		public static PointF Estimate(float[] prev, float[] cur, int w, int h)
		{
			int r = Math.Max(2, Math.Min(w, h) / 6);
			var cost = new double[2 * r + 1, 2 * r + 1];
			int bx = 0, by = 0;
			double best = double.MaxValue;
			for (int dy = -r; dy <= r; dy++) {
				for (int dx = -r; dx <= r; dx++) {
					double c = Cost(prev, cur, w, h, dx, dy);
					cost[dy + r, dx + r] = c;
					if (c < best) {
						best = c;
						bx = dx;
						by = dy;
					}
				}
			}
			float sx = bx, sy = by;
			if (bx > -r && bx < r)
				sx += Vertex(cost[by + r, bx + r - 1], best, cost[by + r, bx + r + 1]);
			if (by > -r && by < r)
				sy += Vertex(cost[by + r - 1, bx + r], best, cost[by + r + 1, bx + r]);
			return new PointF(sx, sy);
		}

		static float Vertex(double a, double b, double c)
		{
			double d = a - 2 * b + c;
			return d > 1e-9 ? (float)Math.Max(-0.5, Math.Min(0.5, 0.5 * (a - c) / d)) : 0f;
		}

		static double Cost(float[] prev, float[] cur, int w, int h, int dx, int dy)
		{
			int x0 = Math.Max(0, -dx), x1 = Math.Min(w, w - dx);
			int y0 = Math.Max(0, -dy), y1 = Math.Min(h, h - dy);
			double sum = 0;
			for (int y = y0; y < y1; y++) {
				int p = y * w, c = (y + dy) * w + dx;
				for (int x = x0; x < x1; x++) {
					float d = prev[p + x] - cur[c + x];
					sum += d < 0 ? -d : d;
				}
			}
			int n = (x1 - x0) * (y1 - y0);
			return n > 0 ? sum / n : double.MaxValue;
		}
	}

	/// <summary>
	/// The Mercalli unit of a clip, as the engine hands it out: owns the clip's deshaker, which the
	/// service reaches by pointer.
	/// </summary>
	public unsafe sealed class MercalliUnitObject : IDisposable
	{
		CDeshakerV4* mDeshaker = CDeshakerV4.Create();

		public CDeshakerV4* Deshaker { get { return mDeshaker; } }

		public void Dispose()
		{
			CDeshakerV4.Release(mDeshaker);
			mDeshaker = null;
			GC.SuppressFinalize(this);
		}

		~MercalliUnitObject()
		{
			CDeshakerV4.Release(mDeshaker);
			mDeshaker = null;
		}
	}
}
