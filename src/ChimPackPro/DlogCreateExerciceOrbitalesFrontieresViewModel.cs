/*
 * Backs a dialog that names, files and optionally turns into an exercise a frontier-orbitals
 * study. Setting Exo keeps the given object in _reserve, loads its fields into the bound
 * properties and clears Modif. Each property setter flags Modif and raises a change notification.
 * Reading Exo builds a new study from a copy of _reserve plus the current edits. restaure reloads
 * the fields from _reserve, dropping unsaved edits.
 */
using System;
using ChimSol;
using Simulation;
using System.Collections.Specialized;
using ChimPackPro.DataBase;
using Microsoft.Win32;

namespace ChimPackPro
{
    public class DlogCreateExerciceOrbitalesFrontieresViewModel : DlogBaseBibliothequeViewModel
    {
        Orbitales.OrbitalesFrontieres exo;
        private String enonce;
        private String solution;
        private String titre;
        private String titreGraphe;
        private bool cacheDomaine;

        /// <summary>
        /// Sets an empty study at once, so _reserve holds an object before Exo is read or restaure
        /// casts it.
        /// </summary>
        public DlogCreateExerciceOrbitalesFrontieresViewModel()
        {
            common();
            Exo = new Orbitales.OrbitalesFrontieres();
        }

        protected override void common()
        {
            base.common();
            // Offers a single folder choice; entries come from the database list of saved
            // frontier-orbital studies.
            listeDossiers = new StringCollection() { "Comparaison réactivité"};
            listeEntrees = ChimPackDB.ListeOrbitalesFrontieres;
        }

        /// <summary>
        /// FileName and Titre both start from xo.Titre, and CacheDomaine is not loaded. Each
        /// assignment goes through a setter that sets Modif to true, so callers reset Modif
        /// afterwards.
        /// </summary>
        private void populate(Orbitales.OrbitalesFrontieres xo)
        {
            FileName = xo.Titre;
            Dossier = xo.Dossier;
            Enonce = xo.EnonceExercice;
            Solution = xo.ReponseExercice;
            Titre = xo.Titre;
            TitreGraphe = xo.TitreGraphe;
        }

        public Orbitales.OrbitalesFrontieres Exo
        {
            get
            {
                // Copying _reserve keeps every part the dialog does not edit. The title is taken
                // from FileName, not from the Titre property. Statement and answer are emptied
                // unless the dialog is for an exercise.
                exo = new Orbitales.OrbitalesFrontieres((Orbitales.OrbitalesFrontieres)_reserve);
                exo.Titre = this.FileName;
                exo.Dossier = this.Dossier;
                exo.TitreGraphe = this.TitreGraphe;
                exo.EnonceExercice = forExercice ? this.Enonce : "";
                exo.ReponseExercice = forExercice ? this.Solution : "";
                return exo;
            }
            set
            {
                // _reserve keeps the caller's object, while the fields are loaded from a copy.
                exo = new Orbitales.OrbitalesFrontieres(value);
                _reserve = value;
                populate(exo);
                // Must follow populate, whose setters have just set Modif.
                Modif = false;
            }
        }

        protected override void restaure()
        {
            populate((Orbitales.OrbitalesFrontieres)_reserve);
            Modif = false;
        }

        /// <summary>
        /// This and the setters below mark the dialog modified on any assignment, even when the
        /// value is unchanged.
        /// </summary>
        public string Enonce
        {
            get { return enonce; }
            set
            {
                enonce = value;
                Modif = true;
                RaisePropertyChanged("Enonce");
            }
        }

        public string Solution
        {
            get { return solution; }
            set
            {
                solution = value;
                Modif = true;
                RaisePropertyChanged("Solution");
            }
        }

        public string Titre
        {
            get { return titre; }
            set
            {
                titre = value;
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

        public bool CacheDomaine
        {
            get { return cacheDomaine; }
            set
            {
                cacheDomaine = value;
                Modif = true;
                RaisePropertyChanged("CacheDomaine");
            }
        }

    }
}
