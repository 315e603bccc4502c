using System.Xml.Serialization;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// Root of Atom and Bond through BaseGeometrie. FSelect, FlagVisited and FlagEncours are
    /// working flags for algorithms and the UI, and are never serialized.
    /// </summary>
    public class BaseStructure2
    {
        /// <summary>
        /// -1 means no index has been given.
        /// </summary>
        public int Idx { get; set; } = -1;
        public string Name { get; set; } = "";

        /// <summary>
        /// element sélectionné pour une opération
        /// </summary>
        [XmlIgnore]
        public bool FSelect { get; set; } 

        /// <summary>
        /// element a-t-il été visitée lors d'un algo
        /// </summary>
        [XmlIgnore]
        public bool FlagVisited { get; set; }

        /// <summary>
        /// element est-il en cours d'examen (lors d'un algo)
        /// </summary>
        [XmlIgnore]
        public bool FlagEncours { get; set; }


        /// <summary>
        /// identificateur global de la structure
        /// </summary>
        public string Identificateur { get; set; }

        /// <summary>
        /// un état de la structure (utilisé pour la suppression,...)
        /// </summary>
        protected MARQUE Marque { get; set; }


        /// <summary>
        /// l'élément est mis en valeur (pas utilisé actuellement)
        /// </summary>
        protected bool FHilight { get; set; }

        /// <summary>
        /// indique si la molécule doit être mis en emphase ou minore dans son dessin
        /// </summary>
        public bool FMiseEnValeur { get; set; }

        /// <summary>
        /// constructeur par defaut
        /// </summary>
        protected BaseStructure2()
        {
            // The default constructor uses "?" as identifier and clears every flag.
            Idx = -1;
            Marque = MARQUE.AUCUNE;
            FSelect = false;
            FHilight = false;
            FMiseEnValeur = false;
            FlagEncours = false;
            FlagVisited = false;
            Name = "";
            Identificateur = "?";
        }

        /// <summary>
        /// constructeur à partir d'un identificateur
        /// </summary>
        /// <param name="identificateur"></param>
        protected BaseStructure2(string identificateur)
        {
            Idx = -1;
            Marque = MARQUE.AUCUNE;
            FSelect = false;
            FHilight = false;
            FlagEncours = false;
            FlagVisited = false;
            FMiseEnValeur = false;
            Name = "";
            Identificateur = identificateur;
        }

        /// <summary>
        /// création à partir d'un identificateur et d'un indice
        /// </summary>
        /// <param name="identificateur"></param>
        /// <param name="idx"></param>
        protected BaseStructure2(string identificateur, int idx)
        {
            Idx = idx;
            Marque = MARQUE.AUCUNE;
            FSelect = false;
            FHilight = false;
            FlagEncours = false;
            FlagVisited = false;
            FMiseEnValeur = false;
            Name = "";
            Identificateur = identificateur;
        }

        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        protected BaseStructure2(BaseStructure2 other)
        {
            // A straight field copy. The copy keeps the source's selection and visit flags.
            Idx = other.Idx;
            Marque = other.Marque;
            FSelect = other.FSelect;
            FHilight = other.FHilight;
            FlagEncours = other.FlagEncours;
            FlagVisited = other.FlagVisited;
            FMiseEnValeur = other.FMiseEnValeur;

            Name = other.Name;
            Identificateur = other.Identificateur;
        }

        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        protected BaseStructure2(string identificateur, BaseStructure2 other)
        {
            // Same as the copy constructor except for the identifier, which comes from the
            // parameter.
            Idx = other.Idx;
            Marque = other.Marque;
            FSelect = other.FSelect;
            FHilight = other.FHilight;
            FlagEncours = other.FlagEncours;
            FlagVisited = other.FlagVisited;
            FMiseEnValeur = other.FMiseEnValeur;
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
