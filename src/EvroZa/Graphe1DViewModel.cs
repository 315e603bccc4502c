using System.Collections.Specialized;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

namespace EvroZa
{
    public class Graphe1DViewModel : GrapheViewModel
    {

        //----------------
        // Strings de paramètrage des axes pour la liste de Combobox
        //--------------
        public StringCollection ParametresAxe { get; protected set; }

        //
        // Constructeur
        //
        public Graphe1DViewModel(string identifier, GRAPHE1D_GRANDEUR type) : base(identifier)
        {
            // The base constructor runs first. Defaut then leaves Titre as "OM" and Label as
            // "Energie".
            grapheGrandeur = type;
            Defaut();
        }

        //
        // Effacer : Seront a nouveau effacés les courbes 1 et 2 et le queueData
        //
        public override void Effacer()
        {
            base.Effacer();           // Initialise la partie campagne

            miseAJour(true, false);  // Lance l'effacement et le rafraichissement du plot

        }

        //
        // Valeurs par défaut 
        //
        public override void Defaut()
        {
            base.Defaut();

            Titre = "OM";
            Label = "Energie";
        }

        protected override void initialise()
        {
            base.initialise();

            // These write the backing fields directly rather than going through the Titre
            // property.
            flagShowTitre = true;
            titre = "Grandeur";
        }

        protected GRAPHE1D_GRANDEUR grapheGrandeur;

        /// <summary>
        /// This has no storage of its own; reading or writing it goes straight to LabelY.
        /// </summary>
        public string Label
        {
            get { return LabelY; }
            set
            {
                LabelY = value;
            }
        }

        /// <summary>
        /// This is an alias of GrandeurY, the quantity shown on the left Y axis.
        /// </summary>
        public Simulation.GRANDEUR Grandeur
        {
            get { return GrandeurY; }
            set
            {
                GrandeurY = value;
            }
        }
    }
}
