using Simulation;
using System.Xml.Serialization;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// Structure base with its own selection and traversal flags. The XmlIgnore flags are transient
    /// and are not saved.
    /// </summary>
    public class BaseStructure : ExerciceSimulation
    {
        public string Name { get; set; }

        /// <summary>
        /// la molécule est-elle sélectionner pour une opération
        /// </summary>
        [XmlIgnore]
        public bool FSelect { get; set; }

        /// <summary>
        /// la molécule a-t-elle été visitée lors d'un algo
        /// </summary>
        [XmlIgnore]
        public bool FlagVisited { get; set; }

        /// <summary>
        /// la molécule est-elle en cours dee'évaluation (lors d'un algo)
        /// </summary>
        [XmlIgnore]
        public bool FlagEncours { get; set; }


        /// <summary>
        /// identificateur global de la molécule
        /// </summary>
        public string Identificateur { get; set; }

        /// <summary>
        /// un état de la molécule (utilisé pour la suppression,...)
        /// </summary>
        protected MARQUE Marque { get; set; }


        /// <summary>
        /// la molécule est mis en valeur (pas utilisé actuellement)
        /// </summary>
        protected bool FHilight { get; set; }

        /// <summary>
        /// constructeur par defaut
        /// </summary>
        protected BaseStructure() : base()
        {
            // Idx -1 means no index yet; "?" is the default identifier.
            Idx = -1;
            Marque = MARQUE.AUCUNE;
            FSelect = false;
            FHilight = false;
            FlagEncours = false;
            FlagVisited = false;
            Name = "";
            Identificateur = "?";
        }

        /// <summary>
        /// constructeur à partir d'un identificateur
        /// </summary>
        /// <param name="identificateur"></param>
        protected BaseStructure(string identificateur) : base()
        {
            this.Idx = -1;
            Marque = MARQUE.AUCUNE;
            FSelect = false;
            FHilight = false;
            FlagEncours = false;
            FlagVisited = false;
            Name = "";
            Identificateur = identificateur;
        }

        /// <summary>
        /// création à partir d'un identificateur et d'un indice
        /// </summary>
        /// <param name="identificateur"></param>
        /// <param name="idx"></param>
        protected BaseStructure(string identificateur, int idx) : base()
        {
            this.Idx = idx;
            Marque = MARQUE.AUCUNE;
            FSelect = false;
            FHilight = false;
            FlagEncours = false;
            FlagVisited = false;
            Name = "";
            Identificateur = identificateur;
        }

        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        protected BaseStructure(BaseStructure other) : base(other)
        {
            this.Idx = other.Idx;
            Marque = other.Marque;
            FSelect = other.FSelect;
            FHilight = other.FHilight;
            FlagEncours = other.FlagEncours;
            FlagVisited = other.FlagVisited;
            Name = other.Name;
            Identificateur = other.Identificateur;
        }

        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        protected BaseStructure(string identificateur, BaseStructure other) : base(other)
        {
            // Copies everything from the source, including Idx, but takes the identifier given as
            // a parameter.
            this.Idx = other.Idx;
            Marque = other.Marque;
            FSelect = other.FSelect;
            FHilight = other.FHilight;
            FlagEncours = other.FlagEncours;
            FlagVisited = other.FlagVisited;
            Name = other.Name;
            Identificateur = identificateur;
        }

        /// <summary>
        /// changer l'état de sélection de la structure
        /// </summary>
        public void changeSelection()
        {
            // Flips the flag, so calling it twice restores the previous selection state.
            FSelect = !FSelect;
        }



    }
}
