// Stand-in for the ComponentFactory.Krypton.Toolkit UI toolkit, written from its callers in this program.
// Holds the program-wide palette choice. Setting GlobalPalette makes that palette the one menus and
// controls read their plain colours and fonts from.

using System;
using System.ComponentModel;

namespace ComponentFactory.Krypton.Toolkit
{
	public class KryptonManager : Component
	{
		private static KryptonPalette currentGlobalPalette;
		private static PaletteModeManager currentGlobalPaletteMode = PaletteModeManager.Office2010Black;
		private KryptonPalette globalPalette;
		private PaletteModeManager globalPaletteMode = PaletteModeManager.Office2010Black;

		public KryptonManager()
		{
		}

		public KryptonManager(IContainer container) : this()
		{
			if (container != null) container.Add(this);
		}

		/// <summary>Raised when the global palette or its mode changes.</summary>
		public static event EventHandler GlobalPaletteChanged;

		/// <summary>The palette used by all controls when GlobalPaletteMode is Custom.</summary>
		public KryptonPalette GlobalPalette
		{
			get { return globalPalette; }
			set
			{
				globalPalette = value;
				UpdateGlobal();
			}
		}

		public PaletteModeManager GlobalPaletteMode
		{
			get { return globalPaletteMode; }
			set
			{
				globalPaletteMode = value;
				UpdateGlobal();
			}
		}

		/// <summary>The palette in force program-wide, or null when none is set.</summary>
		public static KryptonPalette CurrentGlobalPalette
		{
			get { return currentGlobalPaletteMode == PaletteModeManager.Custom ? currentGlobalPalette : null; }
		}

		public static PaletteModeManager CurrentGlobalPaletteMode
		{
			get { return currentGlobalPaletteMode; }
		}

		private void UpdateGlobal()
		{
			currentGlobalPalette = globalPalette;
			currentGlobalPaletteMode = globalPaletteMode;
			if (GlobalPaletteChanged != null) GlobalPaletteChanged(this, EventArgs.Empty);
		}
	}
}
