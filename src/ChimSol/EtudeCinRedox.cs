using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Media;
using CalcEngine;
using Simulation;

namespace ChimSol
{
    /// <summary>
    /// Implementing IXmlSerializable makes XmlSerializer use WriteXml and ReadXml below for the
    /// file format instead of writing the public properties itself.
    /// </summary>
    public class EtudeCinRedox : ExerciceSimulation, IXmlSerializable
    {
        // variables sauvegardées dans le fichier
        public List<DataCinRedoxListe> CinRedoxListe { get; set; }
        /// <summary>
        /// Potential bounds, -1.5 to 1.5 after Effacer; the I_E and J_E studies use them as the X
        /// range and the E_X study as the Y range.
        /// </summary>
        public Double EMin { get; set; }
        public Double EMax { get; set; }
        /// <summary>
        /// Current bounds, -5 to 5 after Effacer; in I_X the Y range comes from the larger of their
        /// absolute values.
        /// </summary>
        public Double IMin { get; set; }
        public Double IMax { get; set; }
        /// <summary>
        /// Parsed as a double for the E_X and I_X studies, where an empty or null string counts as
        /// 0; text that is not a number makes Double.Parse throw inside Simuler.
        /// </summary>
        public string InfoDosage { get; set; }
        public int FlagDosage { get; set; }
        /// <summary>
        /// FromCollection parses each of these three strings into the matching CinRedoxListe entry;
        /// WriteXml saves the strings, not the entries.
        /// </summary>
        public string Systeme0 { get; set; } // On conserve ici le nom du système
        public string Systeme1 { get; set; }
        public string Systeme2 { get; set; }
        /// <summary>
        /// Selects the branch in Simuler: I_E and J_E run all three systems, while E_X and I_X run
        /// a dosage on the first system only.
        /// </summary>
        public ETUDE_CINREDOX Etude { get; set; }
        public bool FlagSomme { get; set; }
        public bool FlagEau { get; set; }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; because it calls Effacer, any
        /// element missing from a file keeps the default set there.
        /// </summary>
        public EtudeCinRedox()
        {
            Effacer();
        }

        /// <summary>
        /// Resets to defaults first, then stores the arguments; the three list entries stay empty
        /// until FromCollection parses the system strings.
        /// </summary>
        public EtudeCinRedox(string titre, string dossier, ETUDE_CINREDOX etude, double minE, double maxE,
                             double minI, double maxI, bool flagSomme, bool flagEau,
                             string systeme0, string systeme1, string systeme2, int flagDosage, string infoDosage)
            : base(titre, dossier, "AD", "", "", "")
        {
            Effacer();
            this.Titre = titre;
            this.Etude = etude;
            SetMinMax(minE, maxE, minI, maxI);
            this.Systeme0 = systeme0;
            this.Systeme1 = systeme1;
            this.Systeme2 = systeme2;
            this.FlagDosage = flagDosage;
            this.InfoDosage = infoDosage;
            this.FlagSomme = flagSomme;
            this.FlagEau = flagEau;
        }

        /// <summary>
        /// The new list holds the same entries as other's, but adding or removing entries here
        /// leaves other's list unchanged; TypeSimulation is set to CINREDOX whatever other holds.
        /// </summary>
        public EtudeCinRedox(EtudeCinRedox other)
            : base(other)
        {
            this.CinRedoxListe = new List<DataCinRedoxListe>(other.CinRedoxListe);
            SetMinMax(other.EMin, other.EMax, other.IMin, other.IMax);
            this.TypeSimulation = SIMULATION.CINREDOX;
            this.Systeme0 = other.Systeme0;
            this.Systeme1 = other.Systeme1;
            this.Systeme2 = other.Systeme2;
            this.Etude = other.Etude;
            this.InfoDosage = other.InfoDosage;
            this.FlagDosage = other.FlagDosage;
            this.FlagSomme = other.FlagSomme;
            this.FlagEau = other.FlagEau;
        }

        /// <summary>
        /// Rebuilds the list with exactly three empty entries, because FromCollection, ToCollection
        /// and the dosage branches index entries 0 to 2 directly. Systeme0 to Systeme2 and the
        /// inherited text fields are left as they are.
        /// </summary>
        public override void Effacer()
        {
            CinRedoxListe = new List<DataCinRedoxListe>();
            for (int i = 0; i < 3; i++)
            {   // on ajoute 3 pour faire dans le monotone
                CinRedoxListe.Add(new DataCinRedoxListe());
            }
            SetMinMax(-1.5, 1.5, -5, 5);
            TypeSimulation = SIMULATION.CINREDOX;
            Etude = ETUDE_CINREDOX.I_E;
            FlagDosage = 0;
            InfoDosage = "";
            FlagSomme = true;
            FlagEau = true;
        }

