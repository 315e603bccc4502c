using Simulation;
using System.Xml.Serialization;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// Adds a stereo descriptor to the shared structure fields. Every constructor except the copy
    /// constructor starts it at INCONNU with an empty priority string.
    /// </summary>
    public class BaseGeometrie : BaseStructure2
    {
        public DESCRIPTEUR Descripteur { get; set; }

        /// <summary>
        /// information utile pour le descipteur
        /// </summary>
        [XmlIgnore]
        public string PrioriteDescripteur { get; set; }


        public BaseGeometrie() : base()
        {
            Descripteur = DESCRIPTEUR.INCONNU;
            PrioriteDescripteur = "";
        }


        /// <summary>
        /// constructeur à partir d'un identificateur
        /// </summary>
        /// <param name="identificateur"></param>
        protected BaseGeometrie(string identificateur) : base(identificateur)
        {
            Descripteur = DESCRIPTEUR.INCONNU;
            PrioriteDescripteur = "";
        }

        /// <summary>
        /// création à partir d'une identificateur et indice
        /// </summary>
        /// <param name="identificateur"></param>
        /// <param name="idx"></param>
        protected BaseGeometrie(string identificateur, int idx) : base(identificateur, idx)
        {
            Descripteur = DESCRIPTEUR.INCONNU;
            PrioriteDescripteur = "";
        }

        /// <summary>
        /// constructeur de copie
        /// </summary>
        /// <param name="other"></param>
        protected BaseGeometrie(BaseGeometrie other) : base(other)
        {
            // The copy keeps the source's descriptor and priority string.
            this.Descripteur = other.Descripteur;
            this.PrioriteDescripteur = other.PrioriteDescripteur;

        }


    }
}
