/*
 * View model of the UV spectrum save dialog, which edits the title, graph title, file name and
 * folder of a SpectreUVEntryDB. Setting SpectreUV keeps the given entry in _reserve, copies its
 * fields into the bindable properties and clears Modif. Reading SpectreUV builds a new entry from
 * _reserve with the edited values, and restaure refills the fields from _reserve.
 */
using TelbeTra.Geometrie ;
using TelbeTra;
using Spectrosopie;
using Simulation;
using GalaSoft.MvvmLight;

namespace ChimPackPro
{
    /// <summary>
    /// Dlog de mise en forme des propriétés du spectre
    /// </summary>
    public class DlogCreateBibliothequeUVViewModel : DlogBaseBibliothequeViewModel
    {

        #region Variables, accesseurs

        SpectreUVEntryDB spectreUV;
        private string titre;
        private string titreGraphe;

        #region Constructeur

        public DlogCreateBibliothequeUVViewModel()
            : base()
        {
            common();
            spectreUV = new SpectreUVEntryDB();
        }

        /// <summary>
        /// Base setup runs first, then the folder list and the names of existing UV entries are
        /// loaded from the database.
        /// </summary>
        protected override void common()
        {
            base.common();
            listeDossiers = DataBase.ChimPackDB.ListeDossiersSpectresUV;
            listeEntrees  = DataBase.ChimPackDB.ListeSpectresUV();
        }
        // The gallery lists these folders (Personnel among them) and no other: none is added.
        public override void OnLoaded() { }
        #endregion
        #region méthodes annexes privées

        /// <summary>
        /// Titre and FileName both receive the entry's Titre. The Titre and TitreGraphe setters
        /// mark Modif, so both callers reset it afterwards.
        /// </summary>
        private void populate(SpectreUVEntryDB spUV)
        {
                Titre = spUV.Titre;
                TitreGraphe = spUV.TitreGraphe;
                FileName = spUV.Titre;
                Dossier = spUV.Dossier;
        }
        #endregion
        #region accesseur public
        
        public SpectreUVEntryDB SpectreUV
        {
            get
            {
                // Starting from a copy of _reserve keeps every field not edited here. The stored
                // title is FileName, not the Titre property.
                spectreUV = new SpectreUVEntryDB((SpectreUVEntryDB)_reserve);
                // nom
                spectreUV.Titre = FileName;
                //dossier
                spectreUV.Dossier = Dossier;
                //titres
                spectreUV.TitreGraphe = TitreGraphe;

                return spectreUV;
            }
            set
            {
                spectreUV = new SpectreUVEntryDB(value);
                _reserve = value;
                populate(spectreUV);
                Modif = false;

            }
        }

        protected override void restaure()
        {
            populate((SpectreUVEntryDB)this._reserve);
            Modif = false;
        }


        public string Titre { get { return titre; } set { titre = value; Modif = true; RaisePropertyChanged("Titre"); } }
        public string TitreGraphe { get { return titreGraphe; } set { titreGraphe = value; Modif = true; RaisePropertyChanged("TitreGraphe"); } }
        #endregion
        #endregion



    }
}
