using TelriTia;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;
using Orbitales;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using TelbeTra.Representation3D;

namespace TelbeTra.Geometrie
{
    public class Geometrie : BaseStructure, IXmlSerializable
    {
        private double RAYON_SPHERE = 0.25;
        private double RAYON_SIMPLE = 0.05;
        private double RAYON_DOUBLE = 0.05;
        private double RAYON_TRIPLE = 0.05;

        #region propriétés
        public string Smile { get; set; }
        public Atoms Atoms { get; set; }
        public Bonds Bonds { get; set; }
        public Dummys Dummys { get; set; }
        public int Charge { get; set; }
        public int IndiceHSelect { get; set; }
        public Vector3D NormaleHuckel { get; set; }
        public Vibrations Vibrations { get; set; }
        public bool CacheMiseEnValeur { get; set; }
        #endregion

        #region Constructeurs
        public Geometrie()
        {
            this.OptimisationMethode = OPTIMISATION.NON;
            this.Atoms = new Atoms("?");
            this.Bonds = new Bonds("?");
            this.Dummys = new Dummys("?");
            this.Charge = 0;
            this.Smile = "";
            this.PointGroup = "";
            this.DeltaFH0 = 0;
            this.LogP = 0;
            this.P = 0;
            this.AfficheDescripteur = false;
            this.AfficheMomentDipolaire = false;
            this.Representation = REPRESENTATION.STANDARD;
            this.Mode = MODE_MOL.MODE_LIBRE;
            this.SelectListe = new List<int>();
            this.VecteurMomentDipolaire = new Vector3D();
            this.DiagrammeOM = new Orbitales.DiagrammeOM();
            this.NormaleHuckel = new Vector3D(0, 0, 1);
            this.Vibrations = new Vibrations();
            this.Spin = 1;
            this.OMImpose = "";
            this.CacheMiseEnValeur = false;
        }
        public Geometrie(string identificateur) : base(identificateur)
        {
            this.OptimisationMethode = OPTIMISATION.NON;
            this.Atoms = new Atoms(identificateur);
            this.Bonds = new Bonds(identificateur);
            this.Dummys = new Dummys(identificateur);
            this.Charge = 0;
            this.Smile = "";
            this.PointGroup = "";
            this.DeltaFH0 = 0;
            this.LogP = 0;
            this.P = 0;
            this.AfficheDescripteur = false;
            this.AfficheMomentDipolaire = false;
            this.Representation = REPRESENTATION.STANDARD;
            this.Mode = MODE_MOL.MODE_LIBRE;
            this.SelectListe = new List<int>();
            this.VecteurMomentDipolaire = new Vector3D();
            this.DiagrammeOM = new Orbitales.DiagrammeOM();
            this.NormaleHuckel = new Vector3D(0, 0, 1);
            this.Vibrations = new Vibrations();
            this.Spin = 1;
            this.OMImpose = "";
            this.CacheMiseEnValeur = false;
        }
        public Geometrie(Geometrie other) : base(other)
        {
            this.OptimisationMethode = other.OptimisationMethode;
            // Deep copy: collections and vectors are new instances, so editing the copy leaves
            // 'other' unchanged.
            this.Atoms = new Atoms(other.Atoms);
            this.Bonds = new Bonds(other.Bonds);
            this.Dummys = new Dummys(other.Dummys);
            this.Charge = other.Charge;
            this.Smile = other.Smile;
            this.PointGroup = other.PointGroup;
            this.DeltaFH0 = other.DeltaFH0;
            this.LogP = other.LogP;
            this.P = other.P;
            this.DiagrammeOM = new Orbitales.DiagrammeOM(other.DiagrammeOM);
            this.AfficheDescripteur = other.AfficheDescripteur;
            this.AfficheMomentDipolaire = other.AfficheMomentDipolaire;
            this.Representation = other.Representation;
            this.Mode = other.Mode;
            this.SelectListe = new List<int>(other.SelectListe);
            this.VecteurMomentDipolaire = new Vector3D(other.VecteurMomentDipolaire.X, other.VecteurMomentDipolaire.Y, other.VecteurMomentDipolaire.Z);
            this.NormaleHuckel = new Vector3D(other.NormaleHuckel.X, other.NormaleHuckel.Y, other.NormaleHuckel.Z);
            this.Vibrations = new Vibrations(other.Vibrations);
            this.Spin = other.Spin;
            this.OMImpose = other.OMImpose;
            this.CacheMiseEnValeur = other.CacheMiseEnValeur;
        }
        public Geometrie(string identificateur, TelriTia.TelbeTra mol2D) : base(identificateur)
        {
            this.OptimisationMethode = OPTIMISATION.D2;
            this.Charge = 0;
            this.Smile = "";
            this.PointGroup = "";
            this.DeltaFH0 = 0;
            this.LogP = 0;
            this.P = 0;
            this.AfficheDescripteur = false;
            this.AfficheMomentDipolaire = false;
            this.Representation = REPRESENTATION.STANDARD;
            this.Mode = MODE_MOL.MODE_LIBRE;
            this.SelectListe = new List<int>();
            this.VecteurMomentDipolaire = new Vector3D();
            this.DiagrammeOM = new Orbitales.DiagrammeOM();
            this.Atoms = new Atoms(identificateur);
            this.Bonds = new Bonds(identificateur);
            this.Dummys = new Dummys(identificateur);
            int indice = 0;
            foreach (TelriTia.ADAtom atom2D in mol2D._atoms)
            {
                this.Atoms.Add(new Atom(identificateur, indice++, atom2D._Z, atom2D._x, atom2D._y, atom2D._z, atom2D._charge));
            }
            indice = 0;
            foreach (TelriTia.ADBond bond2D in mol2D._bonds)
            {
                this.Bonds.Add(new Bond(identificateur, indice++, bond2D._a1, bond2D._a2, bond2D._order));
            }
            this.NormaleHuckel = new Vector3D(0, 0, 1);
            this.Vibrations = new Vibrations();
            this.Spin = 1;
            this.OMImpose = "";
            this.CacheMiseEnValeur = false;
        }
        public Geometrie(string identificateur, string geoStr, string omImpose, bool blocGeometrie) : base(identificateur)
        {
            this.OptimisationMethode = blocGeometrie ? OPTIMISATION.BLOC : OPTIMISATION.FICHIER;
            this.Charge = 0;
            this.Smile = "";
            this.PointGroup = "";
            this.DeltaFH0 = 0;
            this.LogP = 0;
            this.P = 0;
            this.AfficheDescripteur = false;
            this.AfficheMomentDipolaire = false;
            this.Representation = REPRESENTATION.STANDARD;
            this.Mode = MODE_MOL.MODE_LIBRE;
            this.SelectListe = new List<int>();
            this.VecteurMomentDipolaire = new Vector3D();
            this.DiagrammeOM = new Orbitales.DiagrammeOM();
            // Decimal points become commas before parsing, so double.Parse reads the values under
            // a comma-decimal culture. The fields are separated by '#': atom count, bond count,
            // charge, spin, then symbol x y z per atom, then idx1 idx2 order per bond. Example: 2
            // atoms and 1 bond use 4 + 2·4 + 3 = 15 fields.
            geoStr = geoStr.Replace(".", ",");
            string[] champs = geoStr.Split('#');
            int pos = 0;
            int nbAtomes = int.Parse(champs[pos++]);
            int nbLiaisons = int.Parse(champs[pos++]);
            // Coordinates are scaled by 1.8 only when no bonds are given. Example: x = 1 becomes
            // 1.8; with bonds it stays 1.
            double echelle = nbLiaisons > 0 ? 1.0 : 1.8;
            this.Charge = int.Parse(champs[pos++]);
            this.Spin = int.Parse(champs[pos++]);
            this.Atoms = new Atoms(identificateur);
            this.Bonds = new Bonds(identificateur);
            this.Dummys = new Dummys(identificateur);
            for (int i = 0; i < nbAtomes; i++)
            {
                string symbole = champs[pos++];
                double x = double.Parse(champs[pos++]);
                double y = double.Parse(champs[pos++]);
                double z = double.Parse(champs[pos++]);
                // Symbol "0" marks a dummy centre, which goes into Dummys. The index i still
                // counts dummies, so atom indices follow line order in the string and skip dummy
                // positions.
                if (symbole == "0")
                {
                    this.Dummys.Add(new Dummy(identificateur, echelle * x, echelle * y, echelle * z));
                }
                else
                {
                    this.Atoms.Add(new Atom(identificateur, i, symbole, echelle * x, echelle * y, echelle * z, 0));
                }
            }
            for (int i = 0; i < nbLiaisons; i++)
            {
                // Bond atom indices are read as they stand (no -1 shift), in the same numbering as
                // the i above.
                this.Bonds.Add(new Bond(identificateur, i, int.Parse(champs[pos++]), int.Parse(champs[pos++]), int.Parse(champs[pos++])));
            }
            this.NormaleHuckel = new Vector3D(0, 0, 1);
            this.Vibrations = new Vibrations();
            this.OMImpose = omImpose;
            this.CacheMiseEnValeur = false;
        }
        public Geometrie(string identificateur, string molFileString, out bool good) : this(identificateur)
        {
            this.Identificateur = identificateur;
            // Replaces the collections that this(identificateur) already created; dummies keep
            // theirs.
            this.Atoms = new Atoms(identificateur);
            this.Bonds = new Bonds(identificateur);
            good = buildFromMolFileString(molFileString);
        }
        /// <summary>
        /// Dummys, PointGroup, DeltaFH0, LogP and P are not reset here.
        /// </summary>
        public override void Effacer()
        {
            this.OptimisationMethode = OPTIMISATION.NON;
            this.Atoms.Clear();
            this.Bonds.Clear();
            this.Charge = 0;
            this.Smile = "";
            this.AfficheDescripteur = false;
            this.AfficheMomentDipolaire = false;
            this.Representation = REPRESENTATION.STANDARD;
            this.Mode = MODE_MOL.MODE_LIBRE;
            this.SelectListe = new List<int>();
            this.VecteurMomentDipolaire = new Vector3D();
            this.DiagrammeOM = new Orbitales.DiagrammeOM();
            this.NormaleHuckel = new Vector3D(0, 0, 1);
            this.Vibrations.Clear();
            this.Spin = 1;
            this.OMImpose = "";
        }
        public void Prepare()
        {
        }
        #endregion

        #region Optimisation
        public OPTIMISATION OptimisationMethode { get; set; }
        public System.Tuple<bool, OPTIMISATION, string> Optimise(OPTIMISATION methode = OPTIMISATION.AUTO)
        {
            // The menu names: OPENBABEL is BABEL, CHIMPACK and MIXTE are the AUTO chain.
            if (methode == OPTIMISATION.OPENBABEL) methode = OPTIMISATION.BABEL;
            if (methode == OPTIMISATION.CHIMPACK || methode == OPTIMISATION.MIXTE) methode = OPTIMISATION.AUTO;
            // A frozen geometry is returned untouched, and its OptimisationMethode stays BLOC.
            if (this.OptimisationMethode == OPTIMISATION.BLOC) return new System.Tuple<bool, OPTIMISATION, string>(false, OPTIMISATION.BLOC, "Géométrie figée (non optimisable)");
            var retour = true;
            var methodeOpt = methode;
            var txt = "";
            // The optimisers rebuild atoms through copy. In convert_obMol_to_geometrie that sets
            // Charge to the sum of formal charges, so the caller's charge is saved here and
            // restored after.
            var CHARGE = this.Charge;
            switch (methode)
            {
                // Complexes go straight to MOPAC. Otherwise Tinker is tried (which itself falls
                // back to the other Tinker mode), then Open Babel, then MOPAC. The first success
                // wins.
                case OPTIMISATION.AUTO: //on commence par tinker opt, puis min puis openbabel puis mopac 
                    if(this.IsComplexe) return Optimise(OPTIMISATION.MOPAC);
                    var res = this.Optimise(OPTIMISATION.TINKER_OPT);
                    if (res.Item1)
                    {
                        retour = res.Item1;
                        methodeOpt = res.Item2;
                        txt = res.Item3;
                    }
                    else
                    {
                        var res2 = this.Optimise(OPTIMISATION.BABEL);
                        if (res2.Item1)
                        {
                            retour = res2.Item1;
                            methodeOpt = res2.Item2;
                            txt = res2.Item3;
                        }
                        else
                        {
                            var res4 = this.Optimise(OPTIMISATION.MOPAC);
                            retour = res4.Item1;
                            methodeOpt = res4.Item2;
                            txt = res4.Item3;
                        }
                    }
                    break;
                case OPTIMISATION.TINKER:
                case OPTIMISATION.TINKER_OPT:
                case OPTIMISATION.TINKER_MIN:
                    txt = "Optimisation Tinker : ";
                    var res5 = optimisationTinker(methode);
                    retour = res5.Item1;
                    methodeOpt = res5.Item2;
                    break;
                case OPTIMISATION.BABEL:
                    txt = "Optimisation OpenBabel : ";
                    retour = optimisationBabel();
                    break;
                case OPTIMISATION.MOPAC:
                    txt = "Optimisation Mopac : ";
                    retour = optimisationMopac();
                    break;

            }
            txt += retour ? "valide" : "échec";
            // Any failure leaves OptimisationMethode at ECHEC. On success it records the method
            // that actually worked, which may be the Tinker fallback.
            this.OptimisationMethode = retour ? methodeOpt : OPTIMISATION.ECHEC;
            this.Charge = CHARGE;
            return new System.Tuple<bool, OPTIMISATION, string>(retour, methodeOpt, txt);
        }
        private System.Tuple<bool, OPTIMISATION, string> optimisationTinker(OPTIMISATION methode)
        {
            // The method actually used is reported back. If the requested Tinker mode fails, the
            // other one is tried and o names that one.
            int numMethod = (methode == OPTIMISATION.TINKER_MIN) ? (int)OPTIMISATION.TINKER_MIN : (int)OPTIMISATION.TINKER_OPT;
            string cheminTinker = (methode == OPTIMISATION.TINKER_MIN) ? Global.CheminTinkerMinimize : Global.CheminTinkerOptimize;
            var retour = optimisationTinker(cheminTinker);
            var bo = retour.Item1;
            var message = retour.Item2;
            OPTIMISATION o = (OPTIMISATION)numMethod;
            if (!bo)
            {
                //sui l'optimisation choisie échoue on essaie l'autre...
                cheminTinker = (methode == OPTIMISATION.TINKER_MIN) ? Global.CheminTinkerOptimize : Global.CheminTinkerMinimize;
                numMethod = (methode == OPTIMISATION.TINKER_MIN) ? (int)OPTIMISATION.TINKER_OPT : (int)OPTIMISATION.TINKER_MIN;
                var rep2 = optimisationTinker(cheminTinker);
                bo = rep2.Item1;
                message = rep2.Item2;
                o = (OPTIMISATION)numMethod;
            }
            return new System.Tuple<bool, OPTIMISATION, string>(bo, o, message);
        }
        private System.Tuple<bool, string> optimisationTinker(string cheminAppli)
        {
            bool bool_retour = true;
            string message = "";
            // Works on a copy. This geometry is replaced only after every step succeeds, so a
            // failure leaves it unchanged.
            Geometrie copyMol = new Geometrie(this);
            var cheminCalculXyz = Path.Combine(Global.CheminAppli, "calcul_tinker.xyz");
            var cheminResultatXyz = Path.Combine(Global.CheminAppli, "calcul_tinker.xyz_2");
            try
            {
                //on efface d'eventuels fichiers temporaires
                if (File.Exists(cheminCalculXyz)) File.Delete(cheminCalculXyz);
                if (File.Exists(cheminResultatXyz)) File.Delete(cheminResultatXyz);
                //on cree le fichier temporaire à partir d'une conversion de CC --> BabelMol
                OpenBabel.OBMol obMol = new OpenBabel.OBMol();
                if (convert_geometrie_to_obMol(copyMol, ref obMol))
                {
                    //On sauvegarde l'objet OBMol dans un fichier
                    OpenBabel.OBConversion conv = new OpenBabel.OBConversion();
                    conv.SetInAndOutFormats("mol", "txyz");
                    bool_retour = conv.WriteFile(obMol, cheminCalculXyz);
                    conv.CloseOutFile();
                    if (bool_retour)
                    {
                        // The file name is relative, resolved against the working directory
                        // CheminAppli set in ExecuteTinker. Tinker is expected to write its result
                        // as calcul_tinker.xyz_2.
                        var ret = ExecuteTinker(cheminAppli, "calcul_tinker.xyz mm3.prm 0.01");
                        if (ret.Item1)
                        {
                            // ExecuteTinker reports true even after a non-zero exit or a timeout.
                            // Success is therefore judged by whether the result file exists.
                            bool_retour = File.Exists(cheminResultatXyz);
                            if (bool_retour)
                            {
                                OpenBabel.OBConversion conv2 = new OpenBabel.OBConversion();
                                conv2.SetInAndOutFormats("txyz", "mol");
                                bool_retour = conv2.ReadFile(obMol, cheminResultatXyz);
                                conv2.CloseOutFile();
                                if (bool_retour)
                                {
                                    if (!copyMol.convert_from_obMol(obMol))
                                    {
                                        bool_retour = false;
                                        message = "Erreur dans la conversion Openbabel --> Chimpack";
                                    }
                                    else
                                    {
                                        copy(copyMol);
                                    }
                                }
                                else
                                {
                                    bool_retour = false;
                                    message = "Erreur dans la lecture du fichier résultat Tinker";
                                }
                            }
                            else
                            {
                                bool_retour = false;
                                message = "Fichier résultat non trouvé";
                            }
                        }
                        else
                        {
                            bool_retour = false;
                            message = "Erreur dans l'execution Tinker : " + ret.Item2;
                        }
                    }
                    else
                    {
                        bool_retour = false;
                        message = "Erreur créaction du fichier de calcul";
                    }

                }
                else
                {
                    bool_retour = false;
                    message = "Conversion de format de molécule (chimpack --> openbabel) impossible";
                }
            }
            catch (Exception ex)
            {
                bool_retour = false;
                message = ex.ToString();
            }
            return new System.Tuple<bool, string>(bool_retour, message);
        }
        /// <summary>
        /// Item1 is false only when the process cannot be started or another exception occurs. A
        /// non-zero exit code or a timeout still gives true, with a message in Item2.
        /// </summary>
        private static Tuple<bool, string> ExecuteTinker(string applicationFileName, string source)
        {
            string strRetour = "";
            bool bRetour = false;
            System.Diagnostics.Process proc1 = new System.Diagnostics.Process();
            try
            {
                string app1 = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                proc1.StartInfo.WorkingDirectory = Global.CheminAppli;
                proc1.StartInfo.FileName = applicationFileName;
                proc1.StartInfo.Arguments = source;
                proc1.StartInfo.UseShellExecute = false;
                proc1.StartInfo.CreateNoWindow = true;
                proc1.Start();
                // Waits 30 s (30 × 1000 ms). On timeout the process is killed so it does not keep
                // running in the background.
                var b = proc1.WaitForExit(30 * 1000);
                
                if (b)
                {
                    var r = proc1.ExitCode;
                    if (proc1.ExitCode != 0)
                        strRetour = "Erreur dans la routine de calcul";
                }
                else
                {
                    if (!proc1.HasExited)
                        proc1.Kill();
                    strRetour = "Temps de calcul dépassé";
                }
                bRetour = true;
            }
            catch (Exception ex)
            {
                strRetour = "Erreur dans l'execution : " + ex;
                bRetour = false;
            }
            finally
            {
                proc1.Close();
            }
            return new Tuple<bool, string>(bRetour, strRetour);
        }
        #endregion

