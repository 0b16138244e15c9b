/*
 * Holds the display texts for a product overview in two languages. Every field is a two-element
 * string array with the German text at index 0 and the English text at index 1, so reading one
 * index from every array keeps a single language throughout. Most fields come in pairs: a short
 * button label for a device, then a longer description of the same device. The texts carry their
 * own line breaks as \r\n, so each line's length is fixed here and not by wrapping.
 */
using InteractiveDataDisplay.WPF;
using Newtonsoft.Json;
using System.CodeDom;
using System.Security.Policy;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Point = System.Windows.Point;

namespace WpfApplication1
{
    /// <summary>
    /// A plain holder with no methods. Field initializers create new arrays for each instance.
    /// readonly stops the fields from being reassigned, but the array elements can still be
    /// overwritten.
    /// </summary>
    public class frameManager
    {
        /// <summary>
        /// Caption for the header image, in the same German-then-English order as the other fields.
        /// </summary>
        public readonly string[] imgHeader = new string[] { "Präzisions-Messsysteme", "Precision Measuring Systems" };

        /// <summary>
        /// Label for the MFP 30 button. The German and English versions break onto their second
        /// line at different words.
        /// </summary>
        public readonly string[] btnMFP1 = new string[] {"Meßuhren und Feinzeiger\r\n Prüfgerät MFP 30",
            "Dial gauges and precision \r\nindicator testing device MFP30"};
        /// <summary>
        /// Description of the MFP 30 with its 30 mm range. The German text spans seven lines and
        /// the English nine, so the two languages need different heights.
        /// </summary>
        public readonly string[] tbTTMFP30 = new string[] {"Vollautomatisches Messuhren und\r\nFeinzeiger-Prüfgerät für analoge\r\nund digitale Messuhren sowie\r\njegliche Art von Messtaster bis zu\r\n30 mm Messbereich. Durch\r\n Bildverarbeitung werden die\r\n Messergebnisse noch präziser.",

                "Automatic dial gauges and\r\nprecision indicator testing\r\ndevice for analog and digital\r\ndial gauges as well as any\r\nkind of linear measuring\r\nprobe up to 30 mm measuring\r\nrange. Image processing makes\r\nmeasurement results even more\r\nprecise."};

        /// <summary>
        /// Label for the MFP 50 button, laid out the same way as the MFP 30 label.
        /// </summary>
        public readonly string[] btnMFP50 = new string[] {"Meßuhren und Feinzeiger\r\n Prüfgerät MFP 50",
            "Dial gauges and precision \r\nindicator testing device MFP50"};
        /// <summary>
        /// The same text as the MFP 30 description, with the range changed to 50 mm.
        /// </summary>
        public readonly string[] tbTTMFP50 = new string[] {"Vollautomatisches Messuhren und\r\nFeinzeiger-Prüfgerät für analoge\r\nund digitale Messuhren sowie\r\njegliche Art von Messtaster bis zu\r\n50 mm Messbereich. Durch\r\n Bildverarbeitung werden die\r\n Messergebnisse noch präziser.",

                "Automatic dial gauges and\r\nprecision indicator testing\r\ndevice for analog and digital\r\ndial gauges as well as any\r\nkind of linear measuring\r\nprobe up to 50 mm measuring\r\nrange. Image processing makes\r\nmeasurement results even more\r\nprecise."};

        /// <summary>
        /// Despite the field name, this holds the label for the MFP 100.
        /// </summary>
        public readonly string[] btnMFP2 = new string[] {"Meßuhren und Feinzeiger\r\n Prüfgerät MFP 100",
            "Dial gauges and precision \r\nindicator testing device MFP100"};
        /// <summary>
        /// Description of the MFP 100 with its 100 mm range. In the German text, most lines after a
        /// break start with a space, which indents them slightly.
        /// </summary>
        public readonly string[] tbTTMFP100 = new string[] {"Vollautomatisches Messuhren und\r\nFeinzeiger-Prüfgerät für analoge\r\n und digitale Messuhren sowie\r\n jegliche Art von Messtaster bis zu\r\n 100 mm Messbereich. Durch\r\n Bildverarbeitung werden\r\n Messergebnisse noch präziser.",

                "Automatic dial gauges and\r\nprecision indicator testing\r\ndevice for analog and digital\r\ndial gauges as well as any\r\nkind of linear measuring\r\nprobe up to 100 mm measuring\r\nrange. Image processing makes\r\nmeasurement results even more\r\nprecise."};