        /// <summary>
        /// Effacer must run first, since it would otherwise wipe the values set after it; then each
        /// system string is parsed into its entry and the remaining arguments are stored.
        /// </summary>
        public void FromCollection(ETUDE_CINREDOX etude, double eMin, double eMax, double iMin, double iMax,
                                   bool flagSomme, bool flagEau, string sys0, string sys1, string sys2, int flagDosage, string infoDosage)
        {
            Effacer();
            this.Etude = etude;
            CinRedoxListe[0].FromCollection(sys0);
            CinRedoxListe[1].FromCollection(sys1);
            CinRedoxListe[2].FromCollection(sys2);
            this.Systeme0 = sys0;
            this.Systeme1 = sys1;
            this.Systeme2 = sys2;
            this.FlagSomme = flagSomme;
            this.FlagEau = flagEau;
            SetMinMax(eMin, eMax, iMin, iMax);
            this.FlagDosage = flagDosage;
            this.InfoDosage = infoDosage;
        }

        /// <summary>
        /// Re-parses the current properties; the arguments are read before the overload calls
        /// Effacer, so the reset does not lose them.
        /// </summary>
        public void FromCollection()
        {
            FromCollection(Etude, EMin, EMax, IMin, IMax, FlagSomme, FlagEau, Systeme0, Systeme1, Systeme2, FlagDosage, InfoDosage);
        }

        /// <summary>
        /// Inverse of FromCollection, except that the system strings come from the three list
        /// entries and not from Systeme0 to Systeme2, so changes made directly to the entries show
        /// up here.
        /// </summary>
        public void ToCollection(out ETUDE_CINREDOX etude, out double eMin, out double eMax, out double iMin, out double iMax,
                                 out bool flagSomme, out bool flagEau, out string sys0, out string sys1, out string sys2,
                                 out int flagDosage, out string infoDosage)
        {
            GetMinMax(out eMin, out eMax, out iMin, out iMax);
            etude = Etude;
            flagSomme = FlagSomme;
            flagEau = FlagEau;
            sys0 = sys1 = sys2 = "";
            CinRedoxListe[0].ToCollection(out sys0);
            CinRedoxListe[1].ToCollection(out sys1);
            CinRedoxListe[2].ToCollection(out sys2);
            flagDosage = FlagDosage;
            infoDosage = InfoDosage;
        }

        /// <summary>
        /// Appends at most one entry, so indice may be at most Count: with three entries, 3 creates
        /// a fourth list, but 4 still indexes past the end. What is stored is a new DataCinRedox
        /// built from the argument.
        /// </summary>
        public void AddData(int indice, DataCinRedox aDataCinRedox)
        {
            if (indice >= CinRedoxListe.Count)
            {
                CinRedoxListe.Add(new DataCinRedoxListe());
            }
            CinRedoxListe[indice].Add(new DataCinRedox(aDataCinRedox));
        }

        public void SetMinMax(double eMin, double eMax, double iMin, double iMax)
        {
            EMin = eMin;
            EMax = eMax;
            IMin = iMin;
            IMax = iMax;
        }

        public void GetMinMax(out double eMin, out double eMax, out double iMin, out double iMax)
        {
            eMin = EMin;
            eMax = EMax;
            iMin = IMin;
            iMax = IMax;
        }
        
        public void SetOption(OptionCinRedox optCinRedox)
        {

        }
 
