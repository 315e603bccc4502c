/*
 * Holds one compound's record: its formula, a placard with a row and column position, up to four
 * species in fixed numbered slots (each with an ID, an index and a coefficient), a water
 * coefficient, a molar mass, a state and a hidden flag. An instance is built empty, copied whole,
 * copied under a new IDx, or filled from every value at once, and no constructor checks the values
 * it gets. ConstantesNasa fetches a compound by IDx and then walks slots 0 to NbEsp-1 through the
 * GetEspece accessors, which turn a slot number into the matching numbered property.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Schema;
using System.Xml.Serialization;
using Simulation;
using JalteNex;
using CalcEngine;
using Classification;

namespace ChimSol
{
    public class Compose
    {
        /// <summary>
        /// Identifier that IsGoodID compares against and that ConstantesNasa passes to
        /// ChimSolDB.ComposeByID.
        /// </summary>
        public int IDx { get; set; }
        public string Formule { get; set; }
        public PLACARD Placard { get; set; }
        public int Ligne { get; set; }
        public int Colonne { get; set; }
        /// <summary>
        /// Number of species slots in use; ConstantesNasa reads only slots below NbEsp, and since
        /// there are four slots, any index above 3 reaching the accessors gets their default value.
        /// </summary>
        public int NbEsp { get; set; }
        /// <summary>
        /// Species ID for slot 0; each used EspeceID slot is handed to ChimSolDB.EspeceByID, so it
        /// needs an ID the database knows.
        /// </summary>
        public string EspeceID0 { get; set; }
        public string EspeceID1 { get; set; }
        public string EspeceID2 { get; set; }
        public string EspeceID3 { get; set; }
        public int EspeceIndice0 { get; set; }
        public int EspeceIndice1 { get; set; }
        public int EspeceIndice2 { get; set; }
        public int EspeceIndice3 { get; set; }
        /// <summary>
        /// Coefficient for slot 0; slots 0 to 3 line up with EspeceID0 to EspeceID3 and are read
        /// back through GetEspeceCoeff.
        /// </summary>
        public double EspeceCoeff0 { get; set; }
        public double EspeceCoeff1 { get; set; }
        public double EspeceCoeff2 { get; set; }
        public double EspeceCoeff3 { get; set; }
        public double CoeffH2O { get; set; }
        public double MasseMolaire { get; set; }
        public ETAT Etat { get; set; }
        public Boolean Cache { get; set; }

        /// <summary>
        /// Builds an empty compound: NbEsp 0, empty strings rather than null, placard DIVERS and
        /// state LIQUIDE, so IsInSolution returns true for a default instance.
        /// </summary>
        public Compose()
        {
            IDx = 0;
            Formule = "";
            Placard = PLACARD.DIVERS;
            Ligne = 0;
            Colonne = 0;
            NbEsp = 0;
            EspeceID0 = "";
            EspeceID1 = "";
            EspeceID2 = "";
            EspeceID3 = "";
            EspeceIndice0 = 0;
            EspeceIndice1 = 0;
            EspeceIndice2 = 0;
            EspeceIndice3 = 0;
            EspeceCoeff0 = 0;
            EspeceCoeff1 = 0;
            EspeceCoeff2 = 0;
            EspeceCoeff3 = 0;
            CoeffH2O = 0;
            MasseMolaire = 0;
            Etat = ETAT.LIQUIDE;
            Cache = false;
        }

        /// <summary>
        /// Copies every property, IDx included; the strings are immutable, so sharing them cannot
        /// let one instance change the other.
        /// </summary>
        public Compose(Compose other)
        {
            this.IDx = other.IDx;
            this.Formule = other.Formule;
            this.Placard = other.Placard;
            this.Ligne = other.Ligne;
            this.Colonne = other.Colonne;
            this.NbEsp = other.NbEsp;
            this.EspeceID0 = other.EspeceID0;
            this.EspeceID1 = other.EspeceID1;
            this.EspeceID2 = other.EspeceID2;
            this.EspeceID3 = other.EspeceID3;
            this.EspeceIndice0 = other.EspeceIndice0;
            this.EspeceIndice1 = other.EspeceIndice1;
            this.EspeceIndice2 = other.EspeceIndice2;
            this.EspeceIndice3 = other.EspeceIndice3;
            this.EspeceCoeff0 = other.EspeceCoeff0;
            this.EspeceCoeff1 = other.EspeceCoeff1;
            this.EspeceCoeff2 = other.EspeceCoeff2;
            this.EspeceCoeff3 = other.EspeceCoeff3;
            this.CoeffH2O = other.CoeffH2O;
            this.MasseMolaire = other.MasseMolaire;
            this.Etat = other.Etat;
            this.Cache = other.Cache;
        }

        /// <summary>
        /// Same copy as above except that IDx becomes composeId, so the duplicate can live beside
        /// its source under another identifier.
        /// </summary>
        public Compose(Compose other, int composeId)
        {
            this.IDx = composeId;
            this.Formule = other.Formule;
            this.Placard = other.Placard;
            this.Ligne = other.Ligne;
            this.Colonne = other.Colonne;
            this.NbEsp = other.NbEsp;
            this.EspeceID0 = other.EspeceID0;
            this.EspeceID1 = other.EspeceID1;
            this.EspeceID2 = other.EspeceID2;
            this.EspeceID3 = other.EspeceID3;
            this.EspeceIndice0 = other.EspeceIndice0;
            this.EspeceIndice1 = other.EspeceIndice1;
            this.EspeceIndice2 = other.EspeceIndice2;
            this.EspeceIndice3 = other.EspeceIndice3;
            this.EspeceCoeff0 = other.EspeceCoeff0;
            this.EspeceCoeff1 = other.EspeceCoeff1;
            this.EspeceCoeff2 = other.EspeceCoeff2;
            this.EspeceCoeff3 = other.EspeceCoeff3;
            this.CoeffH2O = other.CoeffH2O;
            this.MasseMolaire = other.MasseMolaire;
            this.Etat = other.Etat;
            this.Cache = other.Cache;
        }

        /// <summary>
        /// Stores each argument in its property as given; nbEsp is not compared with the number of
        /// filled slots.
        /// </summary>
        public Compose(int id, string formule, PLACARD placard, int ligne, int colonne,
            int nbEsp, string especeID0, string especeID1, string especeID2, string especeID3,
            int especeIndice0, int especeIndice1, int especeIndice2, int especeIndice3,
            double especeCoeff0, double especeCoeff1, double especeCoeff2, double especeCoeff3,
            double coeffH2O, double masseMolaire, ETAT etat, Boolean cache)
        {
            this.IDx = id;
            this.Formule = formule;
            this.Placard = placard;
            this.Ligne = ligne;
            this.Colonne = colonne;
            this.NbEsp = nbEsp;
            this.EspeceID0 = especeID0;
            this.EspeceID1 = especeID1;
            this.EspeceID2 = especeID2;
            this.EspeceID3 = especeID3;
            this.EspeceIndice0 = especeIndice0;
            this.EspeceIndice1 = especeIndice1;
            this.EspeceIndice2 = especeIndice2;
            this.EspeceIndice3 = especeIndice3;
            this.EspeceCoeff0 = especeCoeff0;
            this.EspeceCoeff1 = especeCoeff1;
            this.EspeceCoeff2 = especeCoeff2;
            this.EspeceCoeff3 = especeCoeff3;
            this.CoeffH2O = coeffH2O;
            this.MasseMolaire = masseMolaire;
            this.Etat = etat;
            this.Cache = cache;
        }

        public Boolean IsGoodID(int id)
        {
            return (id == this.IDx);
        }

        /// <summary>
        /// Only the LIQUIDE state counts as in solution; every other ETAT value gives false.
        /// </summary>
        public Boolean IsInSolution()
        {
            return (this.Etat == ETAT.LIQUIDE);
        }

        public Boolean IsInPlacard(PLACARD placard)
        {
            return (this.Placard == placard);
        }

        /// <summary>
        /// Maps slots 0 to 3 onto EspeceCoeff0 to EspeceCoeff3; any other index skips every case
        /// and returns 0, so GetEspeceCoeff(4) or GetEspeceCoeff(-1) gives 0 instead of throwing.
        /// </summary>
        public Double GetEspeceCoeff(int indice)
        {
            double coeff = 0;

            switch (indice)
            {
                case 0:
                    coeff = this.EspeceCoeff0;
                    break;
                case 1:
                    coeff = this.EspeceCoeff1;
                    break;
                case 2:
                    coeff = this.EspeceCoeff2;
                    break;
                case 3:
                    coeff = this.EspeceCoeff3;
                    break;
            }
            return coeff;
        }

        /// <summary>
        /// Same slot mapping for the species IDs; an index outside 0 to 3 returns the empty string,
        /// not null.
        /// </summary>
        public String GetEspeceID(int indice)
        {
            string formule = "";

            switch (indice)
            {
                case 0:
                    formule = this.EspeceID0;
                    break;
                case 1:
                    formule = this.EspeceID1;
                    break;
                case 2:
                    formule = this.EspeceID2;
                    break;
                case 3:
                    formule = this.EspeceID3;
                    break;
            }
            return formule;
        }

        /// <summary>
        /// Same slot mapping for the integer values; an index outside 0 to 3 returns 0, which looks
        /// the same as a slot holding 0.
        /// </summary>
        public int GetEspeceIndice(int indice)
        {
            int ind = 0;

            switch (indice)
            {
                case 0:
                    ind = this.EspeceIndice0;
                    break;
                case 1:
                    ind = this.EspeceIndice1;
                    break;
                case 2:
                    ind = this.EspeceIndice2;
                    break;
                case 3:
                    ind = this.EspeceIndice3;
                    break;
            }
            return ind;
        }
    }
}
