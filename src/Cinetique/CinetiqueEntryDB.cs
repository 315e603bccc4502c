/*
 * Holds the kinetics fields the way the database stores them, as plain strings and numbers, with
 * no parsing. The parameterless constructor sets the defaults of a new exercise. The copy
 * constructor copies every field, and the base class copies its own fields through base(other).
 * CinetiqueEntry builds its typed view and editor flags on top of these fields.
 */
using Simulation;

namespace Cinetique
{
    /// <summary>
    /// Une cinétique telle que la table TableCinetique la stocke : l'équation, la loi de vitesse,
    /// les constantes et la grandeur suivie, sous forme de chaînes et de nombres.
    /// DataDef : "T#c1#c2…" (une concentration par espèce dans l'ordre de l'équation, puis celle du
    /// catalyseur), plusieurs jeux séparés par '$'.
    /// </summary>
    public class CinetiqueEntryDB : ExerciceSimulation
    {
        public string EquationReaction { get; set; }
        public string PhaseString { get; set; }
        public string Catalyseur { get; set; }
        public string DataDef { get; set; }
        public string LoiVitesse { get; set; }
        /// <summary>
        /// Température de référence des constantes, en °C.
        /// </summary>
        public double TemperatureRef { get; set; }
        /// <summary>
        /// Energie d'activation en kJ/mol.
        /// </summary>
        public double EnergieActivation { get; set; }
        public string UniteTemperatureString { get; set; }
        public string UniteTempsString { get; set; }
        public double K1 { get; set; }
        public double K2 { get; set; }
        public string GrandeurPhysiqueString { get; set; }
        public string GrandeursEspeceString { get; set; }
        public int IndiceEspece { get; set; }

        // Titrage
        public string ReactionDosage { get; set; }
        public string EspeceDosee { get; set; }
        public string ReactifTitrant { get; set; }
        public double ConcentrationDosante { get; set; }
        public double VolumePrelevement { get; set; }
        public double RapportStoechiometrique { get; set; }

        // Calorimétrie : enthalpie de réaction (kJ/mol) et capacité calorifique (J/K)
        public double DeltaRH0 { get; set; }
        public double Capacite { get; set; }

        public CinetiqueEntryDB()
        {
            // Marks the record as kinetics so code that handles the shared base type can tell it
            // apart.
            TypeSimulation = SIMULATION.CINETIQUE;
            EquationReaction = "";
            // "solution" is one of the three strings CinetiqueEntry.Phase maps to a homogeneous
            // phase.
            PhaseString = "solution";
            // An empty catalyst name makes CinetiqueEntry turn catalysis off when it is built from
            // this record.
            Catalyseur = "";
            DataDef = "";
            LoiVitesse = "";
            // 25 matches the Celsius unit set just below, so the default reference temperature is
            // 25 °C.
            TemperatureRef = 25;
            EnergieActivation = 0;
            UniteTemperatureString = UniteTemperatureUtil.ToString(UNITE_TEMPERATURE.celcius);
            UniteTempsString = UniteTempsUtil.ToString(UNITE_TEMPS.seconde);
            K1 = 1;
            // K2 = 0 makes CinetiqueEntry set UseK2 to false, so by default only the first
            // constant is used.
            K2 = 0;
            GrandeurPhysiqueString = GrandeurUtil.GrandeurToString(GRANDEUR.CONCENTRATIONS);
            GrandeursEspeceString = "";
            IndiceEspece = 0;
            ReactionDosage = "";
            EspeceDosee = "";
            ReactifTitrant = "";
            // Titration defaults: a titrant at 0.1, a sample volume of 10 and a 1:1 stoichiometric
            // ratio, so a new entry has non-zero values to compute with.
            ConcentrationDosante = 0.1;
            VolumePrelevement = 10.0;
            RapportStoechiometrique = 1.0;
            DeltaRH0 = 0;
            Capacite = 0;
        }

        /// <summary>
        /// Every field is assigned, including strings that may be null in the source, so the copy
        /// equals the source field by field.
        /// </summary>
        public CinetiqueEntryDB(CinetiqueEntryDB other) : base(other)
        {
            EquationReaction = other.EquationReaction;
            PhaseString = other.PhaseString;
            Catalyseur = other.Catalyseur;
            DataDef = other.DataDef;
            LoiVitesse = other.LoiVitesse;
            TemperatureRef = other.TemperatureRef;
            EnergieActivation = other.EnergieActivation;
            UniteTemperatureString = other.UniteTemperatureString;
            UniteTempsString = other.UniteTempsString;
            K1 = other.K1;
            K2 = other.K2;
            GrandeurPhysiqueString = other.GrandeurPhysiqueString;
            GrandeursEspeceString = other.GrandeursEspeceString;
            IndiceEspece = other.IndiceEspece;
            ReactionDosage = other.ReactionDosage;
            EspeceDosee = other.EspeceDosee;
            ReactifTitrant = other.ReactifTitrant;
            ConcentrationDosante = other.ConcentrationDosante;
            VolumePrelevement = other.VolumePrelevement;
            RapportStoechiometrique = other.RapportStoechiometrique;
            DeltaRH0 = other.DeltaRH0;
            Capacite = other.Capacite;
        }
    }
}