        /// <summary>
        /// Each call builds a fresh ADResultats, so nothing from an earlier run is reused, and the
        /// method always reports success with an empty message.
        /// </summary>
        public override Tuple<bool, string> Simuler()
        {
            Resultats = new ADResultats();
            Resultats.OrigineSimulation = OrigineSimulation;
            switch (OrigineSimulation)
            {
                case ORIGINE_SIMULATION.SIMULATION:
                    // Parses the system strings again so the entries match them before simulating;
                    // Effacer runs inside this call with the current values as arguments.
                    FromCollection();
                    switch (Etude)
                    {
                        case ETUDE_CINREDOX.I_E:
                        case ETUDE_CINREDOX.J_E:
                            // All three systems write into the same results object, so their
                            // curves end up on one plot.
                            foreach (DataCinRedoxListe data in CinRedoxListe)
                            {
                                data.Simuler(ref resultats, Etude, EMin, EMax, IMin, IMax, FlagSomme, FlagEau,
                                             FlagDosage, InfoDosage);
                            }
                            Resultats.ImposeSurX(EMin, EMax);
                            Resultats.ImposeSurY(IMin, IMax);
                            break;
                        case ETUDE_CINREDOX.E_X:
                            CinRedoxListe[0].DosageEX(ref resultats, EMin, EMax, IMin, IMax, (String.IsNullOrEmpty(InfoDosage)) ? 
                                                      0 : Double.Parse(InfoDosage), FlagEau);
                            // X runs from 0 to 2 whatever the settings, and Y shows the potential
                            // window.
                            Resultats.ImposeSurX(0, 2);
                            Resultats.ImposeSurY(EMin, EMax);
                           break;
                        case ETUDE_CINREDOX.I_X:
                            CinRedoxListe[0].DosageIX(ref resultats, EMin, EMax, IMin, IMax, (String.IsNullOrEmpty(InfoDosage)) ? 
                                                           0 : Double.Parse(InfoDosage), FlagEau);
                            // Y is scaled from the larger current bound: with IMin -5 and IMax 5,
                            // a is 5 and Y runs from -0.5 to 5.5, a small margin below zero and
                            // ten percent above.
                            double a = Math.Max(Math.Abs(IMin), Math.Abs(IMax));
                            Resultats.ImposeSurX(0, 2);
                            Resultats.ImposeSurY(-a/10, 1.1*a);
                            break;
                    }
                    break;

                case ORIGINE_SIMULATION.CONSTRUCTION:
                    // For a construction, the results carry only the CompileConstruction actions,
                    // copied one string at a time.
                    Resultats.ToolActions = new StringCollection();
                    foreach (string s in CompileConstruction)
                    {
                        Resultats.ToolActions.Add(s);
                    }
                    break;
                case ORIGINE_SIMULATION.IMAGE:
                    // An image exercise passes its stored Image on as an ImageSource; the cast
                    // throws if the object is of another type.
                    Resultats.Image = (ImageSource)this.Image;
                    break;
            }
            return new Tuple<bool, string>(true, "");
        }

        // écriture d'un exercice dans un fichier XML
        public void WriteXml(XmlWriter writer)
        {
            // Writes one element per property in a fixed order. CinRedoxListe is not written and
            // is rebuilt from Systeme0 to Systeme2 by FromCollection; Etude is stored as its
            // integer value.
            writer.WriteComment("Cinétique rédox");
            writer.WriteElementString("Titre", Titre);
            writer.WriteElementString("Dossier", Dossier);
            writer.WriteElementString("Auteur", Auteur);
            writer.WriteElementString("Version", Version.ToString());
            writer.WriteElementString("Info", Info);
            writer.WriteElementString("EnonceExercice", EnonceExercice);
            writer.WriteElementString("ReponseExercice", ReponseExercice);
            writer.WriteElementString("Cache", Cache);
            writer.WriteElementString("Etude", ((int)Etude).ToString());
            writer.WriteElementString("EMin", EMin.ToString());
            writer.WriteElementString("EMax", EMax.ToString());
            writer.WriteElementString("IMin", IMin.ToString());
            writer.WriteElementString("IMax", IMax.ToString());
            writer.WriteElementString("FlagSomme", FlagSomme.ToString());
            writer.WriteElementString("FlagEau", FlagEau.ToString());
            writer.WriteElementString("Systeme0", Systeme0);
            writer.WriteElementString("Systeme1", Systeme1);
            writer.WriteElementString("Systeme2", Systeme2);
            writer.WriteElementString("FlagDosage", FlagDosage.ToString());
            writer.WriteElementString("InfoDosage", InfoDosage);
        }

