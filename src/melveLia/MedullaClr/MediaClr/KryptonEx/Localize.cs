/*
 * Supplies localized captions for ten color-adjustment labels, from yellow to cyan, chosen once
 * from the current two-letter language and country codes. CreateTextArray picks one of the
 * per-language tables. The TextArray property builds that table on first access and caches it.
 * Each public property then returns one fixed index of the cached array. Every table must keep the
 * same ten entries in the same order, because the properties reach entries by position only.
 */
namespace melveLia.MedullaClr.MediaClr.KryptonEx {
	public static class Localize {
		/// <summary>
		/// Chooses a table by checking the combined language-plus-country code first and the
		/// language alone second, so a regional variant wins over the generic language match; every
		/// comparison ignores case.
		/// </summary>
		private static string[] CreateTextArray() {
			string language = pSystemClr.Localize.TwoLetterLanguageName;
			string country = pSystemClr.Localize.TwoLetterCountryName;
			// Concatenation treats a null part as empty, so lc is empty only when both codes are
			// null or empty. Example: "pt" and "BR" give "ptBR", which matches the "ptbr" branch
			// below.
			string lc = language + country;
			if (string.Equals(lc, "zhcn", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_zhcn();
			}
			if (string.Equals(lc, "zhtw", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_zhtw();
			}
			if (string.Equals(lc, "kokr", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_kokr();
			}
			if (string.Equals(lc, "ptbr", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_ptbr();
			}
			// Reached only when no regional pair matched. For example, "pt" with "PT" gives
			// "ptPT", skips the ptbr branch, and lands on the pt table further down.
			if (string.Equals(language, "en", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_en();
			}
			if (string.Equals(language, "de", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_de();
			}
			if (string.Equals(language, "es", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_es();
			}
			if (string.Equals(language, "nl", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_nl();
			}
			if (string.Equals(language, "pl", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_pl();
			}
			if (string.Equals(language, "fr", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_fr();
			}
			if (string.Equals(language, "it", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_it();
			}
			if (string.Equals(language, "pt", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_pt();
			}
			if (string.Equals(language, "ja", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_ja();
			}
			// Chinese with a country other than CN or TW, such as "zh" with "SG", falls back to
			// the zhcn table; Korean does the same with kokr below.
			if (string.Equals(language, "zh", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_zhcn();
			}
			if (string.Equals(language, "ko", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_kokr();
			}
			if (string.Equals(language, "ru", System.StringComparison.InvariantCultureIgnoreCase)) {
				return CreateTextArray_ru();
			}
			// The placeholder table is used only when both codes are empty or null. Any other
			// unrecognized language, such as "sv" with "SE", gets English from the final return.
			if (string.IsNullOrEmpty(lc)) {
				return CreateTextArray_NULL();
			}
			return CreateTextArray_en();
		}

		/// <summary>
		/// Position in each array is the property index, from 0 for Yellow through 9 for Cyan.
		/// Inserting or reordering an entry here requires the same change in every table and in the
		/// properties.
		/// </summary>
		private static string[] CreateTextArray_en() {
			return new string[] {
					"Yellow",
					"Brightness",
					"Magenta",
					"Hue",
					"Red",
					"Saturation",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_de() {
			return new string[] {
					"Gelb",
					"Helligkeit",
					"Magenta",
					"Farbton",
					"Rot",
					"Sättigung",
					"Grün",
					"Luminanz",
					"Blau",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_es() {
			return new string[] {
					"Amarillo",
					"Brillo",
					"Magenta",
					"Matiz",
					"Rojo",
					"Saturación",
					"Verde",
					"Luminancia",
					"Azul",
					"Cian",
			};
		}

		private static string[] CreateTextArray_nl() {
			return new string[] {
					"Yellow",
					"Helderheid",
					"Magenta",
					"Hue",
					"Red",
					"Verzadiging",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_pl() {
			return new string[] {
					"Yellow",
					"Jasność",
					"Magenta",
					"Hue",
					"Red",
					"Nasycenie",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_fr() {
			return new string[] {
					"Jaune",
					"Luminosité",
					"Magenta",
					"Teinte",
					"Rouge",
					"Saturation",
					"Vert",
					"Luminance",
					"Bleu",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_it() {
			return new string[] {
					"Giallo",
					"Luminosità",
					"Magenta",
					"Tonalità",
					"Rosso",
					"Saturazione",
					"Verde",
					"Luminanza",
					"Blu",
					"Ciano",
			};
		}

		private static string[] CreateTextArray_pt() {
			return new string[] {
					"Yellow",
					"Brilho",
					"Magenta",
					"Hue",
					"Red",
					"Saturação",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_ja() {
			return new string[] {
					"イエロー",
					"明るさ",
					"マゼンタ",
					"色相",
					"レッド",
					"彩度",
					"グリーン",
					"輝度",
					"ブルー",
					"シアン",
			};
		}

		private static string[] CreateTextArray_zhcn() {
			return new string[] {
					"Yellow",
					"亮度",
					"Magenta",
					"Hue",
					"Red",
					"饱和度",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_zhtw() {
			return new string[] {
					"Yellow",
					"亮度",
					"Magenta",
					"Hue",
					"Red",
					"飽和度",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_kokr() {
			return new string[] {
					"Yellow",
					"밝기",
					"Magenta",
					"Hue",
					"Red",
					"채도",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_ptbr() {
			return new string[] {
					"Yellow",
					"Brilho",
					"Magenta",
					"Hue",
					"Red",
					"Saturação",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_ru() {
			return new string[] {
					"Yellow",
					"Brightness",
					"Magenta",
					"Hue",
					"Red",
					"Saturation",
					"Green",
					"Luminance",
					"Blue",
					"Cyan",
			};
		}

		private static string[] CreateTextArray_NULL() {
			// Builds the markers "?0?" through "?9?" so each caption shows which index it came
			// from. The count of 10 must match the table length, or the higher-numbered properties
			// throw IndexOutOfRangeException.
			string[] result = new string[10];
			for (int i = 0; i < 10; ++i)
				result[i] = "?" + i + "?";
			return result;
		}

		/// <summary>
		/// Holds the chosen table after first use. It is never reset, so a later change to the
		/// language codes does not alter captions that are already cached.
		/// </summary>
		private static string[] mTextArray = null;
		private static string[] TextArray {
			get {
				// Builds the table lazily, so the language lookup runs on the first caption access
				// rather than when the type loads.
				if (mTextArray == null)
					mTextArray = CreateTextArray();
				return mTextArray;
			}
		}

		/// <summary>
		/// Each caption property reads one fixed slot of the cached table. DebuggerStepThrough
		/// keeps the debugger from stepping into these one-line getters.
		/// </summary>
		public static string Title_Yellow_9230BE0B85B145B4891B9D470E6A3BD5 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[0]; }
		}
		public static string Title_Brightness_05591A2A3DF84654980CA58A7394CA18 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[1]; }
		}
		public static string Title_Magenta_B334F5698CA34D839B5EDEBD71947926 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[2]; }
		}
		public static string Title_Hue_B5BA65874D404266A8E97B628C560D6C {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[3]; }
		}
		public static string Title_Red_CC5B179FCDC84E60A01ABFE578094C24 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[4]; }
		}
		public static string Title_Saturation_43BA3BB12E8B4E33A75C9533DB2863FC {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[5]; }
		}
		public static string Title_Green_352463C211684F2F8AE11AEACF7702AA {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[6]; }
		}
		public static string Title_Luminance_93D46BEC2BFC4A9BA89C64FD70515422 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[7]; }
		}
		public static string Title_Blue_24F0C9F082B34BB78D9737448D0982E0 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[8]; }
		}
		/// <summary>
		/// Index 9 is the last slot read, so every table needs at least ten entries.
		/// </summary>
		public static string Title_Cyan_40B0D0F9DFE74500B386EAA5D8915358 {
			[System.Diagnostics.DebuggerStepThrough]
			get { return TextArray[9]; }
		}
	}
}
