/*
 * Models one atom of a molecule: Cartesian coordinates, atomic number, integer and partial charge,
 * per-molecular-orbital coefficient lists for s, p and d functions, and a flat list of Slater
 * functions. Element tests and derived counts (valence orbitals, valence electrons) all read
 * NumeroAtomique, which stays -1 until a constructor or caller sets it. Wave-function evaluation
 * reads the orbital lists by molecular-orbital number, so callers fill OrbitalesS/P and Slaters
 * before calling PsiCarre or FonctionOnde, and EffacerOA empties them together. MakeCation,
 * MakeAnion and MakeRadical record a removed hydrogen's position in CationAnionOrRadicalInfo,
 * which RegenereH later parses back and clears.
 */
using Orbitales;
using Simulation;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TelbeTra.Geometrie
{
    /// <summary>
    /// désigne un atome dans une molécule
    /// </summary>
    public class Atom : BaseGeometrie
    {

        //******************** attributs

        [XmlIgnore]
        public int MorganNumber { get; set; }
        /// <summary>
        /// Coordinates are taken as Ångström by FonctionOnde, which divides offsets from the atom
        /// by a0 = 0.5292 to get atomic units.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        /// <summary>
        /// -1 means no element is set; with that value every isXxx test returns false, NbOA gives 1
        /// and NbElectronsValence gives -1.
        /// </summary>
        public int NumeroAtomique { get; set; } = -1;


        public int Charge { get; set; } = 0;

        /// <summary>
        /// charge partielle en fonction du fragment chimique 
        /// </summary>
        public double ChargePartielle { get; set; } = 0;

        /// <summary>
        /// Running maximum of the values returned by FonctionOnde_old; only the constructors reset
        /// it, and the copy constructor leaves it at 0 instead of copying it.
        /// </summary>
        [XmlIgnore]
        public double MaxF { get; set; } = 0.0;

        /// <summary>
        /// Empty for a plain atom; otherwise "CATION#x#y#z", "ANION#x#y#z" or "RADICAL#x#y#z" with
        /// the removed hydrogen's coordinates, written by MakeCation/MakeAnion/MakeRadical and
        /// consumed by RegenereH.
        /// </summary>
        public string CationAnionOrRadicalInfo { get; set; } = "";

        //********** fonctions d'onde pour un atome en quantique

        /// <summary>
        /// liste des poids des fonctions d'onde s pour les différents OM
        /// </summary>
        public List<OrbitaleS> OrbitalesS;

        /// <summary>
        /// liste des poids des fonctions d'onde p pour les différents OM
        /// </summary>
        public List<OrbitaleP> OrbitalesP;

        /// <summary>
        /// liste des poids des fonctions d'onde d pour les différents OM
        /// </summary>
        public List<OrbitaleD> OrbitalesD;

        
        /// <summary>
        /// Flat list of NbOASlater functions per molecular orbital, stored orbital after orbital:
        /// FonctionOnde reads entry NbOASlater*om + i, so for NbOASlater = 4 and om = 2 it sums
        /// entries 8 to 11. It is not serialized, so it must be rebuilt after loading from XML.
        /// </summary>
        [XmlIgnore]
        public List<SlaterData> Slaters;

        /// <summary>
        /// Number of Slater functions per molecular orbital; at zero, FonctionOnde sums nothing and
        /// returns 0 everywhere.
        /// </summary>
        [XmlIgnore]
        public int NbOASlater { get; set; } = 0;

        /// <summary>
        /// crée un atome vide sans coordonnée
        /// </summary>
        public Atom() : base()
        {
            NumeroAtomique = -1;

            Y = Z = X = 0;
            Charge = 0;
            ChargePartielle = 0;

            OrbitalesS = new List<OrbitaleS>();
            OrbitalesP = new List<OrbitaleP>();
            OrbitalesD = new List<OrbitaleD>();
            CationAnionOrRadicalInfo = "";
            MaxF = 0;

            Slaters = new List<SlaterData>();
        }

        /// <summary>
        /// crée un atome avec un identificateur
        /// </summary>
        /// <param name="identificateur"></param>
        public Atom(string identificateur) : base(identificateur)
        {
            NumeroAtomique = -1;

            Y = Z = X = 0.0;
            Charge = 0;
            ChargePartielle = 0;

            OrbitalesS = new List<OrbitaleS>();
            OrbitalesP = new List<OrbitaleP>();
            OrbitalesD = new List<OrbitaleD>();
            MaxF = 0;
            CationAnionOrRadicalInfo = "";

            Slaters = new List<SlaterData>();

            NbOASlater = 0;
        }

        /// <summary>
        /// crée un atome avec des cooordonnées et un nom
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="numAt"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="charge">charge entière éventuelle</param>
        public Atom(string identificateur, int idx, int numAt, double x, double y, double z, int charge = 0) : base(identificateur, idx)
        {
            NumeroAtomique = numAt;

            X = x;
            Y = y;
            Z = z;
            Charge = charge;
            ChargePartielle = 0;

            OrbitalesS = new List<OrbitaleS>();
            OrbitalesP = new List<OrbitaleP>();
            OrbitalesD = new List<OrbitaleD>();

            Slaters = new List<SlaterData>();

            MaxF = 0;
            CationAnionOrRadicalInfo = "";

            NbOASlater = 0;
        }

        /// <summary>
        /// crée un atome avec des cooordonnées et un nom
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="symbol"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <param name="charge">charge entière éventuelle</param>
        public Atom(string identificateur, int idx, string symbol, double x, double y, double z, int charge = 0) : base(identificateur, idx)
        {
            // The element symbol is turned into an atomic number through the classification table;
            // coordinates and charge are stored as given.
            NumeroAtomique = Classification.ClassificationDB.ZBySymbol(symbol);

            X = x;
            Y = y;
            Z = z;
            Charge = charge;
            ChargePartielle = 0;

            OrbitalesS = new List<OrbitaleS>();
            OrbitalesP = new List<OrbitaleP>();
            OrbitalesD = new List<OrbitaleD>();
            MaxF = 0;
            CationAnionOrRadicalInfo = "";

            Slaters = new List<SlaterData>();

            NbOASlater = 0;
        }

        /// <summary>
        /// constructeur de recopie
        /// </summary>
        /// <param name="other"></param>
        public Atom(Atom other) : base(other)
        {
            this.NumeroAtomique = other.NumeroAtomique;
            this.X = other.X;
            this.Y = other.Y;
            this.Z = other.Z;
            this.Charge = other.Charge;
            this.ChargePartielle = other.ChargePartielle;

            // Orbital entries are copied one by one through their copy constructors, so the new
            // atom's coefficient lists can be edited without touching the source atom.
            this.OrbitalesS = new List<OrbitaleS>();
            foreach (OrbitaleS s in other.OrbitalesS)
                this.OrbitalesS.Add(new OrbitaleS(s));

            this.OrbitalesP = new List<OrbitaleP>();
            foreach (OrbitaleP p in other.OrbitalesP)
                this.OrbitalesP.Add(new OrbitaleP(p));

            this.OrbitalesD = new List<OrbitaleD>();
            foreach (OrbitaleD d in other.OrbitalesD)
                this.OrbitalesD.Add(new OrbitaleD(d));

            this.CationAnionOrRadicalInfo = other.CationAnionOrRadicalInfo;

            // A null source list becomes an empty list; otherwise a new list of the same entries
            // is built, so adding or removing entries on either atom leaves the other unchanged.
            if (other.Slaters == null)
                this.Slaters = new List<SlaterData>();
            else
                this.Slaters = new List<SlaterData>(other.Slaters);

            this.NbOASlater = other.NbOASlater;
        }

        /// <summary>
        /// supprime les orbitales atomiques (proprietes de l'atome)
        /// </summary>
        public void EffacerOA()
        {
            // Slaters and NbOASlater are reset together so FonctionOnde does not loop over a stale
            // count of functions after the list is emptied.
            OrbitalesS.Clear();
            OrbitalesP.Clear();
            OrbitalesD.Clear();

            Slaters.Clear();
            NbOASlater = 0;
        }

        public bool isHydrogene()
        {
            return NumeroAtomique == 1;
        }

        public bool isCarbone()
        {
            return NumeroAtomique == 6;
        }

        public bool isAzote()
        {
            return NumeroAtomique == 7;
        }

        public bool isOxygene()
        {
            return NumeroAtomique == 8;
        }

        public bool isFluor()
        {
            return NumeroAtomique == 9;
        }

        public bool isSilicium()
        {
            return NumeroAtomique == 14;
        }

        public bool isPhosphore()
        {
            return NumeroAtomique == 15;
        }

        public bool isSoufre()
        {
            return NumeroAtomique == 16;
        }

        public bool isChlore()
        {
            return NumeroAtomique == 17;
        }

        public bool isBrome()
        {
            return NumeroAtomique == 35;
        }
        public bool isIode()
        {
            return NumeroAtomique == 53;
        }

        /// <summary>
        /// Fluorine, chlorine, bromine and iodine only; any other atomic number returns false.
        /// </summary>
        public bool isHalogene()
        {
            return (NumeroAtomique == 9 || NumeroAtomique == 17 || NumeroAtomique == 35 || NumeroAtomique == 53);
        }

        public bool isMetal
        {
            get
            {
                return Classification.ClassificationUtil.IsMetal(NumeroAtomique);
            }
        }
        


        /// <summary>
        /// True for hydrogen and the four halogens tested by isHalogene, false for everything else.
        /// </summary>
        public bool isMonovalent()
        {
            bool monovalent = false;
            if (NumeroAtomique == 1 || isHalogene())
                monovalent = true;

                return monovalent;
        }

        /// <summary>
        /// The removed hydrogen's position is kept inside this atom's info string so RegenereH can
        /// restore it later; the charge is set to +1, and MakeAnion sets -1.
        /// </summary>
        public void MakeCation(Atom oldAtomH)
        {
            // on garde l'information dans l'atme lui meme

            this.CationAnionOrRadicalInfo = "CATION#" + oldAtomH.Position.X + "#" + oldAtomH.Position.Y + "#" + oldAtomH.Position.Z;
            this.Charge = 1;
        }

        public void MakeAnion(Atom oldAtomH)
        {
            // on garde l'information dans l'atme lui meme
            this.CationAnionOrRadicalInfo = "ANION#" + oldAtomH.Position.X + "#" + oldAtomH.Position.Y + "#" + oldAtomH.Position.Z;
            this.Charge = -1;
        }

        /// <summary>
        /// Same record as MakeCation and MakeAnion, but Charge is left as it is.
        /// </summary>
        public void MakeRadical(Atom oldAtomH)
        {
            // on garde l'information dans l'atme lui meme
            this.CationAnionOrRadicalInfo = "RADICAL#" + oldAtomH.Position.X + "#" + oldAtomH.Position.Y + "#" + oldAtomH.Position.Z;
        }

        /// <summary>
        /// Returns the stored hydrogen position, or the origin when nothing is recorded or the
        /// record has fewer than four '#'-separated parts. A non-empty record is cleared before it
        /// is checked, even if it proves too short, so a second call returns the origin.
        /// </summary>
        public System.Windows.Media.Media3D.Point3D RegenereH()
        {
            if (this.CationAnionOrRadicalInfo == "" || this.CationAnionOrRadicalInfo == null)
                return new System.Windows.Media.Media3D.Point3D(0, 0, 0);

            // Every dot becomes a comma before splitting on '#', so coordinates reach double.Parse
            // written with comma decimals; part 0 (CATION, ANION or RADICAL) is ignored and parts
            // 1 to 3 give X, Y and Z.
            string txt = this.CationAnionOrRadicalInfo.Replace(".", ",");
            this.CationAnionOrRadicalInfo = "";

            string[] coord = txt.Split('#');

            if (coord.Count() < 4)
                return new System.Windows.Media.Media3D.Point3D(0, 0, 0);

            return new System.Windows.Media.Media3D.Point3D(double.Parse(coord[1]), double.Parse(coord[2]), double.Parse(coord[3]));
        }

        /// <summary>
        /// Only the non-empty info string marks the state; Charge is not consulted, so a radical
        /// with Charge 0 still returns true.
        /// </summary>
        public bool IsCationAnionOrRadical()
        {
            if (this.CationAnionOrRadicalInfo == "" || this.CationAnionOrRadicalInfo == null)
                return false;

            return true;
        }

        public string Symbol
        {
            get
            {
                return Classification.ClassificationDB.SymbolByZ(NumeroAtomique);
            }
        }

        /// <summary>
        /// indique si l'atome est un centre chiral (stéréochimie R ou S)
        /// </summary>
        /// <returns></returns>
        public bool isChiral()
        {
            // Descripteur comes from BaseGeometrie and starts as INCONNU, so an atom counts as
            // chiral only after a caller sets it to R or S.
            return (Descripteur == DESCRIPTEUR.R || Descripteur == DESCRIPTEUR.S);
        }

        /// <summary>
        /// position de l'atome
        /// </summary>
        public System.Windows.Media.Media3D.Point3D Position
        {
            // Builds a Point3D from X, Y and Z on each read; the setter writes the three
            // components back, so Position and X/Y/Z always agree.
            get
            {
                return new System.Windows.Media.Media3D.Point3D(X, Y, Z);
            }
            set
            {
                X = value.X;
                Y = value.Y;
                Z = value.Z;
            }
        }

        /// <summary>
        /// get du nb d'orbitales atomiques de valence
        /// </summary>
        public int NbOA
        {
            get
            {
                // Valence orbital count by range of Z: 1 (s only) for Z ≤ 2, 4 (s + 3 p) for Z 3
                // to 10, 9 (s + 3 p + 5 d) for Z ≥ 11.
                int nb = 4;
                if (NumeroAtomique <= 2)
                    nb = 1;
                else
                    if (NumeroAtomique >= 11)
                    nb = 9;

                return nb;
            }
        }


        public int NbElectronsValence
        {
            get
            {
                int nb = 0;


                // Subtracts inner-shell electrons per range of Z: oxygen 8 − 2 = 6, chlorine 17 −
                // 10 = 7, copper 29 − 18 = 11, bromine 35 − 28 = 7, iodine 53 − 46 = 7. Z above 54
                // matches no branch and gives 0, while the default Z of -1 takes the first branch
                // and gives -1.
                if (this.NumeroAtomique <= 2)
                    nb = this.NumeroAtomique;
                else
                    if (this.NumeroAtomique <= 10)
                    nb = this.NumeroAtomique - 2; // Li--Ne 2 p
                else
                    if (this.NumeroAtomique <= 18)
                    nb = this.NumeroAtomique - 10; // Na--Ar 8 p
                else
                    if (this.NumeroAtomique <= 29)
                    nb = this.NumeroAtomique - 18; // K--Cu 8 p
                else
                    if (this.NumeroAtomique <= 36)
                    nb = this.NumeroAtomique - 28;

            else if (this.NumeroAtomique <= 38)
                    nb = this.NumeroAtomique - 36; // Rb Sr 1 @ 2

                else if (this.NumeroAtomique <= 48)
                    nb = this.NumeroAtomique - 38; // (Y .. cd) 1+2 d
                else if (this.NumeroAtomique <= 54)
                    nb = this.NumeroAtomique - 46; // In--Xe (1 d 10 électrons) 3 -- 3 + 6 


                return nb;
            }
        }

        /// <summary>
        /// Squared weight of this atom in molecular orbital om: the s coefficient squared plus, for
        /// non-hydrogen atoms, the squares of the three p coefficients; d coefficients are not
        /// included. A list too short for om contributes nothing, so an atom without orbitals
        /// returns 0.
        /// </summary>
        public double PsiCarre(int om)
        {
            double phi_2 = 0;

            if (OrbitalesS != null && OrbitalesS.Count > om)
                phi_2 = System.Math.Pow(OrbitalesS[om].S, 2);

            if (!isHydrogene())
            {
                if (OrbitalesP != null && OrbitalesP.Count > om)
                    phi_2 +=
                        System.Math.Pow(OrbitalesP[om].PX, 2) +
                        System.Math.Pow(OrbitalesP[om].PY, 2) +
                        System.Math.Pow(OrbitalesP[om].PZ, 2);
            }

            return phi_2;
        }

        public double FonctionOnde(int om, double x, double y, double z)
        {
            double psi = 0;
            // Bohr radius in Ångström; dividing the offsets by it gives the point's position
            // relative to the nucleus in atomic units.
            double a0 = 0.5292;

            double xx = (x - X) / a0;
            double yy = (y - Y) / a0;
            double zz = (z - Z) / a0;

            double dist = System.Math.Sqrt(xx*xx + yy*yy + zz*zz);
            // At the nucleus itself the function returns 0 instead of evaluating the Slater terms
            // at zero distance.
            if (dist == 0)
            return psi;

            // Sums the NbOASlater functions that belong to orbital om; Slaters must hold at least
            // NbOASlater*(om+1) entries or the indexing throws.
            for(int i=0;i< this.NbOASlater;i++)
            {
                psi += Slaters[NbOASlater* om + i].Psi(xx, yy, zz, dist);
            }

            psi *= 2.5;
            return psi;


        }


        /// <summary>
        /// méthode ancienne
        /// </summary>
        /// <param name="om"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="z"></param>
        /// <returns></returns>
        public double FonctionOnde_old(int om, double x, double y, double z)
        {
            double psi = 0;
            double psi2 = 0;
            double a0 = 0.5292;

            /// position du point par rapport au centre de l'atome , en angstroms
            double x_centre = X - x;
            // The offset here is atom minus point, the opposite direction from FonctionOnde, which
            // flips the sign of the p contribution below.
            double y_centre = Y - y;
            double z_centre = Z - z;



            // Principal quantum number 1 for hydrogen and 2 for every other element, whatever its
            // period.
            int n_principal = 2; // orbitale 2
            if (this.isHydrogene())
                n_principal = 1;

            double dist = System.Math.Sqrt(x_centre * x_centre + y_centre * y_centre + z_centre * z_centre); // , en angstroms
            if (dist == 0)
                return psi;

            /// distance , en unité atomique
            double r = dist / a0;


            // Separate Slater exponents for the s and p functions are looked up by atomic number.
            double ZetaS = SlaterUtil.Zeta_S(NumeroAtomique);
            double ZetaP = SlaterUtil.Zeta_P(NumeroAtomique);


            // Radial Slater factor (2ζ)^(3/2) · (2ζr)^(n−1) · e^(−ζr) / √(π(2n+1)) with r in
            // atomic units; for hydrogen n = 1, so the power term is 1.
            double facteurNormalisationS = System.Math.Pow(2 * ZetaS, 3.0 / 2) * System.Math.Pow(2 * ZetaS * r, n_principal - 1) * System.Math.Exp(-ZetaS * r) / System.Math.Sqrt(3.14159 * (2 * n_principal + 1));
            double facteurNormalisationP = System.Math.Pow(2 * ZetaP, 3.0 / 2) * System.Math.Pow(2 * ZetaP * r, n_principal - 1) * System.Math.Exp(-ZetaP * r) / System.Math.Sqrt(3.14159 * (2 * n_principal + 1));


            // OrbitalesS[om] and, for other elements, OrbitalesP[om] are indexed without a bounds
            // check, so both lists need an entry for om.
            psi2 = facteurNormalisationS * this.OrbitalesS[om].S;
            if (!isHydrogene())
            {
                // The p coefficients are projected onto the unit vector from the point to the atom
                // (offset divided by dist), so the p contribution changes with direction.
                psi2 += facteurNormalisationP * (this.OrbitalesP[om].PX * x_centre + this.OrbitalesP[om].PY * y_centre + this.OrbitalesP[om].PZ * z_centre) / dist;
            }


            // MaxF only ever increases here, keeping the largest value returned across calls.
            if (psi2 > MaxF)
                MaxF = psi2;

            return psi2;


        }


    }
}