        #region Constructions GEOMETRIE_COMPLEXE de base
        public void BuildComplexeAX2(string m, string l1, string l2, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX2, m, l1, l2, "", "", "", "", charge, vraiMol);
        }
        public void BuildComplexeAX3(string m, string l1, string l2, string l3, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX3, m, l1, l2, l3, "", "", "", charge, vraiMol);
        }
        public void BuildComplexeTShape(string m, string l1, string l2, string l3, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX3TShape, m, l1, l2, l3, "", "", "", charge, vraiMol);
        }
        public void BuildComplexeTetra(string m, string l1, string l2, string l3, string l4, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX4Tetra, m, l1, l2, l3, l4, "", "", charge, vraiMol);
        }
        public void BuildComplexePlanCarre(string m, string l1, string l2, string l3, string l4, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX4Plan, m, l1, l2, l3, l4, "", "", charge, vraiMol);
        }
        public void BuildComplexeBiPyramide(string m, string l1, string l2, string l3, string l4, string l5, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX5BiPyramide, m, l1, l2, l3, l4, l5, "", charge, vraiMol);
        }
        public void BuildComplexePyramideBaseCarre(string m, string l1, string l2, string l3, string l4, string l5, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX5PyramideBaseCarre, m, l1, l2, l3, l4, l5, "", charge, vraiMol);
        }
        public void BuildComplexeOcta(string m, string l1, string l2, string l3, string l4, string l5, string l6, int charge = 0, bool vraiMol = false)
        {
            BuildComplexe(GEOMETRIE_COMPLEXE.AX6, m, l1, l2, l3, l4, l5, l6, charge, vraiMol);
        }
        public void BuildComplexe(Complexe cplx, bool vraiMol = false)
        {
            if (vraiMol)
            {
                buildVraiComplexe(cplx.GeometrieComplexe, cplx.M, cplx.L1, cplx.L2, cplx.L3, cplx.L4, cplx.L5, cplx.L6, cplx.Charge);
            }
            else
            {
                buildComplexe(cplx.GeometrieComplexe, cplx.M, cplx.L1, cplx.L2, cplx.L3, cplx.L4, cplx.L5, cplx.L6, cplx.Charge);
            }
        }
        public void BuildComplexe(GEOMETRIE_COMPLEXE complexe, string m, string l1, string l2, string l3, string l4, string l5, string l6, int charge, bool vraiMol)
        {
            if (vraiMol)
            {
                buildVraiComplexe(complexe, m, l1, l2, l3, l4, l5, l6, charge);
            }
            else
            {
                buildComplexe(complexe, m, l1, l2, l3, l4, l5, l6, charge);
            }
        }
        private void buildVraiComplexe(GEOMETRIE_COMPLEXE complexe, string m, string l1, string l2, string l3, string l4, string l5, string l6, int charge)
        {
            Effacer();
            //l'ordre des ligands sur le schéma est arbitraire.....
            int numAtomeM = Classification.ClassificationDB.ZBySymbol(m);
            // An unknown metal symbol falls back to Z = 24.
            if (numAtomeM < 0) numAtomeM = 24;
            // The metal is always atom 0 at the origin, since Effacer emptied Atoms. The bond loop
            // at the end relies on this.
            var idM = AddAtom(numAtomeM, 0.0, 0.0, 0.0);
            var distanceMetalLigand = 1.8;
            this.Charge = charge;
            switch (complexe)
            {
                case GEOMETRIE_COMPLEXE.AX2:
                    AddAtom(l1, distanceMetalLigand, 0, 0);
                    AddAtom(l2, -distanceMetalLigand, 0, 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX3:
                    AddAtom(l1, distanceMetalLigand, 0, 0);
                    // Ligands 120° apart in the xy plane. Example: l2 at (1.8·cos 120°, 1.8·sin
                    // 120°) = (-0.9, 1.559).
                    AddAtom(l2, distanceMetalLigand * Math.Cos(2.0 * Math.PI / 3.0), distanceMetalLigand * Math.Sin(2.0 * Math.PI / 3.0), 0);
                    AddAtom(l3, distanceMetalLigand * Math.Cos(4.0 * Math.PI / 3.0), distanceMetalLigand * Math.Sin(4.0 * Math.PI / 3.0), 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX3TShape:
                    AddAtom(l1, distanceMetalLigand, 0, 0);
                    AddAtom(l2, 0, distanceMetalLigand, 0);
                    AddAtom(l3, 0, -distanceMetalLigand, 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX4Tetra:
                    // 1.8/√3 ≈ 1.039 per axis puts each tetrahedron vertex at distance 1.8 from
                    // the metal.
                    var dist = distanceMetalLigand / Math.Sqrt(3);
                    AddAtom(l1, dist, dist, dist);
                    AddAtom(l2, -dist, -dist, dist);
                    AddAtom(l3, dist, -dist, -dist);
                    AddAtom(l4, -dist, dist, -dist);
                    break;
                case GEOMETRIE_COMPLEXE.AX4Plan:
                    AddAtom(l1, distanceMetalLigand, 0, 0);
                    AddAtom(l2, -distanceMetalLigand, 0, 0);
                    AddAtom(l3, 0, distanceMetalLigand, 0);
                    AddAtom(l4, 0, -distanceMetalLigand, 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX5BiPyramide:
                    AddAtom(l1, distanceMetalLigand, 0, 0);
                    AddAtom(l2, distanceMetalLigand * Math.Cos(2.0 * Math.PI / 3.0), distanceMetalLigand * Math.Sin(2.0 * Math.PI / 3.0), 0);
                    AddAtom(l3, distanceMetalLigand * Math.Cos(4.0 * Math.PI / 3.0), distanceMetalLigand * Math.Sin(4.0 * Math.PI / 3.0), 0);
                    AddAtom(l4, 0, 0, distanceMetalLigand);
                    AddAtom(l5, 0, 0, -distanceMetalLigand);
                    break;
                case GEOMETRIE_COMPLEXE.AX5PyramideBaseCarre:
                    AddAtom(l1, -distanceMetalLigand, 0, 0);
                    AddAtom(l2, 0, distanceMetalLigand, 0);
                    AddAtom(l3, 0, -distanceMetalLigand, 0);
                    AddAtom(l4, 0, 0, distanceMetalLigand);
                    AddAtom(l5, 0, 0, -distanceMetalLigand);
                    break;
                case GEOMETRIE_COMPLEXE.AX6:
                    // For AX6 an empty ligand name adds no atom, so fewer than six bonds are made.
                    if (!string.IsNullOrEmpty(l1)) AddAtom(l1, distanceMetalLigand, 0, 0);
                    if (!string.IsNullOrEmpty(l2)) AddAtom(l2, 0, distanceMetalLigand, 0);
                    if (!string.IsNullOrEmpty(l3)) AddAtom(l3, -distanceMetalLigand, 0, 0);
                    if (!string.IsNullOrEmpty(l4)) AddAtom(l4, 0, -distanceMetalLigand, 0);
                    if (!string.IsNullOrEmpty(l5)) AddAtom(l5, 0, 0, distanceMetalLigand);
                    if (!string.IsNullOrEmpty(l6)) AddAtom(l6, 0, 0, -distanceMetalLigand);
                    break;
            }
            var numAtome = this.Atoms.Count - 1;
            //dans 'atoms' tous les atomes 1D pour le metal.
            for (int i = 1; i <= numAtome; i++) AddBond(0, i, 1);
        }
        private void buildComplexe(GEOMETRIE_COMPLEXE complexe, string m, string l1, string l2, string l3, string l4, string l5, string l6, int charge)
        {
            Effacer();
            //supprimer d'eventuels overlays....
            Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
            {
                OverlayTarget = OVERLAY_TARGET.clear,
                ViewIdentifier = Identificateur,
                Identifier = 100
            }));
            //sinon on construit un fausse molécule avec des atomes de carbone au lieu du métal et que des H pour les ligands. 
            //les overlays apporte les autres informations attendues....
            AddAtom(6, 0.0, 0.0, 0.0);
            switch (complexe)
            {
                case GEOMETRIE_COMPLEXE.AX2:
                    AddAtom(1, 1, 0, 0);
                    AddAtom(1, -1, 0, 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX3:
                    AddAtom(1, 1, 0, 0);
                    AddAtom(1, Math.Cos(2.0 * Math.PI / 3.0), Math.Sin(2.0 * Math.PI / 3.0), 0);
                    AddAtom(1, Math.Cos(4.0 * Math.PI / 3.0), Math.Sin(4.0 * Math.PI / 3.0), 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX3TShape:
                    AddAtom(1, 1, 0, 0);
                    AddAtom(1, 0, 1, 0);
                    AddAtom(1, 0, -1, 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX4Tetra:
                    var dist = 1.0 / Math.Sqrt(3);
                    AddAtom(1, dist, dist, dist);
                    AddAtom(1, -dist, -dist, dist);
                    AddAtom(1, dist, -dist, -dist);
                    AddAtom(1, -dist, dist, -dist);
                    break;
                case GEOMETRIE_COMPLEXE.AX4Plan:
                    AddAtom(1, 1, 0, 0);
                    AddAtom(1, -1, 0, 0);
                    AddAtom(1, 0, 1, 0);
                    AddAtom(1, 0, -1, 0);
                    break;
                case GEOMETRIE_COMPLEXE.AX5BiPyramide:
                    AddAtom(1, 1, 0, 0);
                    AddAtom(1, Math.Cos(2.0 * Math.PI / 3.0), Math.Sin(2.0 * Math.PI / 3.0), 0);
                    AddAtom(1, Math.Cos(4.0 * Math.PI / 3.0), Math.Sin(4.0 * Math.PI / 3.0), 0);
                    AddAtom(1, 0, 0, 1);
                    AddAtom(1, 0, 0, -1);
                    break;
                case GEOMETRIE_COMPLEXE.AX5PyramideBaseCarre:
                    AddAtom(1, -1, 0, 0);
                    AddAtom(1, 0, 1, 0);
                    AddAtom(1, 0, -1, 0);
                    AddAtom(1, 0, 0, 1);
                    AddAtom(1, 0, 0, -1);
                    break;
                case GEOMETRIE_COMPLEXE.AX6:
                    AddAtom(1, 1, 0, 0);
                    AddAtom(1, -1, 0, 0);
                    AddAtom(1, 0, 1, 0);
                    AddAtom(1, 0, -1, 0);
                    AddAtom(1, 0, 0, 1);
                    AddAtom(1, 0, 0, -1);
                    break;
            }
            var numAtome = this.Atoms.Count - 1;
            if (!string.IsNullOrEmpty(m))
            {
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                {
                    OverlayTarget = OVERLAY_TARGET.add,
                    ViewIdentifier = Identificateur,
                    Identifier = 100,
                    Message = m,
                    Position = this.Atoms[0].Position
                }));
            }
            // Ligand atoms 1 and 2 exist for every geometry, so they are bonded without a count
            // check. Atoms 3 to 6 are bonded only if present.
            AddBond(0, 1, 1);
            if (!string.IsNullOrEmpty(l1))
            {
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                {
                    OverlayTarget = OVERLAY_TARGET.add,
                    ViewIdentifier = Identificateur,
                    Identifier = 100,
                    Message = l1,
                    Position = this.Atoms[1].Position
                }));
            }
            AddBond(0, 2, 1);
            if (!string.IsNullOrEmpty(l2))
            {
                Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                {
                    OverlayTarget = OVERLAY_TARGET.add,
                    ViewIdentifier = Identificateur,
                    Identifier = 100,
                    Message = l2,
                    Position = this.Atoms[2].Position
                }));
            }
            if (numAtome >= 3)
            {
                AddBond(0, 3, 1);
                if (!string.IsNullOrEmpty(l3))
                {
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                    {
                        OverlayTarget = OVERLAY_TARGET.add,
                        ViewIdentifier = Identificateur,
                        Identifier = 100,
                        Message = l3,
                        Position = this.Atoms[3].Position
                    }));
                }
            }
            if (numAtome >= 4)
            {
                AddBond(0, 4, 1);
                if (!string.IsNullOrEmpty(l4))
                {
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                    {
                        OverlayTarget = OVERLAY_TARGET.add,
                        ViewIdentifier = Identificateur,
                        Identifier = 100,
                        Message = l4,
                        Position = this.Atoms[4].Position
                    }));
                }
            }
            if (numAtome >= 5)
            {
                AddBond(0, 5, 1);
                if (!string.IsNullOrEmpty(l5))
                {
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                    {
                        OverlayTarget = OVERLAY_TARGET.add,
                        ViewIdentifier = Identificateur,
                        Identifier = 100,
                        Message = l5,
                        Position = this.Atoms[5].Position
                    }));
                }
            }
            if (numAtome >= 6)
            {
                AddBond(0, 6, 1);
                if (!string.IsNullOrEmpty(l6))
                {
                    Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage()
                    {
                        OverlayTarget = OVERLAY_TARGET.add,
                        ViewIdentifier = Identificateur,
                        Identifier = 100,
                        Message = l6,
                        Position = this.Atoms[6].Position
                    }));
                }
            }
            // COMPLEXE_METAL is chosen when a metal label was given. build3D then shortens the
            // bonds at the metal end.
            this.Representation = string.IsNullOrEmpty(m) ? REPRESENTATION.COMPLEXE : REPRESENTATION.COMPLEXE_METAL;
        }
        #endregion


        #region Informations
        /// <summary>
        /// Returns "" for an index outside Atoms. For a metal it adds the configuration, the ML/X
        /// ligand count, the oxidation state and the valence electron count.
        /// </summary>
        public string GetInfo(int indiceAtome)
        {
            if(indiceAtome < 0 || indiceAtome >= this.Atoms.Count) return "";
            Atom a = this.Atoms[indiceAtome];
            string isup = a.Symbol;
            if (a.isMetal)
            {
                int nbEVal = Classification.ClassificationDB.NbElectronValence(isup); //on cherche les degrès d'oxydations.
                isup += "\r\n Configuration : " + Classification.ClassificationDB.Configuration(isup);
                List<Bond> lstB = this.getBondsOfAtom(a);
                int mcpt = 0;
                int xcpt = 0;
                foreach (Bond b in lstB)
                {
                    int indiceAutre = b.Idx1 == indiceAtome ? b.Idx2 : b.Idx1;
                    // Dummy (hapto) ligands count by name: benzene L3, Cp L2X, Cb L2, an alkene or
                    // alkyne L.
                    if (b.Liaison == LIAISON.DUMMY)
                    {
                        switch (this.Dummys[indiceAutre].Symbol)
                        {
                            case "Bz": mcpt += 3; break;
                            case "Cp": mcpt += 2; xcpt++; break;
                            case "Cb": mcpt += 2; break;
                            case "C=C":
                            case "C#C": mcpt++; break;
                        }
                        continue;
                    }
                    Atom atomAutre = this.Atoms[indiceAutre];
                    string symbol = atomAutre.Symbol;
                    // The metal is excluded, so nb counts the ligand atom's other neighbours. For
                    // C, 3 means an alkyl X ligand; 2 with a C=O is an acyl X; 1 with C=O is a
                    // carbonyl L.
                    var lstVoisins = getAtomsVoisinsOfAtom(atomAutre, a);
                    int nb = lstVoisins.Count();
                    switch(symbol)
                    {
                        case "H": xcpt++; break;
                        case "C":
                            if (nb == 3) { xcpt++; break; }
                            if (nb == 2)
                            {
                                if (lstVoisins[0].isOxygene() && this.Bonds.IndiceLiaison(indiceAutre, lstVoisins[0].Idx) == 2) { xcpt++; break; }
                                if (lstVoisins[1].isOxygene() && this.Bonds.IndiceLiaison(indiceAutre, lstVoisins[1].Idx) == 2) { xcpt++; break; }
                                mcpt++;
                                break;
                            }
                            if (nb == 1)
                            {
                                if (lstVoisins[0].isOxygene() && this.Bonds.IndiceLiaison(indiceAutre, lstVoisins[0].Idx) == 2) { mcpt++; break; }
                                xcpt++;
                                break;
                            }
                            break;
                        case "Si": if (nb == 3) { xcpt++; break; } if(nb==2) {xcpt +=2;  break; } break;
                        case "N":
                        case "P":mcpt++; break;
                        case "O":
                        case "S":   
                            if (nb == 2) { mcpt++; break; }
                            if (nb == 1) { xcpt++; break; }
                            if (nb == 0) { xcpt += 2; break; }
                            break;
                        case "F":
                        case "Cl":
                        case "Br":
                        case "I": xcpt++; break;
                    }
                }
                isup += "\r\nM";
                // The count is written only above 1, for example "MLX2".
                if (mcpt > 0) isup += "L" + (mcpt > 1 ? mcpt.ToString() : "" );
                if (xcpt > 0) isup += "X" + (xcpt > 1 ? xcpt.ToString() : "");
                // Oxidation state = X + charge. Valence electrons = metal valence electrons + 2L +
                // X - charge. Example: 8 valence electrons, L = 2, X = 2 and charge 0 give
                // oxidation state 2 and 14 electrons.
                var nbOxydation = xcpt + Charge;
                isup += "\r\nDegré d'oxydation : " + nbOxydation.ToString();
                nbEVal += 2 * mcpt + xcpt - Charge;
                isup += "\r\n" + nbEVal.ToString() + " électrons de valence";
            }
            return isup;
        }
        public double MomentDipolaire
        {
            get
            {
                var v = this.VecteurMomentDipolaire;
                return this.VecteurMomentDipolaire.Length;
            }
        }
        public Vector3D VecteurMomentDipolaire { get; set; }
        public bool IsComplexe
        {
            get
            {
                bool retour = false;
                foreach(Atom a in this.Atoms)
                {
                    // true as soon as any metal atom exists. Metal below returns the symbol of the
                    // last metal in the list.
                    if (a.isMetal)
                    {
                        retour = true;
                        break;
                    }
                }
                return retour;
            }
        }
        public string Metal
        {
            get
            {
                string retour = "";
                foreach (Atom a in this.Atoms)
                {
                    if (a.isMetal)
                    {
                        retour = a.Symbol;
                    }
                }
                return retour;
            }

        }
        public string PointGroup { get; set; }
        public double DeltaFH0 { get; set; }
        public double LogP { get; set; }
        public double P { get; set; }
        public bool AfficheDescripteur { get; set; }
        public bool AfficheMomentDipolaire { get; set; }
        #endregion


        #region 3D / Représentation
        public REPRESENTATION Representation { get; set; }
        public MODE_MOL Mode { get; set; }
        public int NbAtom { get { return this.Atoms.Count; } }
        public int NbBond { get { return this.Bonds.Count; } }

        public int AddAtom(string symbol, double x, double y, double z)
        {
            return AddAtom(Classification.ClassificationDB.ZBySymbol(symbol), x, y, z);
        }
        public int AddAtom(int numeroAtomique, double x, double y, double z)
        {
            var indice = this.Atoms.Count;
            var a = new Atom(this.Identificateur, indice, numeroAtomique, x, y, z, 0);
            this.Atoms.Add(a);
            return indice;
        }
        public int AddBond(int idx1, int idx2, int indice = 1)
        {
            LIAISON liaison = LIAISON.SIMPLE;
            switch (indice)
            {
                case 1: liaison = LIAISON.SIMPLE; break;
                case 2: liaison = LIAISON.DOUBLE; break;
                case 3: liaison = LIAISON.TRIPLE; break;
            }
            return this.Bonds.addBond(liaison, idx1, idx2);
        }

        /// <summary>
        /// The bonds and their orders, from the atoms' positions, as Open Babel finds them when it
        /// reads the atoms as an XYZ file; the atoms and the charge stay as they are.
        /// </summary>
        public void ConnectBonds()
        {
            var obMol = new OpenBabel.OBMol();
            convert_geometrie_to_obMol(this, ref obMol);
            var conv = new OpenBabel.OBConversion();
            conv.SetInAndOutFormats("xyz", "xyz");
            var geo = new Geometrie(this.Identificateur);
            if (conv.ReadString(obMol, conv.WriteString(obMol)) && convert_obMol_to_geometrie(this.Identificateur, obMol, ref geo)) this.Bonds = geo.Bonds;
        }
        public int NbHNonAcide
        {
            get
            {
                int n = 0;
                //parcours de tous les atomes
                foreach (Atom a in this.Atoms)
                {
                    if (a.isHydrogene())
                    {
                        foreach (Atom aVoisin in getAtomsVoisinsOfAtom(a, null))
                        {
                            // Counts each H–neighbour pair where the neighbour is neither O nor N.
                            if (!aVoisin.isOxygene() && !aVoisin.isAzote()) n++;
                        }
                    }
                }
                return n;

            }
        }
        public double FonctionOnde(int numat, int om, double x, double y, double z)
        {
            double r = 0;
            if (numat >= 0 && numat < this.Atoms.Count)
            {
                r = this.Atoms[numat].FonctionOnde(om, x, y, z);
            }
            return r;
        }
        public double FonctionOnde(int om, double x, double y, double z)
        {
            double r = 0;
            if (om < 0 || om >= this.DiagrammeOM.OMs.Count) return r;
            foreach (Atom at in this.Atoms)
            {
                r += at.FonctionOnde(om, x, y, z);
            }
            return r;
        }
        public string FormuleBrute
        {
            get
            {
                string formule = "";
                OpenBabel.OBMol obMol = new OpenBabel.OBMol();
                if (convert_geometrie_to_obMol(this, ref obMol))
                {
                    formule = obMol.GetFormula();
                }
                return formule;
            }
        }
        public double MasseMolaire
        {
            get
            {
                double masse = 0;
                OpenBabel.OBMol obMol = new OpenBabel.OBMol();
                if (convert_geometrie_to_obMol(this, ref obMol))
                {
                    masse = obMol.GetExactMass();
                }
                return masse;
            }
        }
        public string CompositionCentesimale
        {
            get
            {
                string report = "";
                // Uses the exact mass from Open Babel, so the percentages are approximate. An
                // empty molecule gives mass 0 and non-finite values.
                double masseMol = MasseMolaire;
                int nbC = this.Atoms.NbC;
                int nbH = this.Atoms.NbH;
                int nbO = this.Atoms.NbO;
                int nbN = this.Atoms.NbN;
                int nbCl = this.Atoms.NbCl;
                int nbBr = this.Atoms.NbBr;
                int nbI = this.Atoms.NbI;
                // The factors are 100 × an approximate atomic mass (C 12, O 16, Cl 35.5 …).
                // Example: one C and four H with mass 16 gives % C = 75.0 and % H = 25.0.
                report += "% C = " + (1200.0 * nbC / masseMol).ToString(".0");
                report += " - % H = " + (100.0 * nbH / masseMol).ToString(".0");
                if (nbO >= 1) report += " - % O = " + (1600.0 * nbO / masseMol).ToString(".0");
                if(nbN >= 1) report += " - % N = " + (1400.0 * nbN / masseMol).ToString(".0");
                if(nbCl >= 1) report += " - % Cl = " + (3550.0 * nbCl / masseMol).ToString(".0");
                if(nbBr >= 1) report += " - % Br = " + (7990.0 * nbBr / masseMol).ToString(".0");
                if(nbI >= 1) report += " - % I = " + (12690.0 * nbI / masseMol).ToString(".0");
                return report;
            }
        }
        protected Vector3D getNormaleOfBondAX(Atom atom1, Atom atom2)
        {
            var axe = new Vector3D(atom2.Position.X - atom1.Position.X, atom2.Position.Y - atom1.Position.Y, atom2.Position.Z - atom1.Position.Z);
            var normale = new Vector3D(1, 1, 1);
            // Solves normale·axe = 0 with the other two components fixed at 1. Example: axe (1, 0,
            // 0) gives (0, 1, 1), normalised to (0, 0.707, 0.707). A zero axe leaves (1, 1, 1)/√3.
            if (axe.X != 0) normale.X = -(axe.Y + axe.Z) / axe.X;
            else if (axe.Y != 0) normale.Y = -(axe.X + axe.Z) / axe.Y;
            else if (axe.Z != 0) normale.Z = -(axe.X + axe.Y) / axe.Z;
            normale.Normalize();
            return normale;
        }
        protected Vector3D getNormaleOfBondAX2(Atom atom1, Atom atom2)
        {
            Atom centre = null;
            Atom autre = null;
            Atom voisin1, voisin2, voisin3, voisin4;
            bool trouve = false;
            // The normal is taken from the plane of the bond and one other neighbour of whichever
            // end has at least two neighbours besides its partner. If neither does, the zero
            // vector is returned and build3D supplies a fallback.
            if (getAtomsVoisinsOfAtom(atom1, out voisin1, out voisin2, out voisin3, out voisin4, atom2) >= 2)
            {
                centre = atom1;
                autre = atom2;
                trouve = true;
            }
            else if (getAtomsVoisinsOfAtom(atom2, out voisin1, out voisin2, out voisin3, out voisin4, atom1) >= 2)
            {
                centre = atom2;
                autre = atom1;
                trouve = true;
            }
            var normale = new Vector3D();
            if (trouve)
            {
                var v1 = vector3DEntre(centre, autre);
                var v2 = vector3DEntre(centre, voisin1);
                normale = Vector3D.CrossProduct(v1, v2);
                normale.Normalize();
            }
            return normale;
        }
        public bool FindNormaleOfTrivalentAtom(int indiceAtome)
        {
            bool bool_retour = false;
            List<int> voisins = new List<int>();
            foreach (Bond b in this.Bonds)
            {
                if (b.Idx1 == indiceAtome) voisins.Add(b.Idx2);
                if (b.Idx2 == indiceAtome) voisins.Add(b.Idx1);
            }
            // NormaleHuckel is updated only when the atom has exactly three bonds, using the plane
            // of its first two neighbours; the return value says whether it was.
            if (voisins.Count == 3)
            {
                var v1 = vector3DEntre(this.Atoms[indiceAtome], this.Atoms[voisins[0]]);
                var v2 = vector3DEntre(this.Atoms[indiceAtome], this.Atoms[voisins[1]]);
                var normale = Vector3D.CrossProduct(v1, v2);
                normale.Normalize();
                this.NormaleHuckel = normale;
                bool_retour = true;
            }
            return bool_retour;
        }
        private UIElement3D buildAtom(Atom atom, int indiceGraphique, double rayon)
        {
            if (this.AfficheDescripteur && (atom.Descripteur == DESCRIPTEUR.R || atom.Descripteur == DESCRIPTEUR.S) && !atom.FSelect)
            {
                var texture = atom.Descripteur == DESCRIPTEUR.R ? Textures.TextureR : Textures.TextureS;
                return new ADSphere(this, indiceGraphique, atom.Position, rayon, texture, 20, 10);
            }
            Color couleur = AtomHelper.ColorByZ(atom.NumeroAtomique);
            if (atom.FSelect) couleur = Colors.Yellow;
            return new ADSphere(this, indiceGraphique, atom.Position, rayon, couleur, 20, 10);
        }
        public List<UIElement3D> build3D()
        {
            var lst = new List<UIElement3D>();
            int indiceGraphique = 0;
            double facteur = 2.0;
            double echelle = 1.0;
            // Bonds and spheres are thinner in orbital mode (0.5). Complexes override this with
            // 0.2.
            if (this.Mode == MODE_MOL.MODE_OM) echelle = 0.5;
            if (this.Representation == REPRESENTATION.COMPLEXE || this.Representation == REPRESENTATION.COMPLEXE_METAL) echelle = 0.2;
            // The default REPRESENTATION value draws wire bonds in a single colour.
            bool filaire = this.Representation == default(REPRESENTATION);
            if (filaire || this.Representation == REPRESENTATION.STICK || this.Representation == REPRESENTATION.COMPLEXE || this.Representation == REPRESENTATION.COMPLEXE_METAL)
            {
                foreach (Bond b in this.Bonds)
                {
                    if (b.Liaison == LIAISON.DUMMY)
                    {
                        // Dummy bond ends may be dummies or atoms. These bonds take graphic index
                        // -1, so they cannot be picked, and they do not advance indiceGraphique.
                        Point3D pd1 = b.Dummy1 ? this.Dummys[b.Idx1].Position : this.Atoms.atomWithIdx(b.Idx1).Position;
                        Point3D pd2 = b.Dummy2 ? this.Dummys[b.Idx2].Position : this.Atoms.atomWithIdx(b.Idx2).Position;
                        lst.Add(new ADLiaison(this, -1, pd1, pd2, RAYON_SIMPLE * echelle, Colors.MediumPurple));
                        continue;
                    }
                    Atom a1 = this.Atoms.atomWithIdx(Math.Min(b.Idx1, b.Idx2));
                    Atom a2 = this.Atoms.atomWithIdx(Math.Max(b.Idx1, b.Idx2));
                    // Bonds whose atoms are missing are skipped without advancing indiceGraphique.
                    // From here on the graphic index counts only drawn bonds, in Bonds order.
                    if (a1 == null || a2 == null) continue;
                    switch (b.Liaison)
                    {
                        case LIAISON.SIMPLE:
                            {
                                if (filaire)
                                {
                                    lst.Add(new ADLiaison(this, indiceGraphique++, a1.Position, a2.Position, RAYON_SIMPLE * echelle, Colors.Maroon));
                                    break;
                                }
                                double r1 = AtomHelper.RayonByZ(a1.NumeroAtomique);
                                double r2 = AtomHelper.RayonByZ(a1.NumeroAtomique);
                                Color c1 = AtomHelper.ColorByZ(a1.NumeroAtomique);
                                Color c2 = AtomHelper.ColorByZ(a2.NumeroAtomique);
                                var v = new Vector3D(a2.Position.X - a1.Position.X, a2.Position.Y - a1.Position.Y, a2.Position.Z - a1.Position.Z);
                                Point3D debut = a1.Position;
                                if (this.Representation == REPRESENTATION.COMPLEXE_METAL)
                                {
                                    // For a complex with a metal, the bond starts 1/8 of the way
                                    // from atom a1. Example: a 1.8 bond starts 0.225 away.
                                    debut.X += v.X / 8.0;
                                    debut.Y += v.Y / 8.0;
                                    debut.Z += v.Z / 8.0;
                                }
                                v *= r1 / (r1 + r2);
                                var milieu = new Point3D(a1.Position.X + v.X, a1.Position.Y + v.Y, a1.Position.Z + v.Z);
                                double rayon = facteur * RAYON_SIMPLE * echelle;
                                lst.Add(new ADSphere(this, -1, debut, rayon, c1, 20, 10));
                                lst.Add(new ADSphere(this, -1, a2.Position, rayon, c2, 20, 10));
                                // Both half-cylinders share one graphic index, and it advances
                                // only on the last piece. Clicking either half therefore reports
                                // the same bond.
                                lst.Add(new ADLiaison(this, indiceGraphique, debut, milieu, rayon, c1));
                                lst.Add(new ADLiaison(this, indiceGraphique++, milieu, a2.Position, rayon, c2));
                                break;
                            }
                        case LIAISON.DOUBLE:
                            {
                                var normale = Vector3D.CrossProduct(getNormaleOfBondAX2(a1, a2), vector3DEntre(a1, a2));
                                // A zero or NaN normal (no reference neighbour, or parallel
                                // vectors) is replaced by a fixed direction, chosen by whether the
                                // axis lies along x.
                                if ((normale.X == 0 && normale.Y == 0 && normale.Z == 0) || double.IsNaN(normale.X) || double.IsNaN(normale.Y) || double.IsNaN(normale.Z))
                                {
                                    var axe = new Vector3D(a2.X - a1.X, a2.Y - a1.Y, a2.Z - a1.Z);
                                    normale = (axe.Y == 0 && axe.Z == 0) ? new Vector3D(1, 1, 1) : new Vector3D(1, 1, 0);
                                }
                                normale.Normalize();
                                // The two cylinders sit 1.5 × radius each side of the axis: 0.075
                                // at scale 1, 0.015 for complexes.
                                var decalage = 1.5 * RAYON_DOUBLE * echelle * normale;
                                Point3D p1 = a1.Position;
                                Point3D p2 = a2.Position;
                                Point3D p1m = p1 - decalage, p1p = p1 + decalage;
                                Point3D p2m = p2 - decalage, p2p = p2 + decalage;
                                if (this.AfficheDescripteur && (b.Descripteur == DESCRIPTEUR.Z || b.Descripteur == DESCRIPTEUR.E) && !b.FSelect)
                                {
                                    var texture = b.Descripteur == DESCRIPTEUR.Z ? Textures.TextureZ : Textures.TextureE;
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1m.X, p1m.Y, p1m.Z, p2m.X, p2m.Y, p2m.Z, RAYON_DOUBLE * echelle, texture));
                                    lst.Add(new ADLiaison(this, indiceGraphique++, p1p.X, p1p.Y, p1p.Z, p2p.X, p2p.Y, p2p.Z, RAYON_DOUBLE * echelle, texture));
                                    break;
                                }
                                if (filaire)
                                {
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1m.X, p1m.Y, p1m.Z, p2m.X, p2m.Y, p2m.Z, RAYON_DOUBLE * echelle, Colors.Maroon));
                                    lst.Add(new ADLiaison(this, indiceGraphique++, p1p.X, p1p.Y, p1p.Z, p2p.X, p2p.Y, p2p.Z, RAYON_DOUBLE * echelle, Colors.Maroon));
                                    break;
                                }
                                double r1 = AtomHelper.RayonByZ(a1.NumeroAtomique);
                                double r2 = AtomHelper.RayonByZ(a1.NumeroAtomique);
                                Color c1 = AtomHelper.ColorByZ(a1.NumeroAtomique);
                                Color c2 = AtomHelper.ColorByZ(a2.NumeroAtomique);
                                var v = new Vector3D(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z);
                                v *= r1 / (r1 + r2);
                                var milieu = new Point3D(p1.X + v.X, p1.Y + v.Y, p1.Z + v.Z);
                                Point3D mm = milieu - decalage, mp = milieu + decalage;
                                double rayon = facteur * RAYON_DOUBLE * echelle;
                                lst.Add(new ADLiaison(this, indiceGraphique, p1m.X, p1m.Y, p1m.Z, mm.X, mm.Y, mm.Z, rayon, c1));
                                lst.Add(new ADLiaison(this, indiceGraphique, mm.X, mm.Y, mm.Z, p2m.X, p2m.Y, p2m.Z, rayon, c2));
                                lst.Add(new ADSphere(this, -1, p1m, rayon, c1, 20, 10));
                                lst.Add(new ADSphere(this, -1, p2m, rayon, c2, 20, 10));
                                lst.Add(new ADLiaison(this, indiceGraphique, p1p.X, p1p.Y, p1p.Z, mp.X, mp.Y, mp.Z, rayon, c1));
                                lst.Add(new ADLiaison(this, indiceGraphique++, mp.X, mp.Y, mp.Z, p2p.X, p2p.Y, p2p.Z, rayon, c2));
                                lst.Add(new ADSphere(this, -1, p1p, rayon, c1, 20, 10));
                                lst.Add(new ADSphere(this, -1, p2p, rayon, c2, 20, 10));
                                break;
                            }
                        case LIAISON.TRIPLE:
                            {
                                var normale = Vector3D.CrossProduct(getNormaleOfBondAX(a1, a2), vector3DEntre(a1, a2));
                                normale.Normalize();
                                // The outer cylinders of a triple bond sit 2.5 × radius from the
                                // centre one: 0.125 at scale 1.
                                var decalage = 2.5 * RAYON_TRIPLE * echelle * normale;
                                Point3D p1 = a1.Position;
                                Point3D p2 = a2.Position;
                                Point3D p1m = p1 - decalage, p1p = p1 + decalage;
                                Point3D p2m = p2 - decalage, p2p = p2 + decalage;
                                if (filaire)
                                {
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1.X, p1.Y, p1.Z, p2.X, p2.Y, p2.Z, RAYON_TRIPLE * echelle, Colors.Maroon));
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1m.X, p1m.Y, p1m.Z, p2m.X, p2m.Y, p2m.Z, RAYON_TRIPLE * echelle, Colors.Maroon));
                                    lst.Add(new ADLiaison(this, indiceGraphique++, p1p.X, p1p.Y, p1p.Z, p2p.X, p2p.Y, p2p.Z, RAYON_TRIPLE * echelle, Colors.Maroon));
                                }
                                else
                                {
                                    double r1 = AtomHelper.RayonByZ(a1.NumeroAtomique);
                                    double r2 = AtomHelper.RayonByZ(a1.NumeroAtomique);
                                    Color c1 = AtomHelper.ColorByZ(a1.NumeroAtomique);
                                    Color c2 = AtomHelper.ColorByZ(a2.NumeroAtomique);
                                    var v = new Vector3D(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z);
                                    v *= r1 / (r1 + r2);
                                    var milieu = new Point3D(p1.X + v.X, p1.Y + v.Y, p1.Z + v.Z);
                                    Point3D mm = milieu - decalage, mp = milieu + decalage;
                                    double rayon = facteur * RAYON_TRIPLE * echelle;
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1.X, p1.Y, p1.Z, milieu.X, milieu.Y, milieu.Z, rayon, c1));
                                    lst.Add(new ADLiaison(this, indiceGraphique, milieu.X, milieu.Y, milieu.Z, p2.X, p2.Y, p2.Z, rayon, c2));
                                    lst.Add(new ADSphere(this, -1, p1, rayon, c1, 20, 10));
                                    lst.Add(new ADSphere(this, -1, p2, rayon, c2, 20, 10));
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1m.X, p1m.Y, p1m.Z, mm.X, mm.Y, mm.Z, rayon, c1));
                                    lst.Add(new ADLiaison(this, indiceGraphique, mm.X, mm.Y, mm.Z, p2m.X, p2m.Y, p2m.Z, rayon, c2));
                                    lst.Add(new ADSphere(this, -1, p1m, rayon, c1, 20, 10));
                                    lst.Add(new ADSphere(this, -1, p2m, rayon, c2, 20, 10));
                                    lst.Add(new ADLiaison(this, indiceGraphique, p1p.X, p1p.Y, p1p.Z, mp.X, mp.Y, mp.Z, rayon, c1));
                                    lst.Add(new ADLiaison(this, indiceGraphique++, mp.X, mp.Y, mp.Z, p2p.X, p2p.Y, p2p.Z, rayon, c2));
                                    lst.Add(new ADSphere(this, -1, p1p, rayon, c1, 20, 10));
                                    lst.Add(new ADSphere(this, -1, p2p, rayon, c2, 20, 10));
                                }
                                break;
                            }
                    }
                }
            }
            // Atom graphic indices restart at 0, so they match positions in Atoms and can be used
            // directly by atomCLicked.
            indiceGraphique = 0;
            if (this.Representation != REPRESENTATION.STICK)
            {
                foreach (Atom atom in this.Atoms)
                {
                    UIElement3D element = null;
                    switch (this.Representation)
                    {
                        case REPRESENTATION.STANDARD:
                            // Standard sphere radius 0.25 × scale / 2, that is 0.125 at scale 1.
                            lst.Add(buildAtom(atom, indiceGraphique++, RAYON_SPHERE * echelle / 2.0));
                            if (atom.FMiseEnValeur && !this.CacheMiseEnValeur)
                            {
                                Color couleur = Colors.Purple;
                                couleur.A = 80;
                                // Semi-transparent highlight over the atom. It reuses the atom's
                                // graphic index (already incremented, hence -1).
                                lst.Add(new ADSphere(this, indiceGraphique - 1, atom.Position, RAYON_SPHERE * 0.8, couleur, 20, 10));
                            }
                            break;
                        case REPRESENTATION.RAYON_VDW:
                            element = buildAtom(atom, indiceGraphique++, 10.0 * AtomHelper.RayonVdWByZ(atom.NumeroAtomique));
                            break;
                        case REPRESENTATION.RAYON_ATOMIQUE:
                            element = buildAtom(atom, indiceGraphique++, 10.0 * AtomHelper.RayonByZ(atom.NumeroAtomique));
                            break;
                    }
                    if (element != null) lst.Add(element);
                }
            }
            if (this.AfficheMomentDipolaire)
            {
                lst.Add(new ADArrow(this.VecteurMomentDipolaire));
            }
            return lst;
        }
        #endregion

        #region Orbitales moléculaires
        public int NbOA
        {
            get
            {
                var retour = 0;
                foreach(var a in this.Atoms)
                {
                    retour += a.NbOA;
                }
                return retour;
            }
        }
        public int NbElectronsValence
        {
            get
            {
                var retour = -this.Charge;
                foreach (var a in this.Atoms)
                {
                    retour += a.NbElectronsValence;
                }
                return retour;
            }
        }
        /// <summary>
        /// Integer division gives the zero-based index of the highest occupied orbital for paired
        /// electrons. Example: 10 electrons give 4 (the fifth orbital) and IndiceBV gives 5. 0
        /// electrons give 0, since -1/2 truncates to 0.
        /// </summary>
        public int IndiceHO { get { return (this.NbElectronsValence - 1) / 2; } }
        public int IndiceBV { get { return this.IndiceHO + 1; } }
        public Orbitales.DiagrammeOM DiagrammeOM { get; set; }
        public int Spin { get; set; }
        public string OMImpose { get; set; }
        public System.Tuple<bool, string> InitialiseOMFragment()
        {
            this.DiagrammeOM = new Orbitales.DiagrammeOM(this.OMImpose, NbElectronsValence, Spin);
            this.TransfertLCAO();
            return new System.Tuple<bool, string>(true, "");
        }
        public void TransfertLCAO()
        {
            foreach (var o in this.DiagrammeOM.OMs)
            {
                double pX = 0, pY = 0, pZ = 0, xy = 0, xz = 0, yz = 0, x2 = 0, z2 = 0;
                int nbp = 0;
                int nbd = 0;
                for (int i = 0; i < o.Coeffs.Count; i++)
                {
                    double coe = o.Coeffs[i];
                    // Here OM indices are 1-based, unlike in AddOM. A missing index falls back to
                    // atom 0, and a missing orbital label is read as "S".
                    int iatome = o.Indices.Count <= i ? 0 : o.Indices[i] - 1;
                    string symOrbital = o.Orbitales.Count <= i ? "S" : o.Orbitales[i];
                    string symAtome = i < o.Centres.Count ? o.Centres[i] : "";
                    var aZ = this.Atoms[iatome].NumeroAtomique;
                    switch (symOrbital.ToUpper())
                    {
                        case "S": this.Atoms[iatome].OrbitalesS.Add(new OrbitaleS(SlaterUtil.NPQS(aZ), SlaterUtil.Zeta_S(aZ), coe)); break;
                        case "PX":
                            // p components are held until three have been seen, then stored as one
                            // OrbitaleP on the current atom. px, py and pz of an atom must
                            // therefore be consecutive. The same applies to the five d components.
                            pX = coe;nbp++;
                            if (nbp == 3) { this.Atoms[iatome].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), pX, pY, pZ)); nbp = 0; }
                            break;
                        case "PY":
                            pY = coe; nbp++;
                            if (nbp == 3) { this.Atoms[iatome].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), pX, pY, pZ)); nbp = 0; }
                            break;
                        case "PZ":
                            pZ = coe; nbp++;
                            if (nbp == 3) { this.Atoms[iatome].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), pX, pY, pZ)); nbp = 0; }
                            break;
                        case "XY":
                            xy = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "XZ":
                            xz = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "YZ":
                            yz = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "X2":
                            x2 = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "Z2":
                            z2 = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                    }
                    SlaterData sData = null;
                    switch (symOrbital.ToUpper())
                    {
                        // NbOASlater is set on the last component of each shell: 1 after S, 4
                        // after PZ, 9 after Z2.
                        case "S": this.Atoms[iatome].NbOASlater = 1; sData = new SlaterData(aZ, 0, 0, 0, SlaterUtil.NPQS(aZ), SlaterUtil.Zeta_S(aZ),coe); break;
                        case "PX": sData = new SlaterData(aZ, 1, 0, 0, SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), coe); break;
                        case "PY": sData = new SlaterData(aZ, 0, 1, 0, SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), coe); break;
                        case "PZ": this.Atoms[iatome].NbOASlater = 4; sData = new SlaterData(aZ, 0, 0, 1, SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), coe); break;
                        case "XY": sData = new SlaterData(aZ, 1, 1, 0, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "XZ": sData = new SlaterData(aZ, 1, 0, 1, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "YZ": sData = new SlaterData(aZ, 0, 1, 1, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "X2": sData = new SlaterData(aZ, 0, -2, 0, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "Z2": this.Atoms[iatome].NbOASlater = 9; sData = new SlaterData(aZ, -2, 0, 0, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                    }
                    if (sData != null) this.Atoms[iatome].Slaters.Add(sData);

                }
            }
        }
        public void AddOM(OM om)
        {
            this.DiagrammeOM.OMs.Add(om); //on conserve la trace
            // For a Hückel diagram, the coefficients are taken in AtomHuckelListe order as pz
            // components with carbon exponents (Z = 6), whatever the element.
            if (this.DiagrammeOM.DiagrammeHuckel)
            {
                //Dans le cas d'un diagramme de Hückel on ne récupère que les combinaisons d'OA 2P sur les atomes indexés par AtomHuckelList de DiagrammeOM
                int cpt = 0;
                foreach (int i in this.DiagrammeOM.AtomHuckelListe)
                {
                    // FonctionOnde reads Slaters: the same pz goes there, one function per orbital.
                    this.Atoms[i].Slaters.Add(new SlaterData(6, 0, 0, 1, SlaterUtil.NPQP(6), SlaterUtil.Zeta_P(6), om.Coeffs[cpt]));
                    this.Atoms[i].NbOASlater = 1;
                    this.Atoms[i].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(6), SlaterUtil.Zeta_P(6), 0, 0, om.Coeffs[cpt++]));
                }
            }
            else
            {
                double pX = 0, pY = 0, pZ = 0, xy = 0, xz = 0, yz = 0, x2 = 0, z2 = 0;
                int nbp = 0;
                int nbd = 0;
                for (int i = 0; i < om.Coeffs.Count; i++)
                {
                    double coe = om.Coeffs[i];
                    // Here indices are used as given (0-based). Missing orbital labels become "?",
                    // which matches no case, so those coefficients are skipped.
                    int iatome = om.Indices.Count == 0 ? 0 : om.Indices[i];
                    string symOrbital = om.Orbitales.Count == 0 ? "?" : om.Orbitales[i];
                    string symAtome = i < om.Centres.Count ? om.Centres[i] : "";
                    int aZ = this.Atoms[iatome].NumeroAtomique;
                    switch (symOrbital.ToUpper())
                    {
                        case "S": this.Atoms[iatome].OrbitalesS.Add(new OrbitaleS(SlaterUtil.NPQS(aZ), SlaterUtil.Zeta_S(aZ), coe)); break;
                        case "PX":
                            pX = coe; nbp++;
                            if (nbp == 3) { this.Atoms[iatome].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), pX, pY, pZ)); nbp = 0; }
                            break;
                        case "PY":
                            pY = coe; nbp++;
                            if (nbp == 3) { this.Atoms[iatome].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), pX, pY, pZ)); nbp = 0; }
                            break;
                        case "PZ":
                            pZ = coe; nbp++;
                            if (nbp == 3) { this.Atoms[iatome].OrbitalesP.Add(new OrbitaleP(SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), pX, pY, pZ)); nbp = 0; }
                            break;
                        case "XY":
                            xy = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "XZ":
                            xz = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "YZ":
                            yz = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "X2":
                            x2 = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                        case "Z2":
                            z2 = coe; nbd++;
                            if (nbd == 5) { this.Atoms[iatome].OrbitalesD.Add(new OrbitaleD(xy, xz, yz, x2, z2)); nbd = 0; }
                            break;
                    }
                    SlaterData sData = null;
                    switch (symOrbital.ToUpper())
                    {
                        case "S": this.Atoms[iatome].NbOASlater = 1; sData = new SlaterData(aZ, 0, 0, 0, SlaterUtil.NPQS(aZ), SlaterUtil.Zeta_S(aZ), coe); break;
                        case "PX": sData = new SlaterData(aZ, 1, 0, 0, SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), coe); break;
                        case "PY": sData = new SlaterData(aZ, 0, 1, 0, SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), coe); break;
                        case "PZ": this.Atoms[iatome].NbOASlater = 4; sData = new SlaterData(aZ, 0, 0, 1, SlaterUtil.NPQP(aZ), SlaterUtil.Zeta_P(aZ), coe); break;
                        case "XY": sData = new SlaterData(aZ, 1, 1, 0, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "XZ": sData = new SlaterData(aZ, 1, 0, 1, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "YZ": sData = new SlaterData(aZ, 0, 1, 1, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "X2": sData = new SlaterData(aZ, 0, -2, 0, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                        case "Z2": this.Atoms[iatome].NbOASlater = 9; sData = new SlaterData(aZ, -2, 0, 0, SlaterUtil.NPQD(aZ), SlaterUtil.Zeta_D(aZ), coe); break;
                    }
                    if (sData != null) this.Atoms[iatome].Slaters.Add(sData);
                }
            }
        }
        public SYMETRIE CheckSymetrie(string plan, int indiceOM)
        {
            return SYMETRIE.AUCUNE;
        }
        #endregion



        #region Messenger
        public void atomOver(int indiceAtom, bool over = true)
        {
            if (over) Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.enter_atom,
                ModeMol = this.Mode,
                IndiceGraphique = indiceAtom
            }));
            else Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.leave_atom,
                ModeMol = this.Mode,
                IndiceGraphique = indiceAtom
            }));
        }
        public void bondOver(int indiceBond, bool over = true)
        {
            if (over) Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.enter_bond,
                ModeMol = this.Mode,
                IndiceGraphique = indiceBond
            }));
            else Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.leave_bond,
                ModeMol = this.Mode,
                IndiceGraphique = indiceBond
            }));
        }
        /// <summary>
        /// Ordered list of selected atom indices. Newman projection reads the first four in click
        /// order.
        /// </summary>
        public List<int> SelectListe;
        private int tempInsertion;
        public void SelectGroupH(List<int> selArray)
        {
            this.Atoms.deselectAll();
            foreach (int i in selArray) this.Atoms[i].FSelect = true;
        }
        public void atomCLicked(int indiceAtom)
        {
            if (indiceAtom >= 0 && indiceAtom < this.Atoms.Count)
            {
                if (this.Mode == MODE_MOL.MODE_RMN || this.Mode == MODE_MOL.RMN_PREDIT)
                {
                    if (this.Atoms[indiceAtom].isHydrogene())
                    {
                        bool flag = this.Atoms[indiceAtom].FSelect;
                        // In NMR mode only hydrogens can be picked. Clicking the already selected
                        // H clears IndiceHSelect to -1.
                        this.IndiceHSelect = flag ? -1 : indiceAtom;
                    }
                }
                else
                {
                    // SelectListe and the atom's FSelect flag toggle together. The click order in
                    // SelectListe defines the Newman atoms.
                    if (SelectListe.Contains(indiceAtom)) SelectListe.Remove(indiceAtom);
                    else SelectListe.Add(indiceAtom);
                    this.Atoms[indiceAtom].changeSelection();
                }
                Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
                {
                    Action = MOUSEACTION.click_atom,
                    ModeMol = this.Mode,
                    IndiceGraphique = indiceAtom
                }));
            }
        }
        public void bondCLicked(int indiceBond)
        {
            Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.click_bond,
                ModeMol = this.Mode,
                IndiceGraphique = indiceBond
            }));
        }
        public void atomRightClicked(int indiceAtom)
        {
            if (indiceAtom >= 0 && indiceAtom < this.Atoms.Count && this.Mode == MODE_MOL.MODE_BUILDER)
            {
                Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
                {
                    Action = MOUSEACTION.rightclick_atom,
                    ModeMol = this.Mode,
                    IndiceGraphique = indiceAtom
                }));
            }
            else Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.none,
                ModeMol = this.Mode,
                IndiceGraphique = -1
            }));
        }
        public void bondRightClicked(int indiceBond)
        {
            if (indiceBond >= 0 && indiceBond < this.Bonds.Count && this.Mode == MODE_MOL.MODE_BUILDER)
            {
                Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
                {
                    Action = MOUSEACTION.rightclick_bond,
                    ModeMol = this.Mode,
                    IndiceGraphique = indiceBond
                }));
            }
            else Messenger.Default.Send(new GenericMessage<MolMouseAction>(this, new MolMouseAction(this.Identificateur)
            {
                Action = MOUSEACTION.none,
                ModeMol = this.Mode,
                IndiceGraphique = -1
            }));
        }
        public void SelectAtom(int indice)
        {
            if (indice >= 0 && indice < this.Atoms.Count())
            {
                this.Atoms[indice].changeSelection();
                if (this.SelectListe.Contains(indice)) this.SelectListe.Remove(indice);
                else this.SelectListe.Add(indice);
            }
        }
        #endregion

        #region Projections NEWMAN
        public bool CanDoProjectionNewman()
        {
            // Needs exactly four selected atoms forming a chain 1–2–3–4 in click order.
            if (SelectListe.Count != 4) return false;
            if (!this.Bonds.areBounded(SelectListe[0], SelectListe[1])) return false;
            if (!this.Bonds.areBounded(SelectListe[1], SelectListe[2])) return false;
            if (!this.Bonds.areBounded(SelectListe[2], SelectListe[3])) return false;
            return true;
        }
        public void ProjectionNewman()
        {
            if (!this.CanDoProjectionNewman()) return;
            InitProjectionNewman();
        }
        public void AnalyseConformationnelle()
        {
            if (!CanDoProjectionNewman()) return;
            IncrementeNewman(10);
        }
        private double thetaGroupement;
        private List<int> refRotationAtomIDs;
        public void SaveRotationGroupementIDs()
        {
            if (SelectListe.Count < 4) return;
            // The rotating group is taken relative to the bond between the second and third
            // selected atoms; see findOBChildren for the argument order.
            refRotationAtomIDs = findOBChildren(SelectListe[2], SelectListe[1]);
        }
        public void InitProjectionNewman()
        {
            FirstProjectionNewman();
            RotationNewman(0);
        }
        private void FirstProjectionNewman()
        {
            int numTry = 0;
            // Translate the second selected atom to the origin, then rotate so the third one lies
            // on the z axis. The bond 2→3 then points at the viewer, as a Newman projection needs.
            // The loop stops once x and y of atom 3 fall under 0.001, or after 10 tries.
            while ((Math.Abs(this.Atoms[SelectListe[2]].Position.X) >= 0.001
                    || Math.Abs(this.Atoms[SelectListe[2]].Position.Y) >= 0.001) && numTry < 10)
            {
                numTry++;
                var delta = new Vector3D(-this.Atoms[SelectListe[1]].Position.X, -this.Atoms[SelectListe[1]].Position.Y, -this.Atoms[SelectListe[1]].Position.Z);
                this.translate(delta);
                double x1 = this.Atoms[SelectListe[2]].Position.X, y1 = this.Atoms[SelectListe[2]].Position.Y, z1 = this.Atoms[SelectListe[2]].Position.Z;
                double d = Math.Sqrt(x1 * x1 + y1 * y1 + z1 * z1);
                double r = Math.Sqrt(x1 * x1 + y1 * y1);
                // r == 0 means atom 3 is already on the z axis, so no rotation is needed.
                if (r > 0)
                {
                    // alpha is the azimuth of atom 3 around z and beta its polar angle from z. The
                    // matrix turns by alpha about z and then by beta about y. Example: atom 3 at
                    // (1, 0, 1) gives r = 1 and d ≈ 1.414, so alpha = 0 and beta = 45°, and the
                    // atom lands at (0, 0, 1.414).
                    var alpha = Math.Acos(x1 / r); var beta = Math.Acos(z1 / d);
                    var ca = x1 / r; var sa = Math.Sin(alpha);
                    var cb = z1 / d; var sb = Math.Sin(beta);
                    double a11 = ca * cb; double a12 = sa * cb; double a13 = -sb;
                    double a21 = -sa; double a22 = ca; double a23 = 0;
                    double a31 = ca * sb; double a32 = sa * sb; double a33 = cb;
                    foreach (Atom a in this.Atoms)
                    {
                        double x = a.Position.X, y = a.Position.Y, z = a.Position.Z;
                        a.Position = new Point3D(a11 * x + a12 * y + a13 * z, a21 * x + a22 * y + a23 * z, a31 * x + a32 * y + a33 * z);
                    }
                }
            }
            this.SaveRotationGroupementIDs();
            // Records the dihedral reached after alignment as the reference for IncrementeNewman.
            this.thetaGroupement = this.AngleDiedre(SelectListe[0], SelectListe[1], SelectListe[2], SelectListe[3]);
        }
        public void IncrementeNewman(double angle)
        {
            RotationNewman(thetaGroupement + angle);
        }
        public void RotationNewman(double angle)
        {
            if (SelectListe.Count < 4) return;
            //attenttion : ici on recalcule l'angle, l'origine étant parfois de 180° trop
            double incrDeg = AngleDiedre(SelectListe[0], SelectListe[1], SelectListe[2], SelectListe[3]) - angle;
            this.thetaGroupement = angle;
            double incrRad = incrDeg * Math.PI / 180.0;
            var sinTheta = Math.Sin(incrRad);
            var cosTheta = Math.Cos(incrRad);
            var unMcost = 1.0 - cosTheta;
            // The axis runs from the third selected atom to the second. Together with the sign
            // convention of AngleDiedre, this makes the applied increment bring the dihedral to
            // 'angle'.
            var axe = MolUtil.vector3D(this.Atoms[SelectListe[2]], this.Atoms[SelectListe[1]]);
            axe.Normalize();
            double x = axe.X, y = axe.Y, z = axe.Z;
            // Rodrigues rotation matrix for an angle incrRad about the unit vector (x, y, z). The
            // rows are laid out for the point·matrix products used in the loop below.
            var a11 = unMcost * x * x + cosTheta;
            var a12 = unMcost * x * y + sinTheta * z;
            var a13 = unMcost * x * z - sinTheta * y;
            var a21 = unMcost * x * y - sinTheta * z;
            var a22 = unMcost * y * y + cosTheta;
            var a23 = unMcost * y * z + sinTheta * x;
            var a31 = unMcost * x * z + sinTheta * y;
            var a32 = unMcost * y * z - sinTheta * x;
            var a33 = unMcost * z * z + cosTheta;
            double sx = this.Atoms[SelectListe[1]].Position.X;
            double sy = this.Atoms[SelectListe[1]].Position.Y;
            double sz = this.Atoms[SelectListe[1]].Position.Z;
            // Only the atoms listed by SaveRotationGroupementIDs turn. The pivot is the second
            // selected atom: each atom is shifted so that atom sits at the origin, rotated, then
            // shifted back. refRotationAtomIDs must be filled first, which FirstProjectionNewman
            // does.
            foreach(int i in refRotationAtomIDs)
            {
                Atom rA = this.Atoms[i];
                Point3D p = rA.Position;
                rA.Position = new Point3D(p.X - sx, p.Y - sy, p.Z - sz);
                x = rA.Position.X * a11 + rA.Position.Y * a12 + rA.Position.Z * a13;
                y = rA.Position.X * a21 + rA.Position.Y * a22 + rA.Position.Z * a23;
                z = rA.Position.X * a31 + rA.Position.Y * a32 + rA.Position.Z * a33;
                rA.Position = new Point3D(x + sx, y + sy, z + sz);
            }
        }


        #endregion
        #region Mopac
        private bool optimisationMopac()
        {
            Geometrie copieGeo = new Geometrie(this);
            var retour = MopacUtil.OptimiseGeometrieMopac(ref copieGeo);
            if (retour.Item1) this.copy(copieGeo);
            return retour.Item1;
        }
        public bool OptimisationMopac(ref double deltaFH0)
        {
            bool bret = optimisationMopac();
            deltaFH0 = bret ? this.DeltaFH0 : 0;
            return bret;
        }
        #endregion
        #region OpenBabel
        public bool Update3DFrom(Geometrie geo2D)
        {
            bool bool_retour = false;
            var obMol = new OpenBabel.OBMol();
            Geometrie.convert_geometrie_to_obMol(geo2D, ref obMol);
            try
            {
                OpenBabel.OBConversion conv = new OpenBabel.OBConversion();
                conv.SetInAndOutFormats("mol", "mol");
                // The temporary file names are relative to the process's current directory. gen3D
                // lets Open Babel build 3D coordinates from the 2D file.
                conv.WriteFile(obMol, "tmp2D.mol");
                conv.CloseOutFile();
                conv.OpenInAndOutFiles("tmp2D.mol", "tmp3D.mol");
                conv.AddOption("gen3D", OpenBabel.OBConversion.Option_type.GENOPTIONS);
                conv.Convert();
                conv.CloseOutFile();
                conv.ReadFile(obMol, "tmp3D.mol");
                if (this.convert_from_obMol(obMol))
                {
                    bool_retour = true;
                    OptimisationMethode = OPTIMISATION.D2;
                }
            }
            catch (Exception)
            {
                bool_retour = false;
            }
            return bool_retour;
        }
        public bool Update2DFrom(Geometrie geo)
        {
            bool bool_retour = false;
            try
            {
                var obMol = new OpenBabel.OBMol();
                Geometrie.convert_geometrie_to_obMol(geo, ref obMol);
                // Hydrogens are dropped before gen2D, so the 2D layout shows only heavy atoms.
                obMol.DeleteHydrogens();
                var conv = new OpenBabel.OBConversion();
                conv.SetInAndOutFormats("mol", "mol");
                conv.WriteFile(obMol, "tmp3D.mol");
                conv.CloseOutFile();
                conv.OpenInAndOutFiles("tmp3D.mol", "tmp2D.mol");
                conv.AddOption("gen2D", OpenBabel.OBConversion.Option_type.GENOPTIONS);
                conv.Convert();
                conv.CloseOutFile();
                conv.ReadFile(obMol, "tmp2D.mol");
                if (this.convert_from_obMol(obMol))
                {
                    bool_retour = true;
                    OptimisationMethode = OPTIMISATION.D2;
                }
            }
            catch (Exception)
            {
                bool_retour = false;
            }
            return bool_retour;
        }
        public void Render(MolViewModel vm)
        {
            vm.Clear();
            vm.AddUIElement3D(build3D());
            vm.SetCharge(Charge);
            vm.SetMetal(Metal);
        }
        public bool BuildFromSmile(string smile)
        {
            bool bool_retour = false;
            this.Effacer();
            OpenBabel.OBConversion c = new OpenBabel.OBConversion();
            c.SetInFormat("smi");
            OpenBabel.OBMol mol_OB3 = new OpenBabel.OBMol();
            if (c.ReadString(mol_OB3, smile))
            {
                mol_OB3.AddHydrogens();
                //build 3D
                var b = new OpenBabel.OBBuilder();
                if (b.Build(mol_OB3))
                {
                    // Runs on the geometry just emptied by Effacer; the new atoms come from
                    // convert_from_obMol, which centres them itself.
                    this.Center();
                    OptimisationMethode = OPTIMISATION.BABEL;
                    this.Smile = smile;
                    this.convert_from_obMol(mol_OB3);
                    this.Optimise(OPTIMISATION.AUTO);
                    bool_retour = true;
                }
            }
            return bool_retour;
        }
        /// <summary>
        /// Only atoms, bonds, charge, SMILES, selection and method are taken from 'other'. The rest
        /// returns to Effacer defaults, and Dummys are left as they were because Effacer does not
        /// clear them.
        /// </summary>
        private void copy(Geometrie other)
        {
            Effacer();
            OptimisationMethode = other.OptimisationMethode;
            this.Atoms = new Atoms(other.Atoms);
            this.Bonds = new Bonds(other.Bonds);
            this.Charge = other.Charge;
            this.Smile = other.Smile;
            SelectListe = new List<int>(other.SelectListe);
        }
        /// <summary>
        /// Open Babel numbers atoms from 1, so bond ends get +1. Atoms are added in list order, so
        /// each atom's position in Atoms must match the index used in its bonds. The result is
        /// always true.
        /// </summary>
        private static bool convert_geometrie_to_obMol(Geometrie geometrie, ref OpenBabel.OBMol obMol)
        {
            bool bool_retour = true;
            if (obMol == null) obMol = new OpenBabel.OBMol();
            obMol.BeginModify();
            obMol.Clear();
            obMol.ReserveAtoms(geometrie.Atoms.Count);
            foreach (var atom in geometrie.Atoms)
            {
                OpenBabel.OBAtom obA = new OpenBabel.OBAtom();
                obA.SetAtomicNum(atom.NumeroAtomique);
                obA.SetVector(atom.X, atom.Y, atom.Z);
                obA.SetFormalCharge(atom.Charge);
                obMol.AddAtom(obA);
            }
            foreach (var bond in geometrie.Bonds)
            {
                obMol.AddBond(bond.Idx1 + 1, bond.Idx2 + 1, bond.BondOrder);
            }
            obMol.EndModify();
            return bool_retour;
        }
        public static bool convert_obMol_to_geometrie(string identificateur, OpenBabel.OBMol obMol, ref Geometrie geometrie)
        {
            bool bool_retour = true;
            geometrie.Effacer();
            int totCharge = 0;
            for (uint i = 1; i <= obMol.NumAtoms(); i++)
            {
                OpenBabel.OBAtom obAtome = obMol.GetAtom((int)i);
                int charge = obAtome.GetFormalCharge();
                totCharge += charge;
                geometrie.Atoms.addAtom((int)obAtome.GetAtomicNum(), obAtome.GetX(), obAtome.GetY(), obAtome.GetZ(), charge);
            }
            for (int i = 0; i < obMol.NumBonds(); i++)
            {
                OpenBabel.OBBond b = obMol.GetBond(i);
                geometrie.Bonds.Add(new Bond(identificateur, i, (int)b.GetBeginAtomIdx() - 1, (int)b.GetEndAtomIdx() - 1, (int)b.GetBondOrder()));
            }
            // The molecule's charge becomes the sum of the per-atom formal charges read back.
            geometrie.Charge = totCharge;
            return bool_retour;
        }
        private bool convert_from_obMol(OpenBabel.OBMol obMol)
        {
            bool bool_retour = true;
            Geometrie tempgeometrie = new Geometrie(this.Identificateur);
            if (convert_obMol_to_geometrie(this.Identificateur, obMol, ref tempgeometrie))
            {
                copy(tempgeometrie);
                this.Center();
            }
            else bool_retour = false;
            return bool_retour;
        }
        private bool convert_smi_to_obMol(string smile, ref OpenBabel.OBMol obMol, bool withOptimisation = true)
        {
            bool bool_retour = true;
            //conversion de smiles en OB
            OpenBabel.OBConversion conversion = new OpenBabel.OBConversion();
            conversion.SetInFormat("smi");
            conversion.ReadString(obMol, smile);
            //ajout des hydrogènes
            obMol.AddHydrogens();
            //build 3D
            var b = new OpenBabel.OBBuilder();
            b.Build(obMol);
            if (withOptimisation)
            {
                double nrj;
                bool_retour = optimise(ref obMol, out nrj);
            }
            return bool_retour;
        }
        public static bool ConvertFromSmile(Geometrie sender, string smi)
        {
            var b = false;
            var f = Path.Combine(Global.CheminTmp, "tmp.mol");
            var bo = new OpenBabel.OBMol();
            var conv = new OpenBabel.OBConversion();
            conv.SetInAndOutFormats("smi", "mol");
            conv.ReadString(bo, smi);
            bo.AddHydrogens();
            var Build = new OpenBabel.OBBuilder();
            Build.Build(bo);
            conv.WriteFile(bo, f);
            conv.CloseOutFile();
            Process proc1 = new Process();
            try
            {
                var app1 = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                proc1.StartInfo.WorkingDirectory = Global.CheminTmp;
                proc1.StartInfo.FileName = Global.CheminOptimiseBabel;
                proc1.StartInfo.Arguments = "tmp.mol";
                proc1.StartInfo.UseShellExecute = true;
                proc1.StartInfo.CreateNoWindow = false;
                proc1.Start();
                // Same 30 s limit as Tinker. The result is read back only on exit code 0.
                if (proc1.WaitForExit(30 * 1000))
                {
                    if (proc1.ExitCode == 0)
                    {
                        b = true;
                        conv.SetInFormat("mol");
                        conv.ReadFile(bo, f);
                        sender.convert_from_obMol(bo);
                    }
                }
                else
                {
                    if (!proc1.HasExited) proc1.Kill();
                }
            }
            catch (Exception) { b = false; }
            finally
            {
                proc1.Close();
            }
            return b;
        }
        private bool convert_to_smi(out string smile)
        {
            smile = "";
            OpenBabel.OBMol obMol = new OpenBabel.OBMol();
            if (!convert_geometrie_to_obMol(this, ref obMol)) return false;
            //conversion de smiles en OB
            OpenBabel.OBConversion conversion = new OpenBabel.OBConversion();
            conversion.SetOutFormat("smi");
            smile = conversion.WriteString(obMol);
            return !string.IsNullOrEmpty(smile);
        }
        public static System.Tuple<bool, CDK.Molecule> Convert_mol_to_cdk(Geometrie geometrie)
        {
            CDK.Molecule cdkMol = new CDK.Molecule();
            bool bool_retour = true;
            foreach (Atom atom in geometrie.Atoms)
            {
                CDK.Atom cdkAtom = new CDK.Atom(atom.Symbol, atom.Position.X, atom.Position.Y, atom.Position.Z);
                cdkAtom.AtomicNumber = atom.NumeroAtomique;
                cdkMol.addAtom(cdkAtom);
            }
            foreach (Bond bond in geometrie.Bonds)
            {
                CDK.Atom cdkAtom1 = cdkMol.Atoms[bond.Idx1];
                CDK.Atom cdkAtom2 = cdkMol.Atoms[bond.Idx2];
                CDK.Bond cdkBond = new CDK.Bond(cdkAtom1, cdkAtom2, (double)bond.BondOrder);
                cdkMol.addBond(cdkBond);
            }
            return new System.Tuple<bool, CDK.Molecule>(bool_retour, cdkMol);
        }
        public bool Convert_cdk_to_mol(string identificateur, CDK.Molecule cdkMol)
        {
            bool bool_retour = true;
            this.Atoms.Clear();
            this.Bonds.Clear();
            for (int i = 0; i < cdkMol.AtomCount; i++)
            {
                var cdkAtom = cdkMol.getAtomAt(i);
                this.Atoms.Add(new Atom(identificateur, i, cdkAtom.AtomicNumber, cdkAtom.X, cdkAtom.Y, cdkAtom.Z, (int)cdkAtom.Charge));
            }
            for (int i = 0; i < cdkMol.getBondCount(); i++)
            {
                var cdkBond = cdkMol.getBondAt(i);
                this.Bonds.Add(new Bond(identificateur, i, cdkBond.Atoms[0].Idx, cdkBond.Atoms[1].Idx, (int)cdkBond.Order));
            }
            return bool_retour;
        }
        public TelriTia.TelbeTra Convert_to_mol2D()
        {
            TelriTia.TelbeTra mol2D = new TelriTia.TelbeTra();
            foreach (Atom atom in this.Atoms)
            {
                mol2D.new_atom(atom.NumeroAtomique, atom.Charge, atom.X, atom.Y, atom.Z);
            }
            foreach (Bond bond in this.Bonds)
            {
                int idBond = mol2D.new_bond(bond.Idx1, bond.Idx2, default(TelriTia.BOND_POS));
                if (bond.BondOrder >= 2) mol2D._bonds[idBond]._order = bond.BondOrder;
            }
            return mol2D;
        }
        private bool buildFromMolFileString(string molFileString)
        {
            bool bool_retour = true;
            try
            {
                // Decimal points become commas for double.Parse. Blank lines and runs of spaces
                // are collapsed so each line splits into clean fields.
                molFileString = molFileString.Replace(".", ",");
                molFileString = molFileString.Replace("\r\n", "\n");
                while (molFileString.Contains("\n\n")) molFileString = molFileString.Replace("\n\n", "\n");
                while (molFileString.Contains("  ")) molFileString = molFileString.Replace("  ", " ");
                string[] lignes = molFileString.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                bool trouve = false;
                int ligne = 0;
                int nbAtomes = 0;
                int nbLiaisons = 0;
                for (; !trouve && ligne < lignes.Count(); ligne++)
                {
                    // The counts line is the one containing "V2000": atom count first, bond count
                    // second. Atom lines follow immediately after it.
                    if (lignes[ligne].Contains("V2000"))
                    {
                        string[] champs = lignes[ligne].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        nbAtomes = int.Parse(champs[0]);
                        nbLiaisons = int.Parse(champs[1]);
                        trouve = true;
                    }
                }
                // A file with no atoms or no bonds is rejected.
                if (nbAtomes * nbLiaisons == 0) return false;
                bool avecH = false;
                bool en3D = false;
                for (int i = 0; i < nbAtomes; i++)
                {
                    string[] champs = lignes[ligne++].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    this.Atoms.Add(new Atom(Identificateur, i, champs[3], double.Parse(champs[0]), double.Parse(champs[1]), double.Parse(champs[2]), 0));
                    if (champs[3] == "H") avecH = true;
                    // Any non-zero z marks the file as 3D, and then no optimisation is run.
                    if (double.Parse(champs[2]) != 0) en3D = true;
                }
                for (int i = 0; i < nbLiaisons; i++)
                {
                    string[] champs = lignes[ligne++].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    // Molfile atom numbers are 1-based and are shifted to 0-based here.
                    this.Bonds.Add(new Bond(Identificateur, i, int.Parse(champs[0]) - 1, int.Parse(champs[1]) - 1, int.Parse(champs[2])));
                }
                // Without explicit hydrogens, H atoms are added and a 3D structure is built. The
                // result counts as not 3D, so it is optimised below.
                if (!avecH)
                {
                    var obMol = new OpenBabel.OBMol();
                    convert_geometrie_to_obMol(this, ref obMol);
                    obMol.AddHydrogens();
                    new OpenBabel.OBBuilder().Build(obMol);
                    en3D = false;
                    bool_retour = convert_from_obMol(obMol);
                }
                if (bool_retour && !en3D) bool_retour = this.Optimise(OPTIMISATION.AUTO).Item1;
            }
            catch
            {
                bool_retour = false;
            }
            return bool_retour;
        }
        private static bool optimise(ref OpenBabel.OBMol obMol)
        {
            double d = 0;
            return optimise(ref obMol, out d);
        }

        private static bool optimise(ref OpenBabel.OBMol obMol, out double nrj)
        {
            nrj = 0;
            bool bool_retour = false;
            OpenBabel.OBForceField ff = null;
            if (ff == null) ff = OpenBabel.OBForceField.FindForceField(Global.ForceFieldDefaut);
            if (ff == null) ff = OpenBabel.OBForceField.FindForceField(Global.ForceFieldAlternatif);
            if (ff != null && ff.SetupCalculations() && ff.Setup(obMol))
            {
                // At most 1000 conjugate-gradient steps. The default force field is used, or the
                // alternative one if it is not found.
                ff.ConjugateGradients(1000);
                ff.UpdateCoordinates(obMol);
                nrj = ff.Energy();
                bool_retour = true;
            }
            return bool_retour;
        }
        private static bool Optimise(ref OpenBabel.OBMol obMol)
        {
            bool bool_retour = false;
            OpenBabel.OBForceField ff = null;
            if (ff == null) ff = OpenBabel.OBForceField.FindForceField(Global.ForceFieldDefaut);
            if (ff == null) ff = OpenBabel.OBForceField.FindForceField(Global.ForceFieldAlternatif);
            if (ff != null)
            {
                if (ff.Setup(obMol))
                {
                    ff.ConjugateGradients(1000);
                    ff.UpdateCoordinates(obMol);
                    bool_retour = true;
                }
            }
            else bool_retour = false;
            return bool_retour;
        }
        private bool optimisationBabel()
        {
            double nrj;
            return optimisationBabel(out nrj);
        }
        private bool optimisationBabel(out double nrj)
        {
            nrj = 0;
            Geometrie oldClone = new Geometrie(this);
            bool bool_retour = true;
            OpenBabel.OBMol obMol = new OpenBabel.OBMol();
            Geometrie.convert_geometrie_to_obMol(this, ref obMol);
            Geometrie.optimise(ref obMol, out nrj);
            this.convert_from_obMol(obMol);
            for (int i = 0; i < oldClone.Atoms.Count; i++)
            {
                // Charges and cation/anion/radical marks are put back by index. This relies on the
                // Open Babel round trip keeping atom order.
                this.Atoms[i].Charge = oldClone.Atoms[i].Charge;
                this.Atoms[i].CationAnionOrRadicalInfo = oldClone.Atoms[i].CationAnionOrRadicalInfo;
            }
            return bool_retour;
        }
        private List<int> findOBChildren(int idxExclu, int goodId)
        {
            var obMol = new OpenBabel.OBMol();
            convert_geometrie_to_obMol(this, ref obMol);
            OpenBabel.VectorInt tab = new OpenBabel.VectorInt();
            //OB mol index begin at 1
            obMol.FindChildren(tab, idxExclu + 1, goodId + 1);
            List<int> lst = new List<int>();
            foreach (int i in tab) lst.Add(i - 1);
            return lst;
        }
        private void torsion(int idx1, int idx2, int idx3, int idx4, double degAngle)
        {
            var obMol = new OpenBabel.OBMol();
            convert_geometrie_to_obMol(this, ref obMol);
            OpenBabel.OBAtom obAtom1 = obMol.GetAtom(idx1 + 1);
            OpenBabel.OBAtom obAtom2 = obMol.GetAtom(idx2 + 1);
            OpenBabel.OBAtom obAtom3 = obMol.GetAtom(idx3 + 1);
            OpenBabel.OBAtom obAtom4 = obMol.GetAtom(idx4 + 1);
            double rad = Math.PI * degAngle / 180.0;
            obMol.BeginModify();
            obMol.SetTorsion(obAtom1, obAtom2, obAtom3, obAtom4, rad);
            obMol.EndModify();
            convert_from_obMol(obMol);
        }
        private double torsion(int idx1, int idx2, int idx3, int idx4)
        {
            OpenBabel.OBMol obMol = new OpenBabel.OBMol();
            convert_geometrie_to_obMol(this, ref obMol);
            return obMol.GetTorsion(idx1 + 1, idx2 + 1, idx3 + 1, idx4 + 1);
        }
        public static bool LoadFromBabel(string identificateur, ref Geometrie geometrie, string fileName, string extension)
        {
            bool b_retour = false;
            OpenBabel.OBMol mol = new OpenBabel.OBMol();
            OpenBabel.OBConversion conv = new OpenBabel.OBConversion();
            conv.SetInFormat(extension);
            if (conv.ReadFile(mol, fileName))
            {
                if (Geometrie.convert_obMol_to_geometrie(identificateur, mol, ref geometrie))
                {
                    b_retour = true;
                }
            }
            return b_retour;
        }

        #endregion

        #region Xml
        public virtual void WriteXml(XmlWriter writer)
        {
            // The element order matters to ReadXml only for PX, PY, PZ, which must stay in that
            // order.
            writer.WriteElementString("Optimisation", this.OptimisationMethode.ToString());
            writer.WriteElementString("Smile", this.Smile);
            writer.WriteElementString("Charge", this.Charge.ToString());
            writer.WriteElementString("PX", this.VecteurMomentDipolaire.X.ToString());
            writer.WriteElementString("PY", this.VecteurMomentDipolaire.Y.ToString());
            writer.WriteElementString("PZ", this.VecteurMomentDipolaire.Z.ToString());
            writer.WriteElementString("PointGroup", this.PointGroup);
            writer.WriteElementString("DeltaFH0", this.DeltaFH0.ToString());
            writer.WriteElementString("LogP", this.LogP.ToString());
            writer.WriteElementString("P", this.P.ToString());
            foreach (Atom a in this.Atoms)
            {
                XmlUtil.getSerializer("Atom", typeof(Atom)).Serialize(writer, a);
            }
            foreach (Bond b in this.Bonds)
            {
                XmlUtil.getSerializer("Bond", typeof(Bond)).Serialize(writer, b);
            }
            foreach (Dummy d in this.Dummys)
            {
                XmlUtil.getSerializer("Dummy", typeof(Dummy)).Serialize(writer, d);
            }
            writer.WriteElementString("Spin", this.Spin.ToString());
            writer.WriteElementString("OMImpose", this.OMImpose);
        }
        public virtual void ReadXml(XmlReader reader)
        {
            double px = 0, py = 0, pz = 0;
            while (reader.Read())
            {
                if (reader.NodeType != XmlNodeType.Element) continue;
                if (reader.Name == "Optimisation" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    switch (reader.Value)
                    {
                        case "AUTO": this.OptimisationMethode = OPTIMISATION.AUTO; break;
                        case "BLOC": this.OptimisationMethode = OPTIMISATION.BLOC; break;
                        case "BABEL": this.OptimisationMethode = OPTIMISATION.BABEL; break;
                        case "TINKER": this.OptimisationMethode = OPTIMISATION.TINKER; break;
                        case "TINKER_OPT": this.OptimisationMethode = OPTIMISATION.TINKER_OPT; break;
                        case "TINKER_MIN": this.OptimisationMethode = OPTIMISATION.TINKER_MIN; break;
                        case "FICHIER": this.OptimisationMethode = OPTIMISATION.FICHIER; break;
                        case "MOPAC": this.OptimisationMethode = OPTIMISATION.MOPAC; break;
                        case "ECHEC": this.OptimisationMethode = OPTIMISATION.ECHEC; break;
                        case "D2": this.OptimisationMethode = OPTIMISATION.D2; break;
                        case "GFN2_XTB": this.OptimisationMethode = OPTIMISATION.GFN2_XTB; break;
                        // Unrecognised method names read as NON.
                        default: this.OptimisationMethode = OPTIMISATION.NON; break;
                    }
                }
                else if (reader.Name == "Smile" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.Smile = reader.Value;
                }
                else if (reader.Name == "Charge" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.Charge = int.Parse(reader.Value);
                }
                else if (reader.Name == "PX" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    // Parsed with the current culture, matching the ToString in WriteXml. Files
                    // written under another culture may not read back.
                    px = double.Parse(reader.Value);
                }
                else if (reader.Name == "PY" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    py = double.Parse(reader.Value);
                }
                else if (reader.Name == "PZ" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    pz = double.Parse(reader.Value);
                    // The dipole vector is built when PZ is read. PX and PY must come before it,
                    // as WriteXml writes them.
                    this.VecteurMomentDipolaire = new Vector3D(px, py, pz);
                }
                else if (reader.Name == "PointGroup" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.PointGroup = reader.Value;
                }
                else if (reader.Name == "DeltaFH0" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.DeltaFH0 = double.Parse(reader.Value);
                }
                else if (reader.Name == "LogP" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.LogP = double.Parse(reader.Value);
                }
                else if (reader.Name == "P" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.P = double.Parse(reader.Value);
                }
                else if (reader.Name == "Atom")
                {
                    // Atoms, bonds and dummies are appended to the existing collections, not
                    // replacing them.
                    Atom a = (Atom)XmlUtil.getSerializer("Atom", typeof(Atom)).Deserialize(reader.ReadSubtree());
                    this.Atoms.Add(a);
                }
                else if (reader.Name == "Bond")
                {
                    Bond b = (Bond)XmlUtil.getSerializer("Bond", typeof(Bond)).Deserialize(reader.ReadSubtree());
                    this.Bonds.Add(b);
                }
                else if (reader.Name == "Dummy")
                {
                    Dummy d = (Dummy)XmlUtil.getSerializer("Dummy", typeof(Dummy)).Deserialize(reader.ReadSubtree());
                    this.Dummys.Add(d);
                }
                else if (reader.Name == "Spin" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.Spin = int.Parse(reader.Value);
                }
                else if (reader.Name == "OMImpose" && reader.Read() && reader.NodeType == XmlNodeType.Text)
                {
                    this.OMImpose = reader.Value;
                }
            }
        }
        public virtual XmlSchema GetSchema()
        {
            return null;
        }
        #endregion

        private Vector3D vector3DEntre(Atom atom1, Atom atom2)
        {
            var p1 = atom1.Position;
            var p2 = atom2.Position;
            return new Vector3D((p2.X - p1.X), (p2.Y - p1.Y), (p2.Z - p1.Z));
        }
        public Vector3D vector3DEntre(int id1, int id2)
        {
            return vector3DEntre(this.Atoms[id1], this.Atoms[id2]);
        }
        public double Distance(int id1, int id2)
        {
            return this.vector3DEntre(id1, id2).Length;
        }
        /// <summary>
        /// Angle at idCentre in degrees, in the range 0 to 180.
        /// </summary>
        public double Angle(int id1, int idCentre, int id3)
        {
            var v1 = this.vector3DEntre(id1, idCentre);
            var v2 = this.vector3DEntre(id3, idCentre);
            return Math.Abs(Vector3D.AngleBetween(v1, v2));
        }
        public double AngleDiedre(int id1, int id2, int id3, int id4)
        {
            double retour = 0;
            var v1 = new Vector3D(this.Atoms[id1].X, this.Atoms[id1].Y, this.Atoms[id1].Z);
            var v2 = new Vector3D(this.Atoms[id2].X, this.Atoms[id2].Y, this.Atoms[id2].Z);
            var v3 = new Vector3D(this.Atoms[id3].X, this.Atoms[id3].Y, this.Atoms[id3].Z);
            var v4 = new Vector3D(this.Atoms[id4].X, this.Atoms[id4].Y, this.Atoms[id4].Z);
            var v12 = v1 - v2;
            var v23 = v2 - v3;
            var v34 = v3 - v4;
            //normal a v12 et v23, v23 et v34)
            var n1 = Vector3D.CrossProduct(v12, v23);
            var n2 = Vector3D.CrossProduct(v23, v34);
            // The sign of the dihedral comes from which side of v23 the vector n1 × n2 points.
            // AngleBetween works in degrees, so the result is a signed angle in degrees.
            var n3 = Vector3D.CrossProduct(n1, n2);
            // If either normal is near zero (three consecutive atoms collinear), the dihedral is
            // undefined and 0 is returned.
            if (n1.Length * n2.Length > 0.001)
            {
                retour = Vector3D.AngleBetween(n1, n2);
                if (Vector3D.DotProduct(v23, n3) > 0) retour *= -1;
            }
            return retour;
        }
        private List<Bond> getBondsOfAtom(Atom atom)
        {
            List<Bond> bonds = new List<Bond>();
            int idx = atom.Idx;
            foreach (Bond b in this.Bonds)
            {
                if (b.Idx1 == idx || b.Idx2 == idx) bonds.Add(b);
            }
            return bonds;
        }
        private List<Atom> getAtomsVoisinsOfAtom(Atom atom, Atom atomExclu = null)
        {
            List<Atom> atoms = new List<Atom>();
            int idx = atom.Idx;
            int idxExclu = atomExclu == null ? -1 : atomExclu.Idx;
            foreach (Bond b in this.Bonds)
            {
                if (b.Idx1 == idx && b.Idx2 != idxExclu) atoms.Add(this.Atoms[b.Idx2]);
                if (b.Idx2 == idx && b.Idx1 != idxExclu) atoms.Add(this.Atoms[b.Idx1]);
            }
            return atoms;
        }
        private List<Atom> getAtomsVoisinAutreQueHOfAtom(Atom atom, Atom atomExclu = null)
        {
            List<Atom> atoms = new List<Atom>();
            int idx = atom.Idx;
            int idxExclu = atomExclu == null ? -1 : atomExclu.Idx;
            foreach (Bond b in this.Bonds)
            {
                if (b.Idx1 == idx && b.Idx2 != idxExclu && !this.Atoms[b.Idx2].isHydrogene()) atoms.Add(this.Atoms[b.Idx2]);
                if (b.Idx2 == idx && b.Idx1 != idxExclu && !this.Atoms[b.Idx1].isHydrogene()) atoms.Add(this.Atoms[b.Idx1]);
            }
            return atoms;
        }
        private int getNbAtomsVoisinsAutreQueHOfAtom(Atom atom, Atom atomExclu = null)
        {
            var listAtom = getAtomsVoisinAutreQueHOfAtom(atom, atomExclu);
            return listAtom.Count();
        }
        private List<Atom> hydrogeneVoisinsOfAtom(Atom atom)
        {
            List<Atom> atoms = new List<Atom>();
            int idx = atom.Idx;
            foreach (Bond b in this.Bonds)
            {
                if (b.Idx1 == idx && this.Atoms[b.Idx2].isHydrogene()) atoms.Add(this.Atoms[b.Idx2]);
                if (b.Idx2 == idx && this.Atoms[b.Idx1].isHydrogene()) atoms.Add(this.Atoms[b.Idx1]);
            }
            return atoms;
        }
        public bool IsAlphaMetal(int indiceAtome)
        {
            bool b = false;
            if (indiceAtome >= 0 && indiceAtome < this.Atoms.Count)
            {
                foreach (Atom a in getAtomsVoisinsOfAtom(this.Atoms[indiceAtome]))
                {
                    if (a.isMetal) b = true;
                }
                
            }
            return b;
        }
        private int getAtomsVoisinsOfAtom(Atom atom, out Atom atom1, out Atom atom2, out Atom atom3, out Atom atom4, Atom atomExclu)
        {
            int nb1 = 0;
            atom1 = atom2 = atom3 = atom4 = null;
            int idx = atom.Idx;
            int idxExclu = atomExclu == null ? -1 : atomExclu.Idx;
            int[] tab = new int[4];
            // Collects at most four neighbours, leaving out atomExclu.
            for(int i = 0;nb1 < 4 && i < this.Bonds.Count;i++)
            {
                Bond b = this.Bonds[i];
                var id_1 = b.Idx1;
                var id_2 = b.Idx2;
                if (id_1 == idx && id_2 != idxExclu)
                {
                    tab[nb1++] = id_2;
                    continue;
                }
                if (id_2 == idx && id_1 != idxExclu)
                {
                    tab[nb1++] = id_1;
                }
            }
            if (nb1 >= 4) atom4 = this.Atoms.atomWithIdx(tab[3]);
            if (nb1 >= 3) atom3 = this.Atoms.atomWithIdx(tab[2]);
            if (nb1 >= 2) atom2 = this.Atoms.atomWithIdx(tab[1]);
            if (nb1 >= 1) atom1 = this.Atoms.atomWithIdx(tab[0]);
            return nb1;
        }

        public void Center()
        {
            // Moves the centroid of the atoms to the origin. Dummies take the same shift but do
            // not count in the mean. Example: atoms at x = 0 and x = 2 are shifted by -1.
            double x = 0, y = 0, z = 0;
            foreach (Atom a in this.Atoms)
            {
                x += a.X;
                y += a.Y;
                z += a.Z;
            }
            if (this.Atoms.Count > 0)
            {
                x /= this.Atoms.Count;
                y /= this.Atoms.Count;
                z /= this.Atoms.Count;
                var translation = new Vector3D(-x, -y, -z);
                this.translate(translation);
            }
        }
        private void translate(Vector3D delta)
        {
            foreach (Atom a in this.Atoms)
            {
                var p = a.Position + delta;
                a.Position = new Point3D(p.X, p.Y, p.Z);
            }
            foreach (Dummy a in this.Dummys)
            {
                var p = a.Position + delta;
                a.Position = new Point3D(p.X, p.Y, p.Z);
            }
        }
        private void rotate(Matrix3D rot)
        {
            foreach (Atom a in this.Atoms)
            {
                var v = Vector3D.Multiply(MolUtil.vector3D(a), rot);
                a.Position = new Point3D(v.X, v.Y, v.Z);
            }
            foreach (Dummy a in this.Dummys)
            {
                var v = Vector3D.Multiply(MolUtil.vector3D(a), rot);
                a.Position = new Point3D(v.X, v.Y, v.Z);
            }
        }
        private int nbHOnAtom(Atom atom)
        {
            var lst = getAtomsVoisinsOfAtom(atom);
            int n = 0;
            foreach (Atom a in lst)
            {
                if (a.isHydrogene()) n++;
            }
            return n;
        }
        private int findFirstEnCours()
        {
            int n = -1;
            int i = 0;
            while (n < 0 && i < this.Atoms.Count)
            {
                if (this.Atoms[i].FlagEncours) n = i;
                else i++;
            }
            return n;
        }

        private List<int> findChildren(int idDebut, int idFin)
        {
            List<int> lst = new List<int>();
            foreach (Atom atom in this.Atoms)
            {
                atom.FlagVisited = false;
                atom.FlagEncours = false;
            }
            // Breadth-first walk from idFin. idDebut is marked visited first, so the walk never
            // crosses back through it. Returns the atoms on idFin's side, without idFin itself.
            this.Atoms[idDebut].FlagVisited = true;
            this.Atoms[idFin].FlagEncours = true;
            int i = idFin;
            while (i >= 0)
            {
                var atoms = getAtomsVoisinsOfAtom(this.Atoms[i]);
                foreach (Atom atomVoisin in atoms)
                {
                    if (atomVoisin.FlagEncours)
                    {
                        atomVoisin.FlagEncours = false;
                        atomVoisin.FlagVisited = true;
                    }
                    if (atomVoisin.FlagVisited == false)
                    {
                        atomVoisin.FlagVisited = true;
                        lst.Add(atomVoisin.Idx);
                    }
                }
                this.Atoms[i].FlagEncours = false;
                this.Atoms[i].FlagVisited = true;
                i = findFirstEnCours();
            }
            return lst;
        }
        public void CalculMorganNumber()
        {
            int n = this.Atoms.Count;
            int[] mTab = new int[n];
            int[] oldTab = new int[n];
            List<Atom> lstVoisin = null;
            for (int i = 0; i < n; i++)
            {

                // Initial value = non-hydrogen neighbours + Z. Each pass replaces it with the sum
                // over all neighbours, for n passes, then Z is added. Example: C–O alone starts at
                // 7 and 9, swaps each pass, and ends at 13 for C and 17 for O.
                oldTab[i] = getNbAtomsVoisinsAutreQueHOfAtom(this.Atoms[i]) + this.Atoms[i].NumeroAtomique;
            }
            for (int j = 0; j < n; j++)
            {
                for (int i = 0; i < n; i++)
                {
                    mTab[i] = 0;
                    lstVoisin = getAtomsVoisinsOfAtom(this.Atoms[i]);
                    for (int k = 0; k < lstVoisin.Count(); k++) mTab[i] += oldTab[lstVoisin[k].Idx];
                }
                Array.Copy(mTab, 0, oldTab, 0, n);
            }
            for (int i = 0; i < n; i++) this.Atoms[i].MorganNumber = oldTab[i] + this.Atoms[i].NumeroAtomique;
        }
        private void calculID()
        {
            this.CalculMorganNumber();
            this.Idx = 0;
            foreach (Atom a in this.Atoms)
            {
                this.Idx += a.MorganNumber;
            }
        }
        public Point3D PositionCentreLiaison(int indiceLiaison)
        {
            var indice1 = this.Bonds[indiceLiaison].Idx1;
            var indice2 = this.Bonds[indiceLiaison].Idx2;
            Point3D point1 = this.Atoms[indice1].Position;
            Point3D point2 = this.Atoms[indice2].Position;
            return new Point3D((point1.X + point2.X) / 2.0, (point1.Y + point2.Y) / 2.0, (point1.Z + point2.Z) / 2.0);
        }
        #region GEOMETRIE_COMPLEXE à la ChimSketch
        public System.Collections.Generic.List<int> IsCNitrile(int atomID)
        {
            var listOut = new List<int>();
            if (!JalteNex.MathUtil.Entre(atomID, 0, this.Atoms.Count - 1)) return listOut;
            Atom parentAtom = this.Atoms[atomID];
            if (!parentAtom.isCarbone()) return listOut;
            var bondes = getBondsOfAtom(parentAtom);
            if (bondes.Count != 2) return listOut;
            int id = -1;
            // Returns the N index only for a carbon with exactly two bonds, one of them triple to
            // nitrogen. Otherwise the list is empty.
            if (bondes[0].Liaison == LIAISON.TRIPLE) id = bondes[0].IdAutreQue(atomID);
            else if (bondes[1].Liaison == LIAISON.TRIPLE) id = bondes[1].IdAutreQue(atomID);
            if (id >= 0 && this.Atoms[id].isAzote()) listOut.Add(id);
            return listOut;
        }

        public System.Collections.Generic.List<int> IsCAldehyde(int atomID)
        {
            var listOut = new List<int>();
            if (!JalteNex.MathUtil.Entre(atomID, 0, this.Atoms.Count - 1)) return listOut;
            Atom parentAtom = this.Atoms[atomID];
            if (!parentAtom.isCarbone()) return listOut;
            var bondes = getBondsOfAtom(parentAtom);
            if (bondes.Count != 3) return listOut;
            int id = -1;
            int id1 = -1;
            int id2 = -1;
            if (bondes[0].Liaison == LIAISON.DOUBLE)
            {
                id = bondes[0].IdAutreQue(atomID);
                id1 = bondes[1].IdAutreQue(atomID);
                id2 = bondes[2].IdAutreQue(atomID);
            }
            else if (bondes[1].Liaison == LIAISON.DOUBLE)
            {
                id = bondes[1].IdAutreQue(atomID);
                id1 = bondes[0].IdAutreQue(atomID);
                id2 = bondes[2].IdAutreQue(atomID);
            }
            else if (bondes[2].Liaison == LIAISON.DOUBLE)
            {
                id = bondes[2].IdAutreQue(atomID);
                id1 = bondes[0].IdAutreQue(atomID);
                id2 = bondes[1].IdAutreQue(atomID);
            }
            // Returns [O, H] for a carbon with three bonds, one double to O and one to H.
            if (id >= 0 && this.Atoms[id].isOxygene())
            {
                if ((id1 >= 0 && this.Atoms[id1].isHydrogene()) || (id2 >= 0 && this.Atoms[id2].isHydrogene()))
                {
                    listOut.Add(id);
                    listOut.Add(id1 >= 0 && this.Atoms[id1].isHydrogene() ? id1 : id2);
                }
            }
            return listOut;
        }
        public bool isSubstituableParH(int atomID)
        {
            if (atomID >= this.Atoms.Count) return false;
            bool bool_retour = false;
            Atom atom = this.Atoms[atomID];
            if (atom.isMonovalent()) bool_retour = true;
            else
            {
                int nbH = nbHOnAtom(atom);
                int nbAutres = getNbAtomsVoisinsAutreQueHOfAtom(atom, null);
                // An atom can be swapped for H if it is monovalent, or if it ends a group: CH3,
                // C≡N, CHO, SiH3, OH or any O with one heavy neighbour, NH2, SH, PH2.
                if (atom.isCarbone() && (nbH == 3 || IsCNitrile(atomID).Count() > 0 || IsCAldehyde(atomID).Count() > 0)) bool_retour = true;
                if (atom.isSilicium() && nbH == 3) bool_retour = true;
                if (atom.isOxygene() && (nbH == 1 || nbAutres == 1)) bool_retour = true;
                if (atom.isAzote() && nbH == 2) bool_retour = true;
                if (atom.isSoufre() && nbH == 1) bool_retour = true;
                if (atom.isPhosphore() && nbH == 2) bool_retour = true;
            }
            return bool_retour;
        }
        public bool possedeHydrogene(int atomID)
        {
            if (atomID >= this.Atoms.Count) return false;
            return nbHOnAtom(this.Atoms[atomID]) > 0;
        }
        public bool canMakeDoubleBond(int bondID)
        {
            if (bondID >= this.Bonds.Count) return false;
            Bond b = this.Bonds[bondID];
            // Raising the bond order takes one H from each end, so both ends need at least one H
            // (two each for a triple bond).
            int nbh1 = nbHOnAtom(this.Atoms[b.Idx1]);
            int nbh2 = nbHOnAtom(this.Atoms[b.Idx2]);
            return nbh1 >= 1 && nbh2 >= 1;
        }
        public bool canMakeTripleBond(int bondID)
        {
            if (bondID >= this.Bonds.Count) return false;
            Bond b = this.Bonds[bondID];
            int nbh1 = nbHOnAtom(this.Atoms[b.Idx1]);
            int nbh2 = nbHOnAtom(this.Atoms[b.Idx2]);
            return nbh1 >= 2 && nbh2 >= 2;
        }
        private bool addH2ToBond(int idB)
        {
            bool bool_retour = true;
            Bond b = this.Bonds[idB];
            Atom a1 = this.Atoms[b.Idx1];
            Atom a2 = this.Atoms[b.Idx2];
            // The new hydrogens are put roughly at +0.5 on each axis from their atoms, with no
            // optimisation here.
            var idH1 = this.Atoms.addHydrogene(a1.Position.X + 0.5, a1.Position.Y + 0.5, a1.Position.Z + 0.5);
            var idH2 = this.Atoms.addHydrogene(a2.Position.X + 0.5, a2.Position.Y + 0.5, a2.Position.Z + 0.5);
            this.Bonds.addSingleBond(b.Idx1, idH1);
            this.Bonds.addSingleBond(b.Idx2, idH2);
            //simple si double, double si triple
            b.decremente();
            return bool_retour;
        }
        private int removeAtom(int atomID)
        {
            // Reads the atom's first bond id before removal. Callers use this on hydrogens, which
            // have a single bond, and then remove that bond themselves. Atom indices in Bonds
            // above atomID are decremented, but bond ids are not.
            int idB = this.Bonds.bondIdsOfAtom(atomID)[0];
            this.Atoms.removeAtom(atomID);
            this.Bonds.decrementeAtomIdsSuperieurA(atomID);
            return idB;
        }
        private void removeBond(int bondID)
        {
            this.Bonds.removeBond(bondID);
        }
        private System.Tuple<bool, int> removeH2ToBond(int idB)
        //retourne true si decemente une liaison, le  Tuple.item2 indique
        //d'à combien les indices bond sont décrementés
        {
            bool bool_retour = true;
            int decremente = 0;
            Bond b = this.Bonds[idB];
            List<Atom> lstH1 = hydrogeneVoisinsOfAtom(this.Atoms[b.Idx1]);
            List<Atom> lstH2 = hydrogeneVoisinsOfAtom(this.Atoms[b.Idx2]);
            if (lstH1.Count * lstH2.Count == 0) return new Tuple<bool, int>(false, 0);
            var idH1 = lstH1[0].Idx;
            var idH2 = lstH2[0].Idx;
            int idb1;
            int idb2;

            // The atom with the higher index goes first. removeAtom shifts every higher index down
            // by one, so removing the lower one first would leave the other id pointing at the
            // wrong atom.
            if (idH1 < idH2)
            {
                idb2 = removeAtom(idH2);
                idb1 = removeAtom(idH1);
            }
            else
            {
                idb1 = removeAtom(idH1);
                idb2 = removeAtom(idH2);
            }

            // Counts how many of the removed bonds sat before idB. Removing them moves idB down by
            // that much, and makeTripleBond uses this count to find the same bond again.
            if (idb1 < idB) decremente++;
            if (idb2 < idB) decremente++;
            // Bonds are also removed highest index first, for the same shifting reason.
            if (idb1 < idb2)
            {
                this.removeBond(idb2);
                this.removeBond(idb1);
            }
            else
            {
                this.removeBond(idb1);
                this.removeBond(idb2);
            }
            b.incremente();
            return new Tuple<bool, int>(bool_retour, decremente);
        }
        public void makeSimpleBond(int idB)
        {
            switch (this.Bonds[idB].Liaison)
            {
                case LIAISON.DOUBLE: addH2ToBond(idB); break;
                case LIAISON.TRIPLE:
                    addH2ToBond(idB);
                    addH2ToBond(idB);
                    break;
            }
        }
        public void makeDoubleBond(int idB)
        {
            switch (this.Bonds[idB].Liaison)
            {
                case LIAISON.SIMPLE: removeH2ToBond(idB); break;
                case LIAISON.TRIPLE:
                    addH2ToBond(idB);
                    break;
            }
        }
        public void makeTripleBond(int idB)
        {
            switch (this.Bonds[idB].Liaison)
            {
                case LIAISON.SIMPLE:
                    var res = removeH2ToBond(idB);
                    // The first call may have shifted the bond's index. Item2 gives the shift, for
                    // example idB 7 with two earlier bonds removed becomes 5.
                    removeH2ToBond(idB - res.Item2);
                    break;
                case LIAISON.DOUBLE: removeH2ToBond(idB); break;
            }
        }

        public void cyclise(int idDebut, int idFin)
        {
            if (!possedeHydrogene(idFin)) return;
            List<Atom> lstH1 = hydrogeneVoisinsOfAtom(this.Atoms[idDebut]);
            List<Atom> lstH2 = hydrogeneVoisinsOfAtom(this.Atoms[idFin]);
            if (lstH1.Count * lstH2.Count == 0) return;
            // The ring bond is added before the two hydrogens and their bonds are removed. The
            // geometry is then re-optimised.
            this.Bonds.addBond(LIAISON.SIMPLE, idDebut, idFin);
            var idH1 = lstH1[0].Idx;
            var idH2 = lstH2[0].Idx;
            int idb1;
            int idb2;
            if (idH1 < idH2)
            {
                idb2 = removeAtom(idH2);
                idb1 = removeAtom(idH1);
            }
            else
            {
                idb1 = removeAtom(idH1);
                idb2 = removeAtom(idH2);
            }
            if (idb1 < idb2)
            {
                this.removeBond(idb2);
                this.removeBond(idb1);
            }
            else
            {
                this.removeBond(idb1);
                this.removeBond(idb2);
            }
            Optimise(OPTIMISATION.AUTO);
        }
        public bool Isomerise(int idB)
        {
            Bond b = this.Bonds[idB];
            List<Atom> lstL = getAtomsVoisinsOfAtom(this.Atoms[b.Idx1], this.Atoms[b.Idx2]);
            //Modifier l'ordre des substituants afin de transformer le carbanion en carbanion
            var oMol = new OpenBabel.OBMol();
            Geometrie.convert_geometrie_to_obMol(this, ref oMol);
            // Swaps two substituents of the first bond atom (Open Babel, 1-based). Needs at least
            // two neighbours besides the partner atom.
            bool bret = OpenBabel.OBBuilder.Swap(oMol, b.Idx1 + 1, lstL[0].Idx + 1, b.Idx1 + 1, lstL[1].Idx + 1);
            this.convert_from_obMol(oMol);
            return bret;
        }
        public bool Epimerise(int idA)
        {
            List<Atom> lstL = getAtomsVoisinsOfAtom(this.Atoms[idA]);
            //Modifier l'ordre des substituants afin de transformer le carbanion en carbanion
            var oMol = new OpenBabel.OBMol();
            Geometrie.convert_geometrie_to_obMol(this, ref oMol);
            bool bret = OpenBabel.OBBuilder.Swap(oMol, idA + 1, lstL[0].Idx + 1, idA + 1, lstL[1].Idx + 1);
            this.convert_from_obMol(oMol);
            return bret;
        }
        public bool Remplace(int indiceAtome, string autre)
        {
            bool bool_retour = true;
            switch (autre)
            {
                // An unlisted symbol leaves the atom unchanged, and the call still returns true.
                case "H": this.Atoms[indiceAtome].NumeroAtomique = 1; break;
                case "C": this.Atoms[indiceAtome].NumeroAtomique = 6; break;
                case "N": this.Atoms[indiceAtome].NumeroAtomique = 7; break;
                case "O": this.Atoms[indiceAtome].NumeroAtomique = 8; break;
                case "F": this.Atoms[indiceAtome].NumeroAtomique = 9; break;
                case "Si": this.Atoms[indiceAtome].NumeroAtomique = 14; break;
                case "P": this.Atoms[indiceAtome].NumeroAtomique = 15; break;
                case "S": this.Atoms[indiceAtome].NumeroAtomique = 16; break;
                case "Cl": this.Atoms[indiceAtome].NumeroAtomique = 17; break;
                case "Br": this.Atoms[indiceAtome].NumeroAtomique = 35; break;
                case "I": this.Atoms[indiceAtome].NumeroAtomique = 53; break;
            }

            return bool_retour;
        }
        public bool ChangeMetal(int zMetal)
        {
            var bool_retour = false;
            foreach (var a in this.Atoms)
            {
                // Every metal atom is changed, not just the first.
                if (a.isMetal)
                {
                    a.NumeroAtomique = zMetal;
                    bool_retour = true;


                }
            }
            return bool_retour;
        }
        public bool Substitue(int indiceAtome, string groupement)
        {
            bool bool_retour = true;
            Atom a1 = this.Atoms[indiceAtome];
            List<int> lst = this.Bonds.atomIdsVoisinOfAtom(indiceAtome);
            var lstH = getBondsOfAtom(a1);
            // The first neighbour serves as the direction reference when placing new atoms.
            var idA2 = lst[0];
            Atom a2 = this.Atoms[idA2];
            switch (groupement)
            {
                case "H":
                    if (a1.isMonovalent()) bool_retour = this.Remplace(indiceAtome, "H");
                    else if (a1.isOxygene() || a1.isSoufre())
                    {
                        this.Remplace(indiceAtome, "H");
                        bool_retour = this.RemoveHToAtom(indiceAtome);
                    }
                    else if (a1.isPhosphore() || a1.isAzote())
                    {
                        this.Remplace(indiceAtome, "H");
                        bool_retour = this.RemoveH2ToAtom(indiceAtome);
                    }
                    else if (this.IsCNitrile(indiceAtome).Count > 0)
                    {
                        List<int> rep = this.IsCNitrile(indiceAtome);
                        this.Remplace(indiceAtome, "H");
                        List<Bond> b = this.getBondsOfAtom(this.Atoms[rep[0]]);
                        this.removeAtom(rep[0]);
                        this.removeBond(b[0].Idx);
                    }
                    else if (this.IsCAldehyde(indiceAtome).Count > 0)
                    {
                        List<int> rep = this.IsCAldehyde(indiceAtome);
                        this.Remplace(indiceAtome, "H");
                        List<Bond> b1 = this.getBondsOfAtom(this.Atoms[rep[0]]);
                        List<Bond> b2 = this.getBondsOfAtom(this.Atoms[rep[1]]);
                        if (rep[0] < rep[1])
                        {
                            this.removeAtom(rep[1]);
                            this.removeBond(b2[0].Idx);
                            this.removeAtom(rep[0]);
                            this.removeBond(b1[0].Idx);
                        }
                        else
                        {
                            this.removeAtom(rep[0]);
                            this.removeBond(b1[0].Idx);
                            this.removeAtom(rep[1]);
                            this.removeBond(b2[0].Idx);
                        }
                    }
                    else if (a1.isCarbone() || a1.isSilicium())
                    {
                        this.Remplace(indiceAtome, "H");
                        bool_retour = this.RemoveH3ToAtom(indiceAtome);
                    }
                    break;
                case "CH3": this.substitueParTetravalent(indiceAtome, groupement); break;
                case "OH":
                case "SH":
                    bool_retour = this.substitueParDivalent(indiceAtome, groupement).Item1;
                    break;
                case "NH2":
                case "PH2":
                    bool_retour = this.substitueParTrivalent(indiceAtome, groupement).Item1;
                    break;
                case "F":
                case "Cl":
                case "Br":
                case "I":
                    bool_retour = this.Remplace(indiceAtome, groupement);
                    break;
                case "CN":
                    a1.NumeroAtomique = 6;
                    // N is placed at 1.2 in line with the C–neighbour axis (180°).
                    var pts = this.placeAtomes(1, a2.Position, a1.Position, 1.2, 180.0);
                    var idN = this.Atoms.addAtom(7, pts[0].X, pts[0].Y, pts[0].Z);
                    this.Bonds.addTripleBond(a1.Idx, idN);
                    break;
                case "CHO":
                    a1.NumeroAtomique = 6;
                    var pts2 = this.placeAtomes(2, a2.Position, a1.Position, 1.2, 120.0);
                    var idO1 = this.Atoms.addAtom(8, pts2[0].X, pts2[0].Y, pts2[0].Z);
                    this.Bonds.addDoubleBond(a1.Idx, idO1);
                    var idH1 = this.Atoms.addAtom(1, pts2[1].X, pts2[1].Y, pts2[1].Z);
                    this.Bonds.addSingleBond(a1.Idx, idH1);
                    break;
            }
            return bool_retour;
        }
        public Tuple<bool, int, int> SubstitueCplx(int indiceAtome, string groupement, bool colorNouveau = false)
        {
            if (indiceAtome < 0 || indiceAtome >= this.Atoms.Count) return new Tuple<bool, int, int>(false, indiceAtome, 0);
            bool bool_retour = false;
            // dec is 0, or -1 when the ligand atom was deleted; see the cases below.
            int dec = 0; //décalage suite à supression
            Atom a1 = this.Atoms[indiceAtome];
            if (colorNouveau) a1.FMiseEnValeur = true;
            Point3D pos = a1.Position;
            a1.Charge = 0;
            List<int> lst = this.Bonds.atomIdsVoisinOfAtom(indiceAtome);
            var lstLnk = getBondsOfAtom(a1);
            var idA2 = lst[0];
            Atom a2 = this.Atoms[idA2];
            int ajt = 0;
            switch (groupement)
            {
                case "H":
                case "F":
                case "Cl":
                case "Br":
                case "I": bool_retour = this.substitueParMonovalent(indiceAtome, groupement, colorNouveau); break;
                case "O-":
                    bool_retour = this.substitueParMonovalent(indiceAtome, "O", colorNouveau);
                    a1.Charge = -1;
                    break;
                case "=O":
                    bool_retour = this.substitueParMonovalent(indiceAtome, "O", colorNouveau);
                    if (bool_retour && lstLnk.Count == 1) lstLnk[0].Liaison = LIAISON.DOUBLE;
                    else bool_retour = false;
                    break;
                case "OH":
                case "SH": bool_retour = this.substitueParDivalent(indiceAtome, groupement, colorNouveau).Item1; break;
                case "CH2":
                case "H2O":
                case "NH2":
                case "PH2": bool_retour = this.substitueParTrivalent(indiceAtome, groupement, colorNouveau).Item1; break;
                case "CH3":
                case "SiH3":
                case "NH3":
                case "PH3": bool_retour = this.substitueParTetravalent(indiceAtome, groupement, colorNouveau).Item1; break;
                case "CO":
                    Vector3D v = new Vector3D(pos.X, pos.Y, pos.Z);
                    double norme = v.Length;
                    if (lstLnk.Count == 1 && norme != 0.0)
                    {
                        a1.NumeroAtomique = 6;
                        // Puts the carbon at distance 1.75 from the origin along the old ligand
                        // direction. This assumes the metal sits at the origin, as
                        // buildVraiComplexe places it.
                        a1.Position = new Point3D(1.75 * pos.X / norme, 1.75 * pos.Y / norme, 1.75 * pos.Z / norme);
                        lstLnk[0].Liaison = LIAISON.DOUBLE;
                        ajt = this.Atoms.addAtom(8, 3.0 * a1.Position.X / norme, 3.0 * a1.Position.Y / norme, 3.0 * a1.Position.Z / norme);
                        if (colorNouveau) this.Atoms[ajt].FMiseEnValeur = true;
                        this.Bonds.addDoubleBond(a1.Idx, ajt);
                    }
                    else bool_retour = false;
                    break;
                case "CN":
                    a1.NumeroAtomique = 6;
                    // N is placed at a1 + (a1 - a2): the mirror of the neighbour through a1, so
                    // C≡N continues the M–C line with the same length.
                    ajt = this.Atoms.addAtom(7, 2.0 * a1.Position.X - a2.Position.X,
                                             2.0 * a1.Position.Y - a2.Position.Y,
                                             2.0 * a1.Position.Z - a2.Position.Z);
                    if (colorNouveau) this.Atoms[ajt].FMiseEnValeur = true;
                    this.Bonds.addTripleBond(a1.Idx, ajt);
                    break;
                case "Cp":
                    this.Dummys.Add(new Dummy(this.Identificateur, groupement, pos.X, pos.Y, pos.Z));
                    // The metal–ligand bond becomes a bond to the new dummy, whose index is the
                    // last one in Dummys. The ligand atom itself is then deleted.
                    lstLnk[0].MakeDummy(0, false, this.Dummys.Count - 1, true);
                    this.Atoms.removeAtom(indiceAtome);
                    // After removing the ligand atom, bond atom indices above it are shifted down.
                    // dec = -1 tells the caller that atom indices after indiceAtome have moved by
                    // one.
                    this.Bonds.decrementeAtomIdsSuperieurA(indiceAtome);
                    // The hapto fragment is built around the removed atom's position, oriented
                    // away from atom 0 (the metal in built complexes).
                    this.substitueHapto(this.Atoms[0].Position, pos, groupement, colorNouveau);
                    dec = -1;
                    break;
                case "C=C":
                case "C=CC":
                case "C=CO":
                    this.Dummys.Add(new Dummy(this.Identificateur, groupement, pos.X, pos.Y, pos.Z));
                    lstLnk[0].MakeDummy(0, false, this.Dummys.Count - 1, true);
                    this.Atoms.removeAtom(indiceAtome);
                    this.Bonds.decrementeAtomIdsSuperieurA(indiceAtome);
                    var ret = this.substitueHapto(this.Atoms[0].Position, pos, "C=C", colorNouveau);
                    dec = -1;
                    // ret[2] is the first hydrogen created on the alkene. It is turned into the
                    // methyl or hydroxyl carbon/oxygen.
                    if (groupement == "C=CC") this.substitueParTetravalent(ret[2], "CH3", colorNouveau);
                    if (groupement == "C=CO") this.substitueParDivalent(ret[2], "OH", colorNouveau);
                    break;
                case "0":
                    this.Atoms.removeAtom(indiceAtome);
                    this.Bonds.decrementeAtomIdsSuperieurA(indiceAtome);
                    this.Bonds.Remove(lstLnk[0]);
                    dec = -1;
                    break;
                default:
                    bool_retour = substitueChaine(indiceAtome, groupement, colorNouveau);
                    break;
            }
            return new Tuple<bool, int, int>(bool_retour, indiceAtome, dec);
        }
        private Point3DCollection placeAtomes(int nb, Point3D source, Point3D origine, double longueur, double angle)
        {
            var lstPts = new Point3DCollection();
            var v = new Vector3D(origine.X - source.X, origine.Y - source.Y, origine.Z - source.Z);
            v.Normalize();
            var vref = new Vector3D(0, 0, 1);
            var s2 = v - vref;
            s2.Normalize();
            // Householder reflection I - 2·s·sᵀ with s = (v - z)/|v - z|. It maps the local +z
            // axis onto the unit bond direction v, so points built around z end up around the real
            // bond. If v equals +z, s would be 0/0, which is why the lines below skip the matrix
            // in that case. The fourth row is all zeros; Vector3D.Multiply only uses the 3x3 part.
            var mat = new Matrix3D(1 - 2 * s2.X * s2.X, -2 * s2.X * s2.Y, -2 * s2.X * s2.Z, 0,
                -2 * s2.X * s2.Y, 1 - 2 * s2.Y * s2.Y, -2 * s2.Y * s2.Z, 0,
                -2 * s2.X * s2.Z, -2 * s2.Y * s2.Z, 1 - 2 * s2.Z * s2.Z, 0,
                0, 0, 0, 0);
            var ca = Math.Cos(Math.PI * angle / 180.0);
            var sa = Math.Sin(Math.PI * angle / 180.0);

            // Local frame: the bond runs along +z, and each new atom sits at 'angle' from the
            // incoming bond. With angle 109, -cos gives about +0.33 along z, so the atoms point
            // away from the source. With angle 180 the point is (0, 0, 1), straight on along the
            // bond.
            var pt1 = new Vector3D(sa, 0, -ca);
            // With nb == 2 the second point is the mirror of the first in the xz plane, giving a
            // trigonal arrangement. Otherwise pt1, pt2 and pt3 are 120° apart around z, giving a
            // tetrahedral cap.
            var pt2 = nb == 2 ? new Vector3D(-sa, 0, -ca) : new Vector3D(-sa / 2, Math.Sqrt(3) / 2 * sa, -ca);
            var pt3 = new Vector3D(-sa / 2, -Math.Sqrt(3) / 2 * sa, -ca);

            var res1 = v == vref ? pt1 : Vector3D.Multiply(pt1, mat);
            var res2 = v == vref ? pt2 : Vector3D.Multiply(pt2, mat);
            var res3 = v == vref ? pt3 : Vector3D.Multiply(pt3, mat);

            lstPts.Add(new Point3D(origine.X + longueur * res1.X, origine.Y + longueur * res1.Y, origine.Z + longueur * res1.Z));
            if (nb >= 2) lstPts.Add(new Point3D(origine.X + longueur * res2.X, origine.Y + longueur * res2.Y, origine.Z + longueur * res2.Z));
            if (nb >= 3) lstPts.Add(new Point3D(origine.X + longueur * res3.X, origine.Y + longueur * res3.Y, origine.Z + longueur * res3.Z));
            return lstPts;
        }
        private bool substitueChaine(int indiceAtome, string groupement, bool colorNouveau)
        {
            var bool_retour = false;
            int i = 0;
            int j = 0;
            string s = "";
            List<int> lst = new List<int>() { indiceAtome };
            int k = 1;
            bool db = false;
            bool trpl = false;
            LIAISON l = LIAISON.SIMPLE;
            for (; i < groupement.Length && indiceAtome >= 0; i++)
            {
                var c = groupement.Substring(i, 1);
                // A lowercase letter after a character belongs to a two-letter element symbol such
                // as Si or Cl.
                if (i < groupement.Length - 1)
                {
                    var x = groupement.Substring(i + 1, 1);
                    if ("abcdefghijklmnopqrstuvwxyz".Contains(x))
                    {
                        c += x;
                        i++;
                    }
                }
                l = LIAISON.SIMPLE;
                var m = i + 1;
                // Looks ahead at the bond that follows this atom, skipping over any branch in
                // brackets. This lets the current atom receive the right number of hydrogens:
                // three for a following single bond, two for double, one for triple.
                if (m < groupement.Length) //lecture liaison suivante non encore faite....
                {
                    var lk = groupement.Substring(m, 1);
                    switch (lk)
                    {
                        case "=": l = LIAISON.DOUBLE; break;
                        case "#": l = LIAISON.TRIPLE; break;
                        case "[":
                        case "(":
                            var nb = 1;
                            m = m + 1;
                            lk = groupement.Substring(m, 1);
                            if (lk == "=") { l = LIAISON.DOUBLE; break; }
                            if (lk == "#") { l = LIAISON.TRIPLE; break; }
                            while (nb > 0 && m < groupement.Length - 1)
                            {
                                lk = groupement.Substring(m, 1);
                                if (lk == "[" || lk == "(") nb++;
                                else if (lk == "]" || lk == ")")
                                {
                                    nb--;
                                    if (nb == 0)
                                    {
                                        m++;
                                        lk = groupement.Substring(m, 1);
                                        switch (lk)
                                        {
                                            case "=": l = LIAISON.DOUBLE; break;
                                            case "#": l = LIAISON.TRIPLE; break;
                                        }
                                    }
                                }
                                m++;
                            }
                            break;
                    }
                }
                // Brackets collect a branch into s. Nested brackets are kept in s so the recursive
                // call parses them in turn.
                if (c == "[" || c == "(")
                {
                    j++;
                    if (j > 1) s += c;
                    continue;
                }
                if (c == "]" || c == ")")
                {
                    j--;
                    if (j == 0)
                    {
                        // A closed branch grows from the next hydrogen of the current atom
                        // (lst[k]). lst[0] stays reserved for the main chain.
                        this.substitueChaine(lst[k++], s, colorNouveau);
                        s = "";
                        continue;
                    }
                    s += c;
                    continue;
                }
                if (j > 0)
                {
                    s += c;
                    continue;
                }
                // '=' and '#' written before an atom flag how the next atom attaches to the
                // previous one, through substitueParLiaisonMultiple.
                switch (c)
                {
                    case "=":
                        db = true;
                        continue;
                    case "#":
                        trpl = true;
                        continue;
                    case "C":
                        if (trpl)
                        {
                            // The previous atom's bond is upgraded and this atom gets the
                            // hydrogens matching the multiple bond. lst is replaced by those new
                            // hydrogen ids.
                            lst = this.substitueParLiaisonMultiple(LIAISON.TRIPLE, lst[0], "C", colorNouveau).Item2;
                            trpl = false;
                            continue;
                        }
                        if (db)
                        {
                            lst = this.substitueParLiaisonMultiple(LIAISON.DOUBLE, lst[0], "C", colorNouveau).Item2;
                            db = false;
                            continue;
                        }
                        switch (l)
                        {
                            case LIAISON.TRIPLE: lst = this.substitueParDivalent(lst[0], "CH", colorNouveau).Item2; break;
                            case LIAISON.DOUBLE: lst = this.substitueParTrivalent(lst[0], "CH2", colorNouveau).Item2; break;
                            case LIAISON.SIMPLE: lst = this.substitueParTetravalent(lst[0], "CH3", colorNouveau).Item2; break;
                        }
                        continue;
                    case "Si":
                        lst = this.substitueParTetravalent(lst[0], "SiH3", colorNouveau).Item2;
                        break;
                    case "N":
                        if (trpl)
                        {
                            lst = this.substitueParLiaisonMultiple(LIAISON.TRIPLE, lst[0], "N", colorNouveau).Item2;
                            trpl = false;
                            continue;
                        }
                        if (db)
                        {
                            lst = this.substitueParLiaisonMultiple(LIAISON.DOUBLE, lst[0], "N", colorNouveau).Item2;
                            db = false;
                            continue;
                        }
                        lst = this.substitueParTrivalent(lst[0], "NH2", colorNouveau).Item2;
                        continue;
                    case "O":
                        if (db)
                        {
                            lst = this.substitueParLiaisonMultiple(LIAISON.DOUBLE, lst[0], "O", colorNouveau).Item2;
                            continue;
                        }
                        lst = this.substitueParDivalent(lst[0], "OH", colorNouveau).Item2;
                        break;
                }
            }
            return bool_retour;
        }
        private System.Collections.Generic.List<int> substitueHapto(Point3D source, Point3D origine, string groupement, bool colorNouveau = false)
        {
            var v = new Vector3D(origine.X - source.X, origine.Y - source.Y, origine.Z - source.Z);
            v.Normalize();
            var vref = new Vector3D(0, 0, 1);
            var s2 = v - vref;
            s2.Normalize();
            var mat = new Matrix3D(1 - 2 * s2.X * s2.X, -2 * s2.X * s2.Y, -2 * s2.X * s2.Z, 0,
                -2 * s2.X * s2.Y, 1 - 2 * s2.Y * s2.Y, -2 * s2.Y * s2.Z, 0,
                -2 * s2.X * s2.Z, -2 * s2.Y * s2.Z, 1 - 2 * s2.Z * s2.Z, 0,
                0, 0, 0, 0);
            var csDist = 1.34;
            var chDist = 1.1;
            List<int> lstID = new List<int>();
            switch (groupement)
            {
                case "C=C":
                    var d6 = 0.5;
                    var sr3d2 = Math.Sqrt(3) / 2;
                    //trans
                    var pt1 = new Vector3D(csDist / 2, 0, 0);
                    var pt2 = new Vector3D(-csDist / 2, 0, 0);
                    var ptH1 = new Vector3D(csDist / 2 + chDist * d6, chDist * sr3d2, 0);
                    var ptH2 = new Vector3D(csDist / 2 + chDist * d6, -chDist * sr3d2, 0);
                    var ptH3 = new Vector3D(-csDist / 2 - chDist * d6, chDist * sr3d2, 0);
                    var ptH4 = new Vector3D(-csDist / 2 - chDist * d6, -chDist * sr3d2, 0);
                    var res1 = Vector3D.Multiply(pt1, mat);
                    var res2 = Vector3D.Multiply(pt2, mat);
                    var resh1 = Vector3D.Multiply(ptH1, mat);
                    var resh2 = Vector3D.Multiply(ptH2, mat);
                    var resh3 = Vector3D.Multiply(ptH3, mat);
                    var resh4 = Vector3D.Multiply(ptH4, mat);
                    var id1 = this.Atoms.addAtom(6, origine.X + res1.X, origine.Y + res1.Y, origine.Z + res1.Z);
                    var id2 = this.Atoms.addAtom(6, origine.X + res2.X, origine.Y + res2.Y, origine.Z + res2.Z);
                    var idh1 = this.Atoms.addAtom(1, origine.X + resh1.X, origine.Y + resh1.Y, origine.Z + resh1.Z);
                    var idh2 = this.Atoms.addAtom(1, origine.X + resh2.X, origine.Y + resh2.Y, origine.Z + resh2.Z);
                    var idh3 = this.Atoms.addAtom(1, origine.X + resh3.X, origine.Y + resh3.Y, origine.Z + resh3.Z);
                    var idh4 = this.Atoms.addAtom(1, origine.X + resh4.X, origine.Y + resh4.Y, origine.Z + resh4.Z);
                    if (colorNouveau)
                    {
                        this.Atoms[id1].FMiseEnValeur = true;
                        this.Atoms[id2].FMiseEnValeur = true;
                        this.Atoms[idh1].FMiseEnValeur = true;
                        this.Atoms[idh2].FMiseEnValeur = true;
                        this.Atoms[idh3].FMiseEnValeur = true;
                        this.Atoms[idh4].FMiseEnValeur = true;
                    }
                    lstID.Add(id1);
                    lstID.Add(id2);
                    lstID.Add(idh1);
                    lstID.Add(idh2);
                    lstID.Add(idh3);
                    lstID.Add(idh4);
                    this.Bonds.addDoubleBond(id1, id2);
                    this.Bonds.addSingleBond(id1, idh1);
                    this.Bonds.addSingleBond(id1, idh2);
                    this.Bonds.addSingleBond(id2, idh3);
                    this.Bonds.addSingleBond(id2, idh4);
                    break;
                case "Cp":
                    // r6 ≈ 1.139 is the ring radius and r5 = r6 + 1.1 ≈ 2.239 the distance of the
                    // ring hydrogens from the centre. The five unit vectors are 72° apart: cos 72
                    // ≈ 0.309, sin 72 ≈ 0.951.
                    var r6 = csDist / 1.176;
                    var r5 = r6 + chDist;
                    var pt5_1 = new Vector3D(1, 0, 0);
                    var pt5_2 = new Vector3D(0.309, 0.951, 0);
                    var pt5_3 = new Vector3D(-0.809, 0.588, 0);
                    var pt5_4 = new Vector3D(-0.809, -0.588, 0);
                    var pt5_5 = new Vector3D(0.309, -0.951, 0);
                    var res5_1 = Vector3D.Multiply(pt5_1, mat);
                    var res5_2 = Vector3D.Multiply(pt5_2, mat);
                    var res5_3 = Vector3D.Multiply(pt5_3, mat);
                    var res5_4 = Vector3D.Multiply(pt5_4, mat);
                    var res5_5 = Vector3D.Multiply(pt5_5, mat);
                    var C5_1 = this.Atoms.addAtom(6, origine.X + r6 * res5_1.X, origine.Y + r6 * res5_1.Y, origine.Z + r6 * res5_1.Z);
                    var C5_2 = this.Atoms.addAtom(6, origine.X + r6 * res5_2.X, origine.Y + r6 * res5_2.Y, origine.Z + r6 * res5_2.Z);
                    var C5_3 = this.Atoms.addAtom(6, origine.X + r6 * res5_3.X, origine.Y + r6 * res5_3.Y, origine.Z + r6 * res5_3.Z);
                    var C5_4 = this.Atoms.addAtom(6, origine.X + r6 * res5_4.X, origine.Y + r6 * res5_4.Y, origine.Z + r6 * res5_4.Z);
                    var C5_5 = this.Atoms.addAtom(6, origine.X + r6 * res5_5.X, origine.Y + r6 * res5_5.Y, origine.Z + r6 * res5_5.Z);
                    var H5_1 = this.Atoms.addAtom(1, origine.X + r5 * res5_1.X, origine.Y + r5 * res5_1.Y, origine.Z + r5 * res5_1.Z);
                    var H5_2 = this.Atoms.addAtom(1, origine.X + r5 * res5_2.X, origine.Y + r5 * res5_2.Y, origine.Z + r5 * res5_2.Z);
                    var H5_3 = this.Atoms.addAtom(1, origine.X + r5 * res5_3.X, origine.Y + r5 * res5_3.Y, origine.Z + r5 * res5_3.Z);
                    var H5_4 = this.Atoms.addAtom(1, origine.X + r5 * res5_4.X, origine.Y + r5 * res5_4.Y, origine.Z + r5 * res5_4.Z);
                    var H5_5 = this.Atoms.addAtom(1, origine.X + r5 * res5_5.X, origine.Y + r5 * res5_5.Y, origine.Z + r5 * res5_5.Z);
                    if (colorNouveau)
                    {
                        this.Atoms[C5_1].FMiseEnValeur = true;
                        this.Atoms[C5_2].FMiseEnValeur = true;
                        this.Atoms[C5_3].FMiseEnValeur = true;
                        this.Atoms[C5_4].FMiseEnValeur = true;
                        this.Atoms[C5_5].FMiseEnValeur = true;
                        this.Atoms[H5_1].FMiseEnValeur = true;
                        this.Atoms[H5_2].FMiseEnValeur = true;
                        this.Atoms[H5_3].FMiseEnValeur = true;
                        this.Atoms[H5_4].FMiseEnValeur = true;
                        this.Atoms[H5_5].FMiseEnValeur = true;
                    }
                    lstID.Add(C5_1);
                    lstID.Add(C5_2);
                    lstID.Add(C5_3);
                    lstID.Add(C5_4);
                    lstID.Add(C5_5);
                    lstID.Add(H5_1);
                    lstID.Add(H5_2);
                    lstID.Add(H5_3);
                    lstID.Add(H5_4);
                    lstID.Add(H5_5);
                    // Kekulé pattern for the ring: double, single, double, single, single.
                    this.Bonds.addDoubleBond(C5_1, C5_2);
                    this.Bonds.addSingleBond(C5_2, C5_3);
                    this.Bonds.addDoubleBond(C5_3, C5_4);
                    this.Bonds.addSingleBond(C5_4, C5_5);
                    this.Bonds.addSingleBond(C5_5, C5_1);
                    this.Bonds.addSingleBond(C5_1, H5_1);
                    this.Bonds.addSingleBond(C5_2, H5_2);
                    this.Bonds.addSingleBond(C5_3, H5_3);
                    this.Bonds.addSingleBond(C5_4, H5_4);
                    this.Bonds.addSingleBond(C5_5, H5_5);
                    break;
            }

            return lstID;
        }
        private Tuple<bool, List<int>> substitueParLiaisonMultiple(LIAISON liaison, int indiceAtome, string newSymbol, bool colorNouveau = false)
        {
            Atom atomDep = this.Atoms[indiceAtome];
            List<int> lstLiens = this.Bonds.bondIdsOfAtom(indiceAtome);
            List<Atom> lst = getAtomsVoisinAutreQueHOfAtom(atomDep);
            bool bool_retour = true;
            // The first bond of the atom, assumed to be the one to its parent, takes the new
            // order.
            this.Bonds[lstLiens[0]].Liaison = liaison;
            List<int> lstIDReturn = new List<int>();
            switch (newSymbol)
            {
                case "C":
                    atomDep.NumeroAtomique = 6;
                    switch (liaison)
                    {
                        case LIAISON.DOUBLE:
                            var ptsH2 = placeAtomes(2, this.Atoms[0].Position, atomDep.Position, 1.2, 120.0);
                            var idx2 = this.Atoms.addAtom(1, ptsH2[0].X, ptsH2[0].Y, ptsH2[0].Z);
                            this.Bonds.addSingleBond(atomDep.Idx, idx2);
                            var idx3 = this.Atoms.addAtom(1, ptsH2[1].X, ptsH2[1].Y, ptsH2[1].Z);
                            this.Bonds.addSingleBond(atomDep.Idx, idx3);
                            if (colorNouveau)
                            {
                                this.Atoms[idx2].FMiseEnValeur = true;
                                this.Atoms[idx3].FMiseEnValeur = true;
                            }
                            lstIDReturn.Add(idx2);
                            lstIDReturn.Add(idx3);
                            break;
                        case LIAISON.TRIPLE:
                            var ptsH = placeAtomes(1, this.Atoms[0].Position, atomDep.Position, 1.2, 180.0);
                            var idx1 = this.Atoms.addAtom(1, ptsH[0].X, ptsH[0].Y, ptsH[0].Z);
                            if (colorNouveau) this.Atoms[idx1].FMiseEnValeur = true;
                            this.Bonds.addSingleBond(atomDep.Idx, idx1);
                            lstIDReturn.Add(idx1);
                            break;
                    }
                    break;
                case "N":
                    atomDep.NumeroAtomique = 7;
                    if (liaison == LIAISON.DOUBLE)
                    {
                        var ptsH = placeAtomes(1, this.Atoms[0].Position, atomDep.Position, 1.2, 120);
                        var id = this.Atoms.addAtom(1, ptsH[0].X, ptsH[0].Y, ptsH[0].Z);
                        if (colorNouveau) this.Atoms[id].FMiseEnValeur = true;
                        this.Bonds.addSingleBond(atomDep.Idx, id);
                        lstIDReturn.Add(id);
                    }
                    break;

                case "O": atomDep.NumeroAtomique = 8; break;
            }

            return new Tuple<bool, List<int>>(bool_retour, lstIDReturn);
        }
        private bool substitueParMonovalent(int indiceAtome, string newSymbol, bool colorNouveau = false)
        {
            bool bool_retour = true;
            Atom a1 = this.Atoms[indiceAtome];
            if (a1.isMonovalent()) bool_retour = this.Remplace(indiceAtome, newSymbol);
            else if (a1.isOxygene() || a1.isSoufre())
            {
                this.Remplace(indiceAtome, newSymbol);
                bool_retour = this.RemoveHToAtom(indiceAtome);
            }
            else if (a1.isPhosphore() || a1.isAzote())
            {
                this.Remplace(indiceAtome, newSymbol);
                bool_retour = this.RemoveH2ToAtom(indiceAtome);
            }
            else if (a1.isCarbone() || a1.isSilicium())
            {
                this.Remplace(indiceAtome, newSymbol);
                bool_retour = this.RemoveH3ToAtom(indiceAtome);
            }
            if (colorNouveau) a1.FMiseEnValeur = true;
            return bool_retour;
        }
        private Tuple<bool, List<int>> substitueParDivalent(int indiceAtome, string groupement, bool colorNouveau = false)
        {
            Atom a1 = this.Atoms[indiceAtome];
            bool bool_retour = true;
            var idx2 = this.Bonds.atomIdsVoisinOfAtom(indiceAtome)[0];
            var a2 = this.Atoms[idx2];
            switch (groupement)
            {

                case "CH": a1.NumeroAtomique = 6; break;
                case "OH": a1.NumeroAtomique = 8; break;
                case "SH": a1.NumeroAtomique = 16; break;
            }
            // 180° keeps a CH linear, as on a triple bond; 109° gives the tetrahedral angle for OH
            // and SH.
            var ptsH = placeAtomes(1, this.Atoms[0].Position, a1.Position, 1.2, groupement == "CH" ? 180 : 109); //angle à 180° pour CH pour VRAIE substitution....
            var idH = this.Atoms.addAtom(1, ptsH[0].X, ptsH[0].Y, ptsH[0].Z);
            if (colorNouveau) this.Atoms[idH].FMiseEnValeur = true;
            this.Bonds.addSingleBond(a1.Idx, idH);
            var lst = new List<int>();
            lst.Add(idH);
            return new Tuple<bool, List<int>>(bool_retour, lst);
        }
        private Tuple<bool, List<int>> substitueParTrivalent(int indiceAtome, string groupement, bool colorNouveau = false)
        {
            bool bool_retour = true;
            Atom a1 = this.Atoms[indiceAtome];
            var idx2 = this.Bonds.atomIdsVoisinOfAtom(indiceAtome)[0];
            var a2 = this.Atoms[idx2];
            switch (groupement)
            {
                case "CH2": a1.NumeroAtomique = 6; break;
                case "H2O": a1.NumeroAtomique = 8; break;
                case "NH2": a1.NumeroAtomique = 7; break;
                case "PH2": a1.NumeroAtomique = 15; break;
            }
            var ptsH = placeAtomes(2, this.Atoms[0].Position, a1.Position, 1.2, 120.0);
            var idH = this.Atoms.addAtom(1, ptsH[0].X, ptsH[0].Y, ptsH[0].Z);
            this.Bonds.addSingleBond(a1.Idx, idH);
            var idHH = this.Atoms.addAtom(1, ptsH[1].X, ptsH[1].Y, ptsH[1].Z);
            this.Bonds.addSingleBond(a1.Idx, idHH);
            if (colorNouveau) this.Atoms[idH].FMiseEnValeur = true;
            if (colorNouveau) this.Atoms[idHH].FMiseEnValeur = true;
            var lst = new List<int>();
            lst.Add(idH);
            lst.Add(idHH);
            return new Tuple<bool, List<int>>(bool_retour, lst);
        }
        private Tuple<bool, List<int>> substitueParTetravalent(int indiceAtome, string groupement, bool colorNouveau = false)
        {
            bool bool_retour = true;
            Atom a1 = this.Atoms[indiceAtome];
            var lstA = this.getAtomsVoisinAutreQueHOfAtom(a1);
            // Needs a non-hydrogen neighbour to orient the new hydrogens. Without one, Item2 is
            // null, not an empty list.
            if (lstA.Count == 0) return new Tuple<bool, List<int>>(false, null);
            switch (groupement)
            {
                case "CH3": a1.NumeroAtomique = 6; break;
                case "SiH3": a1.NumeroAtomique = 14; break;
                case "NH3": a1.NumeroAtomique = 7; break;
                case "PH3": a1.NumeroAtomique = 15; break;
            }
            var ptsH = placeAtomes(3, lstA[0].Position, a1.Position, 1.2, 109);
            var idH = this.Atoms.addAtom(1, ptsH[0].X, ptsH[0].Y, ptsH[0].Z);
            this.Bonds.addSingleBond(a1.Idx, idH);
            var idHH = this.Atoms.addAtom(1, ptsH[1].X, ptsH[1].Y, ptsH[1].Z);
            this.Bonds.addSingleBond(a1.Idx, idHH);
            var idHHH = this.Atoms.addAtom(1, ptsH[2].X, ptsH[2].Y, ptsH[2].Z);
            this.Bonds.addSingleBond(a1.Idx, idHHH);
            if (colorNouveau) this.Atoms[idH].FMiseEnValeur = true;
            if (colorNouveau) this.Atoms[idHH].FMiseEnValeur = true;
            if (colorNouveau) this.Atoms[idHHH].FMiseEnValeur = true;
            var lst = new List<int>();
            // tempInsertion cycles 0, 1, 2 across calls, rotating the order of the returned
            // hydrogen ids. substitueChaine always continues on lst[0], so successive groups grow
            // from a different hydrogen. The counter is per Geometrie and is not reset by Effacer.
            switch (tempInsertion)
            {
                case 0: lst.Add(idH); lst.Add(idHH); lst.Add(idHHH); break;
                case 1: lst.Add(idHH); lst.Add(idHHH); lst.Add(idH); break;
                case 2: lst.Add(idHHH); lst.Add(idHH); lst.Add(idH); break;
            }
            tempInsertion++; //pour ordonner ID spécifiques dans l'ordre attendu par les fonctions
            if (tempInsertion == 3) tempInsertion = 0;
            return new Tuple<bool, List<int>>(bool_retour, lst);
        }
        public bool CanMakeCationAnionOrRadical(int indiceAtome)
        {
            // Only a hydrogen whose neighbour is not already a cation, anion or radical qualifies.
            if (!this.Atoms[indiceAtome].isHydrogene()) return false;
            var lst = getAtomsVoisinsOfAtom(this.Atoms[indiceAtome]);
            if (lst.Count < 1) return false;
            return !lst[0].IsCationAnionOrRadical();
        }
        public bool TraiteCationAnionOrRadical(int indiceAtome, string action)
        {
            bool bool_retour = true;
            // "H" puts a hydrogen back on the charged atom. Any other action removes this hydrogen
            // and turns its neighbour into a cation, anion or radical.
            if (action == "H")
            {
                this.Atoms[indiceAtome].Charge = 0;
                var pos = this.Atoms[indiceAtome].RegenereH();
                var id = this.Atoms.addAtom(1, pos.X, pos.Y, pos.Z);
                this.Bonds.addSingleBond(indiceAtome, id);
            }
            else
            {
                var a2 = getAtomsVoisinsOfAtom(this.Atoms[indiceAtome])[0];
                var b2 = getBondsOfAtom(this.Atoms[indiceAtome])[0];
                switch (action)
                {
                    case "CATION": a2.MakeCation(this.Atoms[indiceAtome]); break;
                    case "ANION": a2.MakeAnion(this.Atoms[indiceAtome]); break;
                    case "RADICAL": a2.MakeRadical(this.Atoms[indiceAtome]); break;
                }
                this.removeAtom(this.Atoms[indiceAtome].Idx);
                this.removeBond(b2.Idx);
            }
            return bool_retour;
        }

        private bool RemoveHToAtom(int indiceAtome)
        {
            bool bool_retour = true;
            var lstH = hydrogeneVoisinsOfAtom(this.Atoms[indiceAtome]);
            // Removes one hydrogen from the atom and returns false if it has none. Its single bond
            // is removed after it.
            if (lstH.Count == 0) return false;
            var lstb = getBondsOfAtom(lstH[0]);
            if (lstb.Count == 0) return false;
            this.removeAtom(lstH[0].Idx);
            this.removeBond(lstb[0].Idx);
            return bool_retour;
        }
        private bool RemoveH2ToAtom(int indiceAtome)
        {
            bool bool_retour = true;
            var lstH = hydrogeneVoisinsOfAtom(this.Atoms[indiceAtome]);
            if (lstH.Count < 2) return false;
            int idH1 = lstH[0].Idx;
            int idH2 = lstH[1].Idx;
            var lstb1 = getBondsOfAtom(lstH[0]);
            var lstb2 = getBondsOfAtom(lstH[1]);

            if (lstb1.Count * lstb2.Count == 0) return false;
            int idb1 = lstb1[0].Idx;
            int idb2 = lstb2[0].Idx;
            // The idb values read above are replaced by those returned from removeAtom. Atoms are
            // removed highest index first, then bonds the same way, so earlier removals never
            // shift pending ids.
            if (idH1 < idH2)
            {
                idb2 = removeAtom(idH2);
                idb1 = removeAtom(idH1);
            }
            else
            {
                idb1 = removeAtom(idH1);
                idb2 = removeAtom(idH2);
            }

            if (idb1 < idb2)
            {
                this.removeBond(idb2);
                this.removeBond(idb1);
            }
            else
            {
                this.removeBond(idb1);
                this.removeBond(idb2);
            }
            return bool_retour;
        }
        private bool RemoveH3ToAtom(int indiceAtome)
        {
            bool bool_retour = true;
            var lstH = hydrogeneVoisinsOfAtom(this.Atoms[indiceAtome]);
            if (lstH.Count < 3) return false;
            int idH1 = lstH[0].Idx;
            int idH2 = lstH[1].Idx;
            int idH3 = lstH[2].Idx;
            var lstb1 = getBondsOfAtom(lstH[0]);
            var lstb2 = getBondsOfAtom(lstH[1]);
            var lstb3 = getBondsOfAtom(lstH[2]);
            if (lstb1.Count * lstb2.Count * lstb3.Count == 0) return false;
            int idb1 = lstb1[0].Idx;
            int idb2 = lstb2[0].Idx;
            int idb3 = lstb3[0].Idx;
            // Descending order, so each removal leaves the still-pending lower ids valid. Bonds
            // are removed the same way.
            foreach(var i in JalteNex.MathUtil.ordreDecroissantOf(idH1, idH2, idH3)) removeAtom(i);
            foreach (var i in JalteNex.MathUtil.ordreDecroissantOf(idb1, idb2, idb3)) removeBond(i);
            return bool_retour;
        }
        #endregion
    }
}
