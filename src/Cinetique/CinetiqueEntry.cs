/*
 * Reads and writes one kinetics entry, as the typed view of the string and number fields it
 * inherits. The editor flags are derived when an entry is built from the database row and kept
 * when one entry is copied from another. The typed properties (phase, units, quantity,
 * hidden-answer flags) read and write the underlying strings, so the two views never disagree.
 * Concentrations are parsed on demand from DataDef and not stored separately. The entry goes to
 * and from a file through XmlSerializer, which calls WriteXml and ReadXml.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Simulation;

namespace Cinetique
{
    /// <summary>
    /// Une cinétique prête à être simulée (CinetiqueReaction.PrepareWith) ou éditée : l'entrée de la
    /// base avec ses chaînes lues sous forme typée (phase, unités, grandeur), les concentrations
    /// de DataDef et les drapeaux de l'éditeur.
    /// </summary>
    public class CinetiqueEntry : CinetiqueEntryDB, IXmlSerializable
    {
        public bool Catalyse { get; set; }
        public bool UseK2 { get; set; }
        public string K1Name { get; set; }
        public string K2Name { get; set; }

        public CinetiqueEntry()
        {
            Catalyse = false;
            UseK2 = false;
            K1Name = "k";
            K2Name = "";
        }

        /// <summary>
        /// Depuis la base : le catalyseur est utilisé s'il est nommé, k2 s'il n'est pas nul.
        /// </summary>
        public CinetiqueEntry(CinetiqueEntryDB other) : base(other)
        {
            // Neither flag is stored in the database row, so both are inferred: a named catalyst
            // means catalysis is on, and a non-zero K2 means the second constant is used.
            Catalyse = !string.IsNullOrEmpty(Catalyseur);
            UseK2 = K2 != 0;
            // The row holds no constant names, so they fall back to the same defaults as the
            // parameterless constructor.
            K1Name = "k";
            K2Name = "";
        }

        public CinetiqueEntry(CinetiqueEntry other) : base(other)
        {
            Catalyse = other.Catalyse;
            UseK2 = other.UseK2;
            K1Name = other.K1Name;
            K2Name = other.K2Name;
        }

        /// <summary>
        /// PhaseString vaut "solution", "liquide", "gaz", "heterogene", ou pour un système
        /// hétérogène l'état de chaque espèce ("s#l#g#aq").
        /// </summary>
        public PHASE Phase
        {
            get
            {
                // Any string other than these three, including the per-species form "s#l#g#aq",
                // reads as heterogeneous.
                switch (PhaseString)
                {
                    case "solution": return PHASE.homogene_solution;
                    case "liquide": return PHASE.homogene_liquide;
                    case "gaz": return PHASE.homogene_gaz;
                }
                return PHASE.heterogene;
            }
            set
            {
                // Without this guard, setting heterogene on an entry already holding a per-species
                // string like "s#l#g#aq" would overwrite it with the bare word "heterogene" and
                // lose each species' state.
                if (value == Phase) return;
                switch (value)
                {
                    case PHASE.homogene_solution: PhaseString = "solution"; break;
                    case PHASE.homogene_liquide: PhaseString = "liquide"; break;
                    case PHASE.homogene_gaz: PhaseString = "gaz"; break;
                    default: PhaseString = "heterogene"; break;
                }
            }
        }

        public UNITE_TEMPS UniteTemps
        {
            // A null unit string is turned into "" before conversion, so the converter never
            // receives null.
            get { return UniteTempsUtil.FromString(UniteTempsString ?? ""); }
            set { UniteTempsString = UniteTempsUtil.ToString(value); }
        }

        public UNITE_TEMPERATURE UniteTemperature
        {
            get { return UniteTemperatureUtil.FromString(UniteTemperatureString ?? ""); }
            set { UniteTemperatureString = UniteTemperatureUtil.ToString(value); }
        }

        public GRANDEUR GrandeurPhysique
        {
            get { return GrandeurUtil.StringToGrandeur(GrandeurPhysiqueString); }
            set { GrandeurPhysiqueString = GrandeurUtil.GrandeurToString(value); }
        }

        /// <summary>
        /// Concentration initiale de l'espèce i (ordre de l'équation) dans le jeu de données
        /// "set" de DataDef ; 0 si elle n'y figure pas.
        /// </summary>
        public double Concentration(int i, int set)
        {
            // Field 0 of a data set is the temperature, so species i is at index i + 1. For
            // DataDef "25#0.1#0.2$30#0.05", Concentration(0, 1) reads "0.05" from the second set,
            // and Concentration(1, 1) asks for index 2 of a two-field set and returns 0.
            string[] valeurs = jeu(set);
            return i + 1 < valeurs.Length ? nombre(valeurs[i + 1]) : 0;
        }

        /// <summary>
        /// Le catalyseur est la dernière valeur du jeu de données.
        /// </summary>
        public double ConcentrationCatalyseur(int set)
        {
            string[] valeurs = jeu(set);
            // Takes whatever field comes last. A set holding only the temperature, or an unknown
            // set, returns 0.
            return valeurs.Length > 1 ? nombre(valeurs[valeurs.Length - 1]) : 0;
        }

        private string[] jeu(int set)
        {
            // A null DataDef becomes "", which splits into one empty set. Set 0 then yields one
            // field, so every concentration reads 0. A negative or too-large set number yields an
            // empty array.
            string[] jeux = (DataDef ?? "").Split('$');
            return set >= 0 && set < jeux.Length ? jeux[set].Split('#') : new string[0];
        }

        private static double nombre(string s)
        {
            double d;
            // Dots are turned into commas and the text is then parsed with the current culture, so
            // "0.1" reads as a decimal where the comma is the decimal separator. Text that does
            // not parse gives 0 instead of an exception.
            return double.TryParse(s.Trim().Replace(".", ","), out d) ? d : 0;
        }

        #region cache (lettres dans CacheExercice : K constantes, V loi de vitesse, A énergie d'activation)
        public bool CacheConstante { get { return getCache("K"); } set { setCache("K", value); } }
        public bool CacheLoiVitesse { get { return getCache("V"); } set { setCache("V", value); } }
        public bool CacheEnergie { get { return getCache("A"); } set { setCache("A", value); } }

        private bool getCache(string c)
        {
            // The test is case-sensitive and uses the letter anywhere in the string, so "KV" hides
            // both the constants and the rate law.
            return CacheExercice != null && CacheExercice.Contains(c);
        }

        private void setCache(string c, bool value)
        {
            // Every copy of the letter is removed and it is added back once at the end if needed.
            // So "KV" with K set to false gives "V", then A set to true gives "VA". Repeated
            // letters never pile up.
            CacheExercice = (CacheExercice ?? "").Replace(c, "") + (value ? c : "");
        }
        #endregion

        #region XML
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void WriteXml(XmlWriter writer)
        {
            // XmlSerializer writes the root element itself, so only the child elements are written
            // here. Each element name must match a case in ReadXml, or that field is lost on
            // reload. K1Name and K2Name are not written, so a reloaded entry has "k" and "".
            writer.WriteComment("Cinétique");
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("CacheExercice", CacheExercice);
            writer.WriteElementString("EquationReaction", EquationReaction);
            writer.WriteElementString("PhaseString", PhaseString);
            writer.WriteElementString("Catalyseur", Catalyseur);
            // Numbers and booleans are written with ToString in the current culture. ReadXml
            // relies on nombre's dot-to-comma rule and on bool.Parse to read them back.
            writer.WriteElementString("Catalyse", Catalyse.ToString());
            writer.WriteElementString("DataDef", DataDef);
            writer.WriteElementString("LoiVitesse", LoiVitesse);
            writer.WriteElementString("TemperatureRef", TemperatureRef.ToString());
            writer.WriteElementString("EnergieActivation", EnergieActivation.ToString());
            writer.WriteElementString("UniteTemperatureString", UniteTemperatureString);
            writer.WriteElementString("UniteTempsString", UniteTempsString);
            writer.WriteElementString("K1", K1.ToString());
            writer.WriteElementString("K2", K2.ToString());
            writer.WriteElementString("UseK2", UseK2.ToString());
            writer.WriteElementString("GrandeurPhysiqueString", GrandeurPhysiqueString);
            writer.WriteElementString("GrandeursEspeceString", GrandeursEspeceString);
            writer.WriteElementString("IndiceEspece", IndiceEspece.ToString());
            writer.WriteElementString("ReactionDosage", ReactionDosage);
            writer.WriteElementString("EspeceDosee", EspeceDosee);
            writer.WriteElementString("ReactifTitrant", ReactifTitrant);
            writer.WriteElementString("ConcentrationDosante", ConcentrationDosante.ToString());
            writer.WriteElementString("VolumePrelevement", VolumePrelevement.ToString());
            writer.WriteElementString("RapportStoechiometrique", RapportStoechiometrique.ToString());
            writer.WriteElementString("DeltaRH0", DeltaRH0.ToString());
            writer.WriteElementString("Capacite", Capacite.ToString());
        }

        /// <summary>
        /// Lit les éléments écrits par WriteXml ; les nombres sont relus avec la culture courante.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            string name = "";
            // Reading goes to the end of the input. The last opened element name is kept, so each
            // text node is assigned to that element.
            while (reader.Read())
            {
                // Each text is given to the element that holds it; an empty element keeps the default.
                if (reader.NodeType == XmlNodeType.Element) name = reader.Name;
                if (reader.NodeType != XmlNodeType.Text) continue;
                string v = reader.Value;
                switch (name)
                {
                    case "Titre": Titre = v; break;
                    case "Dossier": Dossier = v; break;
                    case "Auteur": Auteur = v; break;
                    case "Info": Info = v; break;
                    case "EnonceExercice": EnonceExercice = v; break;
                    case "ReponseExercice": ReponseExercice = v; break;
                    case "CacheExercice": CacheExercice = v; break;
                    case "EquationReaction": EquationReaction = v; break;
                    case "PhaseString": PhaseString = v; break;
                    case "Catalyseur": Catalyseur = v; break;
                    // bool.Parse and int.Parse throw on malformed text. Load catches that failure
                    // through the InvalidOperationException that XmlSerializer raises when
                    // deserializing fails.
                    case "Catalyse": Catalyse = bool.Parse(v); break;
                    case "DataDef": DataDef = v; break;
                    case "LoiVitesse": LoiVitesse = v; break;
                    case "TemperatureRef": TemperatureRef = nombre(v); break;
                    case "EnergieActivation": EnergieActivation = nombre(v); break;
                    case "UniteTemperatureString": UniteTemperatureString = v; break;
                    case "UniteTempsString": UniteTempsString = v; break;
                    case "K1": K1 = nombre(v); break;
                    case "K2": K2 = nombre(v); break;
                    case "UseK2": UseK2 = bool.Parse(v); break;
                    case "GrandeurPhysiqueString": GrandeurPhysiqueString = v; break;
                    case "GrandeursEspeceString": GrandeursEspeceString = v; break;
                    case "IndiceEspece": IndiceEspece = int.Parse(v); break;
                    case "ReactionDosage": ReactionDosage = v; break;
                    case "EspeceDosee": EspeceDosee = v; break;
                    case "ReactifTitrant": ReactifTitrant = v; break;
                    case "ConcentrationDosante": ConcentrationDosante = nombre(v); break;
                    case "VolumePrelevement": VolumePrelevement = nombre(v); break;
                    case "RapportStoechiometrique": RapportStoechiometrique = nombre(v); break;
                    case "DeltaRH0": DeltaRH0 = nombre(v); break;
                    case "Capacite": Capacite = nombre(v); break;
                }
            }
        }

        public static Tuple<bool, string> Save(CinetiqueEntry entry, string fileName)
        {
            bool b = true;
            string sException = "";
            try
            {
                var ser = new XmlSerializer(typeof(CinetiqueEntry));
                // FileMode.Create replaces an existing file of the same name. FileShare.None keeps
                // other openers out while it is written.
                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    ser.Serialize(stream, entry);
                }
            }
            catch (IOException ex)
            {
                // Only IO and serializer failures are caught and returned as (false, exception
                // text). Any other exception reaches the caller.
                b = false;
                sException = ex.ToString();
            }
            catch (InvalidOperationException ex)
            {
                b = false;
                sException = ex.ToString();
            }
            return new Tuple<bool, string>(b, sException);
        }

        public static Tuple<CinetiqueEntry, string> Load(string fileName)
        {
            CinetiqueEntry entry = null;
            string sException = "";
            try
            {
                var ser = new XmlSerializer(typeof(CinetiqueEntry));
                using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                using (XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    entry = (CinetiqueEntry)ser.Deserialize(xmlReader);
                }
            }
            catch (IOException ex)
            {
                // On a caught failure the result is (null, exception text), so callers must test
                // the entry for null before using it.
                entry = null;
                sException = ex.ToString();
            }
            catch (InvalidOperationException ex)
            {
                entry = null;
                sException = ex.ToString();
            }
            return new Tuple<CinetiqueEntry, string>(entry, sException);
        }
        #endregion
    }
}
