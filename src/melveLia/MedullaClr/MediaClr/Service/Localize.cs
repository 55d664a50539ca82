using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// The texts of the media service components, in English and German; other languages fall back
  /// to English. Each property reads a fixed index, so both tables list the same texts in the same
  /// order.
  /// </summary>
  public static class Localize
  {
    private static string[] mTextArray;

    private static string[] CreateTextArray()
    {
      string language = pSystemClr.Localize.TwoLetterLanguageName;
      if (string.Equals(language, "de", StringComparison.InvariantCultureIgnoreCase))
        return CreateTextArray_de();
      return CreateTextArray_en();
    }

    private static string[] CreateTextArray_en()
    {
      return new string[] {
        "The components for importing media are not installed.",
        "The media file could not be decoded.",
        "The file could not be found.",
        "The selected images seem to form an image sequence. Load them as one sequence?",
        "Left/Right",
        "Spherical",
        "Top/Bottom",
        "Bottom field first",
        "Progressive",
        "to",
        "Range",
        "Top field first",
        "f/s",
        "s",
        "Low quality",
        "Medium quality",
        "High quality",
      };
    }

    private static string[] CreateTextArray_de()
    {
      return new string[] {
        "Die Komponenten zum Importieren von Medien sind nicht installiert.",
        "Die Mediendatei konnte nicht dekodiert werden.",
        "Die Datei wurde nicht gefunden.",
        "Die ausgewählten Bilder scheinen eine Bildsequenz zu bilden. Als eine Sequenz laden?",
        "Links/Rechts",
        "Sphärisch",
        "Oben/Unten",
        "Unteres Halbbild zuerst",
        "Progressiv",
        "bis",
        "Bereich",
        "Oberes Halbbild zuerst",
        "B/s",
        "s",
        "Niedrige Qualität",
        "Mittlere Qualität",
        "Hohe Qualität",
      };
    }

    private static string[] TextArray
    {
      get
      {
        if (mTextArray == null)
          mTextArray = CreateTextArray();
        return mTextArray;
      }
    }

    /// <summary>
    /// english: "The components for importing media are not installed."
    /// </summary>
    public static string Dialog_CodecsNotInstalled_2556C00438DF448CAB9716ECA5798DBC
    {
      get
      {
        return TextArray[0];
      }
    }

    /// <summary>
    /// english: "The media file could not be decoded."
    /// </summary>
    public static string Dialog_CouldNotDecodeMedia_123B0C02EB124D489121E83E17B1F9FA
    {
      get
      {
        return TextArray[1];
      }
    }

    /// <summary>
    /// english: "The file could not be found."
    /// </summary>
    public static string Dialog_FileNotFound_54003310CBF14D0CB0D70064DB1E3FA8
    {
      get
      {
        return TextArray[2];
      }
    }

    /// <summary>
    /// english: "The selected images seem to form an image sequence. Load them as one sequence?"
    /// </summary>
    public static string Dialog_LoadSingleImagesAsSequence_56A126170CA24A809AE02F17EB095263
    {
      get
      {
        return TextArray[3];
      }
    }

    /// <summary>
    /// english: "Left/Right"
    /// </summary>
    public static string Standard_Left_Right_EE80BD8D831D431692F6275561A356FF
    {
      get
      {
        return TextArray[4];
      }
    }

    /// <summary>
    /// english: "Spherical"
    /// </summary>
    public static string Standard_Spherical_CD6A37021495431BB3AE04D6B2DC28EC
    {
      get
      {
        return TextArray[5];
      }
    }

    /// <summary>
    /// english: "Top/Bottom"
    /// </summary>
    public static string Standard_Top_Bottom_E6FF3BCCC4CC445DBE42DF13D15C4146
    {
      get
      {
        return TextArray[6];
      }
    }

    /// <summary>
    /// english: "Bottom field first"
    /// </summary>
    public static string Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C
    {
      get
      {
        return TextArray[7];
      }
    }

    /// <summary>
    /// english: "Progressive"
    /// </summary>
    public static string Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A
    {
      get
      {
        return TextArray[8];
      }
    }

    /// <summary>
    /// english: "to"
    /// </summary>
    public static string Status_RangeTo_4428D15E872441BD98C6464393C761F9
    {
      get
      {
        return TextArray[9];
      }
    }

    /// <summary>
    /// english: "Range"
    /// </summary>
    public static string Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E
    {
      get
      {
        return TextArray[10];
      }
    }

    /// <summary>
    /// english: "Top field first"
    /// </summary>
    public static string Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85
    {
      get
      {
        return TextArray[11];
      }
    }

    /// <summary>
    /// english: "f/s"
    /// </summary>
    public static string Unit_ShortFps_230AB11961204AB98A3C794A47E61755
    {
      get
      {
        return TextArray[12];
      }
    }

    /// <summary>
    /// english: "s"
    /// </summary>
    public static string Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13
    {
      get
      {
        return TextArray[13];
      }
    }

    /// <summary>
    /// english: "Low quality"
    /// </summary>
    public static string Standard_LowQuality_C74C8842506247BD840D95E9C2B2075D
    {
      get
      {
        return TextArray[14];
      }
    }

    /// <summary>
    /// english: "Medium quality"
    /// </summary>
    public static string Standard_MediumQuality_9BA9CEBC4A184EB888E776F086FCAE52
    {
      get
      {
        return TextArray[15];
      }
    }

    /// <summary>
    /// english: "High quality"
    /// </summary>
    public static string Standard_HighQuality_074B26CD97A44023876F732DEF026EDD
    {
      get
      {
        return TextArray[16];
      }
    }
  }
}
