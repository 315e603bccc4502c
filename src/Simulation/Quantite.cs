/*
 * Stores chemical quantities given in different units and converts them, and holds numeric data
 * series tagged with species data. Quantite keeps one raw number plus a UNITE tag. Its setters (C,
 * N, M, SetVaC, VolumeMelange) replace both the number and the tag. GetN and GetC turn the stored
 * number into moles or mol/L for a given container volume. SetQuantite and GetQuantite pack and
 * unpack the same state as a unit, two numbers and a flag. Serie is a list of doubles that carries
 * a title, a physical state, two species IDs with integer coefficients and two double constants,
 * used by its min/max scans and per-species contributions.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using CalcEngine;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.Win32;
#endregion //Using

namespace Simulation
{
    public static class QuantiteUtil
    {
        /// <summary>
        /// Maps 0 to 6 onto UNITE values in that order; any other integer falls back to
        /// CONCENTRATION_MOLAIRE, and CONCENTRATION_MMOL has no integer here.
        /// </summary>
        public static UNITE UniteFromInt(int u)
        {
            UNITE unite = UNITE.CONCENTRATION_MOLAIRE;

            switch (u)
            {
                case 0:
                    unite = UNITE.CONCENTRATION_MOLAIRE;
                    break;
                case 1:
                    unite = UNITE.CONCENTRATION_MASSIQUE;
                    break;
                case 2:
                    unite = UNITE.MOLE;
                    break;
                case 3:
                    unite = UNITE.VOLUME;
                    break;
                case 4:
                    unite = UNITE.MASSE;
                    break;
                case 5:
                    unite = UNITE.DIVERS;
                    break;

                case 6:
                    unite = UNITE.MELANGE;
                    break;
            }

            return unite;
        }
    }


    public class Quantite
    {
        #region Constructors
        /// <summary>
        /// Starts from the Effacer defaults: 0.1 in CONCENTRATION_MOLAIRE, Volume 1.0, no molar
        /// mass, not hidden.
        /// </summary>
        public Quantite()
        {
            this.Effacer();

           
        }

        /// <summary>
        /// Copies all five stored fields, so the new object does not share state with other; a null
        /// other throws NullReferenceException on the first read.
        /// </summary>
        public Quantite(Quantite other)
        {
            this.Unite = other.Unite;
            this.Cache = other.Cache;
            this.quantite = other.quantite;
            this.Volume = other.Volume;
            this.MasseMolaire = other.MasseMolaire;
        }

        /// <summary>
        /// Stores quant as given without converting it; its meaning follows unite (for VOLUME it is
        /// the concentration paired with volume).
        /// </summary>
        public Quantite(UNITE unite, double quant, double volume = 0.0, double masseMolaire = 0.0, bool cache = false)
        {
            this.Unite = unite;
            this.Cache = cache;
            this.quantite = quant;
            this.Volume = volume;
            this.MasseMolaire = masseMolaire;
        }
        #endregion // CTOR




        #region Methods
        //----------------------------------------------------------------------
        public void Effacer()
        {
            // Same defaults as the parameterless constructor, which calls this method.
            this.Unite = UNITE.CONCENTRATION_MOLAIRE;
            this.Cache = false;
            this.Volume = 1.0;
            this.quantite = 0.1;
            this.MasseMolaire = 0.0;
        }
        /// <summary>
        /// Concentration units return the raw number, CONCENTRATION_MMOL is divided by 1000, and
        /// the rest divide GetN by the container volume over 1000. Example: MOLE with 0.01 and
        /// volumeRecipient 100 gives 0.01 / 0.1 = 0.1.
        /// </summary>
        public double GetC( double volumeRecipient = 1.0) //[mol/L]
        {
            double c = 0.0;

            switch (this.Unite)
            {
                case UNITE.CONCENTRATION_MOLAIRE:
                // A mass concentration is returned as stored, with no division by MasseMolaire.
                case UNITE.CONCENTRATION_MASSIQUE:
                    c = this.quantite;
                    break;
                case UNITE.CONCENTRATION_MMOL:
                    c = this.quantite / 1000.00;
                    break;

                default:
                    // A zero or negative container volume leaves c at 0 instead of dividing by it.
                    if(volumeRecipient > 0.00)
                        c = this.GetN(volumeRecipient) / (volumeRecipient / 1000.00);
                    break;

            }

            return c;
        }
        /// <summary>
        /// The container volume is divided by 1000 before multiplying a per-litre concentration.
        /// Example: CONCENTRATION_MOLAIRE 0.1 with volumeRecipient 250 gives 0.1 * 0.25 = 0.025.
        /// </summary>
        public double GetN(double volumeRecipient = 1.0) //[mol]
        {
            double n = 0.0;

            switch (this.Unite)
            {
                case UNITE.CONCENTRATION_MOLAIRE:
                    n = this.quantite * (volumeRecipient / 1000.00);
                    break;
                case UNITE.CONCENTRATION_MMOL:
                    n = this.quantite / 1000.00 * (volumeRecipient / 1000.00);
                    break;
                case UNITE.CONCENTRATION_MASSIQUE:
                    // Without a positive molar mass the result stays 0 rather than dividing by
                    // zero.
                    if (this.MasseMolaire > 0.0)
                    {
                        n = (this.quantite * (volumeRecipient / 1000.00)) / this.MasseMolaire;
                    }
                    break;
                case UNITE.MOLE:
                // DIVERS is treated as an amount already in moles.
                case UNITE.DIVERS:
                    n = this.quantite;
                    break;
                case UNITE.MASSE:
                    if (this.MasseMolaire > 0.0)
                    {
                        n = this.quantite/this.MasseMolaire;
                    }
                    break;
                case UNITE.VOLUME:
                    // Volume times the stored concentration over 1000; Volume 20 with 0.1 gives
                    // 0.002.
                    n = this.Volume * this.quantite / 1000.00;
                    break;
                case UNITE.MELANGE:
                    // A mixture yields 0 moles here.
                    break;
            }

            return n;
        }
        public double M // Masse en g
        {
            set
            {
                // Setting a mass also switches the unit, which discards any previous meaning of
                // the stored number.
                this.Unite = UNITE.MASSE;
                this.quantite = value;
            }
            get
            {
                // Reads 0 whenever the unit is not MASSE, even if the stored number is nonzero.
                if (this.Unite != UNITE.MASSE)
                    return 0.0;
                else
                    return this.quantite;
            }
        }
        /// <summary>
        /// Write-only: reading moles goes through GetN.
        /// </summary>
        public double N // Quantité en mol
        {
            set
            {
                this.Unite = UNITE.MOLE;
                this.quantite = value;
            }
        }
        /// <summary>
        /// Write-only: reading the concentration goes through GetC.
        /// </summary>
        public double C
        {
            set
            {
                this.Unite = UNITE.CONCENTRATION_MOLAIRE;

                this.quantite = value;
            }
        }
        /// <summary>
        /// v goes to Volume and c to the shared stored number, and the unit becomes VOLUME.
        /// </summary>
        public void SetVaC(double v, double c)
        {
            this.Unite = UNITE.VOLUME;
            this.quantite = c;
            this.Volume = v;
        }

        /// <summary>
        /// Returns the raw fields whatever the current unit, so the output is only meaningful after
        /// SetVaC.
        /// </summary>
        public void GetVaC(out double v, out double c)
        {
            c = this.quantite;
            v = this.Volume;
        }
        /// <summary>
        /// For VOLUME, quantite1 is the volume and quantite2 the concentration; for MELANGE,
        /// quantite1 is the mixture volume. CONCENTRATION_MASSIQUE, CONCENTRATION_MMOL and DIVERS
        /// match no case and leave unit and value unchanged.
        /// </summary>
        public void SetQuantite(UNITE unite, double quantite1, double quantite2 = 0, bool cache = false)
        {
            switch ( unite)
            {
                case UNITE.CONCENTRATION_MOLAIRE:
                    this.C = quantite1;
                    break;
                case UNITE.MOLE:
                    this.N = quantite1;
                    break;
                case UNITE.VOLUME:
                    this.SetVaC(quantite1, quantite2);
                    break;
                case UNITE.MASSE:
                    this.M = quantite1;
                    break;
                case UNITE.MELANGE:
                    this.Unite = UNITE.MELANGE;
                    this.Volume = quantite1;
                    break;
                
            }
            // Cache is written for every unit, including the ones the switch ignores.
            this.Cache = cache;
        }

        /// <summary>
        /// Mirrors SetQuantite so that the five handled units round-trip. Any other unit reports 0
        /// for both numbers.
        /// </summary>
        public void GetQuantite(out UNITE unite, out double quantite1, out double quantite2, out bool cache)
        {
            unite = this.Unite;
            quantite1 = 0.0;
            quantite2 = 0.0;

            switch(unite)
            {
                case UNITE.CONCENTRATION_MOLAIRE:
                    // GetC and GetN with their default volume return the stored number unchanged
                    // for these two units.
                    quantite1 = this.GetC();
                    break;
                case UNITE.MOLE:
                    quantite1 = this.GetN();
                    break;
                case UNITE.VOLUME:
                    this.GetVaC(out quantite1, out quantite2);
                    break;
                case UNITE.MASSE:
                    quantite1 = this.M;
                    break;
                case UNITE.MELANGE:
                    quantite1 = this.Volume;
                    break;
            }
            
            cache = this.Cache;
        }

        /// <summary>
        /// Setting switches the unit to MELANGE; reading under any other unit returns 1000 instead
        /// of Volume.
        /// </summary>
        public double VolumeMelange
        {
            set
            {
                this.Unite = UNITE.MELANGE;
                this.Volume = value;
            }
            get
            {
                if (Unite != UNITE.MELANGE)
                    return 1000.00;
                return this.Volume;
            }
        }



        #endregion // Methods

        #region Private Part
        /// <summary>
        /// The single raw number behind every unit; Unite alone decides whether it is a
        /// concentration, an amount, a mass or the concentration paired with Volume.
        /// </summary>
        private double quantite;
        #endregion // Part Private
        #region Properties
        //----------------------------------------------------------------------
        public UNITE Unite { get; set; }
        public bool Cache { get; set; }
        public double Volume { get; set; } // [L]
        public double MasseMolaire { get; set; } //g/mol
        #endregion // Properties
    }

    public static class ResultatUtil
    {
        /// <summary>
        /// Public static fields that are not readonly, so any code can change them at run time.
        /// </summary>
        public static int OffsetBase = 3;
        public static int NbColDispatchTable = 9;
    }

    public class Serie : List<double>
    {
        #region Constructors        
        /// <summary>
        /// base(nbValeur) only reserves capacity; InitialiseValeur then resets the metadata and
        /// adds nbValeur zeros, so Count equals nbValeur.
        /// </summary>
        public Serie(int nbValeur = 0) : base(nbValeur)
        {
            this.InitialiseValeur(nbValeur);
        }

        /// <summary>
        /// Copies values one by one into a new list, so later edits to either series do not affect
        /// the other, then copies every metadata property.
        /// </summary>
        public Serie(Serie other)
        {
            foreach (double val in other)
                this.Add(val);

            //Other
            this.Titre = other.Titre;
            this.GrandeurSerie = other.GrandeurSerie;
            this.EtatPhysique = other.EtatPhysique;
            this.FlagH = other.FlagH;
            this.EspeceID0 = other.EspeceID0;
            this.EspeceID1 = other.EspeceID1;
            this.EspeceCoeff0 = other.EspeceCoeff0;
            this.EspeceCoeff1 = other.EspeceCoeff1;
            this.FlagATracer = other.FlagATracer;
            this.BadPoint1 = other.BadPoint1;
            this.ConstanteDouble0 = other.ConstanteDouble0;
            this.ConstanteDouble1 = other.ConstanteDouble1;
            this.ConstanteEntier = other.ConstanteEntier;
        }

        /// <summary>
        /// Unlike the integer constructor, this leaves the list empty (Count 0, capacity nbValeur).
        /// especeID1/especeID2 and coeff1/coeff2 land in EspeceID0/EspeceID1 and
        /// EspeceCoeff0/EspeceCoeff1.
        /// </summary>
        public Serie(string titre, GRANDEUR typeSerie, JalteNex.ETAT etatPhysique, bool flagH, string especeID1, string especeID2, int coeff1, int coeff2, bool flagATracer, bool fBadPoint = false, double double1 = 0.0, double double2 = 0.0, int entier = 0, int nbValeur = 0) : base(nbValeur)
        {
            this.SetData(titre, typeSerie, etatPhysique, flagH, especeID1, especeID2, coeff1, coeff2, flagATracer, fBadPoint, double1,double2, entier);
        }
        #endregion // CTOR
        #region Methods
        /// <summary>
        /// Clears both the metadata and the values.
        /// </summary>
        public void Effacer()
        {
            this.ResetData();
            this.Clear();
        }
        //----------------------------------------------------------------------
        public void InitialiseValeur(int nbValeur)
        {
            this.Effacer();
            double val = 0.0;
            for (int pt = 0; pt < nbValeur; pt++)
                this.Add(val);
        }

        //----------------------------------------------------------------------
        public void ResetData()
        {
            this.Titre = "";
            this.GrandeurSerie = GRANDEUR.RIEN;
            this.EtatPhysique = JalteNex.ETAT.INCONNU;
            // A reset series is marked to be drawn by default.
            this.FlagATracer = true;
            this.FlagH = false;
            this.ConstanteDouble0 = this.ConstanteDouble1 = 0.0;
            this.ConstanteEntier = 0;
            this.EspeceID0 = this.EspeceID1 = "";
            this.EspeceCoeff0 = this.EspeceCoeff1 = 0;
            this.BadPoint1 = false;
        }
        //----------------------------------------------------------------------
        public void SetData(string titre, GRANDEUR typeSerie, JalteNex.ETAT etatPhysique, bool flagH, string especeID0, string especeID1, int coeff0, int coeff1, 
                                           bool flagATracer, bool fBadPoint = false, double double0 = 0.0, double double1 = 0.0, int entier = 0)
        {
            this.Titre = titre;
            this.GrandeurSerie = typeSerie;
            this.EtatPhysique = etatPhysique;
            this.FlagH = flagH;
            this.EspeceID0 = especeID0;
            this.EspeceID1 = especeID1;
            this.EspeceCoeff0 = coeff0;
            this.EspeceCoeff1 = coeff1;
            this.FlagATracer = flagATracer;
            this.BadPoint1 = fBadPoint;
            this.ConstanteDouble0 = double0;
            this.ConstanteDouble1 = double1;
            this.ConstanteEntier = entier;
        }

        //----------------------------------------------------------------------
        public void SetEspece(string iD0, int coeff0, string iD1 = "", int coeff1 = 0)
        {
            this.EspeceID0 = iD0;
            this.EspeceCoeff0 = coeff0;
            this.EspeceID1 = iD1;    //  By default
            this.EspeceCoeff1 = coeff1; //  By default
        }
        //----------------------------------------------------------------------
        public void SetConstanteDouble(double valeur, int indice)
        {
            // Only indice 1 selects the second constant; every other value, including 2 or
            // negative numbers, writes the first.
            if (indice == 1)
                this.ConstanteDouble1 = valeur;
            else
                this.ConstanteDouble0 = valeur;
        }
        //----------------------------------------------------------------------
        public void GetData(ref string titre, ref GRANDEUR typeSerie, ref JalteNex.ETAT etatPhysique, ref bool flagH, ref string especeID1, ref string especeID2, ref int coeff1, ref int coeff2, ref bool flagATracer, ref bool fBadPoint, ref double double1, ref double double2, ref int entier)
        {
            titre = this.Titre;
            typeSerie = this.GrandeurSerie;
            etatPhysique = this.EtatPhysique;
            flagH = this.FlagH;
            especeID1 = this.EspeceID0;
            especeID2 = this.EspeceID1;
            coeff1 = this.EspeceCoeff0;
            coeff2 = this.EspeceCoeff1;
            flagATracer = this.FlagATracer;
            fBadPoint = this.BadPoint1;
            double1 = this.ConstanteDouble0;
            double2 = this.ConstanteDouble1;
            entier = this.ConstanteEntier;
        }
        //----------------------------------------------------------------------
        public double GetConstanteDouble(int indice)
        {
            double val = 0.0;

            if (indice == 1)
                val = this.ConstanteDouble1;
            else
                val = this.ConstanteDouble0;

            return val;
        }

        //----------------------------------------------------------------------
        public void SetValeur(int pt, double valeur = 0.0)
        {
            // An index at or beyond Count does not grow the list to that index: the value is
            // appended at the end. SetValeur(10, x) on three values puts x at index 3.
            if (pt < this.Count)
                this[pt] = valeur;
            else 
                this.Add(valeur);
        }
        //----------------------------------------------------------------------
        public double GetValeur(int pt)
        {
            // Out-of-range indices read as 0 instead of throwing.
            if (pt < 0 || pt >= this.Count)
                return 0.0;
            else
                return this[pt];
        }

        //----------------------------------------------------------------------
        public void AddValeur(double valeur = 0.0)
        {
            this.Add(valeur);
        }

        //----------------------------------------------------------------------
        public double GetMax(ref int ptMax)
        {
            double valCourant, valMax;
            // With BadPoint1 the scan skips the first and last points; for Count 5 it covers
            // indices 1 to 3.
            int first = BadPoint1 ? 1 : 0;
            // If no point is scanned (empty list, or BadPoint1 with two points or fewer), -1e50 is
            // returned and ptMax keeps the caller's value.
            valMax = -1e50;
            int last = BadPoint1 ? Count - 1 : Count;

            for (int pt = first; pt < last; pt++)
            {
                valCourant = this.GetValeur(pt);
                // Strict comparison keeps the earliest index when several points share the
                // maximum.
                if (valCourant > valMax)
                {
                    valMax = valCourant;
                    ptMax = pt;
                }
            }

            return valMax;
        }

        //----------------------------------------------------------------------
        public double GetMin(ref int ptMin)
        {
            double valCourant, valMin;
            // Mirrors GetMax: 1e50 comes back unchanged when no point is scanned, and ties keep
            // the earliest index.
            valMin = 1e50;
            int first = BadPoint1 ? 1 : 0;
            int last = BadPoint1 ? Count - 1 : Count;

            for (int pt = first; pt < last; pt++)
            {
                valCourant = this.GetValeur(pt);
                if (valCourant < valMin)
                {
                    valMin = valCourant;
                    ptMin = pt;
                }
            }

            return valMin;
        }

        //----------------------------------------------------------------------
        public double GetMultiplication(int pt, int indice = 0)
        {
            return GetValeur(pt) * GetConstanteDouble(indice);
        }

        //----------------------------------------------------------------------
        public bool IsGoodID(string id)
        {
            return (id == this.EspeceID0 || id == this.EspeceID1);
        }

        //----------------------------------------------------------------------
        public double GetContributionByID(string especeID, int pt)
        {
            // EspeceID0 is checked first, so if both IDs are equal only EspeceCoeff0 applies.
            // Example: coefficient 2 and value 0.05 give 0.1; an unmatched ID gives 0.
            double contribution = 0.0;
            if (this.EspeceID0 == especeID)
                contribution = this.EspeceCoeff0 * this.GetValeur(pt);
            else if (this.EspeceID1 == especeID)
                contribution = this.EspeceCoeff1 * this.GetValeur(pt);
 
            return contribution;
        }
        #endregion
        #region Part Variables
        //----------------------------------------------------------------------
        public string Titre { get; set; } // titre de la serie
        public GRANDEUR GrandeurSerie { get; set; }
        public JalteNex.ETAT EtatPhysique { get; set; } // Etat physique de l'espèce
        public bool FlagH { get; set; }
        public string EspeceID0 { get; set; } // nom espèce 1 associé à cette courbe
        public string EspeceID1 { get; set; } // nom espèce 2 associé à cette courbe
        public int EspeceCoeff0 { get; set; } // coefficient espece 1
        public int EspeceCoeff1 { get; set; } // coefficient espece 2
        public bool FlagATracer { get; set; }
        public bool BadPoint1 { get; set; } // vrai si le premier et le dernier point sont ignorés pour min/max
        public double ConstanteDouble0 { get; set; }
        public double ConstanteDouble1 { get; set; }
        public int ConstanteEntier { get; set; }

        #endregion
    }
}
