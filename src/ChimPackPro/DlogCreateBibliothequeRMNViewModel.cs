/*
 * Holds the edit state for an RMN library entry. Setting SpectreRMN keeps the given entry as
 * _reserve, copies its title, graph title and folder into the bindable properties, and clears
 * Modif. Reading SpectreRMN builds a fresh entry from _reserve, overlaid with the edited FileName,
 * Dossier and TitreGraphe. restaure refills the fields from _reserve. Assigning Titre or
 * TitreGraphe marks Modif.
 */
using ChimPackPro.DataBase;
using ChimPackPro.Properties;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Spectrosopie;
using System.Windows;

namespace ChimPackPro
{
    /// <summary>
    /// View model pour création d' une entrée dans biblioèthèque Rmn
    /// </summary>
    public class DlogCreateBibliothequeRMNViewModel : DlogBaseBibliothequeViewModel
    {
        Spectrosopie.SpectreRMNEntryDB spectreRMN;

        private string titre;
        private string titreGraphe;

        public DlogCreateBibliothequeRMNViewModel()
        {
            common();
            spectreRMN = new Spectrosopie.SpectreRMNEntryDB();
        }
        protected override void common()
        {
            // The base setup runs first, then the RMN folder list and existing RMN entries are
            // loaded from ChimPackDB into the base class's lists.
            base.common();
            listeDossiers = ChimPackDB.ListeDossiersSpectresRMN;
            listeEntrees = ChimPackDB.ListeSpectresRMN();
        }
        // The page's gallery lists these folders (Personnel among them) and no other: none is added.
        public override void OnLoaded() { }

        private void populate(SpectreRMNEntryDB spRMN)
        {
            Titre = spRMN.Titre;
            TitreGraphe = spRMN.TitreGraphe;
            // FileName starts as the entry's title, and the getter writes FileName back as the
            // title.
            FileName = spRMN.Titre;
            Dossier = spRMN.Dossier;
        }

        public Spectrosopie.SpectreRMNEntryDB SpectreRMN
        {
            get
            {
                //Pas très beau mais ne peut pas faire autrement car pas possible de faire : ((SpectreRMNEntryDB)_reserve) = spectreRMN;
                spectreRMN = new SpectreRMNEntryDB((SpectreRMNEntryDB)_reserve);
                // The entry's title comes from FileName, not from the Titre property.
                spectreRMN.Titre = FileName;
                spectreRMN.Dossier = Dossier;
                spectreRMN.TitreGraphe = TitreGraphe;
                return spectreRMN;
            }
            set
            {
                spectreRMN = new SpectreRMNEntryDB(value);
                // Keeping the entry as _reserve lets restaure and the getter start from it later.
                _reserve = value;
                populate(spectreRMN);
                // populate goes through the Titre and TitreGraphe setters, which set Modif, so it
                // is cleared afterwards.
                Modif = false;
            }
        }
        protected override void restaure()
        {
            populate((SpectreRMNEntryDB)_reserve);
            // Modif is cleared after populate for the same reason as in the setter.
            Modif = false;
        }
        public string Titre
        {
            get { return titre; }
            set
            {
                titre = value;
                // Any assignment, even of the same value, marks the entry as modified.
                Modif = true;
                RaisePropertyChanged("Titre");
            }
        }
        public string TitreGraphe
        {
            get { return titreGraphe; }
            set
            {
                titreGraphe = value;
                Modif = true;
                RaisePropertyChanged("TitreGraphe");
            }
        }
    }
}
