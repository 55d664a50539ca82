/*
 * Serves the application's interface text in one of thirteen languages through 148 read-only
 * static properties, plus a set of marked index strings when no language code is available. The
 * first read of any property makes TextArray call CreateTextArray, which picks a table from the
 * two-letter language and country codes and caches it in mTextArray for the rest of the process.
 * Each table is a string array in which the position, not the text, identifies an entry. Each
 * property returns one fixed index, so every table must keep the same order and the same length of
 * 148.
 */
namespace melveLia.MercalliUI
{
    using System;

    /// <summary>
    /// Static holder of the chosen table and of its accessors. No instance state exists, and the
    /// language is settled once per process, at the first property read.
    /// </summary>
    public static class Localize
    {
        /// <summary>
        /// Holds the table chosen on first use. It is null until the TextArray getter fills it, and
        /// after that the same array serves every property, so a change of system language after
        /// the first read has no effect on returned text.
        /// </summary>
        private static string[] mTextArray;

        /// <summary>
        /// Chooses which table to build. It tries the exact language-plus-country keys first and
        /// then the language alone, and falls back to English, or to the marked index table when
        /// both codes are missing. The order of the checks matters: a region-specific test placed
        /// after its language-only test would never be reached.
        /// </summary>
        private static string[] CreateTextArray()
        {
            // The language code alone drives every check from the "en" test onward. Any country
            // code is ignored there.
            string a = melveLia.pSystemClr.Localize.TwoLetterLanguageName;
            string b = melveLia.pSystemClr.Localize.TwoLetterCountryName;
            // Joins language and country without a separator. For example, "pt" and "BR" give
            // "ptBR", which the case-insensitive test at the ptbr check accepts. If either part is
            // null, the concatenation treats it as empty.
            string e = a + b;
            // The region-specific keys are tested before the language-only tests below. For
            // example, "zh" with "TW" gives "zhTW", which matches here only after the "zhcn" test
            // fails, so it never reaches the generic "zh" branch that returns the mainland table.
            if (string.Equals(e, "zhcn", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_zhcn();
            }
            if (string.Equals(e, "zhtw", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_zhtw();
            }
            if (string.Equals(e, "kokr", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_kokr();
            }
            // Brazilian Portuguese must be caught here, before the "pt" language test further
            // down, which would otherwise send "ptBR" to the European Portuguese table.
            if (string.Equals(e, "ptbr", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_ptbr();
            }
            // From here on only the language code counts. "en" with any country, including an
            // empty one, gets the English table.
            if (string.Equals(a, "en", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_en();
            }
            if (string.Equals(a, "de", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_de();
            }
            if (string.Equals(a, "es", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_es();
            }
            if (string.Equals(a, "nl", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_nl();
            }
            if (string.Equals(a, "pl", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_pl();
            }
            if (string.Equals(a, "fr", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_fr();
            }
            if (string.Equals(a, "it", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_it();
            }
            // Portuguese with any country except BR (already handled above) ends here. For
            // example, "pt" with "PT" gives the European table.
            if (string.Equals(a, "pt", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_pt();
            }
            if (string.Equals(a, "ja", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_ja();
            }
            // Chinese with a country other than CN or TW falls through the combined tests and
            // lands here. For example, "zh" with "SG" gives key "zhSG", misses both region checks,
            // and gets the simplified table.
            if (string.Equals(a, "zh", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_zhcn();
            }
            // Korean with any country other than KR reaches this language-only test and still gets
            // the single Korean table.
            if (string.Equals(a, "ko", StringComparison.InvariantCultureIgnoreCase))
            {
                return CreateTextArray_kokr();
            }
            // The key is empty only when both codes are null or empty. In that case the marked
            // index table is used. A missing language with a present country gives a non-empty key
            // and so falls to English on the next line instead.
            if (string.IsNullOrEmpty(e))
            {
                return CreateTextArray_NULL();
            }
            // Any language without its own table ends here. For example, "sv" with "SE" builds the
            // key "svSE", fails every test above, and gets the English text.
            return CreateTextArray_en();
        }

        /// <summary>
        /// Builds the English table, which also serves "en" and every unlisted language. Its 148
        /// entries fix the meaning of each slot that all other tables must follow in the same
        /// order. Some texts occur at two slots, such as "Zoom" at 37 and 46 or "Suppress" at 6 and
        /// 54. These are still independent keys. Entries with \r\n return strings that contain line
        /// breaks.
        /// </summary>
        private static string[] CreateTextArray_en()
        {
            return new string[]{
                "CMOS Map",
                "Restore changes",
                "Width",
                "Purchase the full version",
                "Roll",
                "Enter Activation Code",
                "Suppress",
                "Avoid Border",
                "Perfect stabilization -\r\ntips and tricks!",
                "Ready Media",
                "Cancel",
                "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.",
                "Horizontal Shift",
                "Total Media",
                "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.",
                "X-Axis Smoothing",
                "After starting always open",
                "Remove Fisheye",
                "Zoom Smoothing",
                "Remove Medium Waves",
                "Rate",
                "more steady",
                "Border",
                "Pan",
                "Seconds",
                "Analyze Camera Movement",
                "Attention: Higher settings require drastically higher\r\nrendering times and should be set only in exceptional cases.",
                "Experimental",
                "Fill",
                "Choose the right Stabi-Cam",
                "Intensive Repair",
                "Rolling-Shutter Compensation",
                "Click here to Enter the Online-Shop...",
                "Unwanted \"Rolling-Shutter\" /\r\n\"CMOS\" effects?",
                "Error",
                "Resolution",
                "Export Media",
                "Zoom",
                "File",
                "Video analyzing",
                "Setup",
                "Retain fisheye",
                "What does \"Avoid Border\" mean?",
                "Edit Intensive Repair",
                "Folder",
                "Vertical Shift",
                "Zoom",
                "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.",
                "In",
                "Customize",
                "Waves",
                "Enable",
                "CMOS Sensor",
                "Remove Extreme Long Waves",
                "Suppress",
                "Standard",
                "Used Camera Optics",
                "Y-Axis",
                "Range",
                "Undo changes",
                "Activate",
                "Y-Axis Smoothing",
                "Principal Point",
                "Range",
                "Smooth Camera Path",
                "General Cases",
                "Minutes",
                "Media To Create",
                "Without Fisheye",
                "Rock-Steady Camera",
                "Best Stabilization",
                "Forensic Camera",
                "Close",
                "Reduce restless and shaky movements.",
                "Versatile",
                "Invalid Activation Code",
                "Video Color Filling",
                "Chart",
                "Out",
                "Sports Cam",
                "Height",
                "Shift",
                "Scan Mode",
                "Glide Camera",
                "Remove Medium Frequency Vibration",
                "Files",
                "Quick Repair",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "Tilt",
                "Tutorial",
                "Remove Ultra-high Frequency Vibration",
                "Correction",
                "Hours",
                "Enable/Disable",
                "Roll",
                "Information",
                "X-Axis",
                "Parameter",
                "Removing CMOS sensor distortions.",
                "Correct CMOS Distortions",
                "Stabilized Media",
                "Zoom-In",
                "Best Stabilization",
                "G-Force",
                "Wobble",
                "Activation could not be performed.",
                "Activation code unlocks demo version to full version.",
                "Analyze CMOS Sensor",
                "Universal Camera",
                "Remove Fisheye",
                "Export Media",
                "Click the play-button to open the stabilized video.",
                "Play",
                "Forensic View",
                "Duration",
                "Remove High Frequency Vibration",
                "Video",
                "Remove Long Waves",
                "Stabilization",
                "Only For Exceptional Cases",
                "Source Path",
                "Balance",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Remove Low Frequency Vibration",
                "Save",
                "less zoom",
                "Name",
                "Help",
                "Scale",
                "\"{0}\" is disabled",
                "Dynamic Scale",
                "Reset",
                "Fix Border",
                "Z-Axis Smoothing",
                "OK",
                "Camera Optics",
                "Scale",
                "Keep Camera Dynamic",
                "Vibrations",
                "No Video Data Available",
                "Remaining time",
                "Video analyzing",
                "Successfully unlocked!",
                "CMOS Correction",
                "Best Border"
            };
        }

        /// <summary>
        /// Builds the German table, chosen for language "de" with any country. Slot by slot it
        /// mirrors the English order, so entry 48 "Startposition" pairs with English "In". The
        /// format entry "\"{0}\" ist ausgeschaltet" keeps its {0} in slot 132.
        /// </summary>
        private static string[] CreateTextArray_de()
        {
            return new string[]{
                "CMOS Abbildung",
                "Veränderungen wiederherstellen",
                "Breite",
                "Vollversion kaufen",
                "Rollen",
                "Aktivierungscode eingeben",
                "Cam-Limiter",
                "Rand vermeiden",
                "Perfekte Stabilisierung -\r\nTipps und Tricks!",
                "Fertige Medien",
                "Abbrechen",
                "Sollte das Problem weiter bestehen, wenden Sie sich bitte an\r\nIhren Händler oder customerservice@vendor.example und halten Sie\r\ndie Daten zu Ihrem Kauf bereit.",
                "Horizontale Verschiebung",
                "Gesamte Medien",
                "Es konnte keine Verbindung zu www.vendor.example hergestellt werden.\r\nPrüfen Sie bitte:\r\n- Ihre Firewall-Einstellungen für dieses Programm.",
                "X-Achse Glättung",
                "Nach dem Start immer öffnen",
                "Fischauge entfernen",
                "Zoom Glättung",
                "Mittellange Wellen entfernen",
                "Rate",
                "stabiler",
                "Rand",
                "Schwenk",
                "Sekunden",
                "Kamerabewegung analysieren",
                "Achtung: Höhere Einstellungen erfordern deutlich höhere\r\nBerechnungszeiten und sollten nur in Ausnahmefällen\r\nverwendet werden.",
                "Experimentell",
                "Füllen",
                "Stabi-Cam richtig auswählen",
                "Intensive Reparatur",
                "Rolling-Shutter Korrektur",
                "Hier gelangen Sie zum Online-Shop...",
                "Unerwünschte \"Rolling-Shutter\"\r\nbzw. \"CMOS\" Effekte?",
                "Fehler",
                "Auflösung",
                "Medium exportieren",
                "Zoom",
                "Datei",
                "Videoanalyse",
                "Einrichten",
                "Fischauge beibehalten",
                "Was bedeutet \"Rand vermeiden\"?",
                "Intensive Reparatur bearbeiten",
                "Ordner",
                "Vertikale Verschiebung",
                "Zoom",
                "Die Lizenz wird durch den Hersteller aktiviert.\r\nEs wird eine Verbindung zu www.vendor.example hergestellt.\r\nEventuell muss das in Ihrer Firewall genehmigt werden.",
                "Startposition",
                "Anpassen",
                "Wellen",
                "Aktivieren",
                "CMOS Sensor",
                "Extrem lange Wellen entfernen",
                "Cam-Limiter",
                "Standard",
                "Verwendete Kameraoptik",
                "Y-Achse",
                "Bereich",
                "Veränderungen rückgängig machen",
                "Aktivieren",
                "Y-Achse Glättung",
                "Hauptpunkt",
                "Bereich",
                "Kamerapfad glätten",
                "Allgemeine Fälle",
                "Minuten",
                "Zu erstellende Medien",
                "Ohne Fischauge",
                "Fixierte Kamera",
                "Beste Stabilisierung",
                "Forensische Kamera",
                "Schließen",
                "Reduzierung von unruhigen und verwackelten Bewegungen.",
                "Vielseitig",
                "Falsche oder ungültige Aktivierungscode",
                "Mit Kantenfarben auffüllen",
                "Diagramm",
                "Endposition",
                "Sportliche Kamera",
                "Höhe",
                "Verschiebung",
                "Scan Mode",
                "Gleitende Kamera",
                "Mittelfrequente Vibrationen entfernen",
                "Dateien",
                "Schnellreparatur",
                "Verwendete Kameraoptik.\r\nDie Stabilisierung wird durch die korrekte Wahl der Kameraoptik verbessert.\r\nAuch für die Entfernung einer Fischaugenoptik ist das wichtig.",
                "Brennweite",
                "Neigung",
                "Anleitung",
                "Ultra-hochfrequente Vibrationen entfernen",
                "Korrektur",
                "Stunden",
                "Ein-/Ausschalten",
                "Rollen",
                "Information",
                "X-Achse",
                "Parameter",
                "Entfernen von CMOS-Sensor Verzerrungen.",
                "CMOS-Verzerrungen korrigieren",
                "Stabilisiertes Medium",
                "Zoom-In",
                "Beste Stabilisierung",
                "Beschleunigung",
                "Wobbeln",
                "Aktivierung konnte nicht durchgeführt werden.",
                "Der Aktivierungscode ändert eine Demoversion in eine Vollversion.",
                "CMOS Sensor analysieren",
                "Universelle Kamera",
                "Fischauge entfernen",
                "Medium exportieren",
                "Klicken Sie auf Play, um das stabilisierte Video zu öffnen.",
                "Play",
                "Forensische Ansicht",
                "Laufzeit",
                "Hochfrequente Vibrationen entfernen",
                "Video",
                "Lange Wellen entfernen",
                "Stabilisierung",
                "Nur für Ausnahmefällen",
                "Quellpfad",
                "Ausgleichen",
                "Deaktivieren",
                "Ausgabeoptik",
                "Intensität der Korrektur.\r\n1) Die am meisten auftretenden Verzerrungen entfernen.\r\n2) Seltener vorkommende Wobble Verzerrungen entfernen.\r\n3) Entfernen von Jello- or Wobble- Verzerrungen.",
                "Tieffrequente Vibrationen entfernen",
                "Speichern",
                "weniger Zoom",
                "Name",
                "Hilfe",
                "Skalierung",
                "\"{0}\" ist ausgeschaltet",
                "Dynamische Skalierung",
                "Zurücksetzen",
                "Bildausschnitt",
                "Z-Achse Glättung",
                "Ok",
                "Kameraoptik",
                "Skalierung",
                "Kamera-Dynamik erhalten",
                "Vibrationen",
                "keine Videodaten vorhanden",
                "Verbleibende Zeit",
                "Videoanalyse",
                "Erfolgreich freigeschaltet!",
                "CMOS-Korrektur",
                "Ohne Rand"
            };
        }

        /// <summary>
        /// Builds the Spanish table for language "es" with any country. Its 148 entries follow the
        /// English slot order. For example, slots 48 and 78 read "Corte inicial" and "Corte final"
        /// where English has "In" and "Out".
        /// </summary>
        private static string[] CreateTextArray_es()
        {
            return new string[] {
                "Mapa CMOS",
                "Restaurar cambios",
                "Ancho",
                "Adquiera la versión completa",
                "Rotación",
                "Introducir clave de licencia",
                "Suprimir",
                "Evitar borde",
                "Estabilización perfecta -\r\nconsejos y trucos",
                "Archivo listo",
                "Cancelar",
                "Si el problema persiste, favor de contactar a su proveedor o\r\nenvíenos sus datos de compra a la dirección customerservice@vendor.example",
                "Desplazamiento horizontal",
                "Total de archivos",
                "No fue posible establecer conexión con www.vendor.example\r\nRecomendación:\r\n- Compruebe la configuración de su Firewall.",
                "Suavizar eje X",
                "Abrir siempre al iniciar",
                "Quitar ojo de pez",
                "Suavizar zoom",
                "Eliminar ondas intermedias",
                "Velocidad",
                "más estable",
                "Borde",
                "Panorámica",
                "Segundos",
                "Analizar movimiento de cámara",
                "Advertencia: Una alta configuración aumenta drásticamente el\r\ntiempo de renderización y sólo ha de usarse en caso de ser necesario.",
                "Experimental",
                "Relleno",
                "Seleccionar el tipo de camera\r\ncorrecta para la estabilización",
                "Reparación intensiva",
                "Corrección del efecto rolling-shutter",
                "Haga clic aquí para entrar en la tienda online...",
                "¿Efectos rolling-shutter /\r\n\"CMOS\" no deseados?",
                "Error",
                "Resolución",
                "Exportar archivo",
                "Zoom",
                "Archivo",
                "Análisis de vídeo",
                "Configuración",
                "Conservar ojo de pez",
                "¿Qué significa \"Evitar borde\"?",
                "Editar reparación intensiva",
                "Carpeta",
                "Desplazamiento vertical",
                "Zoom",
                "La licencia ha sido activada por el fabricante.\r\nUna conexión está siendo realizada con www.vendor.example\r\nEs posible que deba configurar su firewall.",
                "Corte inicial",
                "Personalizar",
                "Ondas",
                "Activar",
                "Sensor CMOS",
                "Eliminar ondas extremadamente largas",
                "Suprimir",
                "Estándar",
                "Lentes de cámara usadas",
                "Eje Y",
                "Intervalo",
                "Deshacer cambios",
                "Activar",
                "Suavizar eje Y",
                "Punto principal",
                "Intervalo",
                "Suavizar trayectoria de cámara",
                "Casos generales",
                "Minutos",
                "Archivo por crear",
                "Sin ojo de pez",
                "Cámara fija",
                "Mejor estabilización",
                "Cámara forense",
                "Cerrar",
                "Reducir movimientos y sacudidas.",
                "Versátil",
                "Clave de licencia inválida",
                "Colores de relleno",
                "Gráfico",
                "Corte final",
                "Cámara deportiva",
                "Alto",
                "Desplazamiento",
                "Modo escanear",
                "Cámara deslizante",
                "Eliminar vibración de frecuencia media",
                "Archivos",
                "Reparación rápida",
                "Óptica de cámara usada.\r\nLa estabilización mejora eligiendo adecuadamente la óptica de la cámara.\r\nTambién es importante para la eliminación de una óptica de ojo de pez.",
                "Distancia focal",
                "Inclinación",
                "Tutorial",
                "Eliminar vibración de ultra alta frecuencia",
                "Corrección",
                "Horas",
                "Habilitar/deshabilitar",
                "Rotación",
                "Información",
                "Eje X",
                "Parámetro",
                "Eliminación de distorsiones del sensor de CMOS.",
                "Corregir distorsiones CMOS",
                "Archivo estabilizado",
                "Ampliar",
                "Mejor estabilización",
                "G-Force",
                "Oscilación",
                "No se pudo realizar la activación.",
                "La clave de licencia activará la versión completa del programa.",
                "Analizar sensor CMOS",
                "Cámara universal",
                "Quitar ojo de pez",
                "Exportar archivo",
                "Haga clic en el botón reproducir para abrir el video estabilizado.",
                "Reproducir",
                "Vista forense",
                "Duración",
                "Eliminar vibración de alta frecuencia",
                "Vídeo",
                "Eliminar ondas largas",
                "Estabilización",
                "Sólo en casos necesarios",
                "Ruta de origen",
                "Equilibrio",
                "Desactivar",
                "Óptica de salida",
                "Intensidad de la corrección.\r\n1) Eliminación de las distorsiones más frecuentes.\r\n2) Eliminación de las distorsiones Wobble más raras.\r\n3) Eliminación de las distorsiones Wobble o Jello.",
                "Eliminar vibración de baja frecuencia",
                "Guardar",
                "menos zoom",
                "Nombre",
                "Ayuda",
                "Escala",
                "\"{0}\" está deshabilitado",
                "Escala dinámica",
                "Restablecer",
                "Fijar borde",
                "Suavizar eje Z",
                "Ok",
                "Óptica de la cámara",
                "Escala",
                "Mantener dinámica de la cámara",
                "Vibraciones",
                "No hay datos de vídeo disponibles",
                "Tiempo restante",
                "Análisis de vídeo",
                "¡Clave de producto activada correctamente!",
                "Corrección de CMOS",
                "Mejor borde"
            };
        }

        /// <summary>
        /// Builds the Dutch table for language "nl" with any country. It holds 148 entries in the
        /// shared slot order, and any entry added to the English table needs a counterpart here at
        /// the same index.
        /// </summary>
        private static string[] CreateTextArray_nl()
        {
            return new string[]{
                "CMOS-kaart",
                "Restore changes",
                "Breedte",
                "De volledige versie kopen",
                "Rol",
                "Voer activeringscode in",
                "Cam-limiter",
                "Rand vermijden",
                "Perfecte stabilisatie -\r\ntips en trucs!",
                "Media gereed",
                "Afbreken",
                "Neem contact op met uw dealer of\r\nmet customerservice@vendor.example en geef de details van uw\r\naankoop indien het probleem aanhoudt.",
                "Horizontale verplaatsing",
                "Totale media",
                "Kan geen verbinding maken met www.vendor.example.\r\nControleer:\r\n - Uw firewallinstellingen voor dit programma.",
                "Vloeiender maken X-as",
                "Na opstarten altijd open",
                "Remove Fisheye",
                "Vloeiend zoomen",
                "Middelgrote golven verwijderen",
                "Temp",
                "Meer stabiel",
                "Rand",
                "Pan",
                "Seconden",
                "Camerabeweging analyseren",
                "Opgepast: voor hogere instellingen zijn veel hogere rendertijden nodig.\r\nDit mag alleen in uitzonderlijke gevallen worden gebruikt.",
                "Experimenteel",
                "Vullen",
                "Keuze van de juiste stabiele\r\ncamera",
                "Intensieve reparatie",
                "Rolling-Shutter compensatie",
                "Klik hier om de onlineshop te bezoeken...",
                "Ongewenste \"Rolling-shutter\" /\r\n\"CMOS\" effecten?",
                "Fout",
                "Resolutie",
                "Media exporteren",
                "Zoom",
                "Bestand",
                "Videoanalyse",
                "Installatie",
                "Retain fisheye",
                "Wat betekent \"Rand vermijden\"?",
                "Intensieve reparatie bewerken",
                "Map",
                "Verticale verplaatsing",
                "Zoom",
                "De licentie is geactiveerd door de fabrikant.\r\nEr wordt een verbinding gemaakt met www.vendor.example.\r\nMogelijk moet u goedkeuring instellen voor uw firewall.",
                "In",
                "Aanpassen",
                "Golven",
                "Enable",
                "CMOS-sensor",
                "Extreem lange golven verwijderen",
                "Cam-limiter",
                "Standaard",
                "Gebruikte camera-optiek",
                "Y-as",
                "Bereik",
                "Undo changes",
                "Activeren",
                "Vloeiende Y-as",
                "Principal Point",
                "Bereik",
                "Vloeiend camerapad",
                "Algemene gevallen",
                "Minuten",
                "Te creëren media",
                "Zonder fisheye",
                "Gefixeerde camera",
                "Beste stabilisatie",
                "Forensische camera",
                "Sluiten",
                "Reduce restless and shaky movements.",
                "Veelzijdig",
                "Ongeldige activeringscode",
                "Auto-vul kleuren",
                "Grafiek",
                "Out",
                "Sportcamera",
                "Hoogte",
                "Verplaatsen",
                "Scanmodus",
                "Glijdende camera",
                "Verwijder middelgrote frequentietrilling",
                "Files",
                "Snelle reparatie",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "Tilt",
                "Handleiding",
                "Ultra-hoge frequentietrilling verwijderen",
                "Correctie",
                "Uren",
                "Inschakelen/Uitschakelen",
                "Rol",
                "Informatie",
                "X-as",
                "Parameter",
                "Removing CMOS sensor distortions.",
                "Correcte CMOS vervormingen",
                "Gestabiliseerde media",
                "Inzoomen",
                "Beste stabilisatie",
                "Zwaartekracht",
                "Wiebelen",
                "Activering kan niet worden uitgevoerd.",
                "Activeringscode ontgrendelt demoversie tot volledige versie.",
                "CMOS-sensor analyseren",
                "Universele camera",
                "Remove Fisheye",
                "Media exporteren",
                "Klik op de afspeelknop voor het openen van de gestabiliseerde video.",
                "Afspelen",
                "Forensische weergave",
                "Duur",
                "Trilling met hoge frequentie verwijderen",
                "Video",
                "Lange golven verwijderen",
                "Stabilisatie",
                "Alleen voor uitzonderlijke gevallen",
                "Bronpad",
                "Balans",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Lage frequentietrilling verwijderen",
                "Opslaan",
                "minder zoom",
                "Naam",
                "Help",
                "Bepalen schaalwaarde",
                "\"{0}\" is uitgezet",
                "Dynamische schaal",
                "Herstellen",
                "Rand aanpassen",
                "Vloeiende Z-as",
                "Ok",
                "Camera Optics",
                "Bepalen schaalwaarde",
                "Camera-dynamiek behouden",
                "Trillingen",
                "Geen video-data beschikbaar",
                "Resterende tijd",
                "Videoanalyse",
                "Succesvol ontgrendeld!",
                "CMOS-correctie",
                "Beste rand"
            };
        }

        /// <summary>
        /// Builds the Polish table for language "pl" with any country. It keeps the shared 148-slot
        /// order, and slot 132 holds its "{0}" format text.
        /// </summary>
        private static string[] CreateTextArray_pl()
        {
            return new string[]{
                "CMOS Map",
                "Restore changes",
                "Width",
                "Kup pełną wersję",
                "Poruszenie",
                "Enter Activation Code",
                "Ograniczniki kamery",
                "Unikaj ramy",
                "Perfekcyjna stabilizacja-\r\nwskazówki i rady !",
                "Gotowe media",
                "Anuluj",
                "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.",
                "Przesunięcie poziome",
                "Wszystkie media",
                "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.",
                "X-Axis Smoothing",
                "After starting always open",
                "Remove Fisheye",
                "Zoom Smoothing",
                "Remove Medium Waves",
                "Ilośc klatek",
                "Stabilniej",
                "Granica",
                "Przesunięcie",
                "Seconds",
                "Analyze Camera Movement",
                "Attention: Higher settings require drastically higher\r\nrendering times and should be set only in exceptional cases.",
                "Experimental",
                "Wypełnienie",
                "Wybór odpowiedniej kamery\r\nstabilizującej",
                "Intensive Repair",
                "Korekta rotacji przesłony",
                "Kliknij tutaj, aby przejść do sklepu internetowego...",
                "Niechciane efekty \"rotacji\r\nprzesłony\" / \"CMOS\"?",
                "Błąd",
                "Rozdzielczość",
                "Eksportuj media",
                "Przybliżenie",
                "Plik",
                "Analizowanie video",
                "Instalacja",
                "Retain fisheye",
                "Co oznacza \"Unikaj ramy\"?",
                "Edit Intensive Repair",
                "Folder",
                "Przesunięcie pionowe",
                "Przybliżenie",
                "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.",
                "Wejście",
                "Customize",
                "Waves",
                "Enable",
                "Matryca CMOS",
                "Remove Extreme Long Waves",
                "Ograniczniki kamery",
                "Standard",
                "Used Camera Optics",
                "Y-Axis",
                "Zasięg",
                "Undo changes",
                "Activate",
                "Y-Axis Smoothing",
                "Principal Point",
                "Zasięg",
                "Smooth Camera Path",
                "General Cases",
                "Minutes",
                "Media do utworzenia",
                "Without Fisheye",
                "Kamera niewzruszona",
                "Najlepsza stabilizacja",
                "Forensic Camera",
                "Close",
                "Reduce restless and shaky movements.",
                "Versatile",
                "Invalid Activation Code",
                "Wypełnij kolory automatycznie",
                "Wykres",
                "Wyjście",
                "Sports Cam",
                "Height",
                "Przesunięcie",
                "Tryb skanowania",
                "Kamera sunąca",
                "Remove Medium Frequency Vibration",
                "Pliki",
                "Quick Repair",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "Przechylenie",
                "Tutorial",
                "Remove Ultra-high Frequency Vibration",
                "Correction",
                "Hours",
                "Włącz/wyłącz",
                "Poruszenie",
                "Informacje",
                "X-Axis",
                "Parametr",
                "Removing CMOS sensor distortions.",
                "Correct CMOS Distortions",
                "Ustabilizowane media",
                "Zoom-In",
                "Najlepsza stabilizacja",
                "Siła grawitacji",
                "Wobble",
                "Activation could not be performed.",
                "Activation code unlocks demo version to full version.",
                "Analyze CMOS Sensor",
                "Kamera uniwersalna",
                "Remove Fisheye",
                "Eksportuj media",
                "Kliknij na przycisk odtwarzania, aby otworzyć ustabilizowane video.",
                "Odtwórz",
                "Forensic View",
                "Czas trwania",
                "Remove High Frequency Vibration",
                "Video",
                "Remove Long Waves",
                "Stabilizacja",
                "Only For Exceptional Cases",
                "Source Path",
                "Równowaga",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Remove Low Frequency Vibration",
                "Zapisz",
                "Mniej zbliżenia",
                "Nazwa",
                "Help",
                "Skala",
                "\"{0}\" jest wyłączone",
                "Dynamic Scale",
                "Resetuj",
                "Wypełnij obraz",
                "Z-Axis Smoothing",
                "OK",
                "Camera Optics",
                "Skala",
                "Kamera dynamiczna",
                "Vibrations",
                "Brak danych wideo",
                "Remaining time",
                "Analizowanie video",
                "Odblokowano pomyślnie!",
                "CMOS Correction",
                "Najlepsze wypełnienie"
            };
        }

        /// <summary>
        /// Builds the French table for language "fr" with any country. The entries follow the
        /// shared slot order. Some, such as slot 42, add their own \r\n break where English has
        /// none.
        /// </summary>
        private static string[] CreateTextArray_fr()
        {
            return new string[] {
                "Map CMOS",
                "Restaurer les modifications",
                "Largeur",
                "Achetez la version complète",
                "Mouv. de roulis",
                "Entrer le code d'activation",
                "Limiteur caméra",
                "Éviter marge",
                "Stabilisation parfaite -\r\nconseils et ficelles !",
                "Média prêt",
                "Annuler",
                "Si le problème persiste contacter votre revendeur ou\r\ncustomerservice@vendor.example et donnez-vous les\r\ndétails de votre achat.",
                "Décalage horizontal",
                "Total médias",
                "Connexion a www.vendor.example impossible.\r\nVérifiez :\r\n- Paramètres du pare-feu de ce programme.",
                "Lissage axe X",
                "Tjs ouvert après démarrage",
                "Supprimer l'effet fisheye",
                "Lissage zoom",
                "Suppr. ondes moyennes",
                "Taux",
                "plus rigide",
                "Marge",
                "Panoramique",
                "Secondes",
                "Analyzer mouvement caméra",
                "Attention : des param. plus élevés génèrent des temps de rendus très supérieurs et sont réservés à des cas d'exception.",
                "Expérimental",
                "Remplir",
                "'Sélectionner la bonne\r\nStabi-cam",
                "Répar. intensive",
                "Correction rolling-shutter",
                "Cliquez ici pour entrer dans la boutique en ligne...",
                "Des effets « rolling-shutter » /\r\n« CMOS » non voulus ?",
                "Erreur",
                "Résolution",
                "Exporter médias",
                "Zoom",
                "Fichier",
                "Analyse vidéo",
                "Paramétrage",
                "Conserver l'effet fisheye",
                "« Éviter marge » - qu’est-ce\r\nque cela signifie ?",
                "Modif répar. Intensives",
                "Répertoire",
                "Décalage vertical",
                "Zoom",
                "La licence est activée par le fabricant.\r\nUne connexion est établie sur www.vendor.example.\r\nL'approbation du pare-feu peut être requise.",
                "In",
                "Personnaliser",
                "Ondes",
                "Activer",
                "Capteur CMOS",
                "Suppr. ondes extra longues",
                "Limiteur caméra",
                "Standard",
                "Optiques cam. utilisées",
                "Axe Y",
                "Zone",
                "Annuler les modifications",
                "Activer",
                "Lissage axe Y",
                "Point principal",
                "Zone",
                "Chemin caméra fluide",
                "Cas généraux",
                "Minutes",
                "Médias à créer",
                "Sans œil poisson",
                "Caméra stable",
                "Meilleure stabilisation",
                "Caméra forensique",
                "Fermer",
                "Réduire les agitations et tremblements.",
                "Polyvalent",
                "Code d'activation invalide",
                "Remplir couleurs automatiquement",
                "Chart",
                "Out",
                "Cam sports",
                "Hauteur",
                "Décaler",
                "Mode scanner",
                "Caméra glissante",
                "Suppr. vibration fréq. moyenne",
                "Fichiers",
                "Repar. rapide",
                "Système optique de la caméra utilisée.\r\nLa stabilisation s'améliore par un bon choix de système optique de caméra.\r\nC'est également important pour le retrait du système optique fisheye.",
                "Longueur focale",
                "Basculement",
                "Tutoriel",
                "Suppr. vibrations tres hte fréquence",
                "Correction",
                "Heures",
                "Activer/Désactiver",
                "Mouv. de roulis",
                "Information",
                "Axe X",
                "Paramètre",
                "Élimination des distorsions du capteur CMOS.",
                "Corriger distorsions CMOS",
                "Médias stabilisés",
                "Zoom-av.",
                "Meilleure stabilisation",
                "G-Force",
                "Balayer",
                "Activation impossible.",
                "Le code d'activation passe de la vesion démo à la version complète.",
                "Capteur CMOS d'analyze",
                "Caméra universelle",
                "Supprimer l'effet fisheye",
                "Exporter médias",
                "Cliquez sur le bouton Play pour ouvrir la vidéo stabilisée.",
                "Play",
                "Vue forensique",
                "Durée",
                "Suppr. vibration haute fréq.",
                "Vidéo",
                "Suppr. grandes ondes",
                "Stabilisation",
                "Seulement cas exceptionnels",
                "Chem. source",
                "Compenser",
                "Désactiver",
                "Optique de sortie",
                "Intensité de la correction.\r\n1) Élimination des distorsions les plus présentes.\r\n2) Élimination des distorsions oscillantes plus rares.\r\n3) Élimination des distorsions oscillantes ou Jello.",
                "Suppr. vibration basse fréq.",
                "Sauvegarder",
                "moins de zoom",
                "Nom",
                "Aide",
                "Echelle",
                "\"{0}\" est désactivé",
                "Éch. dynamique",
                "Réinitialiser",
                "Marge fixe",
                "Lissage axe Z",
                "Ok",
                "Caméra optique",
                "Echelle",
                "Maintenir dynamique de la caméra",
                "Vibrations",
                "Pas de données vidéo disponibles",
                "Temps restant",
                "Analyse vidéo",
                "Déblocage réussi !",
                "Correction CMOS",
                "Meilleure marge"
            };
        }

        /// <summary>
        /// Builds the Italian table for language "it" with any country. It has 148 entries in the
        /// shared order. Slot 48 reads "In Entrata" and slot 78 "In Uscita".
        /// </summary>
        private static string[] CreateTextArray_it()
        {
            return new string[]{
                "Mappa CMOS",
                "Ripristina modifiche",
                "Larghezza",
                "Acquista la versione completa",
                "Rollio",
                "Inserire codice di attivazione",
                "Limitatore videocam",
                "Evita bordo",
                "Perfect stabilization -\r\nconsigli e trucchi!",
                "File multimed. pronto",
                "Annulla",
                "Se il problema persiste, contattare il rivenditore o\r\ncustomerservice@vendor.example e fornire i dati d'acquisto.",
                "Spostamento orizzontale",
                "File multimediale totali",
                "Impossibile connettersi a www.vendor.example.\r\nControllare: - Le impostazioni del firewall per questo programma.",
                "Arrotondamento asse X",
                "Dopo l'avvio sempre aperto",
                "Rimuovi fisheye",
                "Arrotondamento zoom",
                "Rimuovi onde medie",
                "Percentuale",
                "Maggiore stabilità",
                "Bordo",
                "Movimento orizzontale",
                "Secondi",
                "Analizza movimento camera",
                "Attenzione: impostazioni più elevate richiedono tempi di rendering superiori e devono essere applicate solo in casi eccezionali.",
                "Sperimentale",
                "Riempi",
                "Scegliere la Stabi-Cam corretta",
                "Riparazione intensiva",
                "Compensazione rolling-shutter",
                "Clicca qui per accedere allo Shop Online...",
                "Effetti \"Rolling-shutter\" /\r\n\"CMOS\" non voluti?",
                "Errore",
                "Risoluzione",
                "Esporta file multimed.",
                "Zoom",
                "File",
                "Analisi video",
                "Impostazioni",
                "Mantieni fisheye",
                "Cosa significa \"Evita bordo\"?",
                "Modifica riparazione intensiva",
                "Cartella",
                "Spostamento verticale",
                "Zoom",
                "La licenza è attivata dal produttore.\r\nViene eseguita una connessione a www.vendor.example.\r\nPotrebbe essere necessaria l'approvazione nel firewall in uso.",
                "In Entrata",
                "Personalizza",
                "Onde",
                "Abilita",
                "Sensore CMOS",
                "Rimuovi onde lunghe estreme",
                "Limitatore videocam",
                "Standard",
                "Ottica camera utilizzata",
                "Asse Y",
                "Gamma",
                "Annulla modifiche",
                "Attivare",
                "Arrotondamento asse Y",
                "Punto principale",
                "Gamma",
                "Arrotonda percorso camera",
                "Casi generali",
                "Minuti",
                "File multimediale da creare",
                "Senza occhi rossi",
                "Telecamera Fissata",
                "Migliore stabilizzazione",
                "Camera Forensic",
                "Chiudi",
                "Riduce i tremolii e i movimenti continui.",
                "Versatile",
                "Codice di attivazione non valido",
                "Riempi colori automaticamente",
                "Grafico",
                "In Uscita",
                "Cam sport",
                "Altezza",
                "Spostamento",
                "Modalità scansione",
                "Telecamera Scorrevole",
                "Rimuovi vibrazione frequenza media",
                "File",
                "Riparazione rapida",
                "Ottiche utilizzate.\r\nLa stabilità migliora se si sceglie l’ottica giusta per la fotocamera.\r\nQuesto è molto importante per lo smontaggio di un obiettivo fisheye.",
                "Lunghezza focale",
                "Movimento verticale",
                "Tutorial",
                "Rimuovi vibrazione frequenza ultra-elevata",
                "Correzione",
                "Ore",
                "Abilita/Disabilita",
                "Rollio",
                "Informazioni",
                "Asse X",
                "Parametro",
                "Rimozione delle distorsioni del sensore CMOS.",
                "Distorsioni CMOS corrette",
                "File multimediale stabilizzato",
                "Zoom avanti",
                "Migliore stabilizzazione",
                "Forza G",
                "Oscillazione",
                "Impossibile eseguire l'attivazione.",
                "Il codice di attivazione sblocca la versione demo nella versione completa.",
                "Analizza sensore CMOS",
                "Telecamera Universale",
                "Rimuovi fisheye",
                "Esporta file multimed.",
                "Clicca il bottone \"play\" per aprire il video stabilizzato.",
                "Play",
                "Vista Forensic",
                "Durata",
                "Rimuovi vibrazioni ad alta frequenza",
                "Video",
                "Rimuovi onde lunghe",
                "Stabilizzazione",
                "Solo per casi eccezionali",
                "Percorso sorgente",
                "Bilanciamento",
                "Disabilita",
                "Ottica di output",
                "Intensità della correzione.\r\n1) Rimozione delle distorsioni più frequenti.\r\n2) Rimozione delle distorsioni da tremolio.\r\n3) Rimozione delle distorsioni da oscillazioni o tremolio.",
                "Rimuovi vibrazione bassa frequenza",
                "Salva",
                "meno zoom",
                "Nome",
                "Aiuto",
                "Scala",
                "\"{0}\" è disabilitato",
                "Scala dinamica",
                "Reimposta",
                "Correzione bordo",
                "Arrotondamento asse Z",
                "Ok",
                "Ottica fotocamera",
                "Scala",
                "Mantieni dinamica della telecamera",
                "Vibrazioni",
                "Nessun dato video disponibile",
                "Tempo restante",
                "Analisi video",
                "Sblocco avvenuto con successo!",
                "Correzione CMOS",
                "Migliore bordo"
            };
        }

        /// <summary>
        /// Builds the European Portuguese table. It is reached by language "pt" with any country
        /// except BR, which CreateTextArray sends to the Brazilian table first.
        /// </summary>
        private static string[] CreateTextArray_pt()
        {
            return new string[]{
                "Mapa CMOS",
                "Restore changes",
                "Width",
                "Comprar versão completa",
                "Rolar",
                "Introduzir chave de licença",
                "Limitador de camera",
                "Evitar margens",
                "Estabilização perfeita -\r\ndicas e truques!",
                "Ficheiro multimédia preparado",
                "Cancelar",
                "Se o problema persistir, por favor, entre em contato com o seu\r\nvendedor ou envie-nos os detalhes da compra para customerservice@vendor.example.",
                "Deslocamento Horizontal",
                "Ficheiros multimédia totais",
                "Não foi possível estabelecer a conexão com www.vendor.example\r\nRecomendação:\r\n- Verifique a configuração da sua firewall.",
                "Suavizar eixo X",
                "Abrir sempre ao iniciar",
                "Remove Fisheye",
                "Suavizar zoom",
                "Eliminar ondas médias",
                "Cadência",
                "Mais estável",
                "Margem",
                "Panorâmica",
                "Segundos",
                "Analisar movimento da câmara",
                "Atenção: Uma configuração alta aumenta drasticamente o tempo de\r\nrenderização e é recomendável que seja usada somente em casos excepcionais.",
                "Experimental",
                "Preenchimento",
                "Como escolher a câmera de\r\nestabilização correta",
                "Reparação intensiva",
                "Compensação do obturador de rolamento",
                "Clique aqui para entrar na Loja Online ...",
                "Efeitos indesejados de\r\n\"Rolling-Shutter\"/\"CMOS\"?",
                "Erro",
                "Resolução",
                "Exportar Ficheiro Multimédia",
                "Zoom",
                "Ficheiro",
                "Análise do Vídeo",
                "Configurações",
                "Retain fisheye",
                "O que é que significa\r\n\"Evitar margens\"?",
                "Editar reparação intensiva",
                "Pasta",
                "Deslocamento vertical",
                "Zoom",
                "A licença foi ativada pelo fabricante.\r\nEstá a ser feita uma conexão a www.vendor.example\r\nÉ possível que seja necessário configurar a sua firewall.",
                "Em",
                "Customize",
                "Ondas",
                "Enable",
                "Sensor CMOS",
                "Eliminar ondas extremamente longas",
                "Limitador de camera",
                "Padrão",
                "Lentes da câmara utilizadas",
                "Eixo Y",
                "Variação",
                "Undo changes",
                "Ativar",
                "Suavizar eixo Y",
                "Principal Point",
                "Variação",
                "Suavizar trajetória da câmara",
                "Casos gerais",
                "Minutos",
                "Criação de Ficheiro Multimédia",
                "Sem olho de peixe",
                "Câmera Fixa",
                "Melhor estabilização",
                "Câmara forense",
                "Fechar",
                "Reduce restless and shaky movements.",
                "Versátil",
                "Chave de licença inválida",
                "Preenchimento automático de cor",
                "Tabela",
                "Fora",
                "Câmara Desportiva",
                "Height",
                "Deslocamento",
                "Modo de Scan",
                "Câmera Deslizante",
                "Eliminar vibração de frequência média",
                "Ficheiros",
                "Reparação rápida",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "Inclinação",
                "Tutorial",
                "Eliminar vibração de frequência ultra alta",
                "Correção",
                "Horas",
                "Activar/Desactivar",
                "Rolar",
                "Informação",
                "Eixo X",
                "Parâmetro",
                "Removing CMOS sensor distortions.",
                "Corrigir distorções CMOS",
                "Ficheiro Média Estabilizado",
                "Zoom",
                "Melhor estabilização",
                "G-Force",
                "Oscilação",
                "Não foi possível ativar a licença.",
                "A chave de licença ativará a versão completa do programa.",
                "Analisar sensor CMOS",
                "Câmera Universal",
                "Remove Fisheye",
                "Exportar Ficheiro Multimédia",
                "Clique no botão de Reproduzir para abrir o vídeo estabilizado.",
                "Reproduzir",
                "Visualização forense",
                "Duração",
                "Eliminar vibração de alta frequência",
                "Vídeo",
                "Eliminar ondas longas",
                "Estabilização",
                "Somente em casos excepcionais",
                "Localização de origem",
                "Equilíbrio",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Eliminar vibração de baixa frequência",
                "Guardar",
                "Menos zoom",
                "Nome",
                "Ajuda",
                "Escala",
                "\"{0}\" está desabilitado",
                "Escala dinâmica",
                "Repor",
                "Fixar as margens",
                "Suavizar eixo Z",
                "OK",
                "Camera Optics",
                "Escala",
                "Manter câmera dinâmica",
                "Vibrações",
                "Não há dados de vídeo disponíveis",
                "Tempo restante",
                "Análise do Vídeo",
                "Desbloqueado com êxito!",
                "Correção de CMOS",
                "Melhor margem"
            };
        }

        /// <summary>
        /// Builds the Japanese table for language "ja" with any country. The slot order matches
        /// English, and slot 132 keeps the "{0}" marker in front of its own wording.
        /// </summary>
        private static string[] CreateTextArray_ja()
        {
            return new string[]{
                "CMOSマップ",
                "変更を元に戻す",
                "幅",
                "フルバージョンを購入",
                "ロール",
                "シリアル番号を入力",
                "カメラリミッター",
                "エッジを表示しない",
                "完璧なスタビライゼーション -\r\ntips and tricks!",
                "メディア読込み完了",
                "キャンセル",
                "もし問題が続くようであれば、代理店またはproDADカスタマーサービスへ、購入の詳細と共にご連絡ください。",
                "水平方向にシフト",
                "メディアの総数",
                "www.vendor.exampleへの接続を確立できませんでした。\r\n以下の点をご確認ください:\r\n- このプログラムへのファイアウォール設定",
                "X軸平滑化",
                "開始後常に開く",
                "魚眼の除去",
                "ズーム平滑化",
                "中程度の揺れを除去",
                "フレームレート",
                "ゆれ少なく",
                "ボーダー",
                "パン",
                "秒数",
                "カメラの動きを解析",
                "注意：高度な設定は非常に長いレンダリング時間を必要としますので、例外ケースのみ設定してください。",
                "試験的",
                "埋める",
                "正しいスタビライゼーションカメラを選ぶ",
                "強化修正",
                "ローリングシャッター補正",
                "ここをクリックしてオンラインショップへ進む...",
                "望ましくない「ローリングシャッター」・\r\n「CMOS」効果とは？",
                "エラー",
                "解像度",
                "メディアをエクスポート",
                "ズーム",
                "ファイル",
                "ビデオ解析中",
                "セットアップ",
                "魚眼の保持",
                "「エッジを表示しない」とはどういう意味ですか？",
                "強化修正を編集",
                "フォルダー",
                "垂直方向にシフト",
                "ズーム",
                "ライセンスの認証を行います。\r\nwww.vendor.exampleへの接続を行いますのでファイアウォールをご利用の場合はアクセス許可を与えてください。",
                "イン点",
                "カスタマイズ",
                "Wave",
                "有効",
                "CMOSセンサー",
                "非常に長いWaveを除去",
                "カメラリミッター",
                "標準",
                "使用されたカメラオプティクス",
                "Y軸",
                "範囲",
                "変更を取り消す",
                "アクティベート",
                "Y軸平滑化",
                "主点",
                "範囲",
                "カメラの動きを平滑化",
                "一般的ケース",
                "分",
                "メディアの作成",
                "フィッシュアイなし",
                "固定カメラ",
                "ゆれ補正優先",
                "フォレンジックカメラ",
                "閉じる",
                "落ち着きのない不安定な動きを減らす。",
                "汎用",
                "無効なシリアル番号です",
                "背景色を表示",
                "グラフ",
                "アウト点",
                "スポーツカム",
                "高さ",
                "シフト",
                "スキャンモード",
                "移動カメラ",
                "中程度の周波数の振動を除去",
                "ファイル",
                "高速修正",
                "使用するカメラ光学。\r\nカメラ光学の適切な選択により、安定性が向上します。\r\nまた、魚眼光学の除去にも、これは重要です。",
                "焦点距離",
                "傾き",
                "チュートリアル",
                "極度に高い周波数の振動を除去",
                "修正",
                "時間",
                "有効/無効",
                "ロール",
                "インフォメーション",
                "X軸",
                "パラメーター",
                "CMOSセンサーの歪みを除去します。",
                "CMOS歪曲を修正",
                "スタビライズしたメディア",
                "拡大",
                "ゆれ補正優先",
                "加速度",
                "Wobble",
                "アクティベーションを行うことができませんでした。",
                "シリアル番号を入力すると、デモバージョンからフルバージョンになります。",
                "CMOSセンサーを解析",
                "通常カメラ",
                "魚眼の除去",
                "メディアをエクスポート",
                "再生ボタンをクリックしてスタビライズしたビデオを開く",
                "再生",
                "フォレンジックビュー",
                "長さ",
                "高い周波数の振動を除去",
                "ビデオ",
                "長い揺れを除去",
                "スタビライズ",
                "例外ケースのみ",
                "素材パス",
                "バランス",
                "無効",
                "出力光学装置",
                "補正の強度。\r\n1) 最も多く発生している歪みの除去。\r\n2) まれな揺れ歪みの除去。\r\n3) ゼリー状または揺れ歪みの除去。",
                "低い周波数の振動を除去",
                "保存",
                "ストレッチ少なく",
                "名前",
                "ヘルプ",
                "スケール",
                "\"{0}\" は無効です",
                "ダイナミックスケール",
                "リセット",
                "エッジを固定",
                "Z軸平滑化",
                "OK",
                "カメラ光学装置",
                "スケール",
                "カメラ位置を移動",
                "振動",
                "利用可能なビデオデータがありません",
                "残り時間",
                "ビデオ解析中",
                "ロック解除されました！",
                "CMOS修正",
                "エッジ優先"
            };
        }

        /// <summary>
        /// Builds the simplified Chinese table. It is returned both for the exact key "zhcn" and
        /// for language "zh" with any country other than TW.
        /// </summary>
        private static string[] CreateTextArray_zhcn()
        {
            return new string[]{
                "CMOS Map",
                "Restore changes",
                "Width",
                "购买完整版",
                "翻转",
                "Enter Activation Code",
                "相机限制器",
                "避免边缘",
                "完美的稳定 - 技巧和窍门！",
                "就绪的媒体",
                "取消",
                "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.",
                "水平移动",
                "全部媒体",
                "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.",
                "X-Axis Smoothing",
                "After starting always open",
                "Remove Fisheye",
                "Zoom Smoothing",
                "Remove Medium Waves",
                "帧率",
                "增加稳定",
                "边缘",
                "摇镜头",
                "秒",
                "Analyze Camera Movement",
                "Attention: Higher settings require drastically higher\r\nrendering times and should be set only in exceptional cases.",
                "Experimental",
                "填充",
                "选择正确的稳定相机",
                "Intensive Repair",
                "滚动快门补偿",
                "单击此处进入网店...",
                "不需要的\"滚动快门\" /\r\n\"CMOS\"效应？",
                "错误",
                "分辨率",
                "导出媒体",
                "变焦",
                "文件",
                "视频分析",
                "设置",
                "Retain fisheye",
                "\"避免边缘\"是什么意思？",
                "Edit Intensive Repair",
                "文件夹",
                "垂直移动",
                "变焦",
                "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.",
                "剪切开始位置",
                "Customize",
                "Waves",
                "Enable",
                "CMOS传感器",
                "Remove Extreme Long Waves",
                "相机限制器",
                "Standard",
                "Used Camera Optics",
                "Y-Axis",
                "范围",
                "Undo changes",
                "激活",
                "Y-Axis Smoothing",
                "Principal Point",
                "范围",
                "Smooth Camera Path",
                "General Cases",
                "分钟",
                "要创建的媒体",
                "Without Fisheye",
                "防抖相机",
                "最佳稳定",
                "Forensic Camera",
                "Close",
                "Reduce restless and shaky movements.",
                "Versatile",
                "Invalid Activation Code",
                "自动填充颜色",
                "图表",
                "剪切结束位置",
                "Sports Cam",
                "Height",
                "移动",
                "扫描模式",
                "滑动相机",
                "Remove Medium Frequency Vibration",
                "文件",
                "Quick Repair",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "倾斜",
                "Tutorial",
                "Remove Ultra-high Frequency Vibration",
                "Correction",
                "小时",
                "启用/禁用",
                "翻转",
                "信息",
                "X-Axis",
                "参数",
                "Removing CMOS sensor distortions.",
                "Correct CMOS Distortions",
                "稳定媒体",
                "Zoom-In",
                "最佳稳定",
                "重力",
                "Wobble",
                "Activation could not be performed.",
                "Activation code unlocks demo version to full version.",
                "Analyze CMOS Sensor",
                "通用相机",
                "Remove Fisheye",
                "导出媒体",
                "单击播放按钮打开稳定视频。",
                "播放",
                "Forensic View",
                "时长",
                "Remove High Frequency Vibration",
                "视频",
                "Remove Long Waves",
                "稳定",
                "Only For Exceptional Cases",
                "Source Path",
                "平衡",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Remove Low Frequency Vibration",
                "保存",
                "减少变焦",
                "名称",
                "Help",
                "数值范围",
                "\"{0}\" 已禁用",
                "Dynamic Scale",
                "重置",
                "固定边缘",
                "Z-Axis Smoothing",
                "确定",
                "Camera Optics",
                "数值范围",
                "保持相机动态",
                "Vibrations",
                "无视频数据可用",
                "剩余时间",
                "视频分析",
                "成功解锁！",
                "CMOS Correction",
                "最佳边缘"
            };
        }

        /// <summary>
        /// Builds the traditional Chinese table. It is returned only for the exact key "zhtw",
        /// compared without regard to case.
        /// </summary>
        private static string[] CreateTextArray_zhtw()
        {
            return new string[]{
                "CMOS Map",
                "Restore changes",
                "寬度",
                "購買完整版",
                "捲動",
                "Enter Activation Code",
                "隱藏",
                "避免邊框",
                "完全穩定 - 祕訣與技巧！",
                "備妥的媒體",
                "取消",
                "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.",
                "水平移位",
                "媒體總計",
                "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.",
                "X-Axis Smoothing",
                "After starting always open",
                "Remove Fisheye",
                "Zoom Smoothing",
                "Remove Medium Waves",
                "速率",
                "更穩定",
                "邊框",
                "平移",
                "秒",
                "Analyze Camera Movement",
                "Attention: Higher settings require drastically higher\r\nrendering times and should be set only in exceptional cases.",
                "Experimental",
                "填滿",
                "選擇適當的穩定相機",
                "Intensive Repair",
                "滾動快門補償",
                "按一下此處以進入線上商店...",
                "有不想要的 [滾動快門] /\r\n[CMOS] 效果？",
                "錯誤",
                "解析度",
                "匯出媒體",
                "縮放",
                "檔案",
                "視訊分析",
                "設定",
                "Retain fisheye",
                "[避免邊框] 代表什麼意思？",
                "Edit Intensive Repair",
                "資料夾",
                "垂直移位",
                "縮放",
                "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.",
                "開始",
                "自訂",
                "Waves",
                "Enable",
                "CMOS 感應器",
                "Remove Extreme Long Waves",
                "隱藏",
                "Standard",
                "Used Camera Optics",
                "Y-Axis",
                "範圍",
                "Undo changes",
                "啟動",
                "Y-Axis Smoothing",
                "Principal Point",
                "範圍",
                "Smooth Camera Path",
                "General Cases",
                "分鐘復原儲存",
                "要建立的媒體",
                "Without Fisheye",
                "穩如磐石的相機",
                "最佳穩定狀態",
                "Forensic Camera",
                "Close",
                "Reduce restless and shaky movements.",
                "Versatile",
                "Invalid Activation Code",
                "填滿視訊色彩",
                "圖表",
                "結束",
                "Sports Cam",
                "高度",
                "移位",
                "掃描模式",
                "疾步行進的相機",
                "Remove Medium Frequency Vibration",
                "檔案",
                "Quick Repair",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "傾斜",
                "Tutorial",
                "Remove Ultra-high Frequency Vibration",
                "Correction",
                "小時",
                "啟用/停用",
                "捲動",
                "資訊",
                "X-Axis",
                "參數",
                "Removing CMOS sensor distortions.",
                "Correct CMOS Distortions",
                "已穩定的媒體",
                "Zoom-In",
                "最佳穩定狀態",
                "G 力",
                "Wobble",
                "Activation could not be performed.",
                "Activation code unlocks demo version to full version.",
                "Analyze CMOS Sensor",
                "通用相機",
                "Remove Fisheye",
                "匯出媒體",
                "按一下播放按鈕，即可開啟已穩定的視訊。",
                "播放",
                "Forensic View",
                "時間長度",
                "Remove High Frequency Vibration",
                "視訊",
                "Remove Long Waves",
                "穩定處理",
                "Only For Exceptional Cases",
                "Source Path",
                "平衡",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Remove Low Frequency Vibration",
                "儲存",
                "較少縮放",
                "名稱",
                "Help",
                "縮放比例",
                "\"{0}\" 已停用",
                "Dynamic Scale",
                "重設",
                "修正邊框",
                "Z-Axis Smoothing",
                "確定",
                "Camera Optics",
                "縮放比例",
                "相機持續移動",
                "Vibrations",
                "沒有可用的視訊資料",
                "剩餘時間",
                "視訊分析",
                "成功解除鎖定！",
                "CMOS Correction",
                "最佳邊框"
            };
        }

        /// <summary>
        /// Builds the Korean table. It is returned for the key "kokr" and for language "ko" with
        /// any other country.
        /// </summary>
        private static string[] CreateTextArray_kokr()
        {
            return new string[]{
                "CMOS Map",
                "Restore changes",
                "Width",
                "정식 버전 구입",
                "롤",
                "Enter Activation Code",
                "생략",
                "경계 없애기",
                "완벽한 손떨림 보정 -\r\n팁과 요령!",
                "미디어 준비",
                "취소",
                "If the problem continues please contact your dealer or\r\ncustomerservice@vendor.example and tell us the details of\r\nyour purchase.",
                "수평 이동",
                "전체 미디어",
                "Connection to www.vendor.example couldn´t been established.\r\nPlease check:\r\n- Your Firewall settings for this program.",
                "X-Axis Smoothing",
                "After starting always open",
                "Remove Fisheye",
                "Zoom Smoothing",
                "Remove Medium Waves",
                "속도",
                "보다 안정적",
                "경계",
                "팬",
                "초",
                "Analyze Camera Movement",
                "Attention: Higher settings require drastically higher\r\nrendering times and should be set only in exceptional cases.",
                "Experimental",
                "채우기",
                "적합한 Stabi-Cam 선택",
                "Intensive Repair",
                "롤링-셔터 보정",
                "온라인 매장으로 이동하려면 여기를 클릭하십시오...",
                "원치 않는 \"롤링-셔터\" /\r\n\"CMOS\" 효과입니까?",
                "오류",
                "해상도",
                "미디어 내보내기",
                "확대/축소",
                "파일",
                "비디오 분석 중",
                "설정",
                "Retain fisheye",
                "\"경계 없애기\"란?",
                "Edit Intensive Repair",
                "폴더",
                "수직 이동",
                "확대/축소",
                "The license is activated by the manufacturer.\r\nA connection is made to www.vendor.example.\r\nYou may need the approval on your firewall.",
                "입력",
                "Customize",
                "Waves",
                "Enable",
                "CMOS 센서",
                "Remove Extreme Long Waves",
                "생략",
                "Standard",
                "Used Camera Optics",
                "Y-Axis",
                "범위",
                "Undo changes",
                "활성화",
                "Y-Axis Smoothing",
                "Principal Point",
                "범위",
                "Smooth Camera Path",
                "General Cases",
                "분",
                "제작할 미디어",
                "Without Fisheye",
                "흔들림-안정 카메라",
                "최상의 손떨림 보정",
                "Forensic Camera",
                "Close",
                "Reduce restless and shaky movements.",
                "Versatile",
                "Invalid Activation Code",
                "비디오 색 채우기",
                "차트",
                "출력",
                "Sports Cam",
                "Height",
                "이동",
                "스캔 모드",
                "카메라 글라이드",
                "Remove Medium Frequency Vibration",
                "파일",
                "Quick Repair",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "경사도",
                "Tutorial",
                "Remove Ultra-high Frequency Vibration",
                "Correction",
                "시간",
                "활성화/비활성화",
                "롤",
                "정보",
                "X-Axis",
                "매개변수",
                "Removing CMOS sensor distortions.",
                "Correct CMOS Distortions",
                "안정화된 미디어",
                "Zoom-In",
                "최상의 손떨림 보정",
                "G-Force",
                "Wobble",
                "Activation could not be performed.",
                "Activation code unlocks demo version to full version.",
                "Analyze CMOS Sensor",
                "범용 카메라",
                "Remove Fisheye",
                "미디어 내보내기",
                "손떨림 보정된 비디오를 열려면 재생 버튼을 클릭하십시오.",
                "재생",
                "Forensic View",
                "기간",
                "Remove High Frequency Vibration",
                "비디오",
                "Remove Long Waves",
                "손떨림 보정",
                "Only For Exceptional Cases",
                "Source Path",
                "균형",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Remove Low Frequency Vibration",
                "저장",
                "줌 적게",
                "이름",
                "Help",
                "스케일",
                "\"{0}\"이(가) 비활성화됨",
                "Dynamic Scale",
                "재설정",
                "경계 고정",
                "Z-Axis Smoothing",
                "확인",
                "Camera Optics",
                "스케일",
                "카메라 동적 유지",
                "Vibrations",
                "사용 가능한 비디오 데이터 없음",
                "남은 시간",
                "비디오 분석 중",
                "성공적으로 잠금이 해제되었습니다!",
                "CMOS Correction",
                "최적의 경계"
            };
        }

        /// <summary>
        /// Builds the Brazilian Portuguese table, reached only through the exact key "ptbr". The
        /// entries follow the shared 148-slot order.
        /// </summary>
        private static string[] CreateTextArray_ptbr()
        {
            return new string[] { 
                "Mapa CMOS",
                "Restore changes",
                "Width",
                "Comprar a versão completa",
                "Rolagem",
                "Introduzir chave de licença",
                "Suprimir",
                "Evitar borda",
                "Estabilização perfeita -\r\ndicas e truques!",
                "Mídia pronta",
                "Cancelar",
                "Se o problema persistir, por favor, entre em contato com o seu\r\nvendedor ou envie-nos os detalhes da compra para customerservice@vendor.example.",
                "Deslocamento horizontal",
                "Mídia total",
                "Não foi possível establecer conexão com www.vendor.example\r\nRecomendação:\r\n- Comprove a configuração do seu firewall.",
                "Suavizar eixo X",
                "Abrir sempre ao iniciar",
                "Remove Fisheye",
                "Suavizar zoom",
                "Eliminar ondas médias",
                "Taxa",
                "mais estável",
                "Borda",
                "Panorâmica",
                "Segundos",
                "Analisar movimento da câmera",
                "Atenção: Uma configuração alta aumenta drasticamente o tempo de\r\nrenderização e é recomendável que seja usada somente em casos excepcionais.",
                "Experimental",
                "Preenchimento",
                "Como escolher o tipo de câmera\r\ncorreto para a estabilização",
                "Reparação intensiva",
                "Correção de rolling shutter",
                "Clique aqui para entrar na loja online...",
                "Efeitos indesejados de\r\nrolling shutter/CMOS?",
                "Erro",
                "Resolução",
                "Exportação de mídia",
                "Zoom",
                "Arquivo",
                "Análise de vídeo",
                "Configurações",
                "Retain fisheye",
                "O que significa “Evitar borda”?",
                "Editar reparação intensiva",
                "Pasta",
                "Deslocamento vertical",
                "Zoom",
                "A licença foi ativada pelo fabricante.\r\nUma conexão está sendo feita com www.vendor.example\r\nÉ possível que seja necessário configurar seu firewall.",
                "Corte inicial",
                "Customize",
                "Ondas",
                "Enable",
                "Sensor CMOS",
                "Eliminar ondas extremadamente longas",
                "Suprimir",
                "Padrão",
                "Lentes da câmera utilizadas",
                "Eixo Y",
                "Intervalo",
                "Undo changes",
                "Ativar",
                "Suavizar eixo Y",
                "Principal Point",
                "Intervalo",
                "Suavizar trajetória da câmera",
                "Casos gerais",
                "Minutos",
                "Mídia para criar",
                "Sem olho de peixe",
                "Câmera fixa",
                "Melhor estabilização",
                "Câmara forense",
                "Fechar",
                "Reduce restless and shaky movements.",
                "Versátil",
                "Chave de licença inválida",
                "Preenchimento de cor de vídeo",
                "Gráfico",
                "Corte final",
                "Câmera esportiva",
                "Height",
                "Deslocamento",
                "Modo Scan",
                "Câmera deslizante",
                "Eliminar vibração de frequência média",
                "Arquivos",
                "Reparação rápida",
                "Used camera optics.\r\nThe stabilization is improved by the right choice of the camera optics.\r\nAlso for the removal of a fisheye optics is this important.",
                "Focal Length",
                "Inclinação",
                "Tutorial",
                "Eliminar vibração de frequência ultra alta",
                "Correção",
                "Horas",
                "Ativar/desativar",
                "Rolagem",
                "Informações",
                "Eixo X",
                "Parâmetro",
                "Removing CMOS sensor distortions.",
                "Corrigir distorções CMOS",
                "Mídia estabilizada",
                "Zoom",
                "Melhor estabilização",
                "G-Force",
                "Oscilação",
                "Não foi possível ativar a licença.",
                "A chave de licença ativará a versão completa do programa.",
                "Analisar sensor CMOS",
                "Câmera universal",
                "Remove Fisheye",
                "Exportação de mídia",
                "Clique no botão reproduzir para abrir o vídeo estabilizado.",
                "Reproduzir",
                "Visualização forense",
                "Duração",
                "Eliminar vibração de alta frequência",
                "Vídeo",
                "Eliminar ondas longas",
                "Estabilização",
                "Somente em casos excepcionais",
                "Localização de origem",
                "Equilíbrio",
                "Disable",
                "Output Optics",
                "Intensity of the correction.\r\n1) Removal of most occurring distortions.\r\n2) Removal rarer Wobble distortions.\r\n3) Removal Jello- or Wobble distortions.",
                "Eliminar vibração de baixa frequência",
                "Salvar",
                "menos zoom",
                "Nome",
                "Ajuda",
                "Escala",
                "\"{0}\" está desativado",
                "Escala dinâmica",
                "Redefinir",
                "Fixar borda",
                "Suavizar eixo Z",
                "OK",
                "Camera Optics",
                "Escala",
                "Manter a câmera dinâmica",
                "Vibrações",
                "Nenhum dado de vídeo disponível",
                "Tempo restante",
                "Análise de vídeo",
                "Chave de licença ativada corretamente!",
                "Correção de CMOS",
                "Melhor borda"
            };
        }

        /// <summary>
        /// Builds 148 marked strings, one per slot, for the case where both culture codes are
        /// empty. Each entry shows its own index, so slot 5 reads "?5?". The loop bound must equal
        /// the slot count of the other tables, or higher property indices would fall outside the
        /// array.
        /// </summary>
        private static string[] CreateTextArray_NULL()
        {
            string[] a = new string[148];
            for (int b = 0; b < 148; b++)
            {
                // Wraps the index in question marks. For example, b = 147 formats "?{0}?" into
                // "?147?".
                a[b] = string.Format("?{0}?", b);
            }
            return a;
        }

        /// <summary>
        /// Lazily built accessor that every public property goes through. The first read calls
        /// CreateTextArray and stores the result, and later reads return the same array. The
        /// constant indices 0 to 147 used below all fall inside each table built here, since each
        /// has 148 entries.
        /// </summary>
        private static string[] TextArray
        {
            get
            {
                if (mTextArray == null)
                {
                    mTextArray = CreateTextArray();
                }
                return mTextArray;
            }
        }

        /// <summary>
        /// Returns slot 0 of the cached table: "CMOS Map" in English, "CMOS Abbildung" in German,
        /// "?0?" from the marked table. Reading this or any other property first fixes the language
        /// for the process.
        /// </summary>
        public static string Title_CmosMap_2CEE4400CA4147299D5F22D3749E1841
        {
            // DebuggerStepThrough makes the debugger step over this getter rather than stop inside
            // it. Every getter below carries the same attribute.
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[0];
            }
        }

        /// <summary>
        /// Returns slot 1, "Restore changes" in English and "Veränderungen wiederherstellen" in
        /// German. Slot 59 holds the matching "Undo changes" text.
        /// </summary>
        public static string ToolTip_Redo_1A518E004463414B8F589A0CD6073FF1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[1];
            }
        }

        /// <summary>
        /// Returns slot 2, "Width" in English and "Breite" in German. Slot 80 holds the paired
        /// "Height".
        /// </summary>
        public static string Standard_Width_8FE7470209F04F5A89B1FB76BC0BB2EC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[2];
            }
        }

        /// <summary>
        /// Returns slot 3, "Purchase the full version" in English and "Vollversion kaufen" in
        /// German.
        /// </summary>
        public static string Title_PurchaseFullVersion_2343FD030C87485CB8E23D3C5EF03CD3
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[3];
            }
        }

        /// <summary>
        /// Returns slot 4, "Roll" in English. Slot 95, read by
        /// Checkbox_Roll_35A20A9A223540C5A880B24E2C8B321B, carries the same English words but is a
        /// separate entry in every table.
        /// </summary>
        public static string Title_Roll_04CA2A0569324DE1AF728DEFAEC6DE05
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[4];
            }
        }

        /// <summary>
        /// Returns slot 5, "Enter Activation Code" in English. Slot 75 has "Invalid Activation
        /// Code" and slot 107 a full sentence about what the code does.
        /// </summary>
        public static string Info_EnterActivationCode_C2EED205FE8D47149DC06347A47B59F5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[5];
            }
        }

        /// <summary>
        /// Returns slot 6: "Suppress" in English, "Cam-Limiter" in German. Slot 54 holds the same
        /// words in both tables yet stays its own key.
        /// </summary>
        public static string Title_Suppress_95C2EB058FC9474DB94931CCB274B1EE
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[6];
            }
        }

        /// <summary>
        /// Returns slot 7, which the English table fills with "Avoid Border" and the German one
        /// with "Rand vermeiden". Slot 42 holds the question that quotes this term.
        /// </summary>
        public static string Button_QualityBalance_3D16920651A643D0A37568D85B4A0224
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[7];
            }
        }

