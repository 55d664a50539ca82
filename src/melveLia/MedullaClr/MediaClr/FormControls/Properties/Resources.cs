namespace melveLia.MedullaClr.MediaClr.FormControls.Properties
{
	using System;
	using System.IO;

	/// <summary>
	/// Resources of the form controls. The one resource the controls ask for is the blank
	/// cursor the frame view hides the mouse pointer with; it is built here as a cursor file.
	/// </summary>
	internal class Resources
	{
		private static byte[] mBlankCursor;

		internal Resources()
		{
		}

		/// <summary>
		/// A 32x32 cursor file (.cur) whose every pixel is transparent: the colour mask is all 0
		/// and the transparency mask all 1.
		/// </summary>
		internal static byte[] BlankCursor
		{
			get
			{
				if (mBlankCursor == null)
					mBlankCursor = CreateBlankCursor(32);
				return (byte[])mBlankCursor.Clone();
			}
		}

		private static byte[] CreateBlankCursor(int size)
		{
			int maskBytes = size * size / 8;
			int imageBytes = 40 + 8 + maskBytes * 2;
			using (MemoryStream ms = new MemoryStream())
			using (BinaryWriter w = new BinaryWriter(ms))
			{
				// file header: reserved, type 2 (cursor), one image
				w.Write((short)0);
				w.Write((short)2);
				w.Write((short)1);
				// directory entry: size, no palette, hot spot 0,0, image length and offset
				w.Write((byte)size);
				w.Write((byte)size);
				w.Write((byte)0);
				w.Write((byte)0);
				w.Write((short)0);
				w.Write((short)0);
				w.Write(imageBytes);
				w.Write(6 + 16);
				// bitmap header: the height counts both masks
				w.Write(40);
				w.Write(size);
				w.Write(size * 2);
				w.Write((short)1);
				w.Write((short)1);
				w.Write(0);
				w.Write(maskBytes * 2);
				w.Write(0);
				w.Write(0);
				w.Write(0);
				w.Write(0);
				// palette: black, white
				w.Write(0);
				w.Write(0x00FFFFFF);
				// colour mask, then transparency mask
				w.Write(new byte[maskBytes]);
				byte[] andMask = new byte[maskBytes];
				for (int i = 0; i < andMask.Length; i++)
					andMask[i] = 0xFF;
				w.Write(andMask);
				w.Flush();
				return ms.ToArray();
			}
		}
	}
}