        /// <summary>
        /// Label for the BMD-P 130 plug gauge tester.
        /// </summary>
        public readonly string[] btnBMD1 = new string[] {"Bohrungsmessdorn Prüfgerät\r\n BMD-P 130",
            "Plug Gauge Test Instrument\r\nBMD-P 130"};
        /// <summary>
        /// Description of the BMD-P 130: a fully automatic system for calibrating plug gauges and
        /// internal probes.
        /// </summary>
        public readonly string[] tbTTBMD = new string[] {"Vollautomatisches Bohrungsmessdorn\r\nPrüfsystem zum Kalibrieren von\r\n Bohrungsmessdornen und Innenmesstastern.",

                "Fully automatic plug gauge test\r\nsystem to calibrate drill hole plug\r\ngauges and internal measuring probes."};

        /// <summary>
        /// Label for the KLM 60 button.
        /// </summary>
        public readonly string[] btnKLM1 = new string[] {"Kleinlängenmesser KLM 60",
            "Small linear measuring tool KLM 60"};
        /// <summary>
        /// Description of the KLM 60: a range of 60 mm that can be extended to 120 mm.
        /// </summary>
        public readonly string[] tbTTKLM60 = new string[] {"Der KLM 60 ist geeignet zur\r\nDurchführung von Innen - und\r\nAußenmessungen. Messbereich\r\nbis 60mm, erweiterbar auf\r\n120mm.",

                "The small linear measuring tool\r\nKLM 60 is suitable to carry out\r\ninternal and external measurements.\r\nMeasuring range up to 60mm,\r\nexpandable to 120mm."};

        /// <summary>
        /// Label for the LM 300 button.
        /// </summary>
        public readonly string[] btnLM1 = new string[] {"Längenmesser LM 300",
            "Linear measuring tool LM 300"};
        /// <summary>
        /// Description of the LM 300, with a 300 mm range and a quartz-glass scale.
        /// </summary>
        public readonly string[] tbTTLM300 = new string[] {"Der Längenkomperator LM 300 ist ein\r\nPräzisionsmessgerät für Außen- und\r\nInnenmessungen bei einem Messbereich\r\nbis 300mm. Das verwendete Messsystem\r\nbasiert auf einem Quarzglasmaßstab\r\nmit äußerst geringem\r\nAusdehnungskoeffizienten.",

                "The linear measuring tool LM300 is a\r\nuniversal precision measuring device\r\nfor external and internal measurement\r\nup to 300mm. The applied measuring\r\nsystem is based on a quartz-glass-scale\r\nwith infinitesimal coefficient of\r\nexpansion."};

        /// <summary>
        /// Despite the LM names, this field and its description below hold the texts for the KLM
        /// 120.
        /// </summary>
        public readonly string[] btnLM2 = new string[] {"Kleinlängenmesser KLM 120",
            "Small linear measuring tool KLM 120"};
        /// <summary>
        /// Both language versions end with a trailing \r\n, which adds an empty final line.
        /// </summary>
        public readonly string[] tbTTLM600 = new string[] {"Der KLM 120 ist geeignet zur\r\nDurchführung von Innen - und\r\nAußenmessungen. Messbereich\r\nbis 120mm.\r\n",
            "The small linear measuring tool\r\nKLM 120 is suitable to carry out\r\ninternal and external measurements.\r\nMeasuring range up to 120mm.\r\n"};

        /// <summary>
        /// Label for the EMP II gauge block test station.
        /// </summary>
        public readonly string[] btnEMPII1 = new string[] { "Endmaßprüfplatz EMP II",
            "Gauge block test station EMP II"};
        /// <summary>
        /// Each language writes the 0.5 mm lower limit in its own number format: a decimal comma in
        /// German, a decimal point in English.
        /// </summary>
        public readonly string[] tbTTEMPII = new string[] {"Der innovative EMP II ist in der\r\nLage Endmaße der Klassen 0, 1 und 2\r\nzu prüfen. Mit einem Messbereich\r\nzwischen 0,5 und 100mm und einer\r\nAuflösung von 0,01µm bleibt er immer\r\npräzise.",
            "With the innovative EMP II, you\r\nare in the position to check gauge\r\nblocks of the classes 0, 1 and 2.\r\nWith a measuring range between 0.5\r\nand 100mm and a resolution of 0.01μm,\r\nit is always precise."};