        // lecture d'un exercice dans un fichier XML
        public void ReadXml(XmlReader reader)
        {
            // Reads every node to the end, acting only on start elements that have content; empty
            // elements and unknown names are skipped, so those properties keep their constructor
            // values.
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement) continue;
                if (reader.Name == "Titre")
                {
                    // Each branch reads one node further and keeps its value only if it is text;
                    // an element holding anything else leaves the property unchanged.
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Titre = reader.Value;
                    }
                }
                else if (reader.Name == "Dossier")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Dossier = reader.Value;
                    }
                }
                else if (reader.Name == "Auteur")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Auteur = reader.Value;
                    }
                }
                else if (reader.Name == "Version")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Version = int.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "Info")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Info = reader.Value;
                    }
                }
                else if (reader.Name == "EnonceExercice")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        EnonceExercice = reader.Value;
                    }
                }
                else if (reader.Name == "ReponseExercice")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        ReponseExercice = reader.Value;
                    }
                }
                else if (reader.Name == "Cache")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Cache = reader.Value;
                    }
                }
                else if (reader.Name == "Etude")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        // Casts the integer written by WriteXml back to the enum; a number with no
                        // matching member still casts without error.
                        Etude = (ETUDE_CINREDOX)int.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "EMin")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        // A value that does not parse throws; during Load, XmlSerializer reports
                        // it as an InvalidOperationException, which Load turns into a null result
                        // with a message.
                        EMin = double.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "EMax")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        EMax = double.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "IMin")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        IMin = double.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "IMax")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        IMax = double.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "FlagSomme")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        FlagSomme = bool.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "FlagEau")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        FlagEau = bool.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "Systeme0")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Systeme0 = reader.Value;
                    }
                }
                else if (reader.Name == "Systeme1")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Systeme1 = reader.Value;
                    }
                }
                else if (reader.Name == "Systeme2")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        Systeme2 = reader.Value;
                    }
                }
                else if (reader.Name == "FlagDosage")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        FlagDosage = int.Parse(reader.Value);
                    }
                }
                else if (reader.Name == "InfoDosage")
                {
                    if (reader.Read() && reader.NodeType == XmlNodeType.Text)
                    {
                        InfoDosage = reader.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer when no schema is supplied.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        /// méthode statique pour sauvegarde d'un exercice
        public static Tuple<bool, string> Save(EtudeCinRedox etude, string fileName)
        {
            bool retour = true;
            string message = "";
            try
            {
                // Serializing this type goes through WriteXml; FileMode.Create replaces an
                // existing file and FileShare.None blocks other access while writing.
                XmlSerializer serializer = new XmlSerializer(typeof(EtudeCinRedox));
                using (System.IO.Stream writer = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None))
                {
                    serializer.Serialize(writer, etude);
                }
            }
            catch (IOException except)
            {
                // IO and serialization errors become a false result carrying the exception text;
                // any other exception type reaches the caller.
                retour = false;
                message = except.ToString();
            }
            catch (InvalidOperationException except)
            {
                retour = false;
                message = except.ToString();
            }

            return new Tuple<bool, string>(retour, message);
        }

        /// méthode statique pour chargement d'un exercice
        public static Tuple<EtudeCinRedox, string> Load(string fileName)
        {
            // Stays null after any caught failure, so callers test Item1 for null and show Item2.
            EtudeCinRedox etude = null;
            string message = "";
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(EtudeCinRedox));

                // On lit le fichier à partir de sa position initiale
                using (Stream reader = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The serializer creates the object through the parameterless constructor and
                    // then ReadXml fills it; CinRedoxListe keeps three empty entries until
                    // FromCollection runs.
                    etude = (EtudeCinRedox)serializer.Deserialize(reader);
                }
            }
            catch (IOException except)
            {
                etude = null;
                message = except.ToString();
            }
            catch (InvalidOperationException except)
            {
                etude = null;
                message = except.ToString();
            }
            catch (ArgumentNullException except)
            {
                // A null fileName ends up here.
                etude = null;
                message = except.ToString();
            }
            return new Tuple<EtudeCinRedox, string>(etude, message);
        }
    }

    /// <summary>
    /// Pairs an ETUDE_CINREDOX value with its display text, so a combo box can show the text and
    /// give back the enum value.
    /// </summary>
    public class ComboBoxItemCinRedox
    {
        public ComboBoxItemCinRedox(ETUDE_CINREDOX etude)
        {
            ComboBoxItemEnum = etude;
            ComboBoxItemString = CinRedoxUtil.CinRedoxToString(etude);
        }

        public ETUDE_CINREDOX ComboBoxItemEnum { get; set; }
        public String ComboBoxItemString { get; set; }
    }
}
