using System;
using System.Windows.Forms;

namespace LdtClasses
{
    using System.ComponentModel;

    /// <summary>
    /// Values are the four-digit field keys found in a line's type. BeginDatensatzTyp and
    /// DatensatzLaenge share 8000, so turning 8000 back into a name may give either.
    /// </summary>
    public enum LdtField
    {
        [Obsolete(" (alt, aktuell nicht mehr verwendet)")]
        GeburtsdatumDesHauptversicherten = 3203, //Geburtsdatum des Hauptversicherten (KVK-Gebrauch)

        // Begin Datensatz-Liste
        Geburtsdatum = 3103, //Geburtsdatum des Patienten (ältere Datensatzbeschreibungsversionen unterstützen auch Feld 3203)
        LetzterEinlesetagDerVersichertenkarteImQuartal = 4109, //Letzter Einlesetag der Versichertenkarte im Quartal
        VersicherungsschutzEnde = 4110, //Versicherungsschutz Ende
        VersicherungsschutzBeginn = 4133, //Versicherungsschutz Beginn
        BeginDatensatzTyp = 8000, //Beginn Datensatz-Typ (zugleich Datensatzlänge!)
        DatensatzLaenge = 8000, //Datensatzlänge (linksbündig, max. 2-stellig)
        EingangsdatumDesAuftragsImLabor = 8301, //Eingangsdatum des Auftrags im Labor
        Berichtsdatum = 8302, //Berichtsdatum
        AbnahmeDatum = 8432, //Abnahme Datum
        ErsterTagDesLetztenZyklus = 8512, // Erster Tag des letzten Zyklus
        Erstellungsdatum = 9103, //Erstellungsdatum
        [Description("Version der Satzbeschreibung, ab LDT1014.01 JJJJMMTT, vorher TTMMJJJJ")]
        Version = 9212, //Version/Layoutnummer des Datensatzes, Datensatzdefinition
        // End Datensatz-Liste
    } // LdtField

    public enum LdtVersion
    {
        Unknown         = 0,
        /// <summary>
        /// The separators only group digits: Ldt1001_01 is 100101, so numeric order follows version
        /// order; Unknown is 0, the enum default.
        /// </summary>
        Ldt1001_01      = 1001_01,
        Ldt1001_02      = 1001_02,
        Ldt1014_01      = 1014_01
    }
}