        /// <summary>
        /// Label for the BMG tape calibrator.
        /// </summary>
        public readonly string[] btnBMG1 = new string[] {"Bandmaßprüfgerät BMG",
            "Measuring tape calibrator BMG"};
        /// <summary>
        /// Description of the BMG covering manual, semi-automatic and fully automatic variants up
        /// to 5 m.
        /// </summary>
        public readonly string[] tbTTBMG = new string[] {"Das Bandmaßprüfgerät ermöglicht\r\nvollautomatische Kalibrierungen\r\nund Prüfungen von Bandmaßen,\r\nLinealen, Maßstäben und allen\r\nPrüflingen mit Skalen. Als\r\nmanuelle, teilautomatische oder\r\nvollautomatische Variante bis\r\n5m Länge.",
            "The measuring tape calibrator\r\nis used for fully automatic\r\ncalibration of tape measures,\r\nframe tape measures precision\r\nrulers and working measuring\r\nsticks. As a manual, semi-\r\nautomatic or fully automatic\r\nvariant up to 5m length."};

        /// <summary>
        /// Label for the UMP3 universal dial gauge test station.
        /// </summary>
        public readonly string[] btnUMP3 = new string[] {"Universal Messuhren\r\n Prüfplatz UMP3",
            "Universal dial gauge\r\n test device UMP3"};
        /// <summary>
        /// The English description has one more sentence than the German, about the high-speed
        /// buttons on the control casing.
        /// </summary>
        public readonly string[] tbTTUMP3 = new string[] {"Der Universal Messuhren Prüfplatz UMP3\r\n eignet sich besonders zum schnellen und\r\n zuverlässigen Kalibrieren von analogen\r\n und digitalen Messuhren. Durch\r\n seinen motorischen 30 mm Stellgeber,\r\n der mit einem ergonomisch platziertem Handrad\r\n\u001F genau positioniert, kann eine Messuhr\r\n im Handumdrehen einfach und sicher kalibriert\r\n werden.",
            "The universal dial gauge testing instrument\r\n is especially suitable for quick and\r\n reliable calibration of analogue and\r\n digital dial gauges. By its motorized\r\n 30 mm precision transducer, which positions\r\n\u001F exactly with an ergonomic placed hand wheel, a\r\n dial gauge can be calibrated simple and safe\r\n in a trice. Separated high-speed buttons on the\r\n separate control casing guarantee an easy\r\n pre-positioning."};

        /// <summary>
        /// Label for the IKF-D adapter. The signal level is written 1Vss in German and 1Vpp in
        /// English.
        /// </summary>
        public readonly string[] btnIKFD = new string[] {"IKF Digital\r\n 1Vss zu USB Adapter",
            "IKF Digital\r\n 1Vpp to USB adapter"};
        /// <summary>
        /// Description of the IKF-D. Only the German version ends with a trailing \r\n.
        /// </summary>
        public readonly string[] tbTTIKFD = new string[] {"Der IKF-D ermöglicht ein\r\nunkompliziertes einbinden Ihres \r\nMesstasters in Ihr PC-gestütztes\r\nPrüfprogramm. 2000 fache Interpolation\r\nund Stützpunktkorrektur sind nur zwei\r\nder Vorzüge des IKF-D.\r\n",
            "The IKF-D allows easy integration\r\n of your probe into your PC-based\r\n test program. 2000-fold interpolation and\r\n interpolation are just two of\r\n the advantages of the IKF-D."};

        /// <summary>
        /// Text for a "don't ask again" option. Despite the En in its name, it holds both languages
        /// in the usual German-then-English order.
        /// </summary>
        public readonly string[] cBDevManEn = new string[] {"Frage mich nicht erneut",
            "Don't ask me again"};
    }
}