        /// <summary>
        /// Returns slot 8, a tip whose English text contains a \r\n, so the string has two lines.
        /// </summary>
        public static string Tip_PerfectStabilization_E897A107624B4F4A80E3E55879D86DEE
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[8];
            }
        }

        /// <summary>
        /// Returns slot 9, "Ready Media" in English and "Fertige Medien" in German. Slots 13 and
        /// 101 hold "Total Media" and "Stabilized Media".
        /// </summary>
        public static string Title_ReadyMedia_ACD4F80A66FA4C7CAC53A00959018E32
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[9];
            }
        }

        /// <summary>
        /// Returns slot 10, "Cancel" in English and "Abbrechen" in German. Slot 137 holds "OK".
        /// </summary>
        public static string Button_Cancel_689B830B3168400789A26FCD30F786E5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[10];
            }
        }

        /// <summary>
        /// Returns slot 11, a support message that the English table splits into three lines with
        /// \r\n. Other tables break it at their own places, and the Japanese text has no break at
        /// all.
        /// </summary>
        public static string Dialog_SendEmailInCaseOfProblems_4836E70D8FC445D09641213C8B119392
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[11];
            }
        }

        /// <summary>
        /// Returns slot 12, "Horizontal Shift" in English. The vertical counterpart sits at slot
        /// 45.
        /// </summary>
        public static string Title_HorizontalShift_EE21410EBDBC4E399BBF55FBD3FF651C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[12];
            }
        }

        /// <summary>
        /// Returns slot 13, "Total Media" in English and "Gesamte Medien" in German.
        /// </summary>
        public static string Title_TotalMedia_9BBAC40E1E4D474D9A0E946A822E0193
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[13];
            }
        }

        /// <summary>
        /// Returns slot 14, a connection-failure message spanning three \r\n-separated lines in
        /// English and German.
        /// </summary>
        public static string Dialog_CouldNotConnectMelveLia_251017119EBD4A2189717EB737D49667
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[14];
            }
        }

        /// <summary>
        /// Returns slot 15, "X-Axis Smoothing" in English. The Y and Z versions are slots 61 and
        /// 136, and zoom smoothing is slot 18.
        /// </summary>
        public static string Button_XRotationSmoothing_269C9B112BBB45998464B9C82423AE79
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[15];
            }
        }

        /// <summary>
        /// Returns slot 16, "After starting always open" in English and "Nach dem Start immer
        /// öffnen" in German.
        /// </summary>
        public static string Checkbox_AlwaysOpen_42377C174D9341808A628B486E370B59
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[16];
            }
        }

        /// <summary>
        /// Returns slot 17, "Remove Fisheye" in English. Slot 110 repeats this English text as an
        /// independent entry, and slot 41 holds the opposite choice.
        /// </summary>
        public static string ToolTip_Defish_9065B71A411E4A788F43C850440D4F4E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[17];
            }
        }

        /// <summary>
        /// Returns slot 18, "Zoom Smoothing" in English and "Zoom Glättung" in German.
        /// </summary>
        public static string Button_ZoomSmoothing_608D7B2337AB4E509A9373355D26E08D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[18];
            }
        }

        /// <summary>
        /// Returns slot 19, "Remove Medium Waves" in English. Slots 53 and 118 hold the
        /// extreme-long and long variants.
        /// </summary>
        public static string Checkbox_RemoveMediumWaves_81376E26556246BEB16DA45CE1635DC9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[19];
            }
        }

        /// <summary>
        /// Returns slot 20, "Rate" in English. The Japanese table words it as a frame rate.
        /// </summary>
        public static string Status_Rate_1E374B277DB2444DAB1D7D603B22F9A1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[20];
            }
        }

        /// <summary>
        /// Returns slot 21, "more steady" in English and "stabiler" in German. Slot 128, "less
        /// zoom", sits at the other end of the same English wording pair.
        /// </summary>
        public static string Status_MoreSteady_9F05122962BA4D07A6948A3F852CB169
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[21];
            }
        }

        /// <summary>
        /// Returns slot 22, "Border" in English and "Rand" in German.
        /// </summary>
        public static string Standard_Border_CA9F5629F9244B89B25522DD172C1F99
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[22];
            }
        }

        /// <summary>
        /// Returns slot 23, "Pan" in English and "Schwenk" in German. Tilt and Roll sit at slots 89
        /// and 4.
        /// </summary>
        public static string Title_Pan_E1C7A92965364421A463C01EC3C25A79
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[23];
            }
        }

        /// <summary>
        /// Returns slot 24, "Seconds". Minutes and hours are at slots 66 and 93.
        /// </summary>
        public static string Standard_Seconds_C718CD2A854F43A689D0C847F44950FF
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[24];
            }
        }

        /// <summary>
        /// Returns slot 25, "Analyze Camera Movement" in English. Slot 108 holds "Analyze CMOS
        /// Sensor".
        /// </summary>
        public static string Status_AnalyzeCameraMovements_6785D12AC84D47A4AD55023ACCA0498A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[25];
            }
        }

        /// <summary>
        /// Returns slot 26, a rendering-time warning. The English string has two lines and the
        /// German one three, each split by \r\n.
        /// </summary>
        public static string Title_IntensiveRepairNote_D08BA82BB56A4093A2CED83AEB8A2952
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[26];
            }
        }

        /// <summary>
        /// Returns slot 27, "Experimental" in English and "Experimentell" in German.
        /// </summary>
        public static string Standard_Experimental_BE516E2C01914DF28F4BE30F56277800
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[27];
            }
        }

        /// <summary>
        /// Returns slot 28, "Fill" in English and "Füllen" in German.
        /// </summary>
        public static string Standard_Fill_CF18A82CC3AC4765867BFAB60788B6E5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[28];
            }
        }

        /// <summary>
        /// Returns slot 29, "Choose the right Stabi-Cam" in English. The Spanish, Dutch and Polish
        /// tables split it into two lines.
        /// </summary>
        public static string Tip_StabiCam_776CBF2D4A1242668E2A7DA9858C12C7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[29];
            }
        }

        /// <summary>
        /// Returns slot 30, "Intensive Repair". Slot 43 holds the edit variant and slot 86 "Quick
        /// Repair".
        /// </summary>
        public static string Title_IntensiveRepair_64E0172F633644409A71FF118CC3128E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[30];
            }
        }

        /// <summary>
        /// Returns slot 31, "Rolling-Shutter Compensation" in English and "Rolling-Shutter
        /// Korrektur" in German.
        /// </summary>
        public static string Checkbox_RollingShutterCompenstation_74388330C9674E2A99FAA16E540A5440
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[31];
            }
        }

        /// <summary>
        /// Returns slot 32, "Click here to Enter the Online-Shop..." in English. The text ends in
        /// three dots in each table.
        /// </summary>
        public static string Button_ClickEnterShop_B5D75A34529E47648D51453DE2D23DCA
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[32];
            }
        }

        /// <summary>
        /// Returns slot 33, a question about rolling-shutter effects. The English text embeds
        /// escaped quotes and a \r\n break.
        /// </summary>
        public static string Tip_Cmos_6A0C7B34782C408B910409626B52FC4A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[33];
            }
        }

        /// <summary>
        /// Returns slot 34, "Error" in English and "Fehler" in German. Slot 96 holds "Information".
        /// </summary>
        public static string Title_Error_7866AE3950D24762939DF1163877635E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[34];
            }
        }

        /// <summary>
        /// Returns slot 35, "Resolution" in English and "Auflösung" in German.
        /// </summary>
        public static string Standard_Resolution_0A42003AF8CC4661A4DF75D606C6F79D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[35];
            }
        }

        /// <summary>
        /// Returns slot 36, "Export Media". Slot 111 has the same English text but is a separate
        /// key.
        /// </summary>
        public static string Status_ExportMedia_3B622E3FB8734652BFFB2BAFD69EACDA
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[36];
            }
        }

        /// <summary>
        /// Returns slot 37, "Zoom" in English and German. Slot 46 repeats the word independently.
        /// </summary>
        public static string Checkbox_Zoom_B5D79342C831414782D9B9017549EA85
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[37];
            }
        }

        /// <summary>
        /// Returns slot 38, "File". The plural "Files" is slot 85.
        /// </summary>
        public static string Standard_File_0C425A44CFE648869E04074431CCF19E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[38];
            }
        }

        /// <summary>
        /// Returns slot 39, "Video analyzing" in English and "Videoanalyse" in German. Slot 144
        /// repeats it as its own key.
        /// </summary>
        public static string Title_VideoAnalyzing_E5224847DA5A48ECA30B1EC4632B065B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[39];
            }
        }

        /// <summary>
        /// Returns slot 40, "Setup" in English and "Einrichten" in German.
        /// </summary>
        public static string Title_Setup_A5FD194BDA6F451A8676689EB4E9F9D5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[40];
            }
        }

        /// <summary>
        /// Returns slot 41, "Retain fisheye" in English and "Fischauge beibehalten" in German, the
        /// counterpart of slot 17.
        /// </summary>
        public static string Button_KeepFisheye_3BF8DF4D823B4D418A908A502D0B9998
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[41];
            }
        }

        /// <summary>
        /// Returns slot 42, a question that quotes the term of slot 7 as literal text. Rewording
        /// slot 7 in a table does not change this entry.
        /// </summary>
        public static string Tip_AvoidBorder_8F982F4EFD134976935DA5E254F01008
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[42];
            }
        }

        /// <summary>
        /// Returns slot 43, "Edit Intensive Repair" in English and "Intensive Reparatur bearbeiten"
        /// in German.
        /// </summary>
        public static string Title_EditIntensiveRepair_D52DDC4E3DD6458DAE7CA74BE18FB9B1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[43];
            }
        }

        /// <summary>
        /// Returns slot 44, "Folder" in English and "Ordner" in German.
        /// </summary>
        public static string Status_Folder_F10E4751974C49B2A8B89C7C1120799A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[44];
            }
        }

        /// <summary>
        /// Returns slot 45, "Vertical Shift" in English. Slot 12 holds the horizontal form.
        /// </summary>
        public static string Title_VerticalShift_BC5A4552696E44C4BFA5DA1F274A42DE
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[45];
            }
        }

        /// <summary>
        /// Returns slot 46, "Zoom". It is independent of slot 37 even where the words match.
        /// </summary>
        public static string Title_Zoom_7A594752595D4339B835D362727EC3A7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[46];
            }
        }

        /// <summary>
        /// Returns slot 47, a three-line note in English about license activation, split by \r\n.
        /// </summary>
        public static string Status_OnlineActivationInfo_18695C537A914A77B1A9C0BC2FB68C03
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[47];
            }
        }

        /// <summary>
        /// Returns slot 48, "In" in English, "Startposition" in German and "Corte inicial" in
        /// Spanish. Slot 78 is its end-point pair.
        /// </summary>
        public static string Status_CutIn_21D24A5643A749AA8D99F25D0490445B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[48];
            }
        }

        /// <summary>
        /// Returns slot 49, "Customize" in English and "Anpassen" in German.
        /// </summary>
        public static string Button_Customize_EF366A573ABF4B7D92A7AD56324DA219
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[49];
            }
        }

        /// <summary>
        /// Returns slot 50, "Waves" in English and "Wellen" in German.
        /// </summary>
        public static string Standard_Waves_A5306B595A18435AB069D5D46CBD4E50
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[50];
            }
        }

        /// <summary>
        /// Returns slot 51, "Enable" in English. German gives it "Aktivieren", the same word it
        /// uses for slot 60.
        /// </summary>
        public static string Standard_Enable_570F74594A184DEEA0DBB8E11722CA0B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[51];
            }
        }

        /// <summary>
        /// Returns slot 52, "CMOS Sensor" in English and German.
        /// </summary>
        public static string Title_CmosSensor_9C94C85A6EC143C2B67E972E03958341
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[52];
            }
        }

        /// <summary>
        /// Returns slot 53, "Remove Extreme Long Waves" in English and "Extrem lange Wellen
        /// entfernen" in German.
        /// </summary>
        public static string Checkbox_RemoveExtremLongWaves_B454725B6D6C4595B6C6E263F5AA1656
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[53];
            }
        }

        /// <summary>
        /// Returns slot 54, "Suppress" in English and "Cam-Limiter" in German, matching slot 6 but
        /// separate from it.
        /// </summary>
        public static string Checkbox_Suppress_5FBBE75C74144493830E713F7AE76575
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[54];
            }
        }

        /// <summary>
        /// Returns slot 55, "Standard" in English and German.
        /// </summary>
        public static string Standard_Standard_AB85AE5EDEC5493DABE94B3D32F938A7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[55];
            }
        }

        /// <summary>
        /// Returns slot 56, "Used Camera Optics". The longer three-line explanation is slot 87.
        /// </summary>
        public static string Checkbox_UsedCameraOptics_F1AB045F47AE4E3E8782E05914E3E08D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[56];
            }
        }

        /// <summary>
        /// Returns slot 57, "Y-Axis" in English and "Y-Achse" in German. The X axis is slot 97.
        /// </summary>
        public static string Standard_YAxis_5595A75F0C464CF984AD5299BF081A09
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[57];
            }
        }

        /// <summary>
        /// Returns slot 58, "Range". Slot 63 holds the same English and German words as its own
        /// key.
        /// </summary>
        public static string Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[58];
            }
        }

        /// <summary>
        /// Returns slot 59, "Undo changes" in English and "Veränderungen rückgängig machen" in
        /// German.
        /// </summary>
        public static string ToolTip_Undo_BAB90D684CE949949B21F4263B6E5269
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[59];
            }
        }

        /// <summary>
        /// Returns slot 60, "Activate" in English and "Aktivieren" in German.
        /// </summary>
        public static string Status_Activate_01178768D56A4820BB46DCB93A8512A0
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[60];
            }
        }

        /// <summary>
        /// Returns slot 61, "Y-Axis Smoothing" in English and "Y-Achse Glättung" in German.
        /// </summary>
        public static string Button_YRotationSmoothing_6FEAC76931074535995F9B53FFECF1DA
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[61];
            }
        }

        /// <summary>
        /// Returns slot 62, "Principal Point" in English and "Hauptpunkt" in German. Focal length
        /// is slot 88.
        /// </summary>
        public static string Standard_PrincipalPoint_E811C969D35448A1BE6CD5D116379E5B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[62];
            }
        }

        /// <summary>
        /// Returns slot 63, "Range", a separate key from slot 58.
        /// </summary>
        public static string Standard_Range_F2815D6D5BC14CF6A42808DADEDFBBEB
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[63];
            }
        }

        /// <summary>
        /// Returns slot 64, "Smooth Camera Path" in English and "Kamerapfad glätten" in German.
        /// </summary>
        public static string Checkbox_SmoothCameraPath_9595DC6EE02043EEA289210D4839490A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[64];
            }
        }

        /// <summary>
        /// Returns slot 65, "General Cases". Slot 120 holds "Only For Exceptional Cases".
        /// </summary>
        public static string Standard_GeneralCases_7F333A72349743459BBC94567B738E36
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[65];
            }
        }

        /// <summary>
        /// Returns slot 66, "Minutes" in English and "Minuten" in German.
        /// </summary>
        public static string Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[66];
            }
        }

        /// <summary>
        /// Returns slot 67, "Media To Create" in English and "Zu erstellende Medien" in German.
        /// </summary>
        public static string Title_MediaToCreate_BCE89A72268840008CBCD4333DB986AE
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[67];
            }
        }

        /// <summary>
        /// Returns slot 68, "Without Fisheye" in English and "Ohne Fischauge" in German.
        /// </summary>
        public static string Checkbox_NoFisheye_6F59ED73CF7B4862B9076EE85759EBB5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[68];
            }
        }

        /// <summary>
        /// Returns slot 69, "Rock-Steady Camera" in English and "Fixierte Kamera" in German. The
        /// other camera choices sit at slots 71, 79, 83 and 109.
        /// </summary>
        public static string Combobox_RockSteadyCamera_67805A7565774EC08F295D38E5982435
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[69];
            }
        }

        /// <summary>
        /// Returns slot 70, "Best Stabilization" in English and "Beste Stabilisierung" in German.
        /// Slot 103 repeats that text as a separate key.
        /// </summary>
        public static string Combobox_DynCrop_ABF88E76122C463BBE3234970F1DCF99
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[70];
            }
        }

        /// <summary>
        /// Returns slot 71, "Forensic Camera". Slot 114 holds "Forensic View".
        /// </summary>
        public static string Combobox_ForensicCamera_CFA2C37A6E0D46938165E7DA1759D564
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[71];
            }
        }

        /// <summary>
        /// Returns slot 72, "Close" in English and "Schließen" in German.
        /// </summary>
        public static string Standard_Close_E68A467D7E834CF7A9E93CDC59550438
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[72];
            }
        }

        /// <summary>
        /// Returns slot 73, the English sentence "Reduce restless and shaky movements.", ending in
        /// a period.
        /// </summary>
        public static string ToolTip_EnableDisableVidStabilization_4119497D46DF46528053E797A9732FE8
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[73];
            }
        }

        /// <summary>
        /// Returns slot 74, "Versatile" in English and "Vielseitig" in German.
        /// </summary>
        public static string Standard_Versatile_DFD7187F76854C68A04B634D560E72A7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[74];
            }
        }

        /// <summary>
        /// Returns slot 75, "Invalid Activation Code" in English. Slot 106 holds the general
        /// activation-failure sentence.
        /// </summary>
        public static string Dialog_InvalidActivationCode_965C3C7F63F64B7BBE794268D1B34DCB
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[75];
            }
        }

        /// <summary>
        /// Returns slot 76, "Video Color Filling" in English and "Mit Kantenfarben auffüllen" in
        /// German.
        /// </summary>
        public static string Checkbox_VideoColorFilling_5A69C87F44C4446DBE6270397B1D2B0F
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[76];
            }
        }

        /// <summary>
        /// Returns slot 77, "Chart" in English and "Diagramm" in German.
        /// </summary>
        public static string Standard_Chart_BD1F8D8046B24EB3B77A2401347B9A8B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[77];
            }
        }

        /// <summary>
        /// Returns slot 78, "Out" in English and "Endposition" in German, the pair of slot 48.
        /// </summary>
        public static string Status_CutOut_788B2384E756456480D5579D4236E5EA
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[78];
            }
        }

        /// <summary>
        /// Returns slot 79, "Sports Cam" in English and "Sportliche Kamera" in German.
        /// </summary>
        public static string Combobox_SportsCamera_8F8F6B8591234A0481D09986E74E5F3C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[79];
            }
        }

        /// <summary>
        /// Returns slot 80, "Height" in English and "Höhe" in German, paired with slot 2.
        /// </summary>
        public static string Standard_Height_F44153868A3342BC90B0EB645802AA5C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[80];
            }
        }

        /// <summary>
        /// Returns slot 81, "Shift" in English and "Verschiebung" in German.
        /// </summary>
        public static string Title_Shift_9BCC6B86A2934C9EBA524EF184349BDF
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[81];
            }
        }

        /// <summary>
        /// Returns slot 82, "Scan Mode" in English. The German table keeps these same words.
        /// </summary>
        public static string Status_ScanMode_6169F786FA38415BAC004A4D65A5F3D6
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[82];
            }
        }

        /// <summary>
        /// Returns slot 83, "Glide Camera" in English and "Gleitende Kamera" in German.
        /// </summary>
        public static string Combobox_GlideCamera_0FEC2288157E4FFCACB6DE2B0F56FB1E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[83];
            }
        }

        /// <summary>
        /// Returns slot 84, "Remove Medium Frequency Vibration". The low, high and ultra-high
        /// variants are slots 126, 116 and 91.
        /// </summary>
        public static string Checkbox_RemoveMediumVibrationFrequency_8AEC808AE4994237A855B01128F8B74F
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[84];
            }
        }

        /// <summary>
        /// Returns slot 85, "Files" in English and "Dateien" in German.
        /// </summary>
        public static string Standard_Files_743DB78C3F994DCE91AF3F2D7D4D6C89
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[85];
            }
        }

        /// <summary>
        /// Returns slot 86, "Quick Repair" in English and "Schnellreparatur" in German.
        /// </summary>
        public static string Standard_QuickRepair_3F5CC98CB94A440FBD984AB3AF6BD2A6
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[86];
            }
        }

        /// <summary>
        /// Returns slot 87, a three-line explanation of camera optics, split by \r\n in the English
        /// and German tables.
        /// </summary>
        public static string ToolTip_UsedCameraOptics_0FBFCA8E271A464AB3051BD2160F0972
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[87];
            }
        }

        /// <summary>
        /// Returns slot 88, "Focal Length" in English and "Brennweite" in German.
        /// </summary>
        public static string Standard_FocalLength_37C11E90461F41C1B432603B99CE61F9
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[88];
            }
        }

        /// <summary>
        /// Returns slot 89, "Tilt" in English and "Neigung" in German.
        /// </summary>
        public static string Title_Tilt_ABCD67947D974589B8D685CE67E629C2
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[89];
            }
        }

        /// <summary>
        /// Returns slot 90, "Tutorial" in English and "Anleitung" in German.
        /// </summary>
        public static string Standard_Tutorial_7D0C4D95AE424E3AA287076291C550AA
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[90];
            }
        }

        /// <summary>
        /// Returns slot 91, "Remove Ultra-high Frequency Vibration" in English.
        /// </summary>
        public static string Checkbox_RemoveUltraHighVibrationFrequency_0837A59519C449C6B7C3B93E79E1D938
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[91];
            }
        }

        /// <summary>
        /// Returns slot 92, "Correction" in English and "Korrektur" in German.
        /// </summary>
        public static string Title_Correction_98741896A37F424991AB3F8539656F1C
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[92];
            }
        }

        /// <summary>
        /// Returns slot 93, "Hours" in English and "Stunden" in German.
        /// </summary>
        public static string Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[93];
            }
        }

        /// <summary>
        /// Returns slot 94, "Enable/Disable". The single words are slots 51 and 123.
        /// </summary>
        public static string Standard_EnableDisable_13A2E398E08C4B71B7DA16312CFBBD05
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[94];
            }
        }

        /// <summary>
        /// Returns slot 95, "Roll", independent of slot 4 although English and German word them
        /// alike.
        /// </summary>
        public static string Checkbox_Roll_35A20A9A223540C5A880B24E2C8B321B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[95];
            }
        }

        /// <summary>
        /// Returns slot 96, "Information" in English and German.
        /// </summary>
        public static string Title_Information_58C9BE9A8F304891AFA16494DC05C8D8
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[96];
            }
        }

        /// <summary>
        /// Returns slot 97, "X-Axis" in English and "X-Achse" in German.
        /// </summary>
        public static string Standard_XAxis_FE28FB9ECC8D46438983A03A3ADB51AC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[97];
            }
        }

        /// <summary>
        /// Returns slot 98, "Parameter" in English and German.
        /// </summary>
        public static string Standard_Parameter_27C394A11E8844B79AD0297DA5FE3B18
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[98];
            }
        }

        /// <summary>
        /// Returns slot 99, the English sentence "Removing CMOS sensor distortions.". Slot 100
        /// holds the shorter "Correct CMOS Distortions".
        /// </summary>
        public static string ToolTip_EnableDisableRollingshutterComp_77D3B5A6C04F4716BAFED066C3E3BF58
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[99];
            }
        }

        /// <summary>
        /// Returns slot 100, "Correct CMOS Distortions" in English and "CMOS-Verzerrungen
        /// korrigieren" in German.
        /// </summary>
        public static string Status_CorrectCmosDistortions_4C1AEBA836074D4585F3CEAB192B4E01
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[100];
            }
        }

        /// <summary>
        /// Returns slot 101, "Stabilized Media" in English and "Stabilisiertes Medium" in German.
        /// </summary>
        public static string Title_StabilizedMedia_72CCDEAAD27743AC923B93650170C951
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[101];
            }
        }

        /// <summary>
        /// Returns slot 102, "Zoom-In" in English and German.
        /// </summary>
        public static string Title_ZoomIn_12AC34AB92A045C9A78A4E29863FC554
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[102];
            }
        }

        /// <summary>
        /// Returns slot 103, "Best Stabilization", a separate key from slot 70.
        /// </summary>
        public static string Status_BestStabilization_C8E654ABE21943618DF0D553CF7BD8EC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[103];
            }
        }

        /// <summary>
        /// Returns slot 104, "G-Force" in English and "Beschleunigung" in German.
        /// </summary>
        public static string Title_GForce_6267B0AC8F654E4EB4ABDC8C404E2E48
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[104];
            }
        }

        /// <summary>
        /// Returns slot 105, "Wobble" in English and "Wobbeln" in German.
        /// </summary>
        public static string Standard_Wobble_70A03EB0A1CE4B8D90AED709FA494814
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[105];
            }
        }

        /// <summary>
        /// Returns slot 106, "Activation could not be performed." in English.
        /// </summary>
        public static string Dialog_CouldNotActivate_8FE728B1713F42688C210526E42DA916
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[106];
            }
        }

        /// <summary>
        /// Returns slot 107, a one-line English sentence saying the activation code turns the demo
        /// into the full version.
        /// </summary>
        public static string Info_ActivationUnlocksDemo_2B30D7B2A18D434CBFE70750B3A5A68F
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[107];
            }
        }

        /// <summary>
        /// Returns slot 108, "Analyze CMOS Sensor" in English and "CMOS Sensor analysieren" in
        /// German.
        /// </summary>
        public static string Status_AnalyzeCmosSensor_9B6B2AB34DA5432B83671CAC20ECAC19
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[108];
            }
        }

        /// <summary>
        /// Returns slot 109, "Universal Camera" in English and "Universelle Kamera" in German.
        /// </summary>
        public static string Combobox_UniversalCamera_3D0B78B906CE44EE950226A2E2DAEA91
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[109];
            }
        }

        /// <summary>
        /// Returns slot 110, "Remove Fisheye", the second English entry with this text after slot
        /// 17.
        /// </summary>
        public static string Button_Defish_30A5D9B9CF5047B89138768B81D84CBD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[110];
            }
        }

        /// <summary>
        /// Returns slot 111, "Export Media", independent of slot 36.
        /// </summary>
        public static string Title_ExportMedia_727B66BDE3A840EDBB4D7055384B8828
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[111];
            }
        }

        /// <summary>
        /// Returns slot 112, an English sentence asking the user to click play to open the
        /// stabilized video.
        /// </summary>
        public static string ToolTip_PlayStabVideo_2C8929BEF407476AB50815A40A3A0D54
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[112];
            }
        }

        /// <summary>
        /// Returns slot 113, "Play". The German table keeps the English word.
        /// </summary>
        public static string Button_Play_E92230C3D2B84BCD9153DB69D6FD0246
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[113];
            }
        }

        /// <summary>
        /// Returns slot 114, "Forensic View" in English and "Forensische Ansicht" in German.
        /// </summary>
        public static string Combobox_ForensicView_3FAA28C44B574B5595422CEE228F65D5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[114];
            }
        }

        /// <summary>
        /// Returns slot 115, "Duration" in English and "Laufzeit" in German.
        /// </summary>
        public static string Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[115];
            }
        }

        /// <summary>
        /// Returns slot 116, "Remove High Frequency Vibration" in English.
        /// </summary>
        public static string Checkbox_RemoveHighVibrationFrequency_88D537C9803F4F2EBD4DEE52ED6A2D53
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[116];
            }
        }

        /// <summary>
        /// Returns slot 117, "Video" in English and German.
        /// </summary>
        public static string Status_Video_60FC82C9018647CDABE68F0E2D490F1B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[117];
            }
        }

        /// <summary>
        /// Returns slot 118, "Remove Long Waves" in English and "Lange Wellen entfernen" in German.
        /// </summary>
        public static string Checkbox_RemoveLongWaves_82551DCA62D74C9D91E1FDA062E77AF0
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[118];
            }
        }

        /// <summary>
        /// Returns slot 119, "Stabilization" in English and "Stabilisierung" in German.
        /// </summary>
        public static string Title_Stabilization_7B0B18D5AE2B48BE8AE916A6E78CED7E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[119];
            }
        }

        /// <summary>
        /// Returns slot 120, "Only For Exceptional Cases", the counterpart of slot 65.
        /// </summary>
        public static string Title_ExceptionalCases_56B4A5D69BEA481E9B164A5483A7F1D4
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[120];
            }
        }

        /// <summary>
        /// Returns slot 121, "Source Path" in English and "Quellpfad" in German.
        /// </summary>
        public static string Standard_SourcePath_864554D982ED43E29C9E59A50A1622C5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[121];
            }
        }

        /// <summary>
        /// Returns slot 122, "Balance" in English and "Ausgleichen" in German.
        /// </summary>
        public static string Standard_MotionBalance_3A18A8D929FA42B1AC9816AD2B9517A1
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[122];
            }
        }

        /// <summary>
        /// Returns slot 123, "Disable" in English and "Deaktivieren" in German.
        /// </summary>
        public static string Standard_Disable_D1B663DADED04C148425AA50BB7462B6
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[123];
            }
        }

        /// <summary>
        /// Returns slot 124, "Output Optics". Slot 138 holds "Camera Optics".
        /// </summary>
        public static string Title_OutputOptics_FCF9E2DA6811405CBBB2509203064E3D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[124];
            }
        }

        /// <summary>
        /// Returns slot 125, a four-line text: a heading and the items 1) to 3), each on its own
        /// line after a \r\n.
        /// </summary>
        public static string ToolTip_RSStarIntensity_1DD940DD8FFE4F2488FC42B8054D6D08
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[125];
            }
        }

        /// <summary>
        /// Returns slot 126, "Remove Low Frequency Vibration" in English.
        /// </summary>
        public static string Checkbox_RemoveLowVibrationFrequency_2D6FE1DE68E9478CB1CE35198BCDD736
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[126];
            }
        }

        /// <summary>
        /// Returns slot 127, "Save" in English and "Speichern" in German.
        /// </summary>
        public static string Button_Save_37A3CBE1C41D4EE59F6C52672EEE1FFC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[127];
            }
        }

        /// <summary>
        /// Returns slot 128, "less zoom" in English and "weniger Zoom" in German.
        /// </summary>
        public static string Status_LessZoom_7B0FD2E368244B189EA877A68C4449CC
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[128];
            }
        }

        /// <summary>
        /// Returns slot 129, "Name" in English and German.
        /// </summary>
        public static string Status_Name_74E685E5FD30470B8B4C37CFDF601CBD
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[129];
            }
        }

        /// <summary>
        /// Returns slot 130, "Help" in English and "Hilfe" in German.
        /// </summary>
        public static string Button_Help_8E65DFE59D674F8C8062FD024C3407D7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[130];
            }
        }

        /// <summary>
        /// Returns slot 131, "Scale" in English and "Skalierung" in German. Slot 139 holds the same
        /// words separately.
        /// </summary>
        public static string Standard_Scale_979AC8E85E5C4A3C9F3CA3A2B8AA8838
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[131];
            }
        }

        /// <summary>
        /// Returns slot 132, the only entry holding a {0} placeholder. string.Format with "Chart"
        /// gives "\"Chart\" is disabled" in English. The marked table gives "?132?", where the
        /// argument has nowhere to go and the text comes back unchanged.
        /// </summary>
        public static string Status_CompensationChartDisabled_B94080EAD9964FF4823A1BAAD8A09489
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[132];
            }
        }

        /// <summary>
        /// Returns slot 133, "Dynamic Scale" in English and "Dynamische Skalierung" in German.
        /// </summary>
        public static string Button_DynamicScale_E23332EC380E48F0BE30776D8FE542F7
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[133];
            }
        }

        /// <summary>
        /// Returns slot 134, "Reset" in English and "Zurücksetzen" in German.
        /// </summary>
        public static string Button_Reset_5DDB5FEC11E04AB8BD74050B37563C86
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[134];
            }
        }

        /// <summary>
        /// Returns slot 135, "Fix Border" in English and "Bildausschnitt" in German.
        /// </summary>
        public static string Combobox_FixCrop_EFCC0EEDF22046F78BE2777BCD5EA22E
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[135];
            }
        }

        /// <summary>
        /// Returns slot 136, "Z-Axis Smoothing" in English and "Z-Achse Glättung" in German.
        /// </summary>
        public static string Button_ZRotationSmoothing_3A984FEDE0634B3AAD3D3D94BB02C9BF
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[136];
            }
        }

        /// <summary>
        /// Returns slot 137, "OK" in English and "Ok" in German. Slot 10 holds "Cancel".
        /// </summary>
        public static string Button_OK_86600CEF9A984B30BC1B0126BE826387
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[137];
            }
        }

        /// <summary>
        /// Returns slot 138, "Camera Optics" in English and "Kameraoptik" in German.
        /// </summary>
        public static string Title_CameraOptics_80E1ECEFA7274D87BE2794FDF458088A
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[138];
            }
        }

        /// <summary>
        /// Returns slot 139, "Scale", a separate key from slot 131.
        /// </summary>
        public static string Status_ViewScale_D80633F2FEEA4A28A9B3A559689B9630
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[139];
            }
        }

        /// <summary>
        /// Returns slot 140, "Keep Camera Dynamic" in English and "Kamera-Dynamik erhalten" in
        /// German.
        /// </summary>
        public static string Checkbox_DynamicCamera_F1D2ECF47B7C4B759A927DDCC85A26F5
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[140];
            }
        }

        /// <summary>
        /// Returns slot 141, "Vibrations" in English and "Vibrationen" in German.
        /// </summary>
        public static string Standard_Vibrations_D43817F6B1A6429BAA912F72D18D9E7D
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[141];
            }
        }

        /// <summary>
        /// Returns slot 142, "No Video Data Available" in English and "keine Videodaten vorhanden"
        /// in German.
        /// </summary>
        public static string Status_EmtryCompensationChart_FA3E73F74314460AB2E2FE851EE334BE
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[142];
            }
        }

        /// <summary>
        /// Returns slot 143, "Remaining time" in English and "Verbleibende Zeit" in German.
        /// </summary>
        public static string Status_RemainingTime_26BE07F9EC80487997C2DFC962FCA645
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[143];
            }
        }

        /// <summary>
        /// Returns slot 144, "Video analyzing", independent of slot 39.
        /// </summary>
        public static string Status_VideoAnalyzing_BDEC8EF99B7C4C53A760944491AE002B
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[144];
            }
        }

        /// <summary>
        /// Returns slot 145, "Successfully unlocked!" in English and "Erfolgreich freigeschaltet!"
        /// in German.
        /// </summary>
        public static string Dialog_SuccessfullyUnlocked_EE6F2DFA6A1E437796AC7077BE201254
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[145];
            }
        }

        /// <summary>
        /// Returns slot 146, "CMOS Correction" in English and "CMOS-Korrektur" in German.
        /// </summary>
        public static string Title_CmosCorrection_97DC3CFB1CCF4BDE94B1BC1BF6D39D13
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[146];
            }
        }

        /// <summary>
        /// Returns slot 147, the highest index, "Best Border" in English and "Ohne Rand" in German.
        /// A new entry would become slot 148 and would have to be added to every table and to the
        /// loop bound of the marked table.
        /// </summary>
        public static string Combobox_Suppress_74EC8FFB5F6F41C394043E6B3886E714
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return TextArray[147];
            }
        }
    }
}
