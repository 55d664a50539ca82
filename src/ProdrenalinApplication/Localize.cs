/*
 * Supplies the program's user-interface strings in one of several languages. The language is
 * chosen once, from the two-letter language and country codes that melveLia.pSystemClr.Localize
 * reports. CreateTextArray first compares the combined code (for example "zhTW") with four
 * region-specific tables, then compares the bare language code with eleven more. If nothing
 * matches it falls back to English, or to a placeholder table when both codes are empty. Every
 * CreateTextArray_* method fills a 119-slot array in the same index order, so an index means the
 * same message in every language. The private TextArray property builds that array on first use
 * and caches it in mTextArray, and each public property reads one fixed index from it.
 */
using System;
using System.Diagnostics;
using melveLia;
using melveLia.pSystemClr;

namespace ProdrenalinApplication
{
    /// <summary>
    /// Holds no instance state. The only mutable data is the cached array, which every accessor
    /// shares, and no code in this class replaces it once it is built.
    /// </summary>
    public static class Localize
    {
        /// <summary>
        /// Null until the first read of TextArray. After that it holds the table chosen for the
        /// locale at that moment, and it is assigned nowhere else. A locale change later in the run
        /// therefore does not change the strings returned.
        /// </summary>
        private static string[] mTextArray = null;

