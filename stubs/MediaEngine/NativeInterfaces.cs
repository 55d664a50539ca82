// Stand-in for native objects of the media engine that the managed code holds by pointer: the
// object behind a frame's lock (an IObjectLock pointer) and the keyframe editors of a parameter selection
// (IMediaKeyframeInstantEditor, IMediaKeyframeTimeBoundsEditor), and for what the engine tells
// about its renderer. The structs live in unmanaged memory; the frame an object lock refers to is
// held through a GC handle.

using System;
using System.Runtime.InteropServices;
using melveLia.MedullaClr.MediaClr;
using melveLia.Medulla;

namespace melveLia.Medulla.Media
{
	/// <summary>
	/// The engine's object behind an IObjectLock pointer: the frame it locks (through a GC handle)
	/// and, while locked, where the frame's pixel rows are.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct MediaFrameObjectLock
	{
		IntPtr mTarget;
		int mLocked;
		public IntPtr Scan0;
		public int Stride;

		/// <summary>A new, unlocked lock on the frame; Release frees it.</summary>
		public static IObjectLock* Create(IMediaFrame frame)
		{
			var p = (MediaFrameObjectLock*)Marshal.AllocHGlobal(sizeof(MediaFrameObjectLock));
			p->mTarget = GCHandle.ToIntPtr(GCHandle.Alloc(frame));
			p->mLocked = 0;
			p->Scan0 = IntPtr.Zero;
			p->Stride = 0;
			return (IObjectLock*)p;
		}

		/// <summary>Locks the frame (its pixels are complete and stay in place); true when they are there.</summary>
		public static bool Lock(IObjectLock* objectLock)
		{
			var p = (MediaFrameObjectLock*)objectLock;
			if (p->mLocked == 0) {
				((IMediaFrame)GCHandle.FromIntPtr(p->mTarget).Target).Lock(out p->Scan0, out p->Stride);
				p->mLocked = 1;
			}
			return p->Scan0 != IntPtr.Zero;
		}

		/// <summary>Unlocks the frame and frees the lock.</summary>
		public static void Release(IObjectLock* objectLock)
		{
			var p = (MediaFrameObjectLock*)objectLock;
			if (p == null)
				return;
			GCHandle target = GCHandle.FromIntPtr(p->mTarget);
			if (p->mLocked != 0)
				((IMediaFrame)target.Target).Unlock();
			target.Free();
			Marshal.FreeHGlobal((IntPtr)p);
		}
	}
}

namespace melveLia.Medulla.Media
{
	/// <summary>The editor of a parameter at the current instant: whether it holds for all times.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct IMediaKeyframeInstantEditor
	{
		public int TimeInvariant;
		public uint ModifyCount;

		public static IMediaKeyframeInstantEditor* Create()
		{
			var p = (IMediaKeyframeInstantEditor*)Marshal.AllocHGlobal(sizeof(IMediaKeyframeInstantEditor));
			p->TimeInvariant = 0;
			p->ModifyCount = 0;
			return p;
		}

		public static void Release(IMediaKeyframeInstantEditor* p)
		{
			if (p != null)
				Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	/// <summary>The editor of a parameter's keyframes within a time range.</summary>
	[StructLayout(LayoutKind.Sequential)]
	public unsafe struct IMediaKeyframeTimeBoundsEditor
	{
		public TimeBounds Bounds;

		public static IMediaKeyframeTimeBoundsEditor* Create()
		{
			var p = (IMediaKeyframeTimeBoundsEditor*)Marshal.AllocHGlobal(sizeof(IMediaKeyframeTimeBoundsEditor));
			p->Bounds = TimeBounds.Disabled;
			return p;
		}

		public static void Release(IMediaKeyframeTimeBoundsEditor* p)
		{
			if (p != null)
				Marshal.FreeHGlobal((IntPtr)p);
		}
	}

	/// <summary>What the engine's renderer offers.</summary>
	public static class MediaRenderer
	{
		/// <summary>The stand-in draws with GDI+ on the CPU; it has no OpenGL renderer.</summary>
		public static bool OpenGLAvailable { get { return false; } }
	}
}
