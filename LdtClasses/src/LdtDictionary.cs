/*
 * Builds three fixed lookup tables from four-character field codes to LdtDictEntry descriptions,
 * all filled once by the constructor. Each entry pairs a code with a long German name, an optional
 * short DisplayName, a Visible flag and an IsDateTime flag, and its Type always repeats its key.
 * The tables overlap, and a shared code can carry different flags in different tables. Callers
 * must therefore pick the table that fits the records they are handling.
 */
namespace LdtClasses
{
    using System;
    using System.Collections.Generic;

    public class LdtDictionary
    {
        #region Constructors and Destructors

        /// <summary>
        /// Each new LdtDictionary builds its own copies of all three tables; the init methods do
        /// not depend on each other, so their order does not matter.
        /// </summary>
        public LdtDictionary()
        {
            InitDictionary8220_8230();
            InitDictionary8201_8202_8203();
            InitDictionary8218();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The public setters let callers replace a whole table; after construction each property
        /// is non-null until replaced.
        /// </summary>
        public Dictionary<string, LdtDictEntry> Dictionary8220_8230
        {
            get; set;
        }

        /// <summary>
        /// Keyed by the same code strings as the other tables, so one code can be looked up in each
        /// and may give different flags.
        /// </summary>
        public Dictionary<string, LdtDictEntry> Dictionary8201_8202_8203
        {
            get; set;
        }

        public Dictionary<string, LdtDictEntry> Dictionary8218
        {
            get; set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// All 20 entries pass true for Visible, and none sets a DisplayName. Dictionary.Add throws
        /// ArgumentException on a repeated key, so adding a code twice makes construction fail.
        /// </summary>
        private void InitDictionary8220_8230()
        {
            this.Dictionary8220_8230 = new Dictionary<string, LdtDictEntry>();
            // 8000 and 8100 start every table; here they are visible, while the other two tables
            // leave them hidden.
            this.Dictionary8220_8230.Add("8000", new LdtDictEntry("8000", null, "Satzart", null, true ));
            this.Dictionary8220_8230.Add("8100", new LdtDictEntry("8100", null, "Satzlänge", null, true));
            this.Dictionary8220_8230.Add("9212", new LdtDictEntry("9212", null, "Version der Satzbeschreibung", null, true));
            this.Dictionary8220_8230.Add("0201", new LdtDictEntry("0201", null, "Betriebs- (BSNR) oder Nebenbetriebsstättennummer (NBSNR)", null, true));
            this.Dictionary8220_8230.Add("0203", new LdtDictEntry("0203", null, "(N)BSNR-Bezeichnung", null, true));
            this.Dictionary8220_8230.Add("0212", new LdtDictEntry("0212", null, "Lebenslange Arztnummer (LANR)", null, true));
            this.Dictionary8220_8230.Add("0211", new LdtDictEntry("0211", null, "Arztname", null, true));
            this.Dictionary8220_8230.Add("0205", new LdtDictEntry("0205", null, "Strasse der (N)BSNR", null, true));
            this.Dictionary8220_8230.Add("0215", new LdtDictEntry("0215", null, "PLZ der (N)BSNR", null, true));
            this.Dictionary8220_8230.Add("0216", new LdtDictEntry("0216", null, "Ort der (N)BSNR", null, true));
            this.Dictionary8220_8230.Add("8300", new LdtDictEntry("8300", null, "Labor", null, true));
            this.Dictionary8220_8230.Add("8320", new LdtDictEntry("8320", null, "Laborname", null, true));
            this.Dictionary8220_8230.Add("8321", new LdtDictEntry("8321", null, "Strasse der Laboradresse", null, true));
            this.Dictionary8220_8230.Add("8322", new LdtDictEntry("8322", null, "PLZ der Laboradresse", null, true));
            this.Dictionary8220_8230.Add("8323", new LdtDictEntry("8323", null, "Ort der Laboradresse", null, true));
            this.Dictionary8220_8230.Add("0101", new LdtDictEntry("0101", null, "KBV-Prüfnummer", null, true));
            this.Dictionary8220_8230.Add("9106", new LdtDictEntry("9106", null, "verwendeter Zeichensatz", null, true));
            this.Dictionary8220_8230.Add("8312", new LdtDictEntry("8312", null, "Kunden- (Arzt-) Nummer", null, true));
            // The only entry in this table flagged IsDateTime.
            this.Dictionary8220_8230.Add("9103", new LdtDictEntry("9103", null, "Erstellungsdatum", null, true, true));
            this.Dictionary8220_8230.Add("9472", new LdtDictEntry("9472", null, "allgemeine Informationen", null, true));
        }

        /// <summary>
        /// Holds 19 entries. Entries built with only three arguments, such as 8000 and 8100, get
        /// Visible false from the constructor defaults. Nine entries add a short DisplayName to the
        /// long name. IsDateTime is set on four codes: 8301, 8302, 8303 and 3103.
        /// </summary>
        private void InitDictionary8201_8202_8203()
        {
            this.Dictionary8201_8202_8203 = new Dictionary<string, LdtDictEntry>();
            this.Dictionary8201_8202_8203.Add("8000", new LdtDictEntry("8000", null, "Satzart"));
            this.Dictionary8201_8202_8203.Add("8100", new LdtDictEntry("8100", null, "Satzlänge"));
            // 8310 and 8311 carry short DisplayName labels next to their long names and are
            // visible.
            this.Dictionary8201_8202_8203.Add("8310", new LdtDictEntry("8310", "Ext.Auftr.Nr.", "Anforderungs-Ident", null, true));
            this.Dictionary8201_8202_8203.Add("8311", new LdtDictEntry("8311", "Int.Auftr.Nr.", "Auftragsnummer des Labors", null, true));
            this.Dictionary8201_8202_8203.Add("8301", new LdtDictEntry("8301", "Eingangsdatum", "Eingangsdatum des Auftrags im Labor", null, true, true));
            this.Dictionary8201_8202_8203.Add("8302", new LdtDictEntry("8302", null, "Berichtsdatum", null, true, true));
            // Flagged IsDateTime alongside 8301 and 8302, so all three get the same treatment
            // wherever the flag is read.
            this.Dictionary8201_8202_8203.Add("8303", new LdtDictEntry("8303", null, "Berichtszeit", null, true, true));
            this.Dictionary8201_8202_8203.Add("3100", new LdtDictEntry("3100", "Namenszusatz", "Namenszusatz/Vorsatzwort des Patienten", null, true));
            this.Dictionary8201_8202_8203.Add("3101", new LdtDictEntry("3101", "Nachname", "Name des Patienten", null, true));
            this.Dictionary8201_8202_8203.Add("3102", new LdtDictEntry("3102", "Vorname", "Vorname des Patienten", null, true));
            this.Dictionary8201_8202_8203.Add("3103", new LdtDictEntry("3103", "Geburtsdatum", "Geburtsdatum des Patienten", null, true, true));
            this.Dictionary8201_8202_8203.Add("3104", new LdtDictEntry("3104", "Titel", "Titel des Patienten", null, true));
            // 4207 to 8405 pass only three arguments and stay hidden; 8407 after them is visible
            // again with a short label.
            this.Dictionary8201_8202_8203.Add("4207", new LdtDictEntry("4207", null, "Diagnose/Verdachtsdiagnose"));
            this.Dictionary8201_8202_8203.Add("8401", new LdtDictEntry("8401", null, "Befundart"));
            this.Dictionary8201_8202_8203.Add("8609", new LdtDictEntry("8609", null, "Abrechnungstyp"));
            this.Dictionary8201_8202_8203.Add("8615", new LdtDictEntry("8615", null, "Auftraggeber"));
            this.Dictionary8201_8202_8203.Add("8403", new LdtDictEntry("8403", null, "Gebührenordnung"));
            this.Dictionary8201_8202_8203.Add("8405", new LdtDictEntry("8405", null, "Patienteninformation"));
            this.Dictionary8201_8202_8203.Add("8407", new LdtDictEntry("8407", "Geschlecht", "Geschlecht des Patienten", null, true));
        }

        /// <summary>
        /// The largest table, with 68 entries, six of them flagged IsDateTime. Visibility is set
        /// entry by entry: many pass true, while others stop after the value argument or earlier
        /// and stay hidden. Several codes repeat from Dictionary8201_8202_8203, such as 3100 to
        /// 3104, 4207, 8405 and 8407, but not always with the same flags.
        /// </summary>
        private void InitDictionary8218()
        {
            this.Dictionary8218 = new Dictionary<string, LdtDictEntry>();
            this.Dictionary8218.Add("8000", new LdtDictEntry("8000", null, "Satzart"));
            this.Dictionary8218.Add("8100", new LdtDictEntry("8100", null, "Satzlänge"));
            // Identical in all arguments to the 8310 entry of Dictionary8201_8202_8203.
            this.Dictionary8218.Add("8310", new LdtDictEntry("8310", "Ext.Auftr.Nr.", "Anforderungs-Ident", null, true));
            this.Dictionary8218.Add("8313", new LdtDictEntry("8313", null, "Nachforderung", null, true));
            this.Dictionary8218.Add("8609", new LdtDictEntry("8609", null, "Abrechnungstyp"));
            this.Dictionary8218.Add("8614", new LdtDictEntry("8614", null, "Abrechnung durch"));
            this.Dictionary8218.Add("8615", new LdtDictEntry("8615", null, "Auftraggeber"));
            this.Dictionary8218.Add("3100", new LdtDictEntry("3100", "Namenszusatz", "Namenszusatz/Vorsatzwort des Patienten", null, true));
            this.Dictionary8218.Add("3101", new LdtDictEntry("3101", "Nachname", "Name des Patienten", null, true));
            this.Dictionary8218.Add("3102", new LdtDictEntry("3102", "Vorname", "Vorname des Patienten", null, true));
            this.Dictionary8218.Add("3103", new LdtDictEntry("3103", "Geburtsdatum", "Geburtsdatum des Patienten", null, true,true));
            // Unlike the same code in Dictionary8201_8202_8203, 3104 is hidden here: the call
            // stops after the null value, so Visible falls back to false although a DisplayName is
            // given.
            this.Dictionary8218.Add("3104", new LdtDictEntry("3104", "Titel", "Titel des Patienten", null));
            this.Dictionary8218.Add("3105", new LdtDictEntry("3105", null, "Versichertennummer KVK", null, true));
            this.Dictionary8218.Add("3119", new LdtDictEntry("3119", null, "Versichertennummer eGK", null, true));
            // 3107, 3112 and 3113 also have short DisplayNames but no Visible argument, so the
            // label and the visibility are set independently.
            this.Dictionary8218.Add("3107", new LdtDictEntry("3107", "Straße", "Straße des Patienten", null));
            this.Dictionary8218.Add("3112", new LdtDictEntry("3112", "PLZ", "PLZ des Patienten", null));
            this.Dictionary8218.Add("3114", new LdtDictEntry("3114", null, "Wohnsitzländercode", null));
            this.Dictionary8218.Add("3113", new LdtDictEntry("3113", "Wohnort", "Wohnort des Patienten", null));
            this.Dictionary8218.Add("3116", new LdtDictEntry("3116", null, "KV-Bereich", null));
            this.Dictionary8218.Add("3108", new LdtDictEntry("3108", null, "Versichertenart MFR", null, true));
            this.Dictionary8218.Add("8405", new LdtDictEntry("8405", null, "Patienteninformation", null));
            this.Dictionary8218.Add("8407", new LdtDictEntry("8407", "Geschlecht", "Geschlecht des Patienten", null, true));
            this.Dictionary8218.Add("2002", new LdtDictEntry("2002", null, "Kassenname", null));
            this.Dictionary8218.Add("4104", new LdtDictEntry("4104", null, "Abrechnungs-VKNR", null, true));
            this.Dictionary8218.Add("4106", new LdtDictEntry("4106", "KTAB", "Kostenträger-Abrechnungsbereich (KTAB)", null, true));
            // 4109 and 4110 have short labels and set both Visible and IsDateTime to true.
            this.Dictionary8218.Add("4109", new LdtDictEntry("4109", "Letzter Einlesetag der KVK", "Letzter Einlesetag der KVK Versichertenkarte im Quartal", null, true, true));
            this.Dictionary8218.Add("4110", new LdtDictEntry("4110", "Gültigkeit", "Bis-Datum der Gültigkeit", null, true, true));
            this.Dictionary8218.Add("4111", new LdtDictEntry("4111", null, "Krankenkassennummer (IK)", null, true));
            this.Dictionary8218.Add("4112", new LdtDictEntry("4112", null, "Versichertenstatus", null, true));
            this.Dictionary8218.Add("4113", new LdtDictEntry("4113", "Statusergänzung", "Statusergänzung/DMP-Kennzeichen", null, true));
            this.Dictionary8218.Add("8403", new LdtDictEntry("8403", null, "Gebührenordnung"));
            // 4202, 4122, 4203 and 4204 pass null with no flags and stay hidden.
            this.Dictionary8218.Add("4202", new LdtDictEntry("4202", null, "Unfall, Unfallfolgen", null));
            this.Dictionary8218.Add("4122", new LdtDictEntry("4122", null, "Abrechnungsgebiet", null));
            this.Dictionary8218.Add("4203", new LdtDictEntry("4203", null, "Behandlung gemäß §116 b SGB V", null));
            this.Dictionary8218.Add("4204", new LdtDictEntry("4204", null, "eingeschränkter Leistungsanspruch gemäß § 16 Abs. 3a SGB V", null));
            this.Dictionary8218.Add("4205", new LdtDictEntry("4205", null, "Auftrag", null, true));
            // Visible here but hidden in Dictionary8201_8202_8203, so 4207 displays differently
            // depending on which table is used.
            this.Dictionary8218.Add("4207", new LdtDictEntry("4207", null, "Diagnose/Verdachtsdiagnose", null, true));
            this.Dictionary8218.Add("4208", new LdtDictEntry("4208", null, "Befund/Medikation", null, true));
            this.Dictionary8218.Add("4209", new LdtDictEntry("4209", null, "Auftrag/Diagnose/Verdacht", null, true));
            this.Dictionary8218.Add("4217", new LdtDictEntry("4217", null, "(N)BSNR des Erstveranlassers", null, true));
            this.Dictionary8218.Add("4241", new LdtDictEntry("4241", null, "Lebenslange Arztnummer des Erstveranlassers", null, true));
            this.Dictionary8218.Add("4218", new LdtDictEntry("4218", null, "(N)BSNR des Überweisers", null, true));
            this.Dictionary8218.Add("4242", new LdtDictEntry("4242", null, "Lebenslange Arztnummer des Überweisers", null, true));
            this.Dictionary8218.Add("4219", new LdtDictEntry("4219", null, "Überweisung von anderen Ärzten", null, true));
            this.Dictionary8218.Add("4220", new LdtDictEntry("4220", null, "Überweisung an", null, true));
            this.Dictionary8218.Add("4239", new LdtDictEntry("4239", null, "Scheinuntergruppe", null, true));
            // These three entries leave out the fourth argument entirely, which behaves the same
            // as passing null: hidden and not date-time.
            this.Dictionary8218.Add("4221", new LdtDictEntry("4221", null, "Kurativ / Präventiv / ESS / bei belegärztl. Behandlung"));
            this.Dictionary8218.Add("4229", new LdtDictEntry("4229", null, "Ausnahmeindikation"));
            this.Dictionary8218.Add("4231", new LdtDictEntry("4231", null, "Kontrolluntersuchung einer bekannten Infektion"));
            // 8432 and 8433 are a visible pair, both flagged IsDateTime.
            this.Dictionary8218.Add("8432", new LdtDictEntry("8432", null, "Abnahme-Datum", null, true, true));
            this.Dictionary8218.Add("8433", new LdtDictEntry("8433", null, "Abnahme-Zeit", null, true,true));
            this.Dictionary8218.Add("8610", new LdtDictEntry("8610", null, "Privattarif"));
            // 8601 and 8602 are visible, while the recipient fields 8606 to 8608 that follow stay
            // hidden.
            this.Dictionary8218.Add("8601", new LdtDictEntry("8601", null, "Name des Rechnungs-Empfängers", null, true));
            this.Dictionary8218.Add("8602", new LdtDictEntry("8602", null, "Titel, Vorname des Rechnungs-Empfängers", null, true));
            this.Dictionary8218.Add("8606", new LdtDictEntry("8606", null, "Wohnort des Rechnungs-Empfängers", null));
            this.Dictionary8218.Add("8607", new LdtDictEntry("8607", null, "Straße des Rechnungs-Empfängers", null));
            this.Dictionary8218.Add("8608", new LdtDictEntry("8608", null, "Kommentar/Aktenzeichen", null));
            this.Dictionary8218.Add("8503", new LdtDictEntry("8503", null, "infektiös", null, true));
            this.Dictionary8218.Add("8510", new LdtDictEntry("8510", null, "Schwangerschaft"));
            this.Dictionary8218.Add("8511", new LdtDictEntry("8511", null, "Schwangerschaftsdauer"));
            this.Dictionary8218.Add("8504", new LdtDictEntry("8504", null, "Medikamenteneinnahme zum Zeitpunkt der Probenentnahme"));
            // The only entry in any table that passes false explicitly; it has to, so that the
            // following true reaches IsDateTime. The field stays hidden but is still marked
            // date-time.
            this.Dictionary8218.Add("8512", new LdtDictEntry("8512", null, "1.Tag des letzten Zyklus", null, false, true));
            this.Dictionary8218.Add("3622", new LdtDictEntry("3622", null, "Größe des Patienten"));
            this.Dictionary8218.Add("3623", new LdtDictEntry("3623", null, "Gewicht des Patienten"));
            // Among the closing codes from 8510 to 8613, 8501 is the only visible one.
            this.Dictionary8218.Add("8501", new LdtDictEntry("8501", null, "Dringlichkeits-Status", null, true));
            this.Dictionary8218.Add("8611", new LdtDictEntry("8611", null, "zusätzlicher Befundweg"));
            this.Dictionary8218.Add("8612", new LdtDictEntry("8612", null, "Rufnummer"));
            this.Dictionary8218.Add("8613", new LdtDictEntry("8613", null, "zusätzlicher Empfänger"));
        }

        #endregion
    }
}