        /// <summary>
        /// Erstellt das Text-Array
        /// </summary>
        private static string[] CreateTextArray()
        {
            // Fully qualified because, inside this class, the simple name Localize binds to
            // ProdrenalinApplication.Localize itself, which has no TwoLetterLanguageName member.
            string lang = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
            // The country code is only consulted through the combined string below; no branch
            // tests it on its own.
            string country = melveLia.pSystemClr.Localize.TwoLetterCountryName;

            // Concatenation gives, for example, "pt" + "BR" = "ptBR". Under C# string
            // concatenation a null part contributes nothing, so language is never null, though it
            // can be empty.
            string language = lang + country;
            // Region-specific tables are tested before any bare language check. If the "pt" test
            // ran first, "ptBR" would get the European Portuguese table. The comparison ignores
            // case, so "ZH" + "cn" also matches here.
            if (string.Equals(language, "zhcn", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_zhcn(); }
            // Only the exact pair zh/TW reaches the traditional-script table. Codes such as "zhHK"
            // or "zhSG" fall through to the bare "zh" test further down and get the zhcn table.
            if (string.Equals(language, "zhtw", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_zhtw(); }
            // The ko/KR pair. A "ko" code with any other country reaches the same table through
            // the bare "ko" test below, so both paths give the same result.
            if (string.Equals(language, "kokr", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_kokr(); }
            // Among the non-Chinese languages, Portuguese is the only one split by country. "pt" +
            // "PT" misses here and is caught by the "pt" test below.
            if (string.Equals(language, "ptbr", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_ptbr(); }

            // From here on only the two-letter language code decides, so "de" + "AT", "de" + "CH"
            // and "de" + "DE" all receive the German table.
            if (string.Equals(lang, "en", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_en(); }
            if (string.Equals(lang, "de", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_de(); }
            if (string.Equals(lang, "es", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_es(); }
            if (string.Equals(lang, "nl", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_nl(); }
            if (string.Equals(lang, "pl", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_pl(); }
            if (string.Equals(lang, "fr", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_fr(); }
            if (string.Equals(lang, "it", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_it(); }
            // Reached only when the pair was not "ptBR", for example "pt" + "PT" or "pt" + "AO".
            if (string.Equals(lang, "pt", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_pt(); }
            if (string.Equals(lang, "ja", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_ja(); }

            // Chinese with any country other than TW, or with no country at all, lands on the zhcn
            // table. For example, "zh" + "SG" fails both pair tests above and matches here.
            if (string.Equals(lang, "zh", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_zhcn(); }
            // Korean with a country other than KR still yields the kokr table.
            if (string.Equals(lang, "ko", StringComparison.InvariantCultureIgnoreCase)) { return CreateTextArray_kokr(); }

            // True only when both codes are null or empty. One non-empty part is enough to skip
            // this branch: lang "" with country "US" gives "US" and ends at English.
            if (string.IsNullOrEmpty(language))
            {
                // The placeholder table makes each slot show its own index, so every accessor
                // returns a non-null marker such as "?5?" instead of text.
                return CreateTextArray_NULL();
            }
            // Any other non-empty code, such as "sv" + "SE" or "ru" + "RU", gets English.
            return CreateTextArray_en();
        }

        #region Create TextArray

        /// <summary>
        /// English table. Besides the "en" branch, it is the fallback for every unmatched non-empty
        /// code. The index order used here is what each public accessor reads, and every other
        /// table keeps the same order.
        /// </summary>
        private static string[] CreateTextArray_en()
        {
            // Length 119 covers indices 000 to 118, which matches the highest index any accessor
            // reads and the bound of the placeholder loop. A slot left unassigned would stay null,
            // and its accessor would return null.
            string[] textArray = new string[119];
            textArray[000] = "Start";
            // Slot 001 and slot 087 carry the same English text but are read by different
            // accessors, so another language may word them differently.
            textArray[001] = "Color Enhancers";
            textArray[002] = "Cancel";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "Compare View";
            // Full sentences are stored like short labels; the accessors return them unformatted,
            // so any punctuation must sit in the string itself.
            textArray[007] = "The chosen stabilization-options require a re-analysis of the video.";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "Shift";
            textArray[010] = "Timeline";
            textArray[011] = "OK";
            textArray[012] = "Deactivate";
            textArray[013] = "Clear";
            textArray[014] = "Cold";
            textArray[015] = "Analyze Video";
            textArray[016] = "Rolling-Shutter Compensation";
            textArray[017] = "Split Toning";
            textArray[018] = "View Source";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "Vertical Compare";
            textArray[023] = "Information";
            textArray[024] = "Rotate 90° CCW";
            // Slot 025 is the sentence-length companion of the short label in slot 004.
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "Error";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflect";
            textArray[032] = "Denoise / Sharpen";
            // The \r\n\r\n inserts a blank line between the instruction and its explanation. Slot
            // 033 keeps this two-paragraph shape in every table.
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "Setup";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analyze All Selected Media-Bin Items";
            textArray[037] = "Noise reduction";
            textArray[038] = "Contrast";
            textArray[039] = "Effects";
            textArray[040] = "Horizontal Compare";
            textArray[041] = "Source Media";
            textArray[042] = "Layout";
            textArray[043] = "Presets";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "Camera";
            textArray[047] = "Project autosave";
            textArray[048] = "All";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "Scale";
            textArray[052] = "Delete";
            textArray[053] = "Output Media-Bin";
            textArray[054] = "Channel";
            textArray[055] = "For performing the video stabilization the video must be analyzed first.";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "White Balance";
            textArray[060] = "Exposure";
            // Slot 061 is another two-paragraph string split by a CR-LF pair followed by a blank
            // line.
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Colour";
            textArray[063] = "Rotation";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "Warm";
            textArray[067] = "Analyze All Media";
            textArray[068] = "Media Bin";
            textArray[069] = "Help";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            // Same text as slot 023, but read by
            // Title_Information_58C9BE9A8F304891AFA16494DC05C8D8 rather than
            // Standard_Information_48E4A228109549079B216C24235CDBCB, so the two can differ per
            // language.
            textArray[072] = "Information";
            textArray[073] = "Vignetting";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "Reset";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "Click here to analyze the video";
            textArray[080] = "Color Shift";
            textArray[081] = "Options";
            textArray[082] = "View Mode";
            // Slot 083 is the longest entry: three paragraphs joined by \r\n\r\n. The escaped \"
            // sequences put literal quote marks around GPU and CPU.
            textArray[083] = "The hardware acceleration (\"GPU\") of your graphics card is not available.\r\n\r\nIf the GPU is available, renderings can be performed more rapidly and therefore in considerably more detail. However, since the GPU is not available, calculations are slower, but are also mainly carried out less precise by the main processor (\"CPU\") of your computer.\r\n\r\nThe program can therefore be used by only using the CPU, but results are slower and somewhat limited in quality in the calculation.";
            textArray[084] = "Saturation";
            textArray[085] = "Snapshot";
            textArray[086] = "Brightness";
            // Duplicate text of slot 001, kept under its own index for
            // ParamTitle_ColorEnhancers_009E42B3C324426FBD581F0FBE4F558E.
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicate";
            textArray[089] = "Aspect Ratio";
            // Same text as slot 062. ParamTitle_Color_54C504824DCE441AA9B90A0411635189 reads 062
            // and Param_Color_1A5D03B6616D4F28AC04828841F4A00A reads 090.
            textArray[090] = "Colour";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "Export Media";
            textArray[096] = "Bottom";
            textArray[097] = "Project";
            textArray[098] = "Midtone";
            textArray[099] = "Activate";
            textArray[100] = "Sharpness";
            textArray[101] = "View Result";
            textArray[102] = "Stabilization";
            textArray[103] = "Location";
            textArray[104] = "Target Media";
            textArray[105] = "Output Optics";
            textArray[106] = "Media file";
            // Same English text as slot 100. In ja the two slots differ, so they must not be
            // merged into one index.
            textArray[107] = "Sharpness";
            textArray[108] = "Export";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "Rotate 90° CW";
            textArray[116] = "Settings";
            textArray[117] = "Border";
            // Highest slot. Appending a message as index 119 needs a size of 120 in every
            // CreateTextArray_* method and a matching bound in the placeholder loop.
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// German table, chosen for any "de" language code regardless of country. Some distinct
        /// slots share one word here, for example 013 and 052, which shows why they stay separate
        /// indices.
        /// </summary>
        private static string[] CreateTextArray_de()
        {
            // Same size as every other table, so no accessor index can run past the end of the
            // array.
            string[] textArray = new string[119];
            textArray[000] = "Start";
            textArray[001] = "Farbverstärker";
            textArray[002] = "Abbrechen";
            textArray[003] = "Tönung";
            textArray[004] = "Details";
            textArray[005] = "Eingabegerät";
            textArray[006] = "Vergleichsansicht";
            textArray[007] = "Die ausgewählten Stabilisierungs-Optionen erfordern eine erneute Analyse des Videos.";
            textArray[008] = "Aktuell sichtbares Bild als JPEG-Datei speichern.";
            textArray[009] = "Verschiebung";
            textArray[010] = "Zeitleiste";
            textArray[011] = "Ok";
            textArray[012] = "Deaktivieren";
            // Slot 013 reads "Löschen", the same word stored at slot 052, while English
            // distinguishes "Clear" from "Delete".
            textArray[013] = "Löschen";
            textArray[014] = "Kalt";
            textArray[015] = "Video analysieren";
            textArray[016] = "Rolling-Shutter Korrektur";
            textArray[017] = "Geteilte Färbung";
            textArray[018] = "Original anzeigen";
            textArray[019] = "Helligkeitsausgleich";
            textArray[020] = "Stimmung";
            textArray[021] = "Schwarze";
            textArray[022] = "Vertikal vergleichen";
            textArray[023] = "Information";
            textArray[024] = "Rotation um 90° gegen den Uhrzeigersinn";
            textArray[025] = "Bilddetails werden durch Computertechniken verbessert.";
            textArray[026] = "Lichter";
            textArray[027] = "Fehler";
            textArray[028] = "Dynamik";
            textArray[029] = "Medien teilen";
            textArray[030] = "Winkel";
            textArray[031] = "Spiegeln";
            textArray[032] = "Entrauschen / Schärfen";
            // Keeps the blank-line split of slot 033, with the pipette instruction as its second
            // paragraph.
            textArray[033] = "Farbstich entfernen.\r\n\r\nMit der Pipette die Farbe auswählen, die weiß werden soll.";
            textArray[034] = "Einrichten";
            textArray[035] = "Tonwertkurve";
            textArray[036] = "Alle gewählten Einträge der Medienablage analysieren.";
            textArray[037] = "Rauschunterdrückung";
            textArray[038] = "Kontrast";
            textArray[039] = "Effekte";
            textArray[040] = "Horizontal vergleichen";
            textArray[041] = "Quell-Medium";
            textArray[042] = "Layout";
            textArray[043] = "Vorlagen";
            textArray[044] = "Verstärker";
            textArray[045] = "Lupe";
            textArray[046] = "Kamera";
            textArray[047] = "Projekt auto. speichern";
            textArray[048] = "Alle";
            textArray[049] = "Tiefen";
            textArray[050] = "Intrinsische Eigenschaften";
            textArray[051] = "Skalierung";
            textArray[052] = "Löschen";
            textArray[053] = "Ausgabe Medienablage";
            textArray[054] = "Kanal";
            textArray[055] = "Zur Durchführung der Video-Stabilisierung muss das Video zuerst analysiert werden.";
            textArray[056] = "Zentrum";
            textArray[057] = "Histogramm";
            textArray[058] = "Werkzeuge";
            textArray[059] = "Weißabgleich";
            textArray[060] = "Belichtung";
            textArray[061] = "Bild-Lupe an der Mausposition.\r\n\r\nWird durch das Mausrad, Maustasten und die Mausbewegung gesteuert.";
            textArray[062] = "Farbe";
            textArray[063] = "Rotation";
            textArray[064] = "Weiße";
            textArray[065] = "Beschreibung";
            textArray[066] = "Warm";
            textArray[067] = "Alle Medien analysieren";
            textArray[068] = "Medienablage";
            textArray[069] = "Hilfe";
            textArray[070] = "Anleitung";
            textArray[071] = "Arbeitsplatz";
            textArray[072] = "Information";
            textArray[073] = "Vignettierung";
            textArray[074] = "Helligkeits- und Kontrastverstärkung für stärker wirkende Bilder.";
            textArray[075] = "Zurücksetzen";
            textArray[076] = "Spot-Größe";
            textArray[077] = "Projekteinstellungen";
            textArray[078] = "Aktiviert die Helligkeits- and Kontrastverstärkung für besser aussehende Bilder.";
            textArray[079] = "Klicken Sie hier, um das Video zu analysieren";
            textArray[080] = "Farbverschiebung";
            textArray[081] = "Optionen";
            textArray[082] = "Ansicht";
            // Three paragraphs, like the English slot 083, with escaped quotes around GPU and CPU.
            textArray[083] = "Die Hardwarebeschleunigung (\"GPU\") Ihrer Grafikkarte steht nicht zur Verfügung.\r\n\r\nSteht die GPU zur Verfügung können Berechnungen schneller und somit deutlich detaillierter durchgeführt werden. Da die GPU aber nicht vorhanden ist, werden Berechnungen langsamer, aber vor allem auch weniger präzise mit dem Hauptprozessor (\"CPU\") Ihres Rechners durchgeführt.\r\n\r\nSomit kann mit alleiniger Nutzung der CPU das Programm zwar anwendet werden, aber die Ergebnisse sind in der Berechnung langsamer und in der Qualität etwas eingeschränkt.";
            textArray[084] = "Sättigung";
            textArray[085] = "Schnappschuss";
            textArray[086] = "Helligkeit";
            textArray[087] = "Farbverstärker";
            textArray[088] = "Wiederholen";
            textArray[089] = "Seitenverhältnis";
            textArray[090] = "Farbe";
            textArray[091] = "Grundfarben";
            textArray[092] = "Grundwerte";
            textArray[093] = "Verdunklung";
            textArray[094] = "Solide";
            textArray[095] = "Medium exportieren";
            textArray[096] = "Unten";
            textArray[097] = "Projekt";
            textArray[098] = "Mittelton";
            textArray[099] = "Aktivieren";
            textArray[100] = "Schärfe";
            textArray[101] = "Ergebnis anzeigen";
            textArray[102] = "Stabilisierung";
            textArray[103] = "Lage";
            textArray[104] = "Ziel-Medium";
            textArray[105] = "Ausgabeoptik";
            textArray[106] = "Mediendatei";
            textArray[107] = "Schärfe";
            textArray[108] = "Export";
            textArray[109] = "Helligkeits- und Kontrastverstärkung ausschalten.";
            textArray[110] = "Diffusion";
            textArray[111] = "Strahler";
            textArray[112] = "Optik";
            textArray[113] = "Kameraoptik";
            textArray[114] = "Intensiv";
            textArray[115] = "Rotation um 90° im Uhrzeigersinn";
            textArray[116] = "Einstellungen";
            textArray[117] = "Rand";
            // Last German slot; after this the array is fully populated from 000 to 118.
            textArray[118] = "Zeitcode";

            return textArray;
        }

        /// <summary>
        /// Spanish table, selected for any "es" language code, so "es" + "MX" and "es" + "ES" get
        /// the same strings.
        /// </summary>
        private static string[] CreateTextArray_es()
        {
            // The array holds 119 slots, as in every other table.
            string[] textArray = new string[119];
            textArray[000] = "Iniciar";
            textArray[001] = "Mejoradores de color";
            textArray[002] = "Cancelar";
            textArray[003] = "Tinte";
            textArray[004] = "Detalles";
            textArray[005] = "Introducir dispositivo";
            textArray[006] = "Vista de comparación";
            textArray[007] = "Las opciones de estabilización seleccionadas requieren un nuevo análisis del vídeo.";
            textArray[008] = "Guarda la imagen de visualización actual como archivo JPEG.";
            textArray[009] = "Desplazamiento";
            textArray[010] = "Línea de tiempo";
            textArray[011] = "Ok";
            textArray[012] = "Desactivar";
            textArray[013] = "Limpiar";
            textArray[014] = "Frío";
            textArray[015] = "Analizar vídeo";
            textArray[016] = "Corrección del efecto rolling-shutter";
            textArray[017] = "Dividir entonación";
            textArray[018] = "Visualizar video original";
            textArray[019] = "Equilibrio de brillo";
            textArray[020] = "Ajuste";
            textArray[021] = "Negros";
            textArray[022] = "Comparación vertical";
            textArray[023] = "Información";
            textArray[024] = "Girar 90º a la izquierda";
            textArray[025] = "Los detalles de la imagen se mejoran informáticamente.";
            textArray[026] = "Claros";
            textArray[027] = "Error";
            textArray[028] = "Dinámica";
            textArray[029] = "Compartir multimedia";
            textArray[030] = "Ángulo";
            textArray[031] = "Reflejar";
            textArray[032] = "Eliminar ruido/dar nitidez";
            // Two paragraphs split by CR-LF pairs, matching the slot 033 layout of the other
            // tables.
            textArray[033] = "Eliminar un tono de color.\r\n\r\nEn la pipeta, elija el color que desea que sea blanco.";
            textArray[034] = "Configuración";
            textArray[035] = "Curva de tonos";
            textArray[036] = "Analizar todos los archivos seleccionados de la biblioteca";
            textArray[037] = "Reducir ruido";
            textArray[038] = "Contraste";
            textArray[039] = "Efectos";
            textArray[040] = "Comparación horizontal";
            textArray[041] = "Multimedia de origen";
            textArray[042] = "Diseño";
            textArray[043] = "Preajustes";
            textArray[044] = "Mejorador";
            textArray[045] = "Ampliador";
            textArray[046] = "Cámara";
            textArray[047] = "Autoguardado de proyecto";
            textArray[048] = "Todo";
            textArray[049] = "Sombras";
            textArray[050] = "Propiedades intrínsecas";
            textArray[051] = "Escala";
            textArray[052] = "Borrar";
            textArray[053] = "Carpeta de salida";
            textArray[054] = "Canal";
            textArray[055] = "Para realizar la estabilización de video, primero se tiene que analizar el video.";
            textArray[056] = "Centro";
            textArray[057] = "Histograma";
            textArray[058] = "Herramientas";
            textArray[059] = "Balance de blancos";
            textArray[060] = "Exposición";
            textArray[061] = "Ampliador de imagen en la posición del ratón.\r\n\r\nControlado por la rueda, los botones y el movimiento del ratón.";
            textArray[062] = "Color";
            textArray[063] = "Rotación";
            textArray[064] = "Blancos";
            textArray[065] = "Descripción";
            textArray[066] = "Cálido";
            textArray[067] = "Analizar todos los archivos";
            textArray[068] = "Biblioteca";
            textArray[069] = "Ayuda";
            textArray[070] = "Tutorial";
            textArray[071] = "Espacio de trabajo";
            textArray[072] = "Información";
            textArray[073] = "Viñeteado";
            textArray[074] = "Impulsa el mejorador de brillo y contraste para conseguir imágenes de aspecto más fuerte.";
            textArray[075] = "Restablecer";
            textArray[076] = "Tamaño de foco";
            textArray[077] = "Configuración del proyecto";
            textArray[078] = "Activa el mejorador de brillo y contraste para conseguir imágenes de mejor aspecto.";
            textArray[079] = "Haga clic aquí para analizar el vídeo";
            textArray[080] = "Desplazamiento de color";
            textArray[081] = "Opciones";
            textArray[082] = "Modo de visualización";
            // Slot 083 in Spanish, again three paragraphs with escaped quotes.
            textArray[083] = "La aceleración de hardware (\"GPU\") de la tarjeta gráfica no está disponible.\r\n\r\nSi GPU está disponible, los procesamientos se pueden realizar con mayor rapidez y, en consecuencia, con mucho más detalle. Sin embargo, como GPU no está disponible, los cálculos son más lentos, pero también se llevan a cabo con menor precisión por parte del procesador principal (\"CPU\") del equipo.\r\n\r\nPor tanto, el programa puede usarse utilizando únicamente la CPU, pero los resultados son más lentos y presentan una calidad en los cálculos algo limitada.";
            textArray[084] = "Saturación";
            textArray[085] = "Instantánea";
            textArray[086] = "Brillo";
            textArray[087] = "Mejoradores de color";
            textArray[088] = "Replicar";
            textArray[089] = "Relación de aspecto";
            textArray[090] = "Color";
            textArray[091] = "Colores básicos";
            textArray[092] = "Básicos";
            textArray[093] = "Oscurecimiento";
            textArray[094] = "Sólido";
            textArray[095] = "Exportar archivo";
            textArray[096] = "Final";
            textArray[097] = "Proyecto";
            textArray[098] = "Medio tono";
            textArray[099] = "Activar";
            textArray[100] = "Nitidez";
            textArray[101] = "Visualizar resultado";
            textArray[102] = "Estabilización";
            textArray[103] = "Ubicación";
            textArray[104] = "Multimedia de destino";
            textArray[105] = "Óptica de salida";
            textArray[106] = "Archivo multimedia";
            textArray[107] = "Nitidez";
            textArray[108] = "Exportar";
            textArray[109] = "Desactivar mejorador de brillo y contraste.";
            textArray[110] = "Difusión";
            textArray[111] = "Foco";
            textArray[112] = "Óptica";
            textArray[113] = "Óptica de la cámara";
            textArray[114] = "Intenso";
            textArray[115] = "Girar 90º a la derecha";
            textArray[116] = "Ajustes";
            textArray[117] = "Borde";
            textArray[118] = "Código de tiempo";

            return textArray;
        }

        /// <summary>
        /// Dutch table. Many slots, such as 001, 003, 004 and 008, hold the same strings as
        /// CreateTextArray_en, while others, such as 002 and 006, are in Dutch.
        /// </summary>
        private static string[] CreateTextArray_nl()
        {
            // Keeps the shared length of 119 so the index mapping stays intact.
            string[] textArray = new string[119];
            textArray[000] = "Starten";
            textArray[001] = "Color Enhancers";
            textArray[002] = "Afbreken";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "Weergave vergelijken";
            textArray[007] = "De gekozen stabilisatie-opties vereisen een nieuwe analyse van de video.";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "Verplaatsen";
            textArray[010] = "Tijdlijn";
            textArray[011] = "Ok";
            textArray[012] = "Deactivate";
            textArray[013] = "Wissen";
            textArray[014] = "Koud";
            textArray[015] = "Video analyseren";
            textArray[016] = "Rolling-Shutter compensatie";
            textArray[017] = "Split Toning";
            textArray[018] = "Bron weergeven";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "Verticaal vergelijken";
            textArray[023] = "Informatie";
            textArray[024] = "Draai 90° LD";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "Fout";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflecteren";
            textArray[032] = "Denoise / Sharpen";
            // Slot 033 here is the same string as in the English table, including its CR-LF
            // layout.
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "Installatie";
            textArray[035] = "Tone Curve";
            textArray[036] = "Alle geselecteerde items van mediamap analyseren";
            textArray[037] = "Ruisonderdrukking";
            textArray[038] = "Contrast";
            textArray[039] = "Effecten";
            textArray[040] = "Horizontale vergelijking";
            textArray[041] = "Bronmedia";
            textArray[042] = "Indeling";
            textArray[043] = "Voorinstellingen";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "Camera";
            textArray[047] = "Project autosave";
            textArray[048] = "alle";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "Bepalen schaalwaarde";
            textArray[052] = "Wissen";
            textArray[053] = "Uitvoer mediaopslag";
            textArray[054] = "Channel";
            textArray[055] = "Voor het uitvoeren van de videostabilisatie, moet de video eerst geanalyseerd worden.";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "Witbalans";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Kleur";
            textArray[063] = "Rotatie";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "Warm";
            textArray[067] = "Alle media analyseren";
            textArray[068] = "Mediaopslag";
            textArray[069] = "Help";
            textArray[070] = "Handleiding";
            textArray[071] = "Workspace";
            textArray[072] = "Informatie";
            textArray[073] = "Vignettering";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "Herstellen";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "Klik hier om de video te analyseren";
            textArray[080] = "Color Shift";
            textArray[081] = "Opties";
            textArray[082] = "Weergavemodus";
            // Slot 083 in Dutch; the paragraph breaks sit at the same places as in English.
            textArray[083] = "De hardwareversnelling (\"GPU\") van uw grafische kaart is niet beschikbaar.\r\n\r\nWanneer GPU beschikbaar is, kan de weergave sneller en daarmee gedetailleerde worden uitgevoerd. Omdat GPU niet beschikbaar is, worden berekeningen langzamer en minder precies door de hoofdprocessor (\"CPU\") van uw computer uitgevoerd.\r\n\r\nHet programma kan met de CPU worden gebruikt, maar de resultaten zijn langzamer en de berekeningskwaliteit is lager.";
            textArray[084] = "Verzadiging";
            textArray[085] = "Snapshot";
            textArray[086] = "Helderheid";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Repliceren";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "Kleur";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "Media exporteren";
            textArray[096] = "Onder";
            textArray[097] = "Project";
            textArray[098] = "Midtone";
            textArray[099] = "Activeren";
            textArray[100] = "Scherpte";
            textArray[101] = "Resultaat weergeven";
            textArray[102] = "Stabilisatie";
            textArray[103] = "Location";
            textArray[104] = "Doelmedia";
            textArray[105] = "Output Optics";
            textArray[106] = "Mediabestand";
            textArray[107] = "Sharpness";
            textArray[108] = "Exporteren";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "Draai 90° RD";
            textArray[116] = "Instellingen";
            textArray[117] = "Rand";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// Polish table, selected by "pl". As in the Dutch table, Polish entries are mixed with
        /// slots holding the English strings, such as 001 and 003.
        /// </summary>
        private static string[] CreateTextArray_pl()
        {
            // Length 119, as required by every accessor index.
            string[] textArray = new string[119];
            textArray[000] = "Start";
            textArray[001] = "Color Enhancers";
            textArray[002] = "Anuluj";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "Porównaj widok";
            textArray[007] = "Wybrane opcje stabilizacji wymagają ponownej analizy pliku video.";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "Przesunięcie";
            textArray[010] = "Timeline";
            textArray[011] = "OK";
            textArray[012] = "Deactivate";
            textArray[013] = "Wyczyść";
            textArray[014] = "Zimny";
            textArray[015] = "Analizuj video";
            textArray[016] = "Korekta rotacji przesłony";
            textArray[017] = "Split Toning";
            textArray[018] = "Zobacz źródło";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "Porównaj pionowo";
            textArray[023] = "Informacje";
            // The Polish rotation texts in slots 024 and 115 are much longer than the English
            // ones, which matters for any control of fixed width.
            textArray[024] = "Obróć o 90° przeciwnie do ruchu wskazówek zegara";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "Błąd";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflect";
            textArray[032] = "Denoise / Sharpen";
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "Instalacja";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analyze All Selected Media-Bin Items";
            textArray[037] = "Noise reduction";
            textArray[038] = "Kontrast";
            textArray[039] = "Effects";
            textArray[040] = "Porównaj poziomo";
            textArray[041] = "Source Media";
            textArray[042] = "Layout";
            textArray[043] = "Presets";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "Kamera";
            textArray[047] = "Project autosave";
            textArray[048] = "Wszystkie";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "Skala";
            textArray[052] = "Delete";
            textArray[053] = "Kosz mediów wyjściowych";
            textArray[054] = "Channel";
            textArray[055] = "Aby przeprowadzić stabilizację video, najpierw należy dokonać analizy video.";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "Balans bieli";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Colour";
            textArray[063] = "Rotation";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "Ciepły";
            textArray[067] = "Analyze All Media";
            textArray[068] = "Kosz z mediami";
            textArray[069] = "Help";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            textArray[072] = "Informacje";
            textArray[073] = "Winietowanie";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "Resetuj";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "Kliknij tutaj, aby zanalizować video";
            textArray[080] = "Color Shift";
            textArray[081] = "Options";
            textArray[082] = "Zobacz tryb";
            // Slot 083 here is the English three-paragraph text, escaped quotes included.
            textArray[083] = "The hardware acceleration (\"GPU\") of your graphics card is not available.\r\n\r\nIf the GPU is available, renderings can be performed more rapidly and therefore in considerably more detail. However, since the GPU is not available, calculations are slower, but are also mainly carried out less precise by the main processor (\"CPU\") of your computer.\r\n\r\nThe program can therefore be used by only using the CPU, but results are slower and somewhat limited in quality in the calculation.";
            textArray[084] = "Nasycenie";
            textArray[085] = "Snapshot";
            textArray[086] = "Jasność";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicate";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "Colour";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "Eksportuj media";
            textArray[096] = "Bottom";
            textArray[097] = "Projekt";
            textArray[098] = "Midtone";
            textArray[099] = "Activate";
            textArray[100] = "Sharpness";
            textArray[101] = "Zobacz wynik";
            textArray[102] = "Stabilizacja";
            textArray[103] = "Location";
            textArray[104] = "Target Media";
            textArray[105] = "Output Optics";
            textArray[106] = "Plik multimedialny";
            textArray[107] = "Sharpness";
            textArray[108] = "Eksport";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "Obróć o 90° zgodnie z ruchem wskazówek zegara";
            textArray[116] = "Ustawienia";
            textArray[117] = "Granica";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// French table for any "fr" code, for example "fr" + "CA".
        /// </summary>
        private static string[] CreateTextArray_fr()
        {
            // Same 119-slot layout as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "Démarrer";
            textArray[001] = "Améliorateurs de couleur";
            textArray[002] = "Annuler";
            textArray[003] = "Teinte";
            textArray[004] = "Détails";
            textArray[005] = "Périphérique d'entrée";
            textArray[006] = "Vue comparée";
            textArray[007] = "Les options de stabilisation choisies requièrent une nouvelle analyse de la vidéo.";
            textArray[008] = "Enregistre l'image actuellement affichée sous un fichier JPEG.";
            textArray[009] = "Décaler";
            textArray[010] = "Chronologie";
            textArray[011] = "Ok";
            textArray[012] = "Désactiver";
            textArray[013] = "Supprimer";
            textArray[014] = "Froid";
            textArray[015] = "Analyser vidéo";
            textArray[016] = "Correction rolling-shutter";
            textArray[017] = "Fractionner les tons";
            textArray[018] = "Vue source";
            textArray[019] = "Équilibrage de la luminosité";
            textArray[020] = "Affiner";
            textArray[021] = "Noirs";
            textArray[022] = "Comparaison verticale";
            textArray[023] = "Information";
            textArray[024] = "Tourner 90° sens anti-horaire";
            textArray[025] = "Les détails de l'image sont améliorés par des techniques informatiques.";
            textArray[026] = "Lumières";
            textArray[027] = "Erreur";
            textArray[028] = "Dynamique";
            textArray[029] = "Partager le contenu multimédia";
            textArray[030] = "Angle";
            textArray[031] = "Reflect";
            textArray[032] = "Anti-parasites/Amélioration de la netteté";
            textArray[033] = "Supprimer une dominante de couleur.\r\n\r\nChoisissez une pipette, puis une couleur, qui doit être blanche.";
            textArray[034] = "Paramétrage";
            textArray[035] = "Courbe des tons";
            textArray[036] = "Anaylser tous élém. sél. ds corbeille média";
            textArray[037] = "Réduction bruit";
            textArray[038] = "Contraste";
            textArray[039] = "Effets";
            textArray[040] = "Comparaison horizontale";
            textArray[041] = "Support source";
            textArray[042] = "Disposition";
            textArray[043] = "Prédéfinis";
            textArray[044] = "Améliorateur";
            textArray[045] = "Loupe";
            textArray[046] = "Caméra";
            textArray[047] = "Enregistrement automatique de projet";
            textArray[048] = "Tout";
            textArray[049] = "Ombres";
            textArray[050] = "Propriétés intrinsèques";
            textArray[051] = "Echelle";
            textArray[052] = "Supprimer";
            textArray[053] = "Output dossier médias";
            textArray[054] = "Canal";
            textArray[055] = "Pour réaliser la stabilisation vidéo, il faut d’abord analyser la vidéo.";
            textArray[056] = "Centre";
            textArray[057] = "Histogramme";
            textArray[058] = "Outils";
            textArray[059] = "Balance des blancs";
            textArray[060] = "Exposition";
            textArray[061] = "Loupe d'imagerie à la position de la souris.\r\n\r\nContrôlée par la molette, les boutons et les mouvements de la souris.";
            // Slots 062 and 090 hold "Colour" in this table, although surrounding slots are
            // French.
            textArray[062] = "Colour";
            textArray[063] = "Rotation";
            textArray[064] = "Blancs";
            textArray[065] = "Description";
            textArray[066] = "Chaud";
            textArray[067] = "Analyser tous médias";
            textArray[068] = "Dossier médias";
            textArray[069] = "Aide";
            textArray[070] = "Tutoriel";
            textArray[071] = "Espace de travail";
            textArray[072] = "Information";
            textArray[073] = "Vignettage";
            textArray[074] = "Booste l'améliorateur de contraste et de luminosité pour des images plus intenses.";
            textArray[075] = "Réinitialiser";
            textArray[076] = "Taille de spot";
            textArray[077] = "Paramètres de projet";
            textArray[078] = "Active l'améliorateur de contraste et de luminosité générant de meilleures images.";
            textArray[079] = "Cliquez ici pour analyser la vidéo";
            textArray[080] = "Décalage de couleur";
            textArray[081] = "Options";
            textArray[082] = "Mode de vue";
            // Slot 083 uses « » guillemets instead of escaped ASCII quotes, but the CR-LF
            // paragraph layout is kept.
            textArray[083] = "L'accélération matérielle (« GPU ») de votre carte graphique n'est pas disponible.\r\n\r\nSi le GPU est disponible, les rendus peuvent être exécutés plus rapidement et donc avec beaucoup plus de détails. Toutefois, comme le GPU n'est pas disponible, les calculs sont plus lents, mais sont également effectués avec moins de précision par le processeur principal (« CPU ») de votre ordinateur.\r\n\r\nLe programme peut donc être utilisé uniquement avec le CPU, mais les résultats sont plus lents et légèrement limités au niveau de la qualité dans le calcul.";
            textArray[084] = "Saturation";
            textArray[085] = "Instantané";
            textArray[086] = "Luminosité";
            textArray[087] = "Améliorateurs de couleur";
            textArray[088] = "Répliquer";
            textArray[089] = "Format d'image";
            textArray[090] = "Colour";
            textArray[091] = "Couleurs de base";
            textArray[092] = "Bases";
            textArray[093] = "Assombrissement";
            textArray[094] = "Solide";
            textArray[095] = "Exporter médias";
            textArray[096] = "Bas";
            textArray[097] = "Projet";
            textArray[098] = "Demi-ton";
            textArray[099] = "Activer";
            textArray[100] = "Netteté";
            textArray[101] = "Vue résultat";
            textArray[102] = "Stabilisation";
            textArray[103] = "Emplacement";
            textArray[104] = "Support cible";
            textArray[105] = "Optique de sortie";
            textArray[106] = "Fichier média";
            textArray[107] = "Netteté";
            textArray[108] = "Exporter";
            textArray[109] = "Désactivez l'améliorateur de contraste et luminosité.";
            textArray[110] = "Diffusion";
            textArray[111] = "À la une";
            textArray[112] = "Optique";
            textArray[113] = "Caméra optique";
            textArray[114] = "Intensif";
            textArray[115] = "Tourner 90° sens horaire";
            textArray[116] = "Paramètres";
            textArray[117] = "Marge";
            textArray[118] = "Code temporel";

            return textArray;
        }

        /// <summary>
        /// Italian table, selected by "it" with any country.
        /// </summary>
        private static string[] CreateTextArray_it()
        {
            // Same 119-slot layout as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "Avvio";
            textArray[001] = "Esaltatori cromatici";
            textArray[002] = "Annulla";
            textArray[003] = "Tinta";
            textArray[004] = "Dettagli";
            textArray[005] = "Dispositivo di input";
            textArray[006] = "Confronta vista";
            textArray[007] = "L'opzione di stabilizzazione scelta necessita di una nuova analisi del video.";
            textArray[008] = "Salva come file JPEG l’immagine visualizzata al momento.";
            textArray[009] = "Spostamento";
            textArray[010] = "Sequenza temporale";
            textArray[011] = "Ok";
            textArray[012] = "Disattiva";
            textArray[013] = "Pulisci";
            textArray[014] = "Freddo";
            textArray[015] = "Analizza video";
            textArray[016] = "Compensazione rolling-shutter";
            textArray[017] = "Divisione toni";
            textArray[018] = "Vedi la sorgente";
            textArray[019] = "Bilanciamento luminosità";
            textArray[020] = "Sintonizza";
            textArray[021] = "Neri";
            textArray[022] = "Confronto verticale";
            textArray[023] = "Informazioni";
            textArray[024] = "Ruota 90° in senso antiorario";
            textArray[025] = "I dettagli dell'immagine vengono arricchiti con tecniche computerizzate.";
            textArray[026] = "Luci";
            textArray[027] = "Errore";
            textArray[028] = "Dinamica";
            textArray[029] = "Condividi contenuti multimediali";
            textArray[030] = "Angolo";
            textArray[031] = "Rifletti";
            textArray[032] = "Riduci disturbo/Nitidezza";
            textArray[033] = "Rimuovi dominante di colore.\r\n\r\nScegliere con la pipetta il colore che deve essere bianco.";
            textArray[034] = "Impostazioni";
            textArray[035] = "Curva tonale";
            textArray[036] = "Analizzare tutti gli elementi Media-Bin selezionati";
            textArray[037] = "Riduzione rumore";
            textArray[038] = "Contrasto";
            textArray[039] = "Effetti";
            textArray[040] = "Confronto orizzontale";
            textArray[041] = "Media sorgente";
            textArray[042] = "Layout";
            textArray[043] = "Predefiniti";
            textArray[044] = "Esaltatore";
            textArray[045] = "Lente di ingrandimento";
            textArray[046] = "Telecamera";
            textArray[047] = "Salvataggio automatico progetto";
            textArray[048] = "Tutti";
            textArray[049] = "Ombre";
            textArray[050] = "Proprietà intrinseche";
            textArray[051] = "Scala";
            textArray[052] = "Elimina";
            textArray[053] = "Cart file multimed elab";
            textArray[054] = "Canale";
            textArray[055] = "Per eseguire la stabilizzazione il video deve essere prima analizzato.";
            textArray[056] = "Centro";
            textArray[057] = "Istogramma";
            textArray[058] = "Strumenti";
            textArray[059] = "Bilanc. bianco";
            textArray[060] = "Esposizione";
            textArray[061] = "Ingrandimento immagine nella posizione del mouse.\r\n\r\nControllato da rotella, pulsanti e movimento del mouse.";
            textArray[062] = "Colore";
            textArray[063] = "Rotazione";
            textArray[064] = "Bianchi";
            textArray[065] = "Descrizione";
            textArray[066] = "Caldo";
            textArray[067] = "Analizza tutti i media";
            textArray[068] = "Cart multimed";
            textArray[069] = "Aiuto";
            textArray[070] = "Tutorial";
            textArray[071] = "Spazio di lavoro";
            textArray[072] = "Informazioni";
            textArray[073] = "Vignettatura";
            textArray[074] = "Potenzia l’esaltatore di luminosità e contrasto per immagini di maggiore impatto.";
            textArray[075] = "Reimposta";
            textArray[076] = "Dimensione punto";
            textArray[077] = "Impostazioni progetto";
            textArray[078] = "Attiva l’esaltatore di luminosità e contrasto per immagini più belle.";
            textArray[079] = "Clicca qui per analizzare il video";
            textArray[080] = "Cambiamento cromatico";
            textArray[081] = "Opzioni";
            textArray[082] = "Modalità vista";
            // Italian slot 083, with the same three-paragraph layout and escaped quotes.
            textArray[083] = "L'accelerazione dell'hardware (\"GPU\") della scheda grafica non è disponibile.\r\n\r\nSe la GPU è disponibile, i rendering possono essere eseguiti più rapidamente e, quindi, con maggiori dettagli. Tuttavia, dal momento che la GPU non è disponibile, i calcoli sono più lenti, ma sono anche eseguiti principalmente in modo meno preciso dal processore principale (\"CPU\") del computer.\r\n\r\nIl programma può pertanto essere usato solo utilizzando la CPU, ma i risultati sono più lenti e in un certo modo di qualità limitata nel calcolo.";
            textArray[084] = "Saturazione";
            textArray[085] = "Istantanea";
            textArray[086] = "Luminosità";
            textArray[087] = "Esaltatori cromatici";
            textArray[088] = "Replica";
            textArray[089] = "Proporzioni";
            textArray[090] = "Colore";
            textArray[091] = "Colori base";
            textArray[092] = "Base";
            textArray[093] = "Oscuramento";
            textArray[094] = "Solido";
            textArray[095] = "Esporta file multimed.";
            textArray[096] = "Giù";
            textArray[097] = "Progetto";
            textArray[098] = "Mezzotono";
            textArray[099] = "Attivare";
            textArray[100] = "Nitidezza";
            textArray[101] = "Vedi il risultato";
            textArray[102] = "Stabilizzazione";
            textArray[103] = "Posizione";
            textArray[104] = "Media destinazione";
            textArray[105] = "Ottica di output";
            textArray[106] = "File multimediale";
            textArray[107] = "Nitidezza";
            textArray[108] = "Esporta";
            textArray[109] = "Disattiva l’esaltatore di luminosità e contrasto.";
            textArray[110] = "Diffusione";
            textArray[111] = "In evidenza";
            textArray[112] = "Ottica";
            textArray[113] = "Ottica fotocamera";
            textArray[114] = "Intensivo";
            textArray[115] = "Ruota 90° in senso orario";
            textArray[116] = "Impostazioni";
            textArray[117] = "Bordo";
            textArray[118] = "Codice tempo";

            return textArray;
        }

        /// <summary>
        /// European Portuguese table. "pt" + "BR" never reaches it, because the ptbr pair test runs
        /// earlier.
        /// </summary>
        private static string[] CreateTextArray_pt()
        {
            // Same 119-slot layout as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "Começar";
            textArray[001] = "Color Enhancers";
            textArray[002] = "Cancelar";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "Comparar Vista";
            textArray[007] = "A opção de estabilização escolhida exige uma reanálise do vídeo.";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "Deslocamento";
            textArray[010] = "Linha do tempo";
            textArray[011] = "OK";
            textArray[012] = "Deactivate";
            textArray[013] = "Limpar";
            textArray[014] = "Frio";
            textArray[015] = "Analisar Vídeo";
            textArray[016] = "Compensação do obturador de rolamento";
            textArray[017] = "Split Toning";
            textArray[018] = "Ver Fonte";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "Comparação Vertical";
            textArray[023] = "Informação";
            textArray[024] = "Rodar 90° CCW";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "Erro";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflexo";
            textArray[032] = "Denoise / Sharpen";
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "Configurações";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analisar todos os itens selecionados da Pasta de mídia";
            textArray[037] = "Reduzir ruído";
            textArray[038] = "Contraste";
            textArray[039] = "Effects";
            textArray[040] = "Comparação Horizontal";
            textArray[041] = "Source Media";
            textArray[042] = "Layout";
            textArray[043] = "Predefinições";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "Câmer";
            textArray[047] = "Project autosave";
            textArray[048] = "Todos";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "Escala";
            textArray[052] = "Delete";
            textArray[053] = "Saída de Ficheiros Multimédia";
            textArray[054] = "Channel";
            textArray[055] = "Para realizar a estabilização do vídeo, o vídeo deverá ser primeiro analisado.";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "Equilíbrio de brancos";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Colour";
            textArray[063] = "Rotação";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "Quente";
            textArray[067] = "Analisar todos os ficheiros";
            textArray[068] = "Pasta Multimédia";
            textArray[069] = "Ajuda";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            textArray[072] = "Informação";
            textArray[073] = "Vinheta";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "Repor";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "Clique aqui para analisar o vídeo";
            textArray[080] = "Color Shift";
            textArray[081] = "Options";
            textArray[082] = "Ver Modo";
            // Three paragraphs, as in the other tables' slot 083.
            textArray[083] = "A aceleração de hardware (\"GPU\") da sua placa gráfica não está disponível.\r\n\r\nSe a GPU estiver disponível, as transmissões podem ser realizadas mais rapidamente e, por isso, consideravelmente, com maior detalhe. No entanto, dado que a GPU não está disponível, os cálculos são mais lentos, mas também são executados com menor precisão pelo processador principal (\"CPU\") do seu computador.\r\n\r\nO program pode, assim, ser utilizado através apenas da CPU, mas os resultados são mais lentos e de alguma forma limitados na qualidade do cálculo.";
            textArray[084] = "Saturação";
            textArray[085] = "Snapshot";
            textArray[086] = "Brilho";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicar";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "Colour";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "Exportar Ficheiro Multimédia";
            textArray[096] = "Final";
            textArray[097] = "Projecto";
            textArray[098] = "Midtone";
            textArray[099] = "Ativar";
            textArray[100] = "Nitidez";
            textArray[101] = "Ver Resultado";
            textArray[102] = "Estabilização";
            textArray[103] = "Location";
            textArray[104] = "Target Media";
            textArray[105] = "Output Optics";
            textArray[106] = "Ficheiro Multimédia";
            textArray[107] = "Sharpness";
            textArray[108] = "Exportar";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "Rodar 90° CW";
            textArray[116] = "Definições";
            textArray[117] = "Margem";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// Japanese table, selected by the "ja" language code alone.
        /// </summary>
        private static string[] CreateTextArray_ja()
        {
            // Length 119, matching every other table.
            string[] textArray = new string[119];
            textArray[000] = "開始";
            textArray[001] = "カラーエンハンサー";
            textArray[002] = "キャンセル";
            textArray[003] = "色合い";
            textArray[004] = "詳細";
            textArray[005] = "入力装置";
            textArray[006] = "比較表示";
            textArray[007] = "選択されたスタビライズオプションはビデオの再解析が必要です。";
            textArray[008] = "現在の表示画像を JPEG ファイルとして保存します。";
            textArray[009] = "シフト";
            textArray[010] = "タイムライン";
            textArray[011] = "OK";
            textArray[012] = "無効にする";
            textArray[013] = "クリア";
            textArray[014] = "冷たい";
            textArray[015] = "ビデオを解析";
            textArray[016] = "ローリングシャッター補正";
            textArray[017] = "スプリットトーニング";
            textArray[018] = "オリジナル表示";
            textArray[019] = "明るさバランス";
            textArray[020] = "微調整";
            textArray[021] = "黒";
            textArray[022] = "縦に比較";
            textArray[023] = "インフォメーション";
            textArray[024] = "反時計回りに 90°回転";
            textArray[025] = "コンピュータ技術によって画像の細部が向上します。";
            textArray[026] = "光";
            textArray[027] = "エラー";
            textArray[028] = "ダイナミックス";
            textArray[029] = "メディアの共有";
            textArray[030] = "角度";
            textArray[031] = "反映";
            textArray[032] = "ノイズ除去 / 鮮明化";
            // Japanese full stops (。) end the sentences, but the \r\n\r\n split is the same as
            // elsewhere.
            textArray[033] = "カラーキャストを除去します。\r\n\r\nピペットを使って、白にするカラーを選択します。";
            textArray[034] = "セットアップ";
            textArray[035] = "トーン曲線";
            textArray[036] = "選択した全てのメディアビンアイテムを解析";
            textArray[037] = "ノイズ低減";
            textArray[038] = "コントラスト";
            textArray[039] = "効果";
            textArray[040] = "上下に比較";
            textArray[041] = "ソースメディア";
            textArray[042] = "レイアウト";
            textArray[043] = "プリセット";
            textArray[044] = "エンハンサー";
            textArray[045] = "拡大鏡";
            textArray[046] = "カメラ";
            textArray[047] = "プロジェクト自動保存";
            textArray[048] = "すべて";
            textArray[049] = "シャドウ";
            textArray[050] = "固有特性";
            textArray[051] = "スケール";
            textArray[052] = "削除";
            // Slot 053 mixes Latin-script "Media-Bin" with Japanese text.
            textArray[053] = "Media-Binを出力";
            textArray[054] = "チャネル";
            textArray[055] = "ビデオのスタビライズを行うには、最初に解析が必要です。";
            textArray[056] = "中央";
            textArray[057] = "ヒストグラム";
            textArray[058] = "ツール";
            textArray[059] = "ホワイトバランス";
            textArray[060] = "露出";
            textArray[061] = "マウス位置で画像拡大鏡。\r\n\r\nマウスホイール、マウスボタン、マウスの動きでコントロールされます。";
            textArray[062] = "色";
            textArray[063] = "回転";
            textArray[064] = "白";
            textArray[065] = "説明";
            textArray[066] = "暖かい";
            textArray[067] = "すべてのメディアを解析";
            // Slot 068 is stored in Latin letters as "Media Bin".
            textArray[068] = "Media Bin";
            textArray[069] = "ヘルプ";
            textArray[070] = "チュートリアル";
            textArray[071] = "ワークスペース";
            textArray[072] = "インフォメーション";
            textArray[073] = "口径食";
            textArray[074] = "画像の外観を強めるには、明るさおよびコントラストエンハンサーを増加します。";
            textArray[075] = "リセット";
            textArray[076] = "スポットサイズ";
            textArray[077] = "プロジェクト設定";
            textArray[078] = "画像の外観を向上するには、明るさおよびコントラストエンハンサーを有効にします。";
            textArray[079] = "ここをクリックしてビデオを解析";
            textArray[080] = "色ずれ";
            textArray[081] = "オプション";
            textArray[082] = "表示モード";
            // Slot 083 puts GPU and CPU in full-width parentheses rather than escaped quotes.
            textArray[083] = "グラフィックカードのハードウェアアクセラレーション（GPU）がご利用いただけません。\r\n\r\nGPUが使用可能の場合はレンダリングがさらに速く詳細に実行されますが、GPUがご利用いただけない場合はメインプロセッサ（CPU）により実行され計算は遅く若干精度が落ちることがあります。\r\n\r\nしたがってプログラムはCPUのみにより実行され、結果は遅く計算品質が多少制限されます。";
            textArray[084] = "彩度";
            textArray[085] = "スナップショット";
            textArray[086] = "明るさ";
            textArray[087] = "カラーエンハンサー";
            textArray[088] = "複製";
            textArray[089] = "縦横比";
            textArray[090] = "色";
            textArray[091] = "基本色";
            textArray[092] = "基本";
            textArray[093] = "暗くする";
            textArray[094] = "ベタ";
            textArray[095] = "メディアをエクスポート";
            textArray[096] = "ボトム";
            textArray[097] = "プロジェクト";
            textArray[098] = "中間トーン";
            textArray[099] = "アクティベート";
            textArray[100] = "シャープネス";
            textArray[101] = "結果表示";
            textArray[102] = "スタビライズ";
            textArray[103] = "場所";
            textArray[104] = "ターゲットメディア";
            textArray[105] = "出力光学装置";
            textArray[106] = "メディアファイル";
            textArray[107] = "鮮明度";
            textArray[108] = "エクスポート";
            textArray[109] = "明るさおよびコントラストエンハンサーを無効にします。";
            textArray[110] = "拡散";
            textArray[111] = "スポットライト";
            textArray[112] = "光学装置";
            textArray[113] = "カメラ光学装置";
            textArray[114] = "集約的";
            textArray[115] = "時計回りに 90°回転";
            textArray[116] = "設定";
            textArray[117] = "ボーダー";
            textArray[118] = "タイムコード";

            return textArray;
        }

        /// <summary>
        /// Simplified Chinese table. It is reached by the "zh" + "CN" pair and by every other "zh"
        /// code except "zhTW". Chinese slots are mixed with slots that hold the English strings.
        /// </summary>
        private static string[] CreateTextArray_zhcn()
        {
            // Same 119-slot size as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "开始";
            textArray[001] = "Color Enhancers";
            textArray[002] = "取消";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "对比视图";
            textArray[007] = "所选稳定选项需要对视频进行重新分析。";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "移动";
            textArray[010] = "Timeline";
            textArray[011] = "确定";
            textArray[012] = "Deactivate";
            textArray[013] = "清除";
            textArray[014] = "冷色调";
            textArray[015] = "分析视频";
            textArray[016] = "滚动快门补偿";
            textArray[017] = "Split Toning";
            textArray[018] = "查看源视频";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "垂直对比";
            textArray[023] = "信息";
            textArray[024] = "逆时针旋转90°";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "错误";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflect";
            textArray[032] = "Denoise / Sharpen";
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "设置";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analyze All Selected Media-Bin Items";
            textArray[037] = "Noise reduction";
            textArray[038] = "对比度";
            textArray[039] = "Effects";
            textArray[040] = "水平对比";
            textArray[041] = "源媒体";
            textArray[042] = "Layout";
            textArray[043] = "Presets";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "相机";
            textArray[047] = "Project autosave";
            textArray[048] = "所有";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "数值范围";
            textArray[052] = "Delete";
            textArray[053] = "输出媒体库";
            textArray[054] = "Channel";
            textArray[055] = "为实现视频稳定，必须先对视频进行分析。";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "白平衡";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Colour";
            textArray[063] = "Rotation";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "暖色调";
            textArray[067] = "Analyze All Media";
            textArray[068] = "媒体库";
            textArray[069] = "Help";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            textArray[072] = "信息";
            textArray[073] = "Vignetting";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "重置";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "单击此处分析视频";
            textArray[080] = "Color Shift";
            textArray[081] = "Options";
            textArray[082] = "视图模式";
            // Slot 083 in Simplified Chinese, keeping the escaped quotes and the three-paragraph
            // split.
            textArray[083] = "显卡的硬件加速 (\"GPU\") 不可用。\r\n\r\n如果 GPU 可用，可以更快渲染且画面的细节更丰富。 但是，因为 GPU 不可用，计算会变慢，而且主要由计算机的主处理器 (\"CPU\") 完成，结果会不太准确。\r\n\r\n所以说只通过 CPU 来使用程序是可以的，但是这样会导致计算结果比较慢而且计算质量不高。";
            textArray[084] = "饱和度";
            textArray[085] = "Snapshot";
            textArray[086] = "亮度";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicate";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "Colour";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "导出媒体";
            textArray[096] = "Bottom";
            textArray[097] = "项目";
            textArray[098] = "Midtone";
            textArray[099] = "激活";
            textArray[100] = "Sharpness";
            textArray[101] = "查看结果";
            textArray[102] = "稳定";
            textArray[103] = "Location";
            textArray[104] = "目标媒体";
            textArray[105] = "Output Optics";
            textArray[106] = "媒体文件";
            textArray[107] = "Sharpness";
            textArray[108] = "导出";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "顺时针旋转90°";
            // Slot 116 holds the same word as slot 034 in this table.
            textArray[116] = "设置";
            textArray[117] = "边缘";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// Traditional Chinese table, selected only by the exact zh/TW pair in any letter case.
        /// </summary>
        private static string[] CreateTextArray_zhtw()
        {
            // Same 119-slot size as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "開始";
            textArray[001] = "Color Enhancers";
            textArray[002] = "取消";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "比較檢視";
            textArray[007] = "選擇的穩定選項需要重新分析視訊。";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "移位";
            textArray[010] = "Timeline";
            textArray[011] = "確定";
            textArray[012] = "Deactivate";
            textArray[013] = "清除";
            textArray[014] = "冷色調";
            textArray[015] = "分析視訊";
            textArray[016] = "滾動快門補償";
            textArray[017] = "Split Toning";
            textArray[018] = "檢視來源";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "垂直比較";
            textArray[023] = "資訊";
            textArray[024] = "逆時針旋轉 90°";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "錯誤";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflect";
            textArray[032] = "Denoise / Sharpen";
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "設定";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analyze All Selected Media-Bin Items";
            textArray[037] = "Noise reduction";
            textArray[038] = "對比";
            textArray[039] = "特效";
            textArray[040] = "水平比較";
            textArray[041] = "來源媒體";
            textArray[042] = "版面配置";
            textArray[043] = "Presets";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "相機";
            textArray[047] = "Project autosave";
            textArray[048] = "全部";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "縮放比例";
            textArray[052] = "刪除";
            textArray[053] = "輸出媒體匣";
            textArray[054] = "Channel";
            textArray[055] = "必須先分析視訊，才能執行視訊穩定功能。";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "白平衡";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "色彩";
            textArray[063] = "Rotation";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "暖色調";
            textArray[067] = "Analyze All Media";
            textArray[068] = "媒體匣";
            textArray[069] = "Help";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            textArray[072] = "資訊";
            textArray[073] = "Vignetting";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "重設";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "按一下此處以分析視訊";
            textArray[080] = "Color Shift";
            textArray[081] = "選項";
            textArray[082] = "檢視模式";
            // Slot 083 in Traditional Chinese, still split into three paragraphs by CR-LF pairs.
            textArray[083] = "無法使用顯示卡的硬體加速功能。\r\n\r\n若可使用 GPU，就能更迅速執行轉譯，因而也能有相當多細節。 但由於無法使用 GPU，電腦主要處理器 (CPU) 的計算速度不僅緩慢，而且大部分會產生較不精確的結果。\r\n\r\n因而只能使用 CPU 來使用程式，但計算產生的結果較慢且品質上也會受到限制。";
            textArray[084] = "飽和度";
            textArray[085] = "Snapshot";
            textArray[086] = "亮度";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicate";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "色彩";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "匯出媒體";
            textArray[096] = "Bottom";
            textArray[097] = "專案";
            textArray[098] = "Midtone";
            textArray[099] = "啟動";
            textArray[100] = "Sharpness";
            textArray[101] = "檢視結果";
            textArray[102] = "穩定處理";
            textArray[103] = "Location";
            textArray[104] = "目標媒體";
            textArray[105] = "Output Optics";
            textArray[106] = "媒體檔案";
            textArray[107] = "Sharpness";
            textArray[108] = "匯出";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "順時針旋轉 90°";
            // Slot 116 repeats the word used at slot 034.
            textArray[116] = "設定";
            textArray[117] = "邊框";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// Korean table. Both the ko/KR pair test and the bare "ko" test return it.
        /// </summary>
        private static string[] CreateTextArray_kokr()
        {
            // Same 119-slot size as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "시작";
            textArray[001] = "Color Enhancers";
            textArray[002] = "취소";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "비교 보기";
            textArray[007] = "선택한 손떨림 보정 옵션을 사용하려면 비디오를 다시 분석해야 합니다.";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "이동";
            textArray[010] = "Timeline";
            textArray[011] = "확인";
            textArray[012] = "Deactivate";
            textArray[013] = "지우기";
            textArray[014] = "차갑게";
            textArray[015] = "비디오 분석";
            textArray[016] = "롤링-셔터 보정";
            textArray[017] = "Split Toning";
            textArray[018] = "소스 보기";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "수직 비교";
            textArray[023] = "정보";
            textArray[024] = "시계 반대 방향으로 90° 회전";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "오류";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Reflect";
            textArray[032] = "Denoise / Sharpen";
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "설정";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analyze All Selected Media-Bin Items";
            textArray[037] = "Noise reduction";
            textArray[038] = "대비";
            textArray[039] = "Effects";
            textArray[040] = "수평 비교";
            textArray[041] = "소스 미디어";
            textArray[042] = "Layout";
            textArray[043] = "Presets";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "카메라";
            textArray[047] = "Project autosave";
            textArray[048] = "모두";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "스케일";
            textArray[052] = "Delete";
            textArray[053] = "미디어-빈 출력";
            textArray[054] = "Channel";
            textArray[055] = "비디오 손떨림 보정을 수행하려면 먼저 비디오를 분석해야 합니다.";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "화이트 밸런스";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Colour";
            textArray[063] = "Rotation";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "따뜻하게";
            textArray[067] = "Analyze All Media";
            textArray[068] = "미디어 빈";
            textArray[069] = "Help";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            textArray[072] = "정보";
            textArray[073] = "Vignetting";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "재설정";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "비디오를 분석하려면 여기를 클릭하십시오.";
            textArray[080] = "Color Shift";
            textArray[081] = "Options";
            textArray[082] = "보기 모드";
            // Slot 083 in Korean, with escaped quotes and the same paragraph breaks.
            textArray[083] = "그래픽 카드의 하드웨어 가속(\"GPU\")을 사용할 수 없습니다.\r\n\r\nGPU를 사용할 수 있는 경우, 보다 빠르고 상대적으로 더 세부적으로 렌더링을 수행할 수 있습니다. 그러나 GPU를 사용할 수 없으므로 계산 속도가 느려지지만, 주로 컴퓨터의 기본 프로세서(\"CPU\")를 사용해 렌더링이 수행됩니다(정밀도가 떨어짐).\r\n\r\n따라서 CPU만을 사용해 프로그램을 사용할 수 있지만 속도가 느리고 계산 품질이 다소 제한됩니다.";
            textArray[084] = "채도";
            textArray[085] = "Snapshot";
            textArray[086] = "밝기";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicate";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "Colour";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "미디어 내보내기";
            textArray[096] = "Bottom";
            textArray[097] = "프로젝트";
            textArray[098] = "Midtone";
            textArray[099] = "활성화";
            textArray[100] = "Sharpness";
            textArray[101] = "결과 보기";
            textArray[102] = "손떨림 보정";
            textArray[103] = "Location";
            textArray[104] = "대상 미디어";
            textArray[105] = "Output Optics";
            textArray[106] = "미디어 파일";
            textArray[107] = "Sharpness";
            textArray[108] = "내보내기";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "시계 방향으로 90° 회전";
            // Slot 116 holds the same word as slot 034.
            textArray[116] = "설정";
            textArray[117] = "경계";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// Brazilian Portuguese table, selected only when the combined code equals "ptbr" ignoring
        /// case.
        /// </summary>
        private static string[] CreateTextArray_ptbr()
        {
            // Same 119-slot size as the other tables.
            string[] textArray = new string[119];
            textArray[000] = "Iniciar";
            textArray[001] = "Color Enhancers";
            textArray[002] = "Cancelar";
            textArray[003] = "Tint";
            textArray[004] = "Details";
            textArray[005] = "Input device";
            textArray[006] = "Comparação lado a lado";
            textArray[007] = "As opções de estabilização escolhidas exigem uma nova análise do vídeo.";
            textArray[008] = "Saves the current viewing image as JPEG file.";
            textArray[009] = "Deslocamento";
            textArray[010] = "Linha do tempo";
            textArray[011] = "OK";
            textArray[012] = "Deactivate";
            textArray[013] = "Limpar";
            textArray[014] = "Frio";
            textArray[015] = "Analisar vídeo";
            textArray[016] = "Correção de rolling shutter";
            textArray[017] = "Split Toning";
            textArray[018] = "Visualizar origem";
            textArray[019] = "Brightness Balancing";
            textArray[020] = "Tune";
            textArray[021] = "Blacks";
            textArray[022] = "Comparação vertical";
            textArray[023] = "Informações";
            textArray[024] = "Girar 90° para a esquerda";
            textArray[025] = "Image details are enhanced by computer techniques.";
            textArray[026] = "Lights";
            textArray[027] = "Erro";
            textArray[028] = "Dynamics";
            textArray[029] = "Share Media";
            textArray[030] = "Angle";
            textArray[031] = "Refletir";
            textArray[032] = "Denoise / Sharpen";
            textArray[033] = "Remove a color cast.\r\n\r\nTake the pipette and pick the color, which to be white.";
            textArray[034] = "Configurações";
            textArray[035] = "Tone Curve";
            textArray[036] = "Analisar todos os itens selecionados da Pasta de mídia";
            textArray[037] = "Reduzir ruído";
            textArray[038] = "Contraste";
            textArray[039] = "Effects";
            textArray[040] = "Comparação horizontal";
            textArray[041] = "Mídia de origem";
            textArray[042] = "Layout";
            textArray[043] = "Pré-definições";
            textArray[044] = "Enhancer";
            textArray[045] = "Magnifier";
            textArray[046] = "Câmera";
            textArray[047] = "Project autosave";
            textArray[048] = "Todos";
            textArray[049] = "Shadows";
            textArray[050] = "Intrinsic properties";
            textArray[051] = "Escala";
            textArray[052] = "Delete";
            textArray[053] = "Saída da Pasta de mídia";
            textArray[054] = "Channel";
            textArray[055] = "Para executar a estabilização do vídeo, primeiro o vídeo deve ser analisado.";
            textArray[056] = "Center";
            textArray[057] = "Histogram";
            textArray[058] = "Tools";
            textArray[059] = "Equilíbrio de brancos";
            textArray[060] = "Exposure";
            textArray[061] = "Image Magnifier at the mouse position.\r\n\r\nControlled by the mouse wheel, mouse buttons and mouse movement.";
            textArray[062] = "Colour";
            textArray[063] = "Rotação";
            textArray[064] = "Whites";
            textArray[065] = "Description";
            textArray[066] = "Quente";
            textArray[067] = "Analisar todos os arquivos";
            textArray[068] = "Pasta de mídia";
            textArray[069] = "Ajuda";
            textArray[070] = "Tutorial";
            textArray[071] = "Workspace";
            textArray[072] = "Informações";
            textArray[073] = "Vignetting";
            textArray[074] = "Boosts the brightness- and contrast enhancer for stronger looking images.";
            textArray[075] = "Redefinir";
            textArray[076] = "Spot Size";
            textArray[077] = "Project Settings";
            textArray[078] = "Activates the brightness- and contrast-enhancer for better looking images.";
            textArray[079] = "Clique aqui para analisar o vídeo";
            textArray[080] = "Color Shift";
            textArray[081] = "Options";
            textArray[082] = "Modo de visualização";
            // Slot 083 in Brazilian Portuguese, three paragraphs with escaped quotes.
            textArray[083] = "A aceleração de hardware (\"GPU\") da sua placa de vídeo não está disponível.\r\n\r\nSe a GPU estiver disponível, as renderizações podem ser executadas mais rapidamente e, portanto, com muito mais detalhes. Entretanto, como a GPU não está disponível, os cálculos são mais lentos, mas também têm resultados menos precisos executados pelo processador principal (\"CPU\") do computador.\r\n\r\nO programa pode portanto usar apenas a CPU, mas os resultados são mais lentos e um pouco limitados na qualidade dos cálculos.";
            textArray[084] = "Saturação";
            textArray[085] = "Snapshot";
            textArray[086] = "Brilho";
            textArray[087] = "Color Enhancers";
            textArray[088] = "Replicar";
            textArray[089] = "Aspect Ratio";
            textArray[090] = "Colour";
            textArray[091] = "Basic colors";
            textArray[092] = "Basics";
            textArray[093] = "Darkening";
            textArray[094] = "Solid";
            textArray[095] = "Exportação de mídia";
            textArray[096] = "Final";
            textArray[097] = "Projeto";
            textArray[098] = "Midtone";
            textArray[099] = "Ativar";
            textArray[100] = "Nitidez";
            textArray[101] = "Visualizar resultado";
            textArray[102] = "Estabilização";
            textArray[103] = "Location";
            textArray[104] = "Mídia de destino";
            textArray[105] = "Output Optics";
            textArray[106] = "Arquivo de mídia";
            textArray[107] = "Sharpness";
            textArray[108] = "Exportar";
            textArray[109] = "Deactivate brightness- and contrast-enhancer.";
            textArray[110] = "Diffusion";
            textArray[111] = "Spotlight";
            textArray[112] = "Optics";
            textArray[113] = "Camera Optics";
            textArray[114] = "Intensive";
            textArray[115] = "Girar 90° para a direita";
            // Slot 116 holds the same text as slot 034 in this table.
            textArray[116] = "Configurações";
            textArray[117] = "Borda";
            textArray[118] = "Time code";

            return textArray;
        }

        /// <summary>
        /// Placeholder table, used only when both locale codes are null or empty. Every slot shows
        /// its own index, so a label's position is visible on screen.
        /// </summary>
        private static string[] CreateTextArray_NULL()
        {
            // Same length as the language tables, so every accessor index stays in range.
            string[] textArray = new string[119];
            // The bound 119 has to equal the array length. A smaller bound would leave trailing
            // slots null, and a larger one would throw.
            for (int i = 0; i < 119; i++)
            {
                // Produces "?0?" for slot 0, "?7?" for slot 7 and "?118?" for the last slot.
                // Numbers are not zero-padded, unlike the three-digit indices in the source.
                textArray[i] = string.Format("?{0}?", i);
            }
            // The array is fully populated, so no accessor returns null on this path.
            return textArray;
        }

        #endregion

        #region TextArray

        /// <summary>
        /// Lazy accessor behind every public property. The first read from any of them runs
        /// CreateTextArray; later reads return the same array object.
        /// </summary>
        private static string[] TextArray
        {
            get
            {
                // The locale is read only while the cache is still null.
                if (mTextArray == null)
                {
                    // CreateTextArray returns an array on every path, so after this assignment
                    // mTextArray is non-null and this branch is not taken again.
                    mTextArray = CreateTextArray();
                }
                return mTextArray;
            }
        }

        #endregion

        #region Ribbon_Start_32A47C07C8954B778F499E331D8CC44B

        /// <summary>
        /// Die Lokalisierung für 'Start'.
        /// </summary>
        public static string Ribbon_Start_32A47C07C8954B778F499E331D8CC44B
        {
            // DebuggerStepThrough makes the debugger step over this getter, even on the first
            // call, when CreateTextArray runs inside it. The placeholder table yields "?0?" here.
            [DebuggerStepThrough]
            get { return TextArray[000]; }
        }

        #endregion

        #region Standard_ColorEnhancers_61482708B28D41F98B936260494D8B8B

        /// <summary>
        /// Die Lokalisierung für 'Color Enhancers'.
        /// </summary>
        public static string Standard_ColorEnhancers_61482708B28D41F98B936260494D8B8B
        {
            // Slot 001 is separate from slot 087 even though both hold the same text in several
            // tables. The summary above quotes text, but the value returned always comes from the
            // cached table.
            [DebuggerStepThrough]
            get { return TextArray[001]; }
        }

        #endregion

        #region Button_Cancel_689B830B3168400789A26FCD30F786E5

        /// <summary>
        /// Die Lokalisierung für 'Abbrechen'.
        /// </summary>
        public static string Button_Cancel_689B830B3168400789A26FCD30F786E5
        {
            // Slot 002, for example "Afbreken" under nl and "Anuluj" under pl.
            [DebuggerStepThrough]
            get { return TextArray[002]; }
        }

        #endregion

        #region ParamTitle_Tint_24FDA80BF8C04835B450C4456D874896

        /// <summary>
        /// Die Lokalisierung für 'Tönung'.
        /// </summary>
        public static string ParamTitle_Tint_24FDA80BF8C04835B450C4456D874896
        {
            // Slot 003. The nl, pl, pt, zhcn, zhtw, kokr and ptbr tables store "Tint" here, the
            // same as en.
            [DebuggerStepThrough]
            get { return TextArray[003]; }
        }

        #endregion

        #region Button_ImageDetails_403BCE0BF239448797AC1D0A7B9381D0

        /// <summary>
        /// Die Lokalisierung für 'Details'.
        /// </summary>
        public static string Button_ImageDetails_403BCE0BF239448797AC1D0A7B9381D0
        {
            // Slot 004. Its sentence-length companion, slot 025, is read by
            // ToolTip_ImageDetails_E542F82F85AE435A8873F3325284E8FC.
            [DebuggerStepThrough]
            get { return TextArray[004]; }
        }

        #endregion

        #region Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479

        /// <summary>
        /// Die Lokalisierung für 'Eingabegerät'.
        /// </summary>
        public static string Standard_InputDevice_AA0D180C082841DEB482CE1C4B36C479
        {
            // Slot 005. The tables follow neither alphabetical nor thematic order, so the index is
            // the only link between this accessor and its strings.
            [DebuggerStepThrough]
            get { return TextArray[005]; }
        }

        #endregion

        #region Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239

        /// <summary>
        /// Die Lokalisierung für 'Vergleichsansicht'.
        /// </summary>
        public static string Button_CompareView_46A0E90C3DB6488A9BD2384E1ED60239
        {
            // Slot 006; the placeholder table gives "?6?" here.
            [DebuggerStepThrough]
            get { return TextArray[006]; }
        }

        #endregion

        #region Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6

        /// <summary>
        /// Die Lokalisierung für 'Die ausgewählten Stabilisierungs-Optionen erfordern eine erneute Analyse des Videos.'.
        /// </summary>
        public static string Status_ReAnalyseVideo_4A1EF90E3E2F409EA349F38A0342CCA6
        {
            // Slot 007, a full sentence. Slots 055 and 079 hold the other video-analysis messages.
            [DebuggerStepThrough]
            get { return TextArray[007]; }
        }

        #endregion

        #region ToolTip_Snapshot_5E271F10D78340FEAD26F6F61E9EA5BB

        /// <summary>
        /// Die Lokalisierung für 'Aktuell sichtbares Bild als JPEG-Datei speichern.'.
        /// </summary>
        public static string ToolTip_Snapshot_5E271F10D78340FEAD26F6F61E9EA5BB
        {
            // Slot 008. The de, es, fr, it and ja tables have their own wording; the others store
            // the English sentence.
            [DebuggerStepThrough]
            get { return TextArray[008]; }
        }

        #endregion

        #region Param_Shift_E208841256BA4CAFBA54135653665B68

        /// <summary>
        /// Die Lokalisierung für 'Verschiebung'.
        /// </summary>
        public static string Param_Shift_E208841256BA4CAFBA54135653665B68
        {
            // Slot 009. The text is returned as stored, with no trimming or formatting.
            [DebuggerStepThrough]
            get { return TextArray[009]; }
        }

        #endregion

        #region Standard_Timeline_3C586613EB7B4B3B91084C4C57907621

        /// <summary>
        /// Die Lokalisierung für 'Zeitleiste'.
        /// </summary>
        public static string Standard_Timeline_3C586613EB7B4B3B91084C4C57907621
        {
            // Slot 010. The pl, zhcn, zhtw and kokr tables store "Timeline" here.
            [DebuggerStepThrough]
            get { return TextArray[010]; }
        }

        #endregion

        #region Standard_OK_4B30E11389C74079AD88185F4EF21BAC

        /// <summary>
        /// Die Lokalisierung für 'Ok'.
        /// </summary>
        public static string Standard_OK_4B30E11389C74079AD88185F4EF21BAC
        {
            // Slot 011. Casing differs by table ("OK" in en, pl, pt, ja and ptbr; "Ok" in de, es,
            // nl, fr and it), and callers receive it unchanged.
            [DebuggerStepThrough]
            get { return TextArray[011]; }
        }

        #endregion

        #region Button_Deactivate_98C93815431841B9A456FA72C997ADE7

        /// <summary>
        /// Die Lokalisierung für 'Deaktivieren'.
        /// </summary>
        public static string Button_Deactivate_98C93815431841B9A456FA72C997ADE7
        {
            // Slot 012. The longer sentence in slot 109 is read by
            // ToolTip_DeactivateColorEnhancer_D1118BE7147C481683D92BD314B31AAB.
            [DebuggerStepThrough]
            get { return TextArray[012]; }
        }

        #endregion

        #region Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA

        /// <summary>
        /// Die Lokalisierung für 'Löschen'.
        /// </summary>
        public static string Button_Clear_6546011913A94C1B9EC6E0E15CB2B3AA
        {
            // Slot 013 and slot 052 are separate so English can say "Clear" and "Delete"; the
            // German table stores "Löschen" in both.
            [DebuggerStepThrough]
            get { return TextArray[013]; }
        }

        #endregion

        #region Title_LooksCold_2FA2B119B10E4353A0EBB2F67B945FF4

        /// <summary>
        /// Die Lokalisierung für 'Kalt'.
        /// </summary>
        public static string Title_LooksCold_2FA2B119B10E4353A0EBB2F67B945FF4
        {
            // Slot 014 pairs with slot 066, read by
            // Title_LooksWarm_A044758B04964CCA9E0062519812D0C5: "Kalt" and "Warm" under de.
            [DebuggerStepThrough]
            get { return TextArray[014]; }
        }

        #endregion

        #region Button_AnalyzeVideo_03949C1ADCA44ABFA4A66AF817F34BE5

        /// <summary>
        /// Die Lokalisierung für 'Video analysieren'.
        /// </summary>
        public static string Button_AnalyzeVideo_03949C1ADCA44ABFA4A66AF817F34BE5
        {
            // Slot 015 is the short label. Slot 079 holds the longer click prompt, and slot 067
            // the all-media variant.
            [DebuggerStepThrough]
            get { return TextArray[015]; }
        }

        #endregion

        #region Standard_RollingShutterCompenstation_171D851B1CD44D7FA5CF7F5EAAC1FE4B

        /// <summary>
        /// Die Lokalisierung für 'Rolling-Shutter Korrektur'.
        /// </summary>
        public static string Standard_RollingShutterCompenstation_171D851B1CD44D7FA5CF7F5EAAC1FE4B
        {
            // Slot 016. Every non-English table has its own wording here, for example "Korekta
            // rotacji przesłony" under pl.
            [DebuggerStepThrough]
            get { return TextArray[016]; }
        }

        #endregion

        #region ParamTitle_SplitToning_BE2F651EF18844A6B626C6C2054308F5

        /// <summary>
        /// Die Lokalisierung für 'Geteilte Färbung'.
        /// </summary>
        public static string ParamTitle_SplitToning_BE2F651EF18844A6B626C6C2054308F5
        {
            // Slot 017. The summary quotes "Geteilte Färbung" from the de table, while en returns
            // "Split Toning".
            [DebuggerStepThrough]
            get { return TextArray[017]; }
        }

        #endregion

        #region Button_ViewSource_91738D2011B74C6EA696F722140DA153

        /// <summary>
        /// Die Lokalisierung für 'Original anzeigen'.
        /// </summary>
        public static string Button_ViewSource_91738D2011B74C6EA696F722140DA153
        {
            // Slot 018 pairs with slot 101, read by
            // Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355: "Original anzeigen" and
            // "Ergebnis anzeigen" under de.
            [DebuggerStepThrough]
            get { return TextArray[018]; }
        }

        #endregion

        #region Param_BrightnessBalancing_E18CAA23448A40BD9E375EF4E367C2B8

        /// <summary>
        /// Die Lokalisierung für 'Helligkeitsausgleich'.
        /// </summary>
        public static string Param_BrightnessBalancing_E18CAA23448A40BD9E375EF4E367C2B8
        {
            // Slot 019. Only de, es, fr, it and ja have their own wording; the rest store
            // "Brightness Balancing".
            [DebuggerStepThrough]
            get { return TextArray[019]; }
        }

        #endregion

        #region ParamTitle_Tune_F230B12685B544B39BF616E60FC12330

        /// <summary>
        /// Die Lokalisierung für 'Stimmung'.
        /// </summary>
        public static string ParamTitle_Tune_F230B12685B544B39BF616E60FC12330
        {
            // Slot 020, shown as "?20?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[020]; }
        }

        #endregion

        #region Param_Black_3940C8262B5B4482A7092C63B3C9D2BD

        /// <summary>
        /// Die Lokalisierung für 'Schwarze'.
        /// </summary>
        public static string Param_Black_3940C8262B5B4482A7092C63B3C9D2BD
        {
            // Slot 021 pairs with slot 064, read by Param_White_5E271685FF134AD7B9867C20A69813D3:
            // "Negros" and "Blancos" under es.
            [DebuggerStepThrough]
            get { return TextArray[021]; }
        }

        #endregion

        #region Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9

        /// <summary>
        /// Die Lokalisierung für 'Vertikal vergleichen'.
        /// </summary>
        public static string Button_ViewVerticalCompare_541B3B273C834D7297C8E3CC10F900D9
        {
            // Slot 022 pairs with slot 040, read by
            // Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29. Swapping the two in
            // one table would swap the labels for that language only.
            [DebuggerStepThrough]
            get { return TextArray[022]; }
        }

        #endregion

        #region Standard_Information_48E4A228109549079B216C24235CDBCB

        /// <summary>
        /// Die Lokalisierung für 'Information'.
        /// </summary>
        public static string Standard_Information_48E4A228109549079B216C24235CDBCB
        {
            // Slot 023 and slot 072 hold the same text in every table, yet they stay separate
            // indices.
            [DebuggerStepThrough]
            get { return TextArray[023]; }
        }

        #endregion

        #region ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C

        /// <summary>
        /// Die Lokalisierung für 'Rotation um 90° gegen den Uhrzeigersinn'.
        /// </summary>
        public static string ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C
        {
            // Slot 024 is the counter-clockwise label and slot 115 the clockwise one, for example
            // "Draai 90° LD" and "Draai 90° RD" under nl.
            [DebuggerStepThrough]
            get { return TextArray[024]; }
        }

        #endregion

        #region ToolTip_ImageDetails_E542F82F85AE435A8873F3325284E8FC

        /// <summary>
        /// Die Lokalisierung für 'Bilddetails werden durch Computertechniken verbessert.'.
        /// </summary>
        public static string ToolTip_ImageDetails_E542F82F85AE435A8873F3325284E8FC
        {
            // Slot 025. Only de, es, fr, it and ja hold their own sentence here.
            [DebuggerStepThrough]
            get { return TextArray[025]; }
        }

        #endregion

        #region Param_Lights_9E2AAC31BDC445B398C03C8F55D354A0

        /// <summary>
        /// Die Lokalisierung für 'Lichter'.
        /// </summary>
        public static string Param_Lights_9E2AAC31BDC445B398C03C8F55D354A0
        {
            // Slot 026. The nl, pl, pt, zhcn, zhtw, kokr and ptbr tables store "Lights".
            [DebuggerStepThrough]
            get { return TextArray[026]; }
        }

        #endregion

        #region Title_Error_7866AE3950D24762939DF1163877635E

        /// <summary>
        /// Die Lokalisierung für 'Fehler'.
        /// </summary>
        public static string Title_Error_7866AE3950D24762939DF1163877635E
        {
            // Slot 027. Each table has its own word, for example "Błąd" under pl and "Erro" under
            // both pt and ptbr.
            [DebuggerStepThrough]
            get { return TextArray[027]; }
        }

        #endregion

        #region Standard_Dynamics_AE36253D2CB34F70AC5ED661EBF61E0F

        /// <summary>
        /// Die Lokalisierung für 'Dynamik'.
        /// </summary>
        public static string Standard_Dynamics_AE36253D2CB34F70AC5ED661EBF61E0F
        {
            // Slot 028, shown as "?28?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[028]; }
        }

        #endregion

        #region Title_ShareMedia_BF5C563E3DAB4554B37FB4298AD22A3F

        /// <summary>
        /// Die Lokalisierung für 'Medien teilen'.
        /// </summary>
        public static string Title_ShareMedia_BF5C563E3DAB4554B37FB4298AD22A3F
        {
            // Slot 029. The string "Share Media" is returned by the en, nl, pl, pt, zhcn, zhtw,
            // kokr and ptbr tables.
            [DebuggerStepThrough]
            get { return TextArray[029]; }
        }

        #endregion

        #region Param_Angle_415C963E6D8147D28BA9527A7C42E799

        /// <summary>
        /// Die Lokalisierung für 'Winkel'.
        /// </summary>
        public static string Param_Angle_415C963E6D8147D28BA9527A7C42E799
        {
            // Slot 030. The fr table stores "Angle", the same spelling as en.
            [DebuggerStepThrough]
            get { return TextArray[030]; }
        }

        #endregion

        #region Combobox_Reflect_F5996D432D684876BA2470DE22CFD2F4

        /// <summary>
        /// Die Lokalisierung für 'Spiegeln'.
        /// </summary>
        public static string Combobox_Reflect_F5996D432D684876BA2470DE22CFD2F4
        {
            // Slot 031, one of the three slots (031, 088, 094) read by accessors named Combobox_.
            // The fr table stores "Reflect" here.
            [DebuggerStepThrough]
            get { return TextArray[031]; }
        }

        #endregion

        #region ParamTitle_DenoiseSharpen_2F16B44324904222A77DFE1608522782

        /// <summary>
        /// Die Lokalisierung für 'Entrauschen / Schärfen'.
        /// </summary>
        public static string ParamTitle_DenoiseSharpen_2F16B44324904222A77DFE1608522782
        {
            // Slot 032. The spacing around the slash differs between tables, for example es
            // "Eliminar ruido/dar nitidez".
            [DebuggerStepThrough]
            get { return TextArray[032]; }
        }

        #endregion

        #region ToolTip_WhiteBalancePipette_87C22F466769437F89409AC7CB30C477

        /// <summary>
        /// Die Lokalisierung für 'Farbstich entfernen.\r\n\r\nMit der Pipette die Farbe auswählen, die weiß werden soll.'.
        /// </summary>
        public static string ToolTip_WhiteBalancePipette_87C22F466769437F89409AC7CB30C477
        {
            // Slot 033 returns a two-paragraph string. To show the blank line, a control
            // displaying it has to honour the embedded CR-LF pairs.
            [DebuggerStepThrough]
            get { return TextArray[033]; }
        }

        #endregion

        #region Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5

        /// <summary>
        /// Die Lokalisierung für 'Einrichten'.
        /// </summary>
        public static string Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5
        {
            // Slot 034. In it, zhcn, zhtw, kokr and ptbr it holds the same word as slot 116, read
            // by Title_Settings_EFF8F7F4404C48188C82016167BEC914.
            [DebuggerStepThrough]
            get { return TextArray[034]; }
        }

        #endregion

        #region ParamTitle_ToneCurve_7AB31A4B6FB44F97A9C1A0BAEF860015

        /// <summary>
        /// Die Lokalisierung für 'Tonwertkurve'.
        /// </summary>
        public static string ParamTitle_ToneCurve_7AB31A4B6FB44F97A9C1A0BAEF860015
        {
            // Slot 035, shown as "?35?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[035]; }
        }

        #endregion

        #region ToolTip_AnalyzeAllCheckedMedia_4D4BD750C06E4D9AB542B041D526C105

        /// <summary>
        /// Die Lokalisierung für 'Alle gewählten Einträge der Medienablage analysieren.'.
        /// </summary>
        public static string ToolTip_AnalyzeAllCheckedMedia_4D4BD750C06E4D9AB542B041D526C105
        {
            // Slot 036. Lengths vary a lot between tables for this slot; the pt and ptbr sentences
            // are among the longest.
            [DebuggerStepThrough]
            get { return TextArray[036]; }
        }

        #endregion

        #region Standard_NoiseReduction_D3B7C652D90541B29FDD42C65691B29B

        /// <summary>
        /// Die Lokalisierung für 'Rauschunterdrückung'.
        /// </summary>
        public static string Standard_NoiseReduction_D3B7C652D90541B29FDD42C65691B29B
        {
            // Slot 037: "Reduzir ruído" under pt and ptbr, "Ruisonderdrukking" under nl.
            [DebuggerStepThrough]
            get { return TextArray[037]; }
        }

        #endregion

        #region Param_Contrast_BC1632530A2A4A61AB2E19DD41E810A9

        /// <summary>
        /// Die Lokalisierung für 'Kontrast'.
        /// </summary>
        public static string Param_Contrast_BC1632530A2A4A61AB2E19DD41E810A9
        {
            // Slot 038, shown as "?38?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[038]; }
        }

        #endregion

        #region Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC

        /// <summary>
        /// Die Lokalisierung für 'Effekte'.
        /// </summary>
        public static string Standard_Effects_AD78B756754F41FEAAAF8EDBECBE3ADC
        {
            // Slot 039. The zhtw table stores "特效", while zhcn and kokr store "Effects".
            [DebuggerStepThrough]
            get { return TextArray[039]; }
        }

        #endregion

        #region Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29

        /// <summary>
        /// Die Lokalisierung für 'Horizontal vergleichen'.
        /// </summary>
        public static string Button_ViewHorizontalCompare_125D495762464C8C88BE36A505EE7C29
        {
            // Slot 040, the horizontal counterpart of slot 022; the placeholder value is "?40?".
            [DebuggerStepThrough]
            get { return TextArray[040]; }
        }

        #endregion

        #region Standard_SourceMedia_C29D1A5AACA34F088AAAE66367DCFD30

        /// <summary>
        /// Die Lokalisierung für 'Quell-Medium'.
        /// </summary>
        public static string Standard_SourceMedia_C29D1A5AACA34F088AAAE66367DCFD30
        {
            // Slot 041 pairs with slot 104, read by
            // Standard_TargetMedia_3A3537D76BD54BD591614CBB0B7617F8: "Quell-Medium" and
            // "Ziel-Medium" under de.
            [DebuggerStepThrough]
            get { return TextArray[041]; }
        }

        #endregion

        #region ParamTitle_Layout_9871325A666B4BAF8EB6763D57808FF1

        /// <summary>
        /// Die Lokalisierung für 'Layout'.
        /// </summary>
        public static string ParamTitle_Layout_9871325A666B4BAF8EB6763D57808FF1
        {
            // Slot 042: "版面配置" under zhtw and "Indeling" under nl, while several tables store
            // "Layout".
            [DebuggerStepThrough]
            get { return TextArray[042]; }
        }

        #endregion

        #region Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7

        /// <summary>
        /// Die Lokalisierung für 'Vorlagen'.
        /// </summary>
        public static string Standard_Presets_F8BF455BCDED4B7A925DF6C37B4186E7
        {
            // Slot 043. The summary quotes "Vorlagen" from de, but en callers receive "Presets".
            [DebuggerStepThrough]
            get { return TextArray[043]; }
        }

        #endregion

        #region ParamTitle_Enhancer_45D24A5D5E9545E3BEDA75E3742152DC

        /// <summary>
        /// Die Lokalisierung für 'Verstärker'.
        /// </summary>
        public static string ParamTitle_Enhancer_45D24A5D5E9545E3BEDA75E3742152DC
        {
            // Slot 044 holds the singular form; slots 001 and 087 hold the plural.
            [DebuggerStepThrough]
            get { return TextArray[044]; }
        }

        #endregion

        #region Button_Magnifier_11228E5F772340E68FB1A7B497941D9C

        /// <summary>
        /// Die Lokalisierung für 'Lupe'.
        /// </summary>
        public static string Button_Magnifier_11228E5F772340E68FB1A7B497941D9C
        {
            // Slot 045 is the short label. Slot 061 holds the multi-line text read by
            // ToolTip_Magnifier_8811298116A54BCFA6A50D8C0CCE5202.
            [DebuggerStepThrough]
            get { return TextArray[045]; }
        }

        #endregion

        #region Title_Camera_5F4B0E615D534247AF8F851E7FB61B70

        /// <summary>
        /// Die Lokalisierung für 'Kamera'.
        /// </summary>
        public static string Title_Camera_5F4B0E615D534247AF8F851E7FB61B70
        {
            // Slot 046, shown as "?46?" when the placeholder table is active.
            [DebuggerStepThrough]
            get { return TextArray[046]; }
        }

        #endregion

        #region Standard_ProjectAutosave_C6911F6328CA44C9B8BAE2F3470CDA21

        /// <summary>
        /// Die Lokalisierung für 'Projekt auto. speichern'.
        /// </summary>
        public static string Standard_ProjectAutosave_C6911F6328CA44C9B8BAE2F3470CDA21
        {
            // Slot 047. Only de, es, fr, it and ja have their own wording here.
            [DebuggerStepThrough]
            get { return TextArray[047]; }
        }

        #endregion

        #region Standard_All_D8EA5B65003B44BD971652C20725D398

        /// <summary>
        /// Die Lokalisierung für 'Alle'.
        /// </summary>
        public static string Standard_All_D8EA5B65003B44BD971652C20725D398
        {
            // Slot 048, for example "Wszystkie" under pl and "Tutti" under it.
            [DebuggerStepThrough]
            get { return TextArray[048]; }
        }

        #endregion

        #region Param_Shadows_50857D6553584A2AB3ADA4B70D297F01

        /// <summary>
        /// Die Lokalisierung für 'Tiefen'.
        /// </summary>
        public static string Param_Shadows_50857D6553584A2AB3ADA4B70D297F01
        {
            // Slot 049. The summary quotes "Tiefen" from de; en returns "Shadows".
            [DebuggerStepThrough]
            get { return TextArray[049]; }
        }

        #endregion

        #region Title_IntrinsicProperties_233F7F66D1614D6A87774368ED2A6BB0

        /// <summary>
        /// Die Lokalisierung für 'Intrinsische Eigenschaften'.
        /// </summary>
        public static string Title_IntrinsicProperties_233F7F66D1614D6A87774368ED2A6BB0
        {
            // Slot 050, shown as "?50?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[050]; }
        }

        #endregion

        #region Param_Scale_FF8B1F6A07D54D0E9C48CA7D0F3EBB14

        /// <summary>
        /// Die Lokalisierung für 'Skalierung'.
        /// </summary>
        public static string Param_Scale_FF8B1F6A07D54D0E9C48CA7D0F3EBB14
        {
            // Slot 051. The wording varies more than the English "Scale" suggests, for example
            // "Bepalen schaalwaarde" under nl.
            [DebuggerStepThrough]
            get { return TextArray[051]; }
        }

        #endregion

        #region Button_Delete_5A98CA6B52E24839B53E74944C5EE1C3

        /// <summary>
        /// Die Lokalisierung für 'Löschen'.
        /// </summary>
        public static string Button_Delete_5A98CA6B52E24839B53E74944C5EE1C3
        {
            // Slot 052, the delete counterpart of slot 013. The zhtw table stores "刪除", while zhcn
            // and kokr store "Delete".
            [DebuggerStepThrough]
            get { return TextArray[052]; }
        }

        #endregion

        #region Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E

        /// <summary>
        /// Die Lokalisierung für 'Ausgabe Medienablage'.
        /// </summary>
        public static string Title_ExportsBin_F736156DAA4E4E04AF160F3566A51C1E
        {
            // Slot 053 pairs with slot 068, read by
            // Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090: "Ausgabe Medienablage" and
            // "Medienablage" under de.
            [DebuggerStepThrough]
            get { return TextArray[053]; }
        }

        #endregion

        #region ParamTitle_Channel_F8ECAB6E71194D9DA96FBBEC5575E0D9

        /// <summary>
        /// Die Lokalisierung für 'Kanal'.
        /// </summary>
        public static string ParamTitle_Channel_F8ECAB6E71194D9DA96FBBEC5575E0D9
        {
            // Slot 054, shown as "?54?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[054]; }
        }

        #endregion

        #region Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90

        /// <summary>
        /// Die Lokalisierung für 'Zur Durchführung der Video-Stabilisierung muss das Video zuerst analysiert werden.'.
        /// </summary>
        public static string Status_VideoMustAnalyzed_C53ECA6E0AD0444B99B02F9525AAAE90
        {
            // Slot 055 and slot 007 are both stabilization messages: 007 asks for a renewed
            // analysis, 055 for a first one.
            [DebuggerStepThrough]
            get { return TextArray[055]; }
        }

        #endregion

        #region Param_Center_22E7366F8A6A43AB90773E2D6E8EDEAD

        /// <summary>
        /// Die Lokalisierung für 'Zentrum'.
        /// </summary>
        public static string Param_Center_22E7366F8A6A43AB90773E2D6E8EDEAD
        {
            // Slot 056, shown as "?56?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[056]; }
        }

        #endregion

        #region Standard_Histogram_46441B742C0748DC903EACEEB1AAD3D6

        /// <summary>
        /// Die Lokalisierung für 'Histogramm'.
        /// </summary>
        public static string Standard_Histogram_46441B742C0748DC903EACEEB1AAD3D6
        {
            // Slot 057. The en, nl, pl, pt, ptbr, zhcn, zhtw and kokr tables all store
            // "Histogram".
            [DebuggerStepThrough]
            get { return TextArray[057]; }
        }

        #endregion

        #region Standard_Tools_4228E5758EB445AB96855695B8A201A1

        /// <summary>
        /// Die Lokalisierung für 'Werkzeuge'.
        /// </summary>
        public static string Standard_Tools_4228E5758EB445AB96855695B8A201A1
        {
            // Slot 058, shown as "?58?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[058]; }
        }

        #endregion

        #region Param_WhiteBalance_4953A976CD22459E9444D0ADB3A3448B

        /// <summary>
        /// Die Lokalisierung für 'Weißabgleich'.
        /// </summary>
        public static string Param_WhiteBalance_4953A976CD22459E9444D0ADB3A3448B
        {
            // Slot 059. Every table has its own wording here, for example "Bilanc. bianco" under
            // it and "Balans bieli" under pl.
            [DebuggerStepThrough]
            get { return TextArray[059]; }
        }

        #endregion

        #region Param_Exposure_3F528B7952504406A8D10FF55431AE7B

        /// <summary>
        /// Die Lokalisierung für 'Belichtung'.
        /// </summary>
        public static string Param_Exposure_3F528B7952504406A8D10FF55431AE7B
        {
            // Slot 060. The en, nl, pl, pt, ptbr, zhcn, zhtw and kokr tables store "Exposure".
            [DebuggerStepThrough]
            get { return TextArray[060]; }
        }

        #endregion

        #region ToolTip_Magnifier_8811298116A54BCFA6A50D8C0CCE5202

        /// <summary>
        /// Die Lokalisierung für 'Bild-Lupe an der Mausposition.\r\n\r\nWird durch das Mausrad, Maustasten und die Mausbewegung gesteuert.'.
        /// </summary>
        public static string ToolTip_Magnifier_8811298116A54BCFA6A50D8C0CCE5202
        {
            // Slot 061, a two-paragraph text with its own wording only in de, es, fr, it and ja.
            [DebuggerStepThrough]
            get { return TextArray[061]; }
        }

        #endregion

        #region ParamTitle_Color_54C504824DCE441AA9B90A0411635189

        /// <summary>
        /// Die Lokalisierung für 'Farbe'.
        /// </summary>
        public static string ParamTitle_Color_54C504824DCE441AA9B90A0411635189
        {
            // Slot 062. Slots 062 and 090 both hold "Colour" in en, fr, pl, pt, ptbr, zhcn and
            // kokr.
            [DebuggerStepThrough]
            get { return TextArray[062]; }
        }

        #endregion

        #region Param_Rotation_ADBA798267784DB386E41BA2977D8180

        /// <summary>
        /// Die Lokalisierung für 'Rotation'.
        /// </summary>
        public static string Param_Rotation_ADBA798267784DB386E41BA2977D8180
        {
            // Slot 063, shown as "?63?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[063]; }
        }

        #endregion

        #region Param_White_5E271685FF134AD7B9867C20A69813D3

        /// <summary>
        /// Die Lokalisierung für 'Weiße'.
        /// </summary>
        public static string Param_White_5E271685FF134AD7B9867C20A69813D3
        {
            // Slot 064, the counterpart of slot 021; the placeholder value is "?64?".
            [DebuggerStepThrough]
            get { return TextArray[064]; }
        }

        #endregion

        #region Standard_Description_A21C6B8BFDA0431E8C6417E5EB193575

        /// <summary>
        /// Die Lokalisierung für 'Beschreibung'.
        /// </summary>
        public static string Standard_Description_A21C6B8BFDA0431E8C6417E5EB193575
        {
            // Slot 065, shown as "?65?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[065]; }
        }

        #endregion

        #region Title_LooksWarm_A044758B04964CCA9E0062519812D0C5

        /// <summary>
        /// Die Lokalisierung für 'Warm'.
        /// </summary>
        public static string Title_LooksWarm_A044758B04964CCA9E0062519812D0C5
        {
            // Slot 066, the warm counterpart of slot 014, for example "Caldo" beside "Freddo"
            // under it.
            [DebuggerStepThrough]
            get { return TextArray[066]; }
        }

        #endregion

        #region Button_AnalyzeAllMedia_9728938DCA9B41FDA5A397BCA13ADDE4

        /// <summary>
        /// Die Lokalisierung für 'Alle Medien analysieren'.
        /// </summary>
        public static string Button_AnalyzeAllMedia_9728938DCA9B41FDA5A397BCA13ADDE4
        {
            // Slot 067. The pl, zhcn, zhtw and kokr tables store "Analyze All Media".
            [DebuggerStepThrough]
            get { return TextArray[067]; }
        }

        #endregion

        #region Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090

        /// <summary>
        /// Die Lokalisierung für 'Medienablage'.
        /// </summary>
        public static string Title_MediaBin_FF358E8E9DAC4F2C9541E213EE7EE090
        {
            // Slot 068. The ja table stores "Media Bin" in Latin letters.
            [DebuggerStepThrough]
            get { return TextArray[068]; }
        }

        #endregion

        #region Standard_Help_557C739018B64810918AE328E55344FA

        /// <summary>
        /// Die Lokalisierung für 'Hilfe'.
        /// </summary>
        public static string Standard_Help_557C739018B64810918AE328E55344FA
        {
            // Slot 069, shown as "?69?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[069]; }
        }

        #endregion

        #region Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA

        /// <summary>
        /// Die Lokalisierung für 'Anleitung'.
        /// </summary>
        public static string Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA
        {
            // Slot 070. The summary quotes "Anleitung" from de, while en returns "Tutorial".
            [DebuggerStepThrough]
            get { return TextArray[070]; }
        }

        #endregion

        #region Standard_Workspace_166069968792402A96F1BCFCC05E7380

        /// <summary>
        /// Die Lokalisierung für 'Arbeitsplatz'.
        /// </summary>
        public static string Standard_Workspace_166069968792402A96F1BCFCC05E7380
        {
            // Slot 071, shown as "?71?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[071]; }
        }

        #endregion

        #region Title_Information_58C9BE9A8F304891AFA16494DC05C8D8

        /// <summary>
        /// Die Lokalisierung für 'Information'.
        /// </summary>
        public static string Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
        {
            // Slot 072, the same text as slot 023 in every table but read through this separate
            // accessor.
            [DebuggerStepThrough]
            get { return TextArray[072]; }
        }

        #endregion

        #region ParamTitle_Vignette_4433389B16CC4B21B1DED4EA9E3130A8

        /// <summary>
        /// Die Lokalisierung für 'Vignettierung'.
        /// </summary>
        public static string ParamTitle_Vignette_4433389B16CC4B21B1DED4EA9E3130A8
        {
            // Slot 073. The zhcn, zhtw, kokr and ptbr tables store "Vignetting".
            [DebuggerStepThrough]
            get { return TextArray[073]; }
        }

        #endregion

        #region ToolTip_ActivateStrongerColorEnhancer_AFC0C39B0CC14DC1827BAF406F660B05

        /// <summary>
        /// Die Lokalisierung für 'Helligkeits- und Kontrastverstärkung für stärker wirkende Bilder.'.
        /// </summary>
        public static string ToolTip_ActivateStrongerColorEnhancer_AFC0C39B0CC14DC1827BAF406F660B05
        {
            // Slot 074 is the stronger variant of the text in slot 078; slot 109 holds the
            // sentence for switching the feature off.
            [DebuggerStepThrough]
            get { return TextArray[074]; }
        }

        #endregion

        #region Standard_Reset_83D71C9C2DB84826A215D37A87233CF7

        /// <summary>
        /// Die Lokalisierung für 'Zurücksetzen'.
        /// </summary>
        public static string Standard_Reset_83D71C9C2DB84826A215D37A87233CF7
        {
            // Slot 075, shown as "?75?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[075]; }
        }

        #endregion

        #region Param_SpotSize_D909E09CA84E480B8F8B991EE7974D4A

        /// <summary>
        /// Die Lokalisierung für 'Spot-Größe'.
        /// </summary>
        public static string Param_SpotSize_D909E09CA84E480B8F8B991EE7974D4A
        {
            // Slot 076, shown as "?76?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[076]; }
        }

        #endregion

        #region Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337

        /// <summary>
        /// Die Lokalisierung für 'Projekteinstellungen'.
        /// </summary>
        public static string Standard_ProjectSettings_37C81F9F1B0649D1AC555DF592153337
        {
            // Slot 077, shown as "?77?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[077]; }
        }

        #endregion

        #region ToolTip_ActivateColorEnhancer_125DBE9F593D40D8B049CCC3CE82B6D5

        /// <summary>
        /// Die Lokalisierung für 'Aktiviert die Helligkeits- and Kontrastverstärkung für besser aussehende Bilder.'.
        /// </summary>
        public static string ToolTip_ActivateColorEnhancer_125DBE9F593D40D8B049CCC3CE82B6D5
        {
            // Slot 078; slot 074 holds its stronger variant.
            [DebuggerStepThrough]
            get { return TextArray[078]; }
        }

        #endregion

        #region Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD

        /// <summary>
        /// Die Lokalisierung für 'Klicken Sie hier, um das Video zu analysieren'.
        /// </summary>
        public static string Button_ClickToAnalyzeVideo_0195E2A4162B46D8B004D89639C4B6CD
        {
            // Slot 079, the sentence-length form of the label in slot 015.
            [DebuggerStepThrough]
            get { return TextArray[079]; }
        }

        #endregion

        #region Param_ColorShift_67C643A7DF7D4F02B271877089093661

        /// <summary>
        /// Die Lokalisierung für 'Farbverschiebung'.
        /// </summary>
        public static string Param_ColorShift_67C643A7DF7D4F02B271877089093661
        {
            // Slot 080, shown as "?80?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[080]; }
        }

        #endregion

        #region Standard_Options_0C7662A76D984FFDB70957861DB1B028

        /// <summary>
        /// Die Lokalisierung für 'Optionen'.
        /// </summary>
        public static string Standard_Options_0C7662A76D984FFDB70957861DB1B028
        {
            // Slot 081. The zhtw table stores "選項", while zhcn and kokr store "Options".
            [DebuggerStepThrough]
            get { return TextArray[081]; }
        }

        #endregion

        #region Title_ViewMode_C132DBAB88844B24A750E26902D98786

        /// <summary>
        /// Die Lokalisierung für 'Ansicht'.
        /// </summary>
        public static string Title_ViewMode_C132DBAB88844B24A750E26902D98786
        {
            // Slot 082. The summary quotes "Ansicht" from de; en returns "View Mode".
            [DebuggerStepThrough]
            get { return TextArray[082]; }
        }

        #endregion

        #region Dialog_NoGpu_35C26AAD21B04674A2D1C6B204916368

        /// <summary>
        /// Die Lokalisierung für 'Die Hardwarebeschleunigung (\GPU\) Ihrer Grafikkarte steht nicht zur Verfügung.\r\n\r\nSteht die GPU zur Verfügung können Berechnungen schneller und somit deutlich detaillierter durchgeführt werden. Da die GPU aber nicht vorhanden ist, werden Berechnungen langsamer, aber vor allem auch weniger präzise mit dem Hauptprozessor (\CPU\) Ihres Rechners durchgeführt.\r\n\r\nSomit kann mit alleiniger Nutzung der CPU das Programm zwar anwendet werden, aber die Ergebnisse sind in der Berechnung langsamer und in der Qualität etwas eingeschränkt.'.
        /// </summary>
        public static string Dialog_NoGpu_35C26AAD21B04674A2D1C6B204916368
        {
            // Slot 083, the longest entry: three paragraphs joined by CR-LF pairs, with literal
            // quote marks around GPU and CPU in most tables.
            [DebuggerStepThrough]
            get { return TextArray[083]; }
        }

        #endregion

        #region Param_Saturation_1F3ABEAD78224E679DC1BD6CAC2B1240

        /// <summary>
        /// Die Lokalisierung für 'Sättigung'.
        /// </summary>
        public static string Param_Saturation_1F3ABEAD78224E679DC1BD6CAC2B1240
        {
            // Slot 084, shown as "?84?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[084]; }
        }

        #endregion

        #region Button_Snapshot_F91DE3AD6DE24A7CB14BA24810032007

        /// <summary>
        /// Die Lokalisierung für 'Schnappschuss'.
        /// </summary>
        public static string Button_Snapshot_F91DE3AD6DE24A7CB14BA24810032007
        {
            // Slot 085 is the button label; its matching sentence is slot 008.
            [DebuggerStepThrough]
            get { return TextArray[085]; }
        }

        #endregion

        #region Param_Brightness_9DBB18AF87124D46B79BBBA25EF5A84D

        /// <summary>
        /// Die Lokalisierung für 'Helligkeit'.
        /// </summary>
        public static string Param_Brightness_9DBB18AF87124D46B79BBBA25EF5A84D
        {
            // Slot 086, shown as "?86?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[086]; }
        }

        #endregion

        #region ParamTitle_ColorEnhancers_009E42B3C324426FBD581F0FBE4F558E

        /// <summary>
        /// Die Lokalisierung für 'Farbverstärker'.
        /// </summary>
        public static string ParamTitle_ColorEnhancers_009E42B3C324426FBD581F0FBE4F558E
        {
            // Slot 087, holding the same text as slot 001 in several tables but read through this
            // separate accessor.
            [DebuggerStepThrough]
            get { return TextArray[087]; }
        }

        #endregion

        #region Combobox_Replicate_8A92CCB4AEB54B5092A3753160B35BF9

        /// <summary>
        /// Die Lokalisierung für 'Wiederholen'.
        /// </summary>
        public static string Combobox_Replicate_8A92CCB4AEB54B5092A3753160B35BF9
        {
            // Slot 088, one of the three Combobox_ slots together with 031 and 094.
            [DebuggerStepThrough]
            get { return TextArray[088]; }
        }

        #endregion

        #region Param_AspectRatio_93AB1FB57A694BB98A037F172C03E411

        /// <summary>
        /// Die Lokalisierung für 'Seitenverhältnis'.
        /// </summary>
        public static string Param_AspectRatio_93AB1FB57A694BB98A037F172C03E411
        {
            // Slot 089. The nl, pl, pt, ptbr, zhcn, zhtw and kokr tables store "Aspect Ratio".
            [DebuggerStepThrough]
            get { return TextArray[089]; }
        }

        #endregion

        #region Param_Color_1A5D03B6616D4F28AC04828841F4A00A

        /// <summary>
        /// Die Lokalisierung für 'Farbe'.
        /// </summary>
        public static string Param_Color_1A5D03B6616D4F28AC04828841F4A00A
        {
            // Slot 090, holding the same text as slot 062 in each table.
            [DebuggerStepThrough]
            get { return TextArray[090]; }
        }

        #endregion

        #region ParamTitle_BasicColors_B3DAEEB6B1DC44E1A934421BF700E321

        /// <summary>
        /// Die Lokalisierung für 'Grundfarben'.
        /// </summary>
        public static string ParamTitle_BasicColors_B3DAEEB6B1DC44E1A934421BF700E321
        {
            // Slot 091, shown as "?91?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[091]; }
        }

        #endregion

        #region ParamTitle_BasicValues_15C34ABBEA1F4B63845AD08933459618

        /// <summary>
        /// Die Lokalisierung für 'Grundwerte'.
        /// </summary>
        public static string ParamTitle_BasicValues_15C34ABBEA1F4B63845AD08933459618
        {
            // Slot 092. The accessor name says BasicValues while the English text is "Basics";
            // callers get the table text, not anything derived from the name.
            [DebuggerStepThrough]
            get { return TextArray[092]; }
        }

        #endregion

        #region Param_Darkening_C0B958BB00334D9E9280BFFC25D84ED3

        /// <summary>
        /// Die Lokalisierung für 'Verdunklung'.
        /// </summary>
        public static string Param_Darkening_C0B958BB00334D9E9280BFFC25D84ED3
        {
            // Slot 093, shown as "?93?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[093]; }
        }

        #endregion

        #region Combobox_Solid_8D8650BDBA644688A6DE9E6B52DBB250

        /// <summary>
        /// Die Lokalisierung für 'Solide'.
        /// </summary>
        public static string Combobox_Solid_8D8650BDBA644688A6DE9E6B52DBB250
        {
            // Slot 094, the third Combobox_ slot alongside 031 and 088.
            [DebuggerStepThrough]
            get { return TextArray[094]; }
        }

        #endregion

        #region Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828

        /// <summary>
        /// Die Lokalisierung für 'Medium exportieren'.
        /// </summary>
        public static string Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828
        {
            // Slot 095. Each table has its own wording, for example "导出媒体" under zhcn.
            [DebuggerStepThrough]
            get { return TextArray[095]; }
        }

        #endregion

        #region Standard_Bottom_8C32A3C6C87D4B318A8CF48A10995389

        /// <summary>
        /// Die Lokalisierung für 'Unten'.
        /// </summary>
        public static string Standard_Bottom_8C32A3C6C87D4B318A8CF48A10995389
        {
            // Slot 096. The es, pt and ptbr tables store "Final" here.
            [DebuggerStepThrough]
            get { return TextArray[096]; }
        }

        #endregion

        #region Standard_Project_6579A3CF10694AB8AF7183CF3841A230

        /// <summary>
        /// Die Lokalisierung für 'Projekt'.
        /// </summary>
        public static string Standard_Project_6579A3CF10694AB8AF7183CF3841A230
        {
            // Slot 097, shown as "?97?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[097]; }
        }

        #endregion

        #region Param_Midtone_64F707D0501341D48473D0C999131F59

        /// <summary>
        /// Die Lokalisierung für 'Mittelton'.
        /// </summary>
        public static string Param_Midtone_64F707D0501341D48473D0C999131F59
        {
            // Slot 098, shown as "?98?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[098]; }
        }

        #endregion

        #region Button_Activate_8DEA67D1E4464A17A44699485EC8EA31

        /// <summary>
        /// Die Lokalisierung für 'Aktivieren'.
        /// </summary>
        public static string Button_Activate_8DEA67D1E4464A17A44699485EC8EA31
        {
            // Slot 099 pairs with slot 012: "Aktivieren" and "Deaktivieren" under de.
            [DebuggerStepThrough]
            get { return TextArray[099]; }
        }

        #endregion

        #region Standard_Sharpness_45C383D1B80F487F872CE9FFAB30FEC8

        /// <summary>
        /// Die Lokalisierung für 'Schärfe'.
        /// </summary>
        public static string Standard_Sharpness_45C383D1B80F487F872CE9FFAB30FEC8
        {
            // Slot 100 and slot 107 both read "Sharpness" in en, but differ in ja ("シャープネス" and
            // "鮮明度").
            [DebuggerStepThrough]
            get { return TextArray[100]; }
        }

        #endregion

        #region Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355

        /// <summary>
        /// Die Lokalisierung für 'Ergebnis anzeigen'.
        /// </summary>
        public static string Button_ViewResult_A4FB86D228084A72BE3BD33AB94A8355
        {
            // Slot 101, the result-view counterpart of slot 018.
            [DebuggerStepThrough]
            get { return TextArray[101]; }
        }

        #endregion

        #region Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E

        /// <summary>
        /// Die Lokalisierung für 'Stabilisierung'.
        /// </summary>
        public static string Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E
        {
            // Slot 102, shown as "?102?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[102]; }
        }

        #endregion

        #region ParamTitle_Location_0E0893D5CEFA4B7DBA542F33E1E5B4FE

        /// <summary>
        /// Die Lokalisierung für 'Lage'.
        /// </summary>
        public static string ParamTitle_Location_0E0893D5CEFA4B7DBA542F33E1E5B4FE
        {
            // Slot 103. The summary quotes "Lage" from de; en returns "Location".
            [DebuggerStepThrough]
            get { return TextArray[103]; }
        }

        #endregion

        #region Standard_TargetMedia_3A3537D76BD54BD591614CBB0B7617F8

        /// <summary>
        /// Die Lokalisierung für 'Ziel-Medium'.
        /// </summary>
        public static string Standard_TargetMedia_3A3537D76BD54BD591614CBB0B7617F8
        {
            // Slot 104, the target counterpart of slot 041.
            [DebuggerStepThrough]
            get { return TextArray[104]; }
        }

        #endregion

        #region Title_OutputOptics_FCF9E2DA6811405CBBB2509203064E3D

        /// <summary>
        /// Die Lokalisierung für 'Ausgabeoptik'.
        /// </summary>
        public static string Title_OutputOptics_FCF9E2DA6811405CBBB2509203064E3D
        {
            // Slot 105 pairs with slot 113, read by
            // Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A; slot 112 holds the plain word.
            [DebuggerStepThrough]
            get { return TextArray[105]; }
        }

        #endregion

        #region Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797

        /// <summary>
        /// Die Lokalisierung für 'Mediendatei'.
        /// </summary>
        public static string Standard_MediaFile_9F8FB9DC1BA14EB5B8D88FCF964A1797
        {
            // Slot 106, shown as "?106?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[106]; }
        }

        #endregion

        #region Param_Sharpness_6565F4E1F626472E847841AC02FB4B19

        /// <summary>
        /// Die Lokalisierung für 'Schärfe'.
        /// </summary>
        public static string Param_Sharpness_6565F4E1F626472E847841AC02FB4B19
        {
            // Slot 107, which shares the en text of slot 100 but not the ja text.
            [DebuggerStepThrough]
            get { return TextArray[107]; }
        }

        #endregion

        #region Ribbon_Export_EE10F5E582424723B7394877C93C7366

        /// <summary>
        /// Die Lokalisierung für 'Export'.
        /// </summary>
        public static string Ribbon_Export_EE10F5E582424723B7394877C93C7366
        {
            // Slot 108, which holds "Export" under both en and de.
            [DebuggerStepThrough]
            get { return TextArray[108]; }
        }

        #endregion

        #region ToolTip_DeactivateColorEnhancer_D1118BE7147C481683D92BD314B31AAB

        /// <summary>
        /// Die Lokalisierung für 'Helligkeits- und Kontrastverstärkung ausschalten.'.
        /// </summary>
        public static string ToolTip_DeactivateColorEnhancer_D1118BE7147C481683D92BD314B31AAB
        {
            // Slot 109, the switch-off sentence paired with slots 074 and 078.
            [DebuggerStepThrough]
            get { return TextArray[109]; }
        }

        #endregion

        #region Param_Diffusion_32C1C9E888E34C47B1A0A15074E2BF2B

        /// <summary>
        /// Die Lokalisierung für 'Diffusion'.
        /// </summary>
        public static string Param_Diffusion_32C1C9E888E34C47B1A0A15074E2BF2B
        {
            // Slot 110, shown as "?110?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[110]; }
        }

        #endregion

        #region ParamTitle_Spotlight_82D829E9F92D475C82EA9EDB301D2FBB

        /// <summary>
        /// Die Lokalisierung für 'Strahler'.
        /// </summary>
        public static string ParamTitle_Spotlight_82D829E9F92D475C82EA9EDB301D2FBB
        {
            // Slot 111. The summary quotes "Strahler" from de, while fr returns "À la une".
            [DebuggerStepThrough]
            get { return TextArray[111]; }
        }

        #endregion

        #region ParamTitle_Optics_4C1049EB1418450FB01A81410361EF99

        /// <summary>
        /// Die Lokalisierung für 'Optik'.
        /// </summary>
        public static string ParamTitle_Optics_4C1049EB1418450FB01A81410361EF99
        {
            // Slot 112, shown as "?112?" when both locale codes are empty.
            [DebuggerStepThrough]
            get { return TextArray[112]; }
        }

        #endregion

        #region Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A

        /// <summary>
        /// Die Lokalisierung für 'Kameraoptik'.
        /// </summary>
        public static string Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A
        {
            // Slot 113, shown as "?113?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[113]; }
        }

        #endregion

        #region Button_Intensive_279E5FF38E194AB68C8C182D0AFD5C8B

        /// <summary>
        /// Die Lokalisierung für 'Intensiv'.
        /// </summary>
        public static string Button_Intensive_279E5FF38E194AB68C8C182D0AFD5C8B
        {
            // Slot 114, shown as "?114?" by the placeholder table.
            [DebuggerStepThrough]
            get { return TextArray[114]; }
        }

        #endregion

        #region ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD

        /// <summary>
        /// Die Lokalisierung für 'Rotation um 90° im Uhrzeigersinn'.
        /// </summary>
        public static string ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD
        {
            // Slot 115, the clockwise counterpart of slot 024.
            [DebuggerStepThrough]
            get { return TextArray[115]; }
        }

        #endregion

        #region Title_Settings_EFF8F7F4404C48188C82016167BEC914

        /// <summary>
        /// Die Lokalisierung für 'Einstellungen'.
        /// </summary>
        public static string Title_Settings_EFF8F7F4404C48188C82016167BEC914
        {
            // Slot 116, which shares its word with slot 034 in it, zhcn, zhtw, kokr and ptbr.
            [DebuggerStepThrough]
            get { return TextArray[116]; }
        }

        #endregion

        #region Param_Border_1306EFF8092F4437AC320A1D1D8AC178

        /// <summary>
        /// Die Lokalisierung für 'Rand'.
        /// </summary>
        public static string Param_Border_1306EFF8092F4437AC320A1D1D8AC178
        {
            // Slot 117. Each table has its own word, for example "Granica" under pl and "边缘" under
            // zhcn.
            [DebuggerStepThrough]
            get { return TextArray[117]; }
        }

        #endregion

        #region Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55

        /// <summary>
        /// Die Lokalisierung für 'Zeitcode'.
        /// </summary>
        public static string Standard_TimeCode_F6F41AFEF0964495A907753D4C5CDC55
        {
            // Slot 118, the highest index any table fills. The nl, pl, pt, ptbr, zhcn, zhtw and
            // kokr tables store "Time code", and the placeholder table gives "?118?".
            [DebuggerStepThrough]
            get { return TextArray[118]; }
        }

        #endregion
    }
}
