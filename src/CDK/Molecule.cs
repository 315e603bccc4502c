/*
 * Extends AtomContainer with the editing and measuring behaviour of a molecule editor. A
 * four-slot, most-recent-first atom selection feeds the distance, angle and dihedral messages, and
 * it drives the rotation of the group on one side of the selected central bond; that group's atom
 * list is cached until the selection changes. Neighbour queries by atomic number classify
 * hydrogens and carbons. These classes feed bond-order conversion, group substitution (which
 * builds new atoms geometrically from existing positions) and the type codes written by
 * TinkerLine. Most queries index Atoms through Atom.Idx, so the editing methods call ResetIdx
 * after adding or removing atoms. Further methods read optimised coordinates and a dipole from
 * report text, and evaluate Huckel pi-orbital values and gradients for isosurface drawing.
 */
using System;
using System.Collections.Generic;
using TelriTia;
using JalteNex;
using Mol3D;

namespace CDK
{
	public class Molecule : AtomContainer
	{
		/// <summary>
		/// Set to true by OptimiseGeometrie after a dipole moment has been read from the report;
		/// CommonConstruct starts it at false.
		/// </summary>
		public bool ShowMomentDipolaire;
        /// <summary>
        /// Number of non-empty slots in selection, recounted from scratch by AjouteSelection and
        /// zeroed by EffacerSelection. Diedre, IncrementRotationGroupement and RotationGroupement
        /// act only when it is exactly 4.
        /// </summary>
        private int nbSel;
        /// <summary>
        /// Atom indices that RotationGroupement moves. SaveRotationGroupementIDs fills it on first
        /// need, and AjouteSelection, EffacerSelection and ClearRotationGroupementIDs clear it, so
        /// repeated rotations of one selection reuse a single graph walk.
        /// </summary>
        private System.Collections.Generic.List<int> refRotationAtomIDs;
        /// <summary>
        /// Used by the substitution helpers to configure each new atom from its symbol; Substitue_A
        /// falls back to a PseudoAtom when configuration throws.
        /// </summary>
        private config.IsotopeFactory isotopeFactory;
        /// <summary>
        /// False when IsotopeFactory.Instance threw during construction; IsConvertible and
        /// IsSubstituable then return false for every request.
        /// </summary>
        private bool goodEditor;
		private bool showOMHuckel;
		/// <summary>
		/// Maps an orbital slot number, the numat handed to getOrbital, to an atom index.
		/// coeffHuckel holds the coefficient for the same slot, so it needs at least as many
		/// entries as this list.
		/// </summary>
		private System.Collections.Generic.List<int> atomHuckelListe;
		private DataOrbitale3D dataOrbital;
		/// <summary>
		/// Isosurface objects built by ConstructOMHuckel, two per orbital slot, cleared and
		/// refilled on each rebuild.
		/// </summary>
		private System.Collections.ArrayList mCs_vector;
		private double[] coeffHuckel;

        public bool ShowStereo { get; set; }

        public int Charge { get; set; }

        protected double momentDipolaire { get; set; }

        /// <summary>
        /// Index of the atom under the pointer; -1 means none, as set by CommonConstruct. BondOver
        /// follows the same convention for bonds.
        /// </summary>
        public int AtomOver { get; set; }

        public int BondOver { get; set; }

        /// <summary>
        /// Target dihedral angle in radians; RotationGroupement() turns the cached group until the
        /// four selected atoms reach it.
        /// </summary>
        public double ThetaGroupement { get; set; }

        /// <summary>
        /// Passed to Atom.GetRayon, so the bounding box from GetVolume and the radius from GetRayon
        /// depend on the current drawing style.
        /// </summary>
        public REPRESENTATION Representation { get; set; }

        public double MomentDipolaire
        {
            get { return momentDipolaire; }
        }

        public int NbSel
        {
            get { return nbSel; }
        }

        /// <summary>
        /// French number formats use a comma as the decimal separator. OptimiseGeometrie therefore
        /// turns '.' into ',' before parsing with nfi, and TinkerLine writes coordinates with
        /// commas.
        /// </summary>
        private System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("fr-FR", false).NumberFormat;
        /// <summary>
        /// Dipole components read by OptimiseGeometrie, stored in the order the report lists them.
        /// </summary>
        protected double[] vecteurMomentDipolaire = new double[3];
        /// <summary>
        /// Atom the dipole is attached to; it stays -1 until OptimiseGeometrie sets it through
        /// AttacheMomentDipolaire.
        /// </summary>
        protected int atomPorteurMomentDipolaire = -1;
        /// <summary>
        /// Four selection slots, most recent atom first, with -1 for an empty slot. Measurements
        /// and the rotation read the slots in this order, so slots 0 and 3 are the outer atoms of a
        /// dihedral and slots 1 and 2 are its axis.
        /// </summary>
        private int[] selection = new int[4];

		public Molecule()
        {
            CommonConstruct();
        }

        public Molecule(int atomCount, int bondCount) : base(atomCount, bondCount)
        {
            CommonConstruct();
        }

        public Molecule(AtomContainer ac) : base(ac)
        {
            CommonConstruct();
        }

        /// <summary>
        /// Copies atoms and bonds through the base copy, then Charge and ShowStereo. Selection,
        /// rotation cache, dipole and orbital state start fresh from CommonConstruct instead of
        /// being copied from mol.
        /// </summary>
        public Molecule(Molecule mol) : base(mol)
        {
            CommonConstruct();
            Charge = mol.Charge;
            ShowStereo = mol.ShowStereo;
        }

        public Molecule(TelriTia.TelbeTra mol2D)
        {
            CommonConstruct();
            for (int i = 0; i < mol2D._Natom; i++)
            {
                TelriTia.ADAtom a = mol2D._atoms[i];
                // 2D coordinates are used with z = 0. Bond endpoints are the TelbeTra atom indices,
                // which match because atoms are added in the same order.
                Atom at = new Atom(a._formule, a._x, a._y, 0);
                // The atomic number is set explicitly because AtomesVoisinsByZ, and with it every
                // Carbone/Oxygene/AzoteVoisins query, compares AtomicNumber and not the symbol.
                at.AtomicNumber = a._Z;
                addAtom(at);
            }
            for (int i=0; i < mol2D._Nbond; i++)
            {
                TelriTia.ADBond b = mol2D._bonds[i];
                addBond(b._a1, b._a2, b._order);
            }
        }

        /// <summary>
        /// Shared initialisation called by every constructor after the base constructor has filled
        /// atoms and bonds. It resets selection, hover indices, rotation target, Huckel state and
        /// the surface list.
        /// </summary>
        private void CommonConstruct()
        {
            ShowStereo = false;
            ShowMomentDipolaire = false;
            Charge = 0;
            nbSel = 0;
            for (int i=0; i<4; i++)
            {
                selection[i] = -1;
            }
            refRotationAtomIDs = new List<int>();
            AtomOver = -1;
            BondOver = -1;
            goodEditor = true;
            // If the isotope factory cannot be obtained, construction still succeeds; goodEditor
            // then makes IsConvertible and IsSubstituable refuse every request.
            try
            {
                isotopeFactory = config.IsotopeFactory.Instance;
            }
            catch
            {
                goodEditor = false;
            }
            ThetaGroupement = 0;
            // HideOMHuckel allocates atomHuckelListe, so the list is non-null from construction
            // on, even before any orbital is shown.
            HideOMHuckel();
            dataOrbital = new DataOrbitale3D();
            mCs_vector = new System.Collections.ArrayList();
        }

        //***************************METHODES SURCHAGEES*******************************

        public override string ToString()
        {
            // Wraps the base description with this molecule's Id, giving Molecule(id, base text).
            string s = "";
            s += "Molecule(" + this.Id.ToString() + ", ";
            s += base.ToString();
            s += ")";
            return s;
        }
        //***************************TRAITE LES SELECTIONS******************
        // Pour les fenêtres non doublables (measure)
        public void TraiteSelection(int sel)
        {
            // Only toggles the SELECTED flag of one atom. The selection slots and nbSel are left
            // untouched, so measurements and rotation do not see atoms picked this way.
            // Out-of-range indices are ignored.
            if (sel >= 0 && sel < atomCount)
            {
                Atoms[sel].Flags[CDKConstants.SELECTED] = !Atoms[sel].Flags[CDKConstants.SELECTED];
            }
        }
        // For multiple selections
        public void TraiteSelection(System.Collections.Generic.List<int> selArray)
        {
            // Toggles each listed atom in turn, so an index listed twice ends up with its flag
            // unchanged.
            for (int i = 0; i < selArray.Count; i++)
            {
                TraiteSelection(selArray[i]);
            }
        }

        /// <summary>
        /// Empties all four slots, clears every atom's SELECTED flag and drops the cached rotation
        /// group, returning selection state to what CommonConstruct left.
        /// </summary>
        public void EffacerSelection()
        {
            for (int i=0; i<4; i++)
            {
                selection[i] = -1;
            }
            nbSel = 0;
            for (int i=0; i<atomCount; i++)
            {
                Atoms[i].Flags[CDKConstants.SELECTED] = false;
            }
            refRotationAtomIDs.Clear();
       }

        //Ajoute la sélection
        //retourne nb de sélection
        public int AjouteSelection(int sel, int modulo)
        {
            // Keeps the four slots as a most-recent-first list. Picking an atom already held
            // removes it and closes the gap. Otherwise the atom is pushed into slot 0, older
            // entries shift down, and at most modulo entries are kept. Flags and nbSel are then
            // rebuilt from the slots. An out-of-range sel changes nothing but still drops the
            // cached rotation group, and the current count is returned.
            if (sel >= 0 && sel < atomCount)
            {
                // On test si le point existe déjà dans la liste
                if (selection[3] == sel)
                {
                    selection[3] = -1;
                }
                else if (selection[2] == sel)
                {
                    selection[2] = selection[3];
                    selection[3] = -1;
                }
                else if (selection[1] == sel)
                {
                    selection[1] = selection[2];
                    selection[2] = selection[3];
                    selection[3] = -1;
                }
                else if (selection[0] == sel)
                {
                    selection[0] = selection[1];
                    selection[1] = selection[2];
                    selection[2] = selection[3];
                    selection[3] = -1;
                }
                else
                {
                    // modulo caps how many atoms stay selected. With modulo 2 and slots
                    // [5,-1,-1,-1], selecting 7 gives [7,5,-1,-1], and selecting 9 next gives
                    // [9,7,-1,-1], dropping 5. With modulo 4 the same sequence gives [9,7,5,-1].
                    selection[3] = (modulo >= 4) ? selection[2] : -1;
                    selection[2] = (modulo >= 3) ? selection[1] : -1;
                    selection[1] = (modulo >= 2) ? selection[0] : -1;
                    selection[0] = sel;
                }

                // Flags are cleared and then set again from the slots rather than toggled, so
                // atoms marked earlier through TraiteSelection lose their mark here.
                for (int i=0; i<atomCount; i++)
                {
                    Atoms[i].Flags[CDKConstants.SELECTED] = false;
                }
                nbSel = 0;
                if (selection[0] >= 0)
                {
                    Atoms[selection[0]].Flags[CDKConstants.SELECTED] = true;
                    nbSel++;
                }
                if (selection[1] >= 0)
                {
                    Atoms[selection[1]].Flags[CDKConstants.SELECTED] = true;
                    nbSel++;
                }
                if (selection[2] >= 0)
                {
                    Atoms[selection[2]].Flags[CDKConstants.SELECTED] = true;
                    nbSel++;
                }
                if (selection[3] >= 0)
                {
                    Atoms[selection[3]].Flags[CDKConstants.SELECTED] = true;
                    nbSel++;
                }
            }
            // Any selection change can move the rotation axis or the moving side, so the cached
            // group is discarded; RotationGroupement recomputes it on its next call.
            ClearRotationGroupementIDs();
            return nbSel;
        }

        public string GetMessageDistance()
        {
            string s = "";
            double d = 0;
            // Measures between the two most recently picked atoms; distance fails, giving the
            // error text, when either slot is empty (-1).
            if (distance(selection[0], selection[1], ref d))
            {
                // The coordinate distance is multiplied by 100 to give the pm value printed below,
                // so 1.54 becomes 154. The '#' format rounds to a whole number.
                d = d * 100;
                s = "Distance entre les atomes ";
                s += Atoms[selection[0]].Symbol;
                s += " et ";
                s += Atoms[selection[1]].Symbol;
                s += " = ";
                s += d.ToString("#");
                s += " pm";
            }
            else
            {
                s = "Impossible de calculer la distance entre les atomes !";
            }
            return s;
        }

        public string GetMessageAngle()
        {
            string s = "";
            double a = 0;
            // Uses the three most recent picks in slot order, so slot 1 is passed as the middle
            // atom.
            if (angle(selection[0], selection[1], selection[2], ref a))
            {
                // 57.2957... is 180/pi and converts the radian result to degrees. The absolute
                // value keeps only the magnitude, which is printed with one decimal.
                a = a * 57.29577951308232;
                a = Math.Abs(a);
                s = "Angle entre les atomes ";
                s += Atoms[selection[0]].Symbol;
                s += ", ";
                s += Atoms[selection[1]].Symbol;
                s += " et ";
                s += Atoms[selection[2]].Symbol;
                s += " = ";
                s += a.ToString("#0.0");
                s += " °";
            }
            else
            {
                s = "Impossible de calculer l'angle entre les atomes !";
            }
            return s;
        }

        public string GetMessageDiedre()
        {
            string s = "";
            double a = 0;
            // Uses all four slots in order; with fewer than four filled, an empty slot holds -1
            // and the error text is returned.
            if (anglediedre(selection[0], selection[1], selection[2], selection[3], ref a))
            {
                a = a * 57.29577951308232;
                // Unlike Diedre, the sign is dropped here, so dihedrals of +60 and -60 degrees
                // produce the same message.
                a = Math.Abs(a);
                s = "Angle dièdre entre les atomes ";
                s += Atoms[selection[0]].Symbol;
                s += ", ";
                s += Atoms[selection[1]].Symbol;
                s += ", ";
                s += Atoms[selection[2]].Symbol;
                s += " et ";
                s += Atoms[selection[3]].Symbol;
                s += " = ";
                s += a.ToString("#0.0");
                s += " °";
            }
            else
            {
                s = "Impossible de calculer l'angle dièdre entre les atomes !";
            }
            return s;
        }

        /// <summary>
        /// Returns the signed dihedral of the four selected atoms in degrees. With fewer than four
        /// selected, d stays 0, and 0 times the factor is still 0.
        /// </summary>
        public double Diedre()
        {
            double d = 0;
            if (nbSel == 4)
                anglediedre(selection[0], selection[1], selection[2], selection[3], ref d);
            d = d * 57.29577951308232;
            return d;
        }

        //*************************************************HYDROGENES******************************

        //type hydrogene lie a un oxygene d un alcool
        protected bool IsHydrogene_Alcool(int hID)
        {
            // H liés à O d'alcool R-OH
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            // Recognises an H-O-C pattern. The hydrogen needs exactly one oxygen neighbour, that
            // oxygen exactly one carbon neighbour, and that carbon three neighbours besides the
            // oxygen. Any failed step returns false.
            if (hID < 0 || hID >= atomCount)
            {
                return false;
            }

            if (!Atoms[hID].IsHydrogene())
            {
                return false;
            }

            int idO = -1;
            int idC = -1;
            // OxygeneVoisins writes its first match into idO; the remaining ref arguments are
            // scratch values that the next calls overwrite.
            if (OxygeneVoisins(hID, -1, ref idO, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }
            if (CarboneVoisins(idO, -1, ref idC, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }
            // Three neighbours once the oxygen is excluded means the carbon has four bonded atoms
            // in all.
            return AtomesVoisins(idC, idO, ref id1, ref id2, ref id3, ref id4) == 3;
        }

        // type Hydrogene lié à Azote amines 1,2,3
        protected bool IsHydrogene_Amine(int hID)
        {
            // H liés à N d'amine R-NH2
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            // Same chain as IsHydrogene_Alcool with nitrogen in place of oxygen. The H needs one N
            // neighbour, the N exactly one carbon, and that carbon three other neighbours.
            if (hID < 0 || hID >= atomCount)
            {
                return false;
            }

            if (!Atoms[hID].IsHydrogene())
            {
                return false;
            }

            //Azote a un seul H voisin
            int idN = -1;
            int idC = -1;
            if (AzoteVoisins(hID, -1, ref idN, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }
            //Azote a un seul C voisin
            if (CarboneVoisins(idN, -1, ref idC, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }
            return AtomesVoisins(idC, idN, ref id1, ref id2, ref id3, ref id4) == 3;
        }

        // type Hydrogene acide
        protected bool IsHydrogene_Acide(int hID)
        {
            // H acide d'acide carboxylique
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            // Recognises H-O-C(=O). After the H-O and O-C steps, the carbon must have exactly one
            // oxygen besides the first, and that bond must have order 2.
            if (hID < 0 || hID >= atomCount)
            {
                return false;
            }

            if (!Atoms[hID].IsHydrogene())
            {
                return false;
            }
            //Oxygene a un seul H voisin
            int idO = -1;
            int idC = -1;
            if (OxygeneVoisins(hID, -1, ref idO, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }

            //Oxygene a un seul C voisin
            if (CarboneVoisins(idO, -1, ref idC, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }
            //Carbone a un seul O voisin
            if (OxygeneVoisins(idC, idO, ref id1, ref id2, ref id3, ref id4) != 1)
            {
                return false;
            }

            // id1 was overwritten by the last OxygeneVoisins call, so it now holds the second
            // oxygen of the carbon, not a neighbour of the hydrogen.
            return getBond(Atoms[idC], Atoms[id1]).Order == 2;
        }

        // type Hydrogene amide
        protected bool IsHydrogene_Amide(int hID)
        {
            // H amide de acide carboxylique
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            // Recognises H-N-C(=O) with the same steps as IsHydrogene_Acide, the first step
            // looking for nitrogen instead of oxygen. The carbon may carry only one oxygen.
            if (hID < 0 || hID >= atomCount)
            {
                return false;
            }

            if (!Atoms[hID].IsHydrogene())
            {
                return false;
            }
            //Azote a un seul H voisin
            int idN = -1;
            int idC = -1;
            if (AzoteVoisins(hID, -1, ref idN, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }

            //Azote a un seul C voisin
            if (CarboneVoisins(idN, -1, ref idC, ref id1, ref id2, ref id3) != 1)
            {
                return false;
            }
            //Carbone a un seul O voisin
            if (OxygeneVoisins(idC, idN, ref id1, ref id2, ref id3, ref id4) != 1)
            {
                return false;
            }
            return getBond(Atoms[idC], Atoms[id1]).Order == 2;
        }

        //******************TYPE CARBONES****************************************
        protected bool IsCarbone_sp3(int cID)
        {
            // The three carbon checks differ only in the neighbour count they accept: 4 for sp3, 3
            // for sp2 and 2 for sp. A carbon with any other count, or an index out of range,
            // matches none of them.
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            if (cID < 0 || cID >= atomCount)
            {
                return false;
            }

            if (!Atoms[cID].IsCarbone())
            {
                return false;
            }

            return AtomesVoisins(cID, -1, ref id1, ref id2, ref id3, ref id4) == 4;
        }

        protected bool IsCarbone_sp2(int cID)
        {
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            if (cID < 0 || cID >= atomCount)
            {
                return false;
            }

            if (!Atoms[cID].IsCarbone())
            {
                return false;
            }

            return AtomesVoisins(cID, -1, ref id1, ref id2, ref id3, ref id4) == 3;
        }

        protected bool IsCarbone_sp(int cID)
        {
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            if (cID < 0 || cID >= atomCount)
            {
                return false;
            }

            if (!Atoms[cID].IsCarbone())
            {
                return false;
            }

            return AtomesVoisins(cID, -1, ref id1, ref id2, ref id3, ref id4) == 2;
        }

        /// <summary>
        /// Carbonyl means an sp2 carbon with a double bond to an oxygen; only the first two oxygen
        /// neighbours are inspected.
        /// </summary>
        protected bool IsCarbone_carbonyle(int cID)
        {
            //carbone sp2 et un oxygene en double liaison
            if (!IsCarbone_sp2(cID))
            {
                return false;
            }

            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            int nbO = OxygeneVoisins(cID, -1, ref id1, ref id2, ref id3, ref id4);
            // id1 and id2 are the first and second oxygen neighbours, and each is tested for bond
            // order 2. A carboxyl carbon whose C=O is listed second therefore still qualifies.
            if ((nbO >= 1) && (getBond(Atoms[cID], Atoms[id1]).Order == 2))
            {
                return true;
            }
            else if ((nbO == 2) && (getBond(Atoms[cID], Atoms[id2]).Order == 2))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Any sp2 carbon that fails the carbonyl test counts as alkene, including sp2 carbons
        /// bonded to nitrogen or other heteroatoms.
        /// </summary>
        protected bool IsCarbone_alcene(int cID)
        {
            //carbone sp2 pas carbonyle
            return IsCarbone_sp2(cID) && !(IsCarbone_carbonyle(cID));
        }

        /// <summary>
        /// Linear scan for the atom spatially nearest to atomId, skipping atomId and idExclu. Ties
        /// keep the lower index. -1 comes back when no other candidate exists, as in a two-atom
        /// molecule with the other atom excluded.
        /// </summary>
        public int AtomeLePlusProche(int atomId, int idExclu)
        {
            double d = 1.0e10;
            Point3d pt1 = Atoms[atomId].Point3d;
            int iMin = -1;
            for (int i = 0; i < atomCount; i++)
            {
                if (i != idExclu && i != atomId)
                {
                    Point3d pt2 = Atoms[i].Point3d;
                    double dist = pt1.Distance(pt2);
                    if (dist < d)
                    {
                        d = dist;
                        iMin = i;
                    }
                }
            }
            return iMin;
        }

        /// <summary>
        /// Same scan restricted to carbons. d is only lowered by a carbon, so a nearer non-carbon
        /// never hides a farther carbon.
        /// </summary>
        public int AtomeDeCarboneLePlusProche(int atomId, int idExclu)
        {
            double d = 1.0e10;
            Point3d pt1 = Atoms[atomId].Point3d;
            int iMin = -1;
            for (int i = 0; i < atomCount; i++)
            {
                if (i != idExclu && i != atomId)
                {
                    Point3d pt2 = Atoms[i].Point3d;
                    double dist = pt1.Distance(pt2);
                    if (dist < d && Atoms[i].IsCarbone())
                    {
                        d = dist;
                        iMin = i;
                    }
                }
            }
            return iMin;
        }

        /// <summary>
        /// Same scan skipping hydrogens. Substitue_AB tries these three finders in turn: carbon
        /// first, then any non-hydrogen, then any atom.
        /// </summary>
        public int AtomeLePlusProcheAutreQueH(int atomId, int idExclu)
        {
            double d = 1.0e10;
            Point3d pt1 = Atoms[atomId].Point3d;
            int iMin = -1;
            for (int i = 0; i < atomCount; i++)
            {
                if (i != idExclu && i != atomId)
                {
                    Point3d pt2 = Atoms[i].Point3d;
                    double dist = pt1.Distance(pt2);
                    if (dist < d && !Atoms[i].IsHydrogene())
                    {
                        d = dist;
                        iMin = i;
                    }
                }
            }
            return iMin;
        }

        //*********************SOUS PROGRAMMES CONCERNANT LES ATOMES***********************

        public void ResetIdx()
        {
            // Many queries use Atom.Idx as an index into Atoms. After atoms or bonds are added or
            // removed, this renumbers both atoms and bonds to match their current positions.
            for (int i = 0; i < atomCount; i++)
            {
                Atoms[i].Idx = i;
            }
            for (int i = 0; i < ElectronContainerCount; i++)
            {
                BondContainers[i].Idx = i;
            }
        }

        /// <summary>
        /// Returns the position of the last hydrogen neighbour within the array from
        /// getConnectedAtoms, or -1 when there is none. The value counts among atomId's neighbours,
        /// not among the molecule's atoms.
        /// </summary>
        public int possedeHydrogene(int atomId)
        {
            int idHyd = -1;
            Atom at = Atoms[atomId];
            if (at != null)
            {
                Atom[] connectedAtoms = getConnectedAtoms(at);
                for (int i = 0; i < connectedAtoms.Length; i++)
                {
                    if (connectedAtoms[i].IsHydrogene() == true)
                    {
                        idHyd = i;
                    }
                }
            }
            return idHyd;
        }

        //type oxygene lie a un hydrogene d un alcool
        public bool IsODeOH(int atomId)
        {
            // O de R-OH
            if ((atomId < 0) || (atomId >= atomCount))
            {
                return false;
            }

            if (!Atoms[atomId].IsOxygene())
            {
                return false;
            }

            // Exactly one hydrogen neighbour is required, whatever else the oxygen bonds to; a
            // water oxygen with two H does not match.
            if (GetNbHVoisins(atomId) == 1)
            {
                return true;
            }
            return false;
        }


        // type Azote lié à 2 hydrogenes amines
        public bool IsNDeNH2(int atomId)
        {
            // N de R-NH2
            if ((atomId < 0) || (atomId >= atomCount))
            {
                return false;
            }

            if (!Atoms[atomId].IsNitrogen())
            {
                return false;
            }

            // Requires exactly two H neighbours on the nitrogen, so NH3 or a secondary amine N-H
            // fails.
            if (GetNbHVoisins(atomId) == 2)
            {
                return true;
            }
            return false;
        }

        // type carbone lié à 3 hydrogenes
        public bool IsCDeCH3(int atomId)
        {
            // C de R-CH3
            if ((atomId < 0) || (atomId >= atomCount))
            {
                return false;
            }

            if (!(Atoms[atomId].IsCarbone()))
            {
                return false;
            }

            // Requires exactly three hydrogen neighbours, so a methane carbon with four H does not
            // match.
            if (GetNbHVoisins(atomId) == 3)
            {
                return true;
            }
            return false;
        }

        //**********************VOISINS**************************************
        public int GetNbHVoisins(int atomID)
        {
            int nbH = 0;
            // Counts the hydrogen neighbours of one atom; an out-of-range index yields 0 rather
            // than an error.
            if (atomID < 0 || atomID >= atomCount)
            {
                return nbH;
            }

            Atom at = Atoms[atomID];
            if (at != null)
            {
                foreach (Atom at2 in getConnectedAtoms(at))
                {
                    if (at2.IsHydrogene())
                    {
                        nbH++;
                    }
                }
            }
            return nbH;
        }

        /// <summary>
        /// Lists up to four neighbours of atomID in the order getConnectedAtoms returns them,
        /// skipping atomIDExclu (pass -1 to skip none); unused slots stay -1. The return value
        /// counts every neighbour that passes, so it can exceed 4 while only four ids are reported.
        /// </summary>
        public int AtomesVoisins(int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            int voisin = 0;
            id1 = id2 = id3 = id4 = -1;
            Atom at = Atoms[atomID];
            if (at != null)
            {
                foreach (Atom at2 in getConnectedAtoms(at))
                {
                    // Idx values are used as indices, so ResetIdx must have run since the last
                    // structural change. An atom with a negative Idx is left out.
                    if ((at2.Idx >= 0) && (at2.Idx != atomIDExclu))
                    {
                        voisin++;
                        if (voisin == 1)
                        {
                            id1 = at2.Idx;
                        }
                        else if (voisin == 2)
                        {
                            id2 = at2.Idx;
                        }
                        else if (voisin == 3)
                        {
                            id3 = at2.Idx;
                        }
                        else if (voisin == 4)
                        {
                            id4 = at2.Idx;
                        }
                    }
                }
            }
            return voisin;
        }

        /// <summary>
        /// Same listing filtered by atomic number Z; unlike AtomesVoisins, it does not skip atoms
        /// with a negative Idx.
        /// </summary>
        public int AtomesVoisinsByZ(int Z, int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            int voisin = 0;
            id1 = id2 = id3 = id4 = -1;
            Atom at = Atoms[atomID];
            if (at != null)
            {
                foreach (Atom at2 in getConnectedAtoms(at))
                {
                    if ((at2.Idx != atomIDExclu) && (at2.AtomicNumber == Z))
                    {
                        voisin++;
                        if (voisin == 1)
                        {
                            id1 = at2.Idx;
                        }
                        else if (voisin == 2)
                        {
                            id2 = at2.Idx;
                        }
                        else if (voisin == 3)
                        {
                            id3 = at2.Idx;
                        }
                        else if (voisin == 4)
                        {
                            id4 = at2.Idx;
                        }
                    }
                }
            }
            return voisin;
        }

        /// <summary>
        /// Wrappers fixing Z at 1, 6, 7, 8 and 16, the atomic numbers of H, C, N, O and S.
        /// </summary>
        public int HydrogeneVoisins(int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            return AtomesVoisinsByZ(1, atomID, atomIDExclu, ref id1, ref id2, ref id3, ref id4);
        }

        public int CarboneVoisins(int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            return AtomesVoisinsByZ(6, atomID, atomIDExclu, ref id1, ref id2, ref id3, ref id4);
        }

        public int AzoteVoisins(int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            return AtomesVoisinsByZ(7, atomID, atomIDExclu, ref id1, ref id2, ref id3, ref id4);
        }

        public int OxygeneVoisins(int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            return AtomesVoisinsByZ(8, atomID, atomIDExclu, ref id1, ref id2, ref id3, ref id4);
        }

        public int SoufreVoisins(int atomID, int atomIDExclu, ref int id1, ref int id2, ref int id3, ref int id4)
        {
            return AtomesVoisinsByZ(16, atomID, atomIDExclu, ref id1, ref id2, ref id3, ref id4);
        }

        /// <summary>
        /// Reports only the first neighbour returned by getConnectedAtoms and the order of that
        /// bond. With no neighbours it returns -1 and multiplicite 0.
        /// </summary>
        public int idAtomeLie(int atomID, ref int multiplicite)
        {
            int id = -1;
            multiplicite = 0;
            Atom at = Atoms[atomID];
            if (at != null)
            {
                foreach (Atom at2 in getConnectedAtoms(at))
                {
                    if (id < 0)
                    {
                        // seul le premier est pris en compte
                        id = at2.Idx;
                        multiplicite = (int)getBond(at, at2).Order;
                    }
                }
            }
            return id;
        }


        /// <summary>
        /// Smallest bond-count distance between any atom of group1 and any atom of group2; 1000 is
        /// returned when either list is empty. Each pair calls nombreLiaisons, which rebuilds the
        /// all-pairs table, so the cost grows with the product of the group sizes.
        /// </summary>
        public int groupeDistance(System.Collections.Generic.List<int> group1, System.Collections.Generic.List<int> group2)
        {
            int distMin = 1000;
            for (int i = 0; i < group1.Count; i++)
            {
                for (int j = 0; j < group2.Count; j++)
                {
                    int dist = nombreLiaisons(group1[i], group2[j]);
                    if (dist < distMin)
                        distMin = dist;
                }
            }
            return distMin;
        }


        /// <summary>
        /// Topological distance in bonds between two atoms, read from an all-pairs shortest-path
        /// table that is computed from the connection matrix on every call. Equal or negative ids
        /// give 0.
        /// </summary>
        public int nombreLiaisons(int id1, int id2)
        {
            int nl = 0;
            if (id1 < 0 || id2 < 0 || id1 == id2)
            {
                return nl;           // identiques ou erreurs
            }

            int n1 = 0;
            var mtrx = getConnectionMatrix(ref n1);
            int[,] dloyd = CDK.graph.PathTools.computeFloydAPSP(mtrx, n1);
            nl = dloyd[id1, id2];
            return nl;
        }

        /// <summary>
        /// Bond-count tests: 1 means directly bonded, 2 means both bonded to a common atom, and 3
        /// means two atoms lie between them.
        /// </summary>
        public bool IsOneTwo(int id1, int id2)
        {
            return (nombreLiaisons(id1, id2) == 1);
        }

        public bool IsOneThree(int id1, int id2)
        {
            return (nombreLiaisons(id1, id2) == 2);
        }

        public bool IsOneFour(int id1, int id2)
        {
            return (nombreLiaisons(id1, id2) == 3);
        }

        //********************METHODES de modifications de la molécule******************************
        // 0 si non lié, 1 si une seule liaison etc...

        public int BondOrder(int id1, int id2)
        {
            // Returns the order of the bond joining two atoms as an integer. It is 0 when the ids
            // are equal or negative, an atom is null, or no bond joins them.
            int multiplicite = 0;
            if ((id1 < 0) || (id2 < 0) || (id1 == id2))
            {
                return multiplicite;            // identiques ou erreurs
            }
            Atom at1 = Atoms[id1];
            Atom at2 = Atoms[id2];
            if ((at1 == null) || (at2 == null))
            {
                return multiplicite;
            }
            Bond bo = getBond(at1, at2);
            if (bo == null)
            {
                return multiplicite;
            }
            multiplicite = (int)bo.Order;

            return multiplicite;
        }

        /// <summary>
        /// True for any bond order above 0, so single, double and triple bonds all count.
        /// </summary>
        public bool IsConnected(int id1, int id2)
        {
            return (BondOrder(id1, id2) > 0);
        }

        /// <summary>
        /// Returns the lowest atom index whose ENCOURS flag is set, or -1. FindChildren uses it as
        /// its work queue, so pending atoms are processed by index rather than by arrival order.
        /// </summary>
        private int FindFirstEnCours()
        {
            int atomID = -1;
            int i = 0;
            while ((atomID < 0) && (i < atomCount))
            {
                if (Atoms[i].Flags[CDKConstants.ENCOURS])
                {
                    atomID = i;
                }
                else
                {
                    i++;
                }
            }
            return atomID;
        }
        /// <summary>
        /// Collects the atoms reached from idFin without passing through idDebut; idDebut is marked
        /// visited in advance so the walk cannot cross it. idFin itself is not added, and atomIDs
        /// is cleared first. For a selection a-b-c-d called with b and c, it gathers c's side of
        /// the b-c bond.
        /// </summary>
        private void FindChildren(ref System.Collections.Generic.List<int> atomIDs, int idDebut, int idFin)
        {
            ResetIdx();
            atomIDs.Clear();
            // Invalid endpoints leave atomIDs empty, which RotationGroupement treats as nothing to
            // rotate.
            if ((idDebut < 0) || (idDebut >= atomCount) || (idFin < 0) || (idFin > atomCount))
            {
                return;
            }

            // initialise les atomes pour trouver les atomes liés à l'atome indiqué
            InitFlags(CDKConstants.VISITED);    // atome déjà visité
            InitFlags(CDKConstants.ENCOURS);    // Atome en cours de visite

            // l'atome de départ
            Atoms[idDebut].setFlag(CDKConstants.VISITED, true);

            // l'atome final
            Atoms[idFin].setFlag(CDKConstants.ENCOURS, true);
            // Each round expands one pending atom. Unvisited, non-pending neighbours become
            // pending and are recorded, then the atom itself is marked visited. The loop ends when
            // no atom is pending.
            int atomCourantID = idFin;
            while (atomCourantID >= 0)
            {
                Atom[] lstAtoms = getConnectedAtoms(Atoms[atomCourantID]);
                for (int i = 0; i < lstAtoms.Length; i++)
                {
                    // A neighbour that is still pending is skipped here, so it is not queued a
                    // second time.
                    if (lstAtoms[i].getFlag(CDKConstants.ENCOURS))
                    {
                        continue;
                    }
                    if (!lstAtoms[i].getFlag(CDKConstants.VISITED))
                    {
                        lstAtoms[i].setFlag(CDKConstants.ENCOURS, true);
                        atomIDs.Add(lstAtoms[i].Idx);
                    }
                }
                Atoms[atomCourantID].setFlag(CDKConstants.ENCOURS, false);
                Atoms[atomCourantID].setFlag(CDKConstants.VISITED, true);
                atomCourantID = FindFirstEnCours();
            }
        }


        // recherche le vecteur orthogonal a 2 vecteurs liés à l'atome
        private bool GetVecteurOrthogonal(Atom atom, ref double dx, ref double dy, ref double dz)
        {
            // Works only for an atom with exactly three neighbours. The cross product of the
            // vectors to the first two neighbours gives the normal of their plane, scaled to unit
            // length. False and a zero vector come back for other neighbour counts or when the two
            // vectors are parallel.
            bool retVal = false;
            dx = dy = dz = 0;
            System.Collections.ArrayList listAtoms = new System.Collections.ArrayList();
            listAtoms = getConnectedAtomsVector(atom);
            if (listAtoms.Count == 3)
            {
                double dx1 = ((Atom)listAtoms[0]).X3d - atom.X3d;
                double dy1 = ((Atom)listAtoms[0]).Y3d - atom.Y3d;
                double dz1 = ((Atom)listAtoms[0]).Z3d - atom.Z3d;
                double dx2 = ((Atom)listAtoms[1]).X3d - atom.X3d;
                double dy2 = ((Atom)listAtoms[1]).Y3d - atom.Y3d;
                double dz2 = ((Atom)listAtoms[1]).Z3d - atom.Z3d;

                dx = dy1 * dz2 - dz1 * dy2;
                dy = -dx1 * dz2 + dz1 * dx2;
                dz = dx1 * dy2 - dy1 * dx2;
                double dd = MathUtil.Norme(dx, dy, dz);
                if (dd != 0)
                {
                    dx /= dd;
                    dy /= dd;
                    dz /= dd;
                    retVal = true;
                }
            }
            return retVal;
        }

        // distance entre deux atomes
        public bool distance(int id1, int id2, ref double d)
        {
            // Euclidean distance from the X, Y, Z coordinates. An out-of-range index or null atom
            // gives false with d = 0.
            d = 0;
            if (id1 < 0 || id1 >= atomCount || id2 < 0 || id2 >= atomCount)
            {
                return false;
            }
            Atom at1 = Atoms[id1];
            Atom at2 = Atoms[id2];
            if (at1 == null || at2 == null)
            {
                return false;
            }
            d = Math.Sqrt((at2.X - at1.X) * (at2.X - at1.X)
                               + (at2.Y - at1.Y) * (at2.Y - at1.Y)
                               + (at2.Z - at1.Z) * (at2.Z - at1.Z));
            return true;
        }

        // angle entre trois atomes
        public bool angle(int id1, int id2, int id3, ref double a)
        {
            a = 0;
            if (id1 < 0 || id1 >= atomCount || id2 < 0 || id2 >= atomCount || id3 < 0 || id3 >= atomCount)
            {
                return false;
            }
            Atom at1 = Atoms[id1];
            Atom at2 = Atoms[id2];
            Atom at3 = Atoms[id3];
            if (at1 == null || at2 == null || at3 == null)
            {
                return false;
            }
            // Every caller in this class multiplies the result by 180/pi, so it is handled as
            // radians.
            a = Vector3d.angle(new Vector3d(at1.X3d, at1.Y3d, at1.Z3d),
                               new Vector3d(at2.X3d, at2.Y3d, at2.Z3d),
                               new Vector3d(at3.X3d, at3.Y3d, at3.Z3d));
            return true;
        }

        // angle diedre
        public bool anglediedre(int id1, int id2, int id3, int id4, ref double d)
        {
            return torsion(id1, id2, id3, id4, ref d);
        }

        /// <summary>
        /// anglediedre delegates here. Any bad index or null atom gives false with d = 0; otherwise
        /// d is the signed torsion that Diedre and the messages convert from radians.
        /// </summary>
        public bool torsion(int id1, int id2, int id3, int id4, ref double d)
        {
            d = 0;
            if (id1 < 0 || id1 >= atomCount || id2 < 0 || id2 >= atomCount || id3 < 0 || id3 >= atomCount || id4 < 0 || id4 >= atomCount)
            {
                return false;
            }
            Atom at1 = Atoms[id1];
            Atom at2 = Atoms[id2];
            Atom at3 = Atoms[id3];
            Atom at4 = Atoms[id4];
            if (at1 == null || at2 == null || at3 == null || at4 == null)
            {
                return false;
            }
            d = Vector3d.torsion(new Vector3d(at1.X3d, at1.Y3d, at1.Z3d),
                                 new Vector3d(at2.X3d, at2.Y3d, at2.Z3d),
                                 new Vector3d(at3.X3d, at3.Y3d, at3.Z3d),
                                 new Vector3d(at4.X3d, at4.Y3d, at4.Z3d));
            return true;
        }

        // taille de la boite englobante de l'objet
        public void GetVolume(ref double DX, ref double DY, ref double DZ)
        {
            // Computes the axis-aligned box enclosing every atom sphere, using each atom's radius
            // for the current Representation, and returns its three edge lengths. Atoms at x = 0
            // and x = 1.5, both of radius 0.5, span -0.5 to 2.0, so DX = 2.5. With no atoms the
            // sentinels are never replaced, and each extent comes out as -2e100.
            double rmin = 1e100;
            double rmax = -1e100;
            double tmin = 1e100;
            double tmax = -1e100;
            double zmin = 1e100;
            double zmax = -1e100;

            for (int i = 0; i < atomCount; i++)
            {
                Atom at = Atoms[i];
                double r = at.GetRayon(Representation);
                double v = at.X3d - r;

                if (v < rmin)
                {
                    rmin = v;
                }

                // v starts at centre minus radius; adding 2r moves it to centre plus radius for
                // the upper bound.
                v += 2 * r;
                if (v > rmax)
                {
                    rmax = v;
                }

                v = at.Y3d - r;
                if (v < tmin)
                {
                    tmin = v;
                }

                v += 2 * r;
                if (v > tmax)
                {
                    tmax = v;
                }

                v = at.Z3d - r;
                if (v < zmin)
                {
                    zmin = v;
                }

                v += 2 * r;
                if (v > zmax)
                {
                    zmax = v;
                }
            }

            DX = rmax - rmin;
            DY = tmax - tmin;
            DZ = zmax - zmin;
        }

        //rayon de la molecule
        public double GetRayon()
        {
            double DX = 0;
            double DY = 0;
            double DZ = 0;

            GetVolume(ref DX, ref DY, ref DZ);

            // Half of the largest box edge: with DX = 2.5 and smaller DY and DZ, the radius is
            // 1.25.
            return Math.Max(DX, Math.Max(DY, DZ)) / 2;
        }

        // quand autres angles que ceux deja calcules
        public double IncrementRotationGroupement(double angle)
        {
            // Reads the current dihedral in degrees (0 when fewer than four atoms are selected)
            // and moves it by a step derived from angle. Beyond ±10 the step is capped at 10,
            // between 1 and 10 the value is used as is, below 1 in magnitude it becomes ±1, and
            // exactly 0 leaves it unchanged.
            double dim = 0;
            if (nbSel == 4)
                anglediedre(selection[0], selection[1], selection[2], selection[3], ref dim);
            dim = dim * 57.29577951308232;
            if (angle < -10)
                dim -= 10;
            else if (angle < -1)
                dim += angle;
            else if (angle < 0)
                dim -= 1;
            else if (angle > 10)
                dim += 10;
            else if (angle > 1)
                dim += angle;
            else if (angle > 0)
                dim += 1;
            // With a current dihedral of 60 degrees, angle = 25 gives 70, angle = 0.3 gives 61 and
            // angle = -4 gives 56. The degree value is returned, and the radian value becomes the
            // new target.
            double an = dim;
            dim = dim * Math.PI / 180.0;
            RotationGroupement(dim);
            return an;
        }

        /// <summary>
        /// Stores the target dihedral in radians and applies it at once.
        /// </summary>
        public bool RotationGroupement(double angle)
        {
            ThetaGroupement = angle;
            return RotationGroupement();
        }

        public void ClearRotationGroupementIDs()
        {
            refRotationAtomIDs.Clear();
        }

        /// <summary>
        /// Rebuilds the moving group for the current four-atom selection: the atoms on the slot-2
        /// side of the bond between slots 1 and 2. Fewer than four selected leaves the list empty.
        /// </summary>
        public void SaveRotationGroupementIDs()
        {
            refRotationAtomIDs.Clear();
            if (nbSel != 4)
                return;
            FindChildren(ref refRotationAtomIDs, selection[1], selection[2]);
        }

        /// <summary>
        /// Rotates the cached group about the axis through slots 1 and 2 so that the dihedral of
        /// slots 0-1-2-3 becomes ThetaGroupement. It measures the current dihedral, takes the
        /// difference and applies one rotation of that size, so a repeated call with the same
        /// target finds a difference of about zero.
        /// </summary>
        public bool RotationGroupement()
        {
            if (nbSel != 4)
            {
                return false;
            }
            // The group is computed lazily. If the walk still finds nothing, there is nothing to
            // rotate and false is returned.
            if (refRotationAtomIDs.Count == 0)
            {
                SaveRotationGroupementIDs();
                if (refRotationAtomIDs.Count == 0)
                    return false;
            }

            double x_cb, y_cb, z_cb;
            double z_ab, x_dc;
            double y_ab, y_dc;
            double z_cb2, x_p, y_p, z_p;
            double x_ba_y, y_ba_x, x_ba_z;
            double z_ba_y, y_ba_z, z_ba_x;

            double[] matrix = new double[9];
            // Trouve la rotation axial
            double xp = Atoms[selection[0]].X - Atoms[selection[1]].X;
            // With a, b, c, d the atoms in slots 0 to 3, these variables hold the bond vectors
            // a-b, b-c and c-d.
            x_cb = Atoms[selection[1]].X - Atoms[selection[2]].X;
            x_dc = Atoms[selection[2]].X - Atoms[selection[3]].X;

            y_ab = Atoms[selection[0]].Y - Atoms[selection[1]].Y;
            y_cb = Atoms[selection[1]].Y - Atoms[selection[2]].Y;
            y_dc = Atoms[selection[2]].Y - Atoms[selection[3]].Y;

            z_ab = Atoms[selection[0]].Z - Atoms[selection[1]].Z;
            z_cb = Atoms[selection[1]].Z - Atoms[selection[2]].Z;
            z_cb2 = Atoms[selection[2]].Z - Atoms[selection[3]].Z;

            // n1 = (a-b) x (b-c) is stored in x_ba_y, x_ba_z, y_ba_x, and n2 = (b-c) x (c-d) in
            // y_ba_z, z_ba_y, z_ba_x, each as x, y, z components in that order. The dihedral is
            // the angle between these two plane normals.
            x_ba_y = y_ab * z_cb - z_ab * y_cb;
            y_ba_z = y_cb * z_cb2 - z_cb * y_dc;
            x_ba_z = -xp * z_cb + z_ab * x_cb;
            z_ba_y = -x_cb * z_cb2 + z_cb * x_dc;
            y_ba_x = xp * y_cb - y_ab * x_cb;
            z_ba_x = x_cb * y_dc - y_cb * x_dc;

            // p = n1 x n2 lies along the b-c axis; whether it points with or against b-c decides
            // the sign of the dihedral below.
            x_p = x_ba_z * z_ba_x - y_ba_x * z_ba_y;
            y_p = -x_ba_y * z_ba_x + y_ba_x * y_ba_z;
            z_p = x_ba_y * z_ba_y - x_ba_z * y_ba_z;

            // cosine and w first hold the squared lengths of n1 and n2. If their product is under
            // 0.01, a plane is degenerate (three atoms nearly in line), and the current angle is
            // taken as 0 by setting the cosine to 1.
            double cosine = x_ba_y * x_ba_y + x_ba_z * x_ba_z + y_ba_x * y_ba_x;
            double w = y_ba_z * y_ba_z + z_ba_y * z_ba_y + z_ba_x * z_ba_x;
            if (cosine * w < 0.01)
            {
                cosine = 1;
            }
            else
            {
                cosine = (x_ba_y * y_ba_z + x_ba_z * z_ba_y + y_ba_x * z_ba_x) / Math.Sqrt(cosine * w);
            }
            // Clamping to ±0.999999 keeps Math.Acos inside its domain when rounding pushes the
            // ratio slightly past ±1, which would otherwise yield NaN.
            if (cosine < -0.999999)
            {
                cosine = -0.999999;
            }
            if (cosine > 0.999999)
            {
                cosine = 0.999999;
            }
            double theta;
            if (x_cb * x_p + y_cb * y_p + z_cb * z_p > 0.0)
            {
                theta = -Math.Acos(cosine);
            }
            else
            {
                theta = Math.Acos(cosine);
            }
            // dtheta is how far the group must turn: a current dihedral of 0.5 rad and a target of
            // 1.0 rad give a 0.5 rad turn.
            double dtheta = ThetaGroupement - theta;

            double x, y, z, vectorNorm;
            double sine = Math.Sin(dtheta);
            double cosine_ = Math.Cos(dtheta);
            double um_cosine_ = 1.0 - cosine_;
            // The axis is the unit vector of b-c. matrix is a 3x3 rotation about that unit axis,
            // built from the sine and cosine of dtheta and stored row by row.
            vectorNorm = MathUtil.Norme(x_cb, y_cb, z_cb);
            x = x_cb / vectorNorm;
            y = y_cb / vectorNorm;
            z = z_cb / vectorNorm;
            matrix[0] = um_cosine_ * x * x + cosine_;
            matrix[1] = um_cosine_ * x * y + sine * z;
            matrix[2] = um_cosine_ * x * z - sine * y;
            matrix[3] = um_cosine_ * x * y - sine * z;
            matrix[4] = um_cosine_ * y * y + cosine_;
            matrix[5] = um_cosine_ * y * z + sine * x;
            matrix[6] = um_cosine_ * x * z + sine * y;
            matrix[7] = um_cosine_ * y * z - sine * x;
            matrix[8] = um_cosine_ * z * z + cosine_;
            // Atomes rotation
            double origX2 = Atoms[selection[1]].X;
            double origY2 = Atoms[selection[1]].Y;
            double origZ2 = Atoms[selection[1]].Z;
            // Each moving atom is translated so that b sits at the origin, rotated, then
            // translated back, so points on the line through b and c keep their place.
            for (int i = 0; i < refRotationAtomIDs.Count; i++)
            {
                int current = refRotationAtomIDs[i];
                Atoms[current].X3d = Atoms[current].X3d - origX2;
                Atoms[current].Y3d = Atoms[current].Y3d - origY2;
                Atoms[current].Z3d = Atoms[current].Z3d - origZ2;
                x = Atoms[current].X3d * matrix[0] + Atoms[current].Y3d * matrix[1] + Atoms[current].Z3d * matrix[2];
                y = Atoms[current].X3d * matrix[3] + Atoms[current].Y3d * matrix[4] + Atoms[current].Z3d * matrix[5];
                z = Atoms[current].X3d * matrix[6] + Atoms[current].Y3d * matrix[7] + Atoms[current].Z3d * matrix[8];
                Atoms[current].X3d = x;
                Atoms[current].Y3d = y;
                Atoms[current].Z3d = z;
                Atoms[current].X3d = Atoms[current].X3d + origX2;
                Atoms[current].Y3d = Atoms[current].Y3d + origY2;
                Atoms[current].Z3d = Atoms[current].Z3d + origZ2;
            }
            return true;
        }

        //***********************************			Minimisation        ********************************************
        public bool OptimiseGeometrie(string fileStr)
        {
            // position de CARTESIAN COORDINATES
            if (fileStr.Length == 0)
            {
                return false;
            }

            // Reads optimised coordinates and a dipole from the text of a calculation report.
            // Coordinates come from the section after the CARTESIAN COORDINATES marker, cut
            // between Z and ATOMIC. Newlines, tabs, carriage returns and spaces are turned into
            // '#' so the rows become one '#'-separated list.
            string subStr = StringUtil.GetField(fileStr, "CARTESIAN COORDINATES", 2);
            subStr = StringUtil.GetDelimitedField(subStr, "Z", "ATOMIC");
            subStr = subStr.Replace("\n", "#");
            subStr = subStr.Replace("\t", "#");
            subStr = subStr.Replace("\r", "#");
            subStr = subStr.Replace(" ", "#");

            // String.Replace works in a single pass, so runs of '#' shrink step by step: '####'
            // becomes '##' and then '#'. The loop stops once no '##' remains.
            bool fini = false;
            while (!fini)
            {
                subStr = subStr.Replace("##", "#");
                if (subStr.IndexOf("##") < 0)
                {
                    fini = true;
                }
            }
            // Each atom row supplies five fields and two extra fields surround the block, so 12
            // fields mean 2 atoms. A count that differs from atomCount aborts before any
            // coordinate changes.
            int fieldCount = (StringUtil.GetFieldCount(subStr, "#") - 2) / 5;
            if (fieldCount != atomCount)
            {
                return false;
            }
            int index = 0;

            // Decimal points become commas so double.Parse with the French nfi reads them; a
            // malformed number throws FormatException rather than returning false.
            subStr = subStr.Replace(".", ",");
            for (int i = 0; i < fieldCount; i++)
            {
                // Within row i, x, y and z are fields 3, 4 and 5 counted from 5*i, matching the
                // five-field rows assumed above.
                double x = double.Parse(StringUtil.GetField(subStr, "#", 3 + 5 * index), nfi);
                double y = double.Parse(StringUtil.GetField(subStr, "#", 4 + 5 * index), nfi);
                double z = double.Parse(StringUtil.GetField(subStr, "#", 5 + 5 * index), nfi);

                XYZ(i, x, y, z);
                index++;
            }
            // Center3D runs after every atom has its new coordinates, so the whole set is
            // recentred together.
            Center3D();

            // The dipole comes from the text between SUM and CARTESIAN. Double spaces are
            // collapsed so single spaces separate the fields; field 4 gives the magnitude and
            // fields 1 to 3 the components.
            string subStr2 = StringUtil.GetDelimitedField(fileStr, "SUM", "CARTESIAN");
            fini = false;
            while (!fini)
            {
                subStr2 = subStr2.Replace("  ", " ");
                if (subStr2.IndexOf("  ") < 0)
                {
                    fini = true;
                }
            }

            subStr2 = subStr2.Replace(".", ",");
            momentDipolaire = double.Parse(StringUtil.GetField(subStr2, " ", 4), nfi);
            for (int i = 0; i < 3; i++)
            {
                this.vecteurMomentDipolaire[i] = double.Parse(StringUtil.GetField(subStr2, " ", 1 + i), nfi);
            }
            // The dipole is anchored to an atom and shown only after both parses have succeeded.
            this.atomPorteurMomentDipolaire = AttacheMomentDipolaire();
            this.ShowMomentDipolaire = true;
            return true;
        }

        //**********************************************Conversion simple double triple liaisons*******************************
        public bool IsConvertible(int indice, ref bool fSimple, ref bool fDouble, ref bool fTriple)
        {
            // Reports which orders the bond at index indice may be switched to, based on the
            // hydrogens on its two atoms. Raising the order by one needs at least one H on each
            // end, raising it by two needs two on each, and lower orders are always offered, while
            // the current order never is. Orders other than 1, 2 or 3 leave the flags as passed in
            // but still return true.
            if (!goodEditor)
            {
                return false;
            }

            if ((indice < 0) || (indice >= getBondCount()))
            {
                return false;
            }
            Bond bo = getBondAt(indice);
            // Both ends are looked up through Atom.Idx, so ResetIdx must have run since the last
            // change.
            int nbHAt1 = GetNbHVoisins(bo.Atoms[0].Idx);
            int nbHAt2 = GetNbHVoisins(bo.Atoms[1].Idx);
            switch ((int)bo.Order)
            {
                case 1:
                    fSimple = false;
                    if ((nbHAt1 >= 1) && (nbHAt2 >= 1)) fDouble = true;
                    else fDouble = false;
                    if ((nbHAt1 >= 2) && (nbHAt2 >= 2)) fTriple = true;
                    else fTriple = false;
                    break;
                case 2:
                    fSimple = true;
                    fDouble = false;
                    if ((nbHAt1 >= 1) && (nbHAt2 >= 1)) fTriple = true;
                    else fTriple = false;
                    break;
                case 3:
                    fSimple = true;
                    fDouble = true;
                    fTriple = false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Sets the bond at indice to order 1. The bond object is fetched before any hydrogen work,
        /// so later renumbering does not change which bond receives the new order; ResetIdx then
        /// renumbers.
        /// </summary>
        public bool ConvertirSimple(int indice)
        {
            if ((indice < 0) || (indice >= getBondCount()))
            {
                return false;
            }
            Bond bo = getBondAt(indice);

            switch ((int)bo.Order)
            {
                case 2:
                    AjouterUnH(bo.Atoms[0].Idx);
                    AjouterUnH(bo.Atoms[1].Idx);
                    break;
                case 3:
                    AjouterDeuxH(bo.Atoms[0].Idx);
                    AjouterDeuxH(bo.Atoms[1].Idx);
                    break;
                case 1:
                    break;
            }
            bo.Order = 1;
            ResetIdx();
            return true;
        }

        public bool ConvertirDouble(int indice)
        {
            if ((indice < 0) || (indice >= getBondCount()))
            {
                return false;
            }
            Bond bo = getBondAt(indice);
            switch ((int)bo.Order)
            {
                // From a single bond, one hydrogen is removed from each end before the order
                // becomes 2, matching the rule in IsConvertible; an end without hydrogen loses
                // nothing.
                case 1:
                    EnleverUnH(bo.Atoms[0].Idx, bo.Atoms[1].Idx);
                    break;
                case 3:
                    AjouterUnH(bo.Atoms[0].Idx);
                    AjouterUnH(bo.Atoms[1].Idx);
                    break;
            }
            bo.Order = 2;
            ResetIdx();
            return true;
        }

        /// <summary>
        /// From a single bond, two hydrogens are removed per end; from a double bond, one per end.
        /// Once indice is valid, the order is set to 3 in every case.
        /// </summary>
        public bool ConvertirTriple(int indice)
        {
            if ((indice < 0) || (indice >= getBondCount()))
            {
                return false;
            }
            Bond bo = getBondAt(indice);
            switch ((int)bo.Order)
            {
                case 1:
                    EnleverDeuxH(bo.Atoms[0].Idx, bo.Atoms[1].Idx);
                    break;
                case 2:
                    EnleverUnH(bo.Atoms[0].Idx, bo.Atoms[1].Idx);
                    break;
                case 3:
                    break;
            }
            bo.Order = 3;
            ResetIdx();
            return true;
        }

        // Est ce un groupement substituable
        public bool IsSubstituable(int indice)
        {
            // An atom qualifies when its valence is 1 or it is the heavy atom of an OH, NH2 or CH3
            // group, as tested by IsODeOH, IsNDeNH2 and IsCDeCH3.
            if (!goodEditor)
            {
                return false;
            }

            bool fSub = false;
            if ((indice < 0) || (indice >= atomCount))
            {
                return false;
            }
            if (Atoms[indice].GetValence() == 1)
            {
                // H, F, Cl, Br, OH
                fSub = true;
            }
            if (IsODeOH(indice))
            {
                // Oxygene R-OH
                fSub = true;
            }
            if (IsNDeNH2(indice))
            {
                // Azote R-NH2
                fSub = true;
            }
            if (IsCDeCH3(indice))
            {
                // Carbone R-CH3
                fSub = true;
            }
            return fSub;
        }

        /// <summary>
        /// Replaces the atom at indice by the group named grp. For a CH3 carbon, NH2 nitrogen or OH
        /// oxygen, the hydrogens are stripped first, so the heavy atom itself becomes the point
        /// that the group builders overwrite.
        /// </summary>
        public bool Substitue(int indice, string grp)
        {
            if ((indice < 0) || (indice >= atomCount))
            {
                return false;
            }
            Atom atSubstitue = Atoms[indice];
            if (IsCDeCH3(indice))
            {
                // on enleve les H
                EnleveH(indice);
            }
            else if (IsNDeNH2(indice))
            {
                // on enleve les H
                EnleveH(indice);
            }
            else if (IsODeOH(indice))
            {
                // on enleve les H
                EnleveH(indice);
            }
            // Removing hydrogens can move the atom to another position. The saved reference plus
            // ResetIdx recovers its current index, so index 5 would become 4 if a hydrogen at
            // index 2 was removed.
            ResetIdx();
            indice = atSubstitue.Idx;
            // A null or unrecognised grp still returns true, with only the hydrogen stripping
            // above having taken place.
            if (grp != null)
            {
                switch (grp)
                {
                    case "H":
                    case "F":
                    case "Cl":
                    case "Br":
                    case "I":
                        Substitue_A(indice, grp);
                        break;
                    case "OH":
                        Substitue_AB(indice, "O", "H");
                        break;
                    case "NH2":
                        Substitue_ABC_sp3(indice, "N", "H", "H");
                        break;
                    case "CH3":
                        Substitue_ABCD(indice, "C", "H", "H", "H");
                        break;
                    case "CH2CH3":
                        Substitue_CH2CH3(indice);
                        break;
                    case "CHO":
                        Substitue_CHO(indice);
                        break;
                    case "COOH":
                        Substitue_COOH(indice);
                        break;
                    case "COOCH3":
                        Substitue_COOCH3(indice);
                        break;
                    case "CONH2":
                        Substitue_CONH2(indice);
                        break;
                    case "OCOCH3":
                        Substitue_OCOCH3(indice);
                        break;
                }
            }
            ResetIdx();
            return true;
        }

        /// <summary>
        /// Swaps one atom for a new atom of the given element at the same position, leaving the
        /// exchange itself to replaceAtomByAtom.
        /// </summary>
        protected bool Substitue_A(int indice, string symbol)
        {
            if ((indice < 0) || (indice >= atomCount))
            {
                return false;
            }
            Atom atQuiPart = Atoms[indice];
            Atom atSub;
            // If the isotope factory cannot configure the symbol, a PseudoAtom with that symbol is
            // used so the replacement still happens.
            try
            {
                Atom a = new Atom(symbol);
                atSub = isotopeFactory.configure(ref a);
            }
            catch
            {
                atSub = new PseudoAtom(symbol);
            }
            // The position is copied into a new Point3d rather than shared with the old atom.
            atSub.Point3d = new Point3d(atQuiPart.Point3d);
            CDK.tools.AtomContainerManipulator.replaceAtomByAtom(this, atQuiPart, atSub);
            ResetIdx();
            return true;
        }

        protected bool Substitue_AB(int indice, string symbolA, string symbolB)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            return Substitue_AB(indice, "O", "H", 1.0, 109.28, ref atLieId2, ref atLieId);
        }

        /// <summary>
        /// Uses the default bond length 1.0 and angle 109.28 degrees, and returns the anchor
        /// neighbour and the new B atom through the refs.
        /// </summary>
        protected bool Substitue_AB(int indice, string symbolA, string symbolB, ref int indiceLie, ref int indiceB)
        {
            return Substitue_AB(indice, symbolA, symbolB, 1.0, 109.28, ref indiceLie, ref indiceB);
        }

        // angle supposé tetraedrique
        protected bool Substitue_AB(int indice, string symbolA, string symbolB, double dAB, double theta, ref int indiceLie, ref int indiceB)
        {
            // Turns the atom at indice into symbolA and bonds a new symbolB atom to it at distance
            // dAB. The angle between the A-B bond and the bond to A's first neighbour is theta. A
            // reference atom fixes the plane, and the placement lying farther from it is chosen.
            bool fRetVal = false;
            Atom atQuiPart = Atoms[indice];
            int index = atQuiPart.Idx;
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            // The first neighbour becomes atLie, the atom the group hangs from; its index is read
            // before the replacement below.
            AtomesVoisins(indice, -1, ref id1, ref id2, ref id3, ref id4);
            Atom atLie = Atoms[id1];

            // colle l atome A a la place
            Atom atSub = new Atom(symbolA, atQuiPart.Point3d);
            isotopeFactory.configure(ref atSub);
            CDK.tools.AtomContainerManipulator.replaceAtomByAtom(this, atQuiPart, atSub);
            atQuiPart.Idx = index;

            // l'atome A est en position
            // on place l'atome B a une distance et theta dans le bon plan
            // on calcul le vecteur dyedre a calcule le plus loin possible angle voulu
            id2 = AtomeDeCarboneLePlusProche(index, id1);
            // The reference is the nearest carbon other than atLie, else the nearest non-hydrogen,
            // else any atom. If none exists, false is returned without adding B.
            if (id2 < 0)
            {
                id2 = AtomeLePlusProcheAutreQueH(index, id1);
            }
            if (id2 < 0)
            {
                id2 = AtomeLePlusProche(index, id1);
            }
            if (id2 < 0)
            {
                return fRetVal;
            }
            Atom atLieAtLie = Atoms[id2];
            Point3d p0 = atQuiPart.Point3d;
            Point3d p1 = atLie.Point3d;
            Point3d p2 = atLieAtLie.Point3d;
            // v1 points from A to atLie and v2 from A to the reference, both of unit length; alpha
            // is the angle between them.
            Vector3d v1 = new Vector3d(p0, p1);
            Vector3d v2 = new Vector3d(p0, p2);
            v1.normalize();
            v2.normalize();
            double cosAlpha = v1.dot(v2);
            double cosTeta = Math.Cos(MathUtil.DegreeToRadian(theta));

            // The new direction u = c*v1 + r*v2 lies in their plane with u·v1 = cos(theta) and |u|
            // = 1, which gives r = sqrt((1-cos²theta)/(1-cos²alpha)) and c = cos(theta) -
            // r*cos(alpha). For theta = 109.28 and alpha = 90 degrees, cos(theta) is about -0.330,
            // r about 0.944 and c about -0.330.
            double r = Math.Sqrt((1.0 - cosTeta * cosTeta) / (1.0 - cosAlpha * cosAlpha));
            double c = cosTeta - r * cosAlpha;
            Point3d p = new Point3d(p0.X + c * v1.X + r * v2.X, p0.Y + c * v1.Y + r * v2.Y, p0.Z + c * v1.Z + r * v2.Z);
            r = -Math.Sqrt((1.0 - cosTeta * cosTeta) / (1.0 - cosAlpha * cosAlpha));
            c = cosTeta - r * cosAlpha;
            Point3d pbis = new Point3d(p0.X + c * v1.X + r * v2.X, p0.Y + c * v1.Y + r * v2.Y, p0.Z + c * v1.Z + r * v2.Z);
            // Of the two solutions, +r and -r, the one farther from the reference atom is kept, so
            // the new atom points away from it.
            double norm0 = p2.Distance(p);
            double norm1 = p2.Distance(pbis);
            Vector3d v3 = new Vector3d(p0, (norm0 < norm1) ? pbis : p);
            v3.normalize();
            // The unit direction is scaled by dAB from A's position.
            p = new Point3d(p0.X + dAB * v3.X, p0.Y + dAB * v3.Y, p0.Z + dAB * v3.Z);
            Atom atB = new Atom(symbolB, p);
            isotopeFactory.configure(ref atB);
            // Idx is set to atomCount before addAtom, so it equals the position the atom is
            // appended at and can be passed to addBond right away.
            atB.Idx = atomCount;
            addAtom(atB);
            addBond(indice, atB.Idx, 1);
            fRetVal = true;
            indiceLie = id1;
            indiceB = atB.Idx;
            ResetIdx();
            return fRetVal;
        }

        protected bool Substitue_ABC_sp3(int indice, string symbolA, string symbolB, string symbolC)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            return Substitue_ABC_sp3(indice, symbolA, symbolB, symbolC, ref atLieId, ref atLieId2, ref atToAdd);
        }

        /// <summary>
        /// Builds A with two substituents. B is placed by Substitue_AB, then one more atom goes on
        /// the side away from both existing bonds.
        /// </summary>
        protected bool Substitue_ABC_sp3(int indice, string symbolA, string symbolB, string symbolC, ref int indiceLie, ref int indiceB, ref int indiceC)
        {
            double dAB = 1.0;
            double theta_AB = 109.28;
            indiceB = -1;
            indiceLie = -1;
            Substitue_AB(indice, symbolA, symbolB, dAB, theta_AB, ref indiceLie, ref indiceB);
            //trouve l'angle opposé a 109°
            Point3d p0 = Atoms[indice].Point3d;
            Point3d p1 = Atoms[indiceLie].Point3d;	// celui du milieu
            Point3d p2 = Atoms[indiceB].Point3d;
            Vector3d v1 = new Vector3d(p0, p1);
            Vector3d v2 = new Vector3d(p0, p2);
            v1.normalize();
            v2.normalize();
            // vNormal is perpendicular to the plane of the two existing bonds, and vNormal2
            // bisects them.
            Vector3d vNormal = new Vector3d(Vector3d.vectoriel(v1, v2));
            Vector3d vNormal2 = new Vector3d(v1 + v2);
            vNormal.normalize();
            vNormal2.normalize();
            Vector3d v3 = new Vector3d();
            // The new direction points against the bisector, tilted out of the plane by theta/2.
            // With theta = 109.28, cos(54.64°) is about 0.579 and sin about 0.815, so v3 =
            // -0.579*bisector + 0.815*normal before normalising.
            v3 = vNormal2.mult(-Math.Cos(MathUtil.DegreeToRadian(theta_AB / 2.0))) + vNormal.mult(Math.Sin(MathUtil.DegreeToRadian(theta_AB / 2.0)));
            v3.normalize();
            Point3d p = new Point3d(p0.X + dAB * v3.X, p0.Y + dAB * v3.Y, p0.Z + dAB * v3.Z);
            Atom atC = new Atom("H", p);
            isotopeFactory.configure(ref atC);
            atC.Idx = atomCount;
            addAtom(atC);
            addBond(indice, atC.Idx, 1);
            indiceC = atC.Idx;
            ResetIdx();
            return true;
        }

        protected bool Substitue_ABC_sp2(int indice, string symbolA, string symbolB, string symbolC)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            return Substitue_ABC_sp2(indice, symbolA, symbolB, symbolC, ref atLieId2, ref atLieId, ref atToAdd);
        }

        // angle opposes de 120°
        protected bool Substitue_ABC_sp2(int indice, string symbolA, string symbolB, string symbolC, ref int indiceLie, ref int indiceB, ref int indiceC)
        {
            // Planar version of Substitue_AB with theta fixed at 120 degrees. B is double bonded
            // on the side away from the reference atom, and C is single bonded along the other
            // in-plane solution.
            double theta = 120;
            double dAB = 1.0;
            bool fRetVal = false;
            Atom atQuiPart = Atoms[indice];
            int index = atQuiPart.Idx;
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            AtomesVoisins(indice, -1, ref id1, ref id2, ref id3, ref id4);
            Atom atLie = Atoms[id1];

            // colle l atome A a la place
            Atom atSub = new Atom(symbolA, atQuiPart.Point3d);
            isotopeFactory.configure(ref atSub);
            CDK.tools.AtomContainerManipulator.replaceAtomByAtom(this, atQuiPart, atSub);
            atQuiPart.Idx = index;

            // l'atome A est en position
            // on place l'atome B a une distance et theta dans le bon plan
            // on calcul le vecteur dyedre a calcule le plus loin possible angle voulu
            id2 = AtomeDeCarboneLePlusProche(index, id1);
            if (id2 < 0)
            {
                id2 = AtomeLePlusProcheAutreQueH(index, id1);
            }
            if (id2 < 0)
            {
                id2 = AtomeLePlusProche(index, id1);
            }
            if (id2 < 0)
            {
                return fRetVal;
            }

            Atom atLieAtLie = Atoms[id2];
            Point3d p0 = atQuiPart.Point3d;
            Point3d p1 = atLie.Point3d;
            Point3d p2 = atLieAtLie.Point3d;
            Vector3d v1 = new Vector3d(p0, p1);
            Vector3d v2 = new Vector3d(p0, p2);
            v1.normalize();
            v2.normalize();
            double cosAlpha = v1.dot(v2);
            double cosTheta = Math.Cos(MathUtil.DegreeToRadian(theta));
            // Same in-plane solution as in Substitue_AB. With theta = 120, cos(theta) = -0.5, so
            // for alpha = 90 degrees r is about 0.866 and c = -0.5.
            double r = Math.Sqrt((1.0 - cosTheta * cosTheta) / (1.0 - cosAlpha * cosAlpha));
            double c = cosTheta - r * cosAlpha;
            Point3d p = new Point3d(p0.X + c * v1.X + r * v2.X, p0.Y + c * v1.Y + r * v2.Y, p0.Z + c * v1.Z + r * v2.Z);
            r = -Math.Sqrt((1.0 - cosTheta * cosTheta) / (1.0 - cosAlpha * cosAlpha));
            c = cosTheta - r * cosAlpha;
            Point3d pbis = new Point3d(p0.X + c * v1.X + r * v2.X, p0.Y + c * v1.Y + r * v2.Y, p0.Z + c * v1.Z + r * v2.Z);
            double norm0 = p2.Distance(p);
            double norm1 = p2.Distance(pbis);

            Vector3d v3 = new Vector3d(p0, (norm0 < norm1) ? pbis : p);
            v3.normalize();
            p = new Point3d(p0.X + dAB * v3.X, p0.Y + dAB * v3.Y, p0.Z + dAB * v3.Z);
            Atom atB = new Atom(symbolB, p);
            isotopeFactory.configure(ref atB);
            atB.Idx = atomCount;
            addAtom(atB);
            // Order 2 makes B the doubly bonded partner, such as the oxygen in CHO and COOH.
            addBond(indice, atB.Idx, 2);
            // 2eme atome
            Vector3d v4 = new Vector3d(p0, (norm0 <= norm1) ? p : pbis);
            // C takes the other in-plane direction, the one closer to the reference atom, and gets
            // a single bond.
            v4.normalize();
            p = new Point3d(p0.X + dAB * v4.X, p0.Y + dAB * v4.Y, p0.Z + dAB * v4.Z);
            Atom atC = new Atom(symbolC, p);
            isotopeFactory.configure(ref atC);
            atC.Idx = atomCount;
            addAtom(atC);
            addBond(indice, atC.Idx, 1);
            fRetVal = true;
            indiceLie = id1;
            indiceB = atB.Idx;
            indiceC = atC.Idx;
            ResetIdx();
            return fRetVal;
        }

        // Symbole A est substitué
        protected bool Substitue_ABCD(int indice, string symbolA, string symbolB, string symbolC, string symbolD)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            int atToAdd2 = -1;
            return Substitue_ABCD(indice, symbolA, symbolB, symbolC, symbolD, ref atLieId, ref atLieId2, ref atToAdd, ref atToAdd2);
        }

        /// <summary>
        /// Tetrahedral version: Substitue_AB places B, then C and D are added as hydrogens on both
        /// sides of the plane of the two existing bonds, each tilted by theta/2 away from the
        /// reversed bisector.
        /// </summary>
        protected bool Substitue_ABCD(int indice, string symbolA, string symbolB, string symbolC, string symbolD, ref int indiceLie, ref int indiceB, ref int indiceC, ref int indiceD)
        {
            double dAB = 1.0;
            double theta_AB = 109.28;
            indiceB = -1;
            indiceLie = -1;
            Substitue_AB(indice, symbolA, symbolB, dAB, theta_AB, ref indiceLie, ref indiceB);
            //trouve l'angle opposé a 109°
            Point3d p0 = Atoms[indice].Point3d;
            Point3d p1 = Atoms[indiceLie].Point3d;	// celui du milieu
            Point3d p2 = Atoms[indiceB].Point3d;
            Vector3d v1 = new Vector3d(p0, p1);
            Vector3d v2 = new Vector3d(p0, p2);
            v1.normalize();
            v2.normalize();
            Vector3d vNormal = new Vector3d(Vector3d.vectoriel(v1, v2));
            Vector3d vNormal2 = new Vector3d(v1 + v2);
            vNormal.normalize();
            vNormal2.normalize();
            Vector3d v3 = new Vector3d(vNormal2);
            Vector3d v4 = new Vector3d(vNormal);
            Vector3d v5 = new Vector3d();
            v5 = vNormal2.mult(-Math.Cos(MathUtil.DegreeToRadian(theta_AB / 2.0))) + vNormal.mult(Math.Sin(MathUtil.DegreeToRadian(theta_AB / 2.0)));
            v5.normalize();
            Point3d p = new Point3d(p0.X + dAB * v5.X, p0.Y + dAB * v5.Y, p0.Z + dAB * v5.Z);
            Atom atC = new Atom("H", p);
            isotopeFactory.configure(ref atC);
            atC.Idx = atomCount;
            addAtom(atC);
            addBond(indice, atC.Idx, 1);

            Vector3d v6 = new Vector3d();
            // v6 mirrors v5 through the plane of the two existing bonds by flipping the sign of
            // the normal term, giving the fourth tetrahedral position.
            v6 = v3.mult(-Math.Cos(MathUtil.DegreeToRadian(theta_AB / 2.0))) + v4.mult(-Math.Sin(MathUtil.DegreeToRadian(theta_AB / 2.0)));
            v6.normalize();
            p = new Point3d(p0.X + dAB * v6.X, p0.Y + dAB * v6.Y, p0.Z + dAB * v6.Z);
            Atom atD = new Atom("H", p);
            isotopeFactory.configure(ref atD);
            atD.Idx = atomCount;
            addAtom(atD);
            addBond(indice, atD.Idx, 1);

            indiceC = atC.Idx;
            indiceD = atD.Idx;
            ResetIdx();
            return true;
        }

        /// <summary>
        /// Builds CH3 at indice, then turns one of its hydrogens into another CH3, giving an ethyl
        /// group. atLieId receives indiceB, the hydrogen placed by Substitue_AB.
        /// </summary>
        protected bool Substitue_CH2CH3(int indice)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            int atToAdd2 = -1;
            Substitue_ABCD(indice, "C", "H", "H", "H", ref atLieId2, ref atLieId, ref atToAdd, ref atToAdd2);
            Substitue_ABCD(atLieId, "C", "H", "H", "H");// par CH3
            return true;
        }

        /// <summary>
        /// Formyl group: a planar carbon carrying =O and H.
        /// </summary>
        protected bool Substitue_CHO(int indice)
        {
            Substitue_ABC_sp2(indice, "C", "O", "H");
            return true;
        }

        /// <summary>
        /// Planar carbon with =O and H, then that single-bonded H (returned as indiceC) becomes
        /// O-H, giving a carboxyl group.
        /// </summary>
        protected bool Substitue_COOH(int indice)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            Substitue_ABC_sp2(indice, "C", "O", "H", ref atLieId, ref atLieId2, ref atToAdd);
            Substitue_AB(atToAdd, "O", "H");
            return true;
        }

        /// <summary>
        /// As for COOH, but the hydroxyl hydrogen returned by Substitue_AB is then turned into CH3,
        /// giving a methyl ester.
        /// </summary>
        protected bool Substitue_COOCH3(int indice)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            Substitue_ABC_sp2(indice, "C", "O", "H", ref atLieId, ref atLieId2, ref atToAdd);
            Substitue_AB(atToAdd, "O", "H", ref atLieId, ref atLieId2);
            Substitue_ABCD(atLieId2, "C", "H", "H", "H");
            return true;
        }

        /// <summary>
        /// As for COOH, but the single-bonded H becomes an NH2 group through Substitue_ABC_sp3.
        /// </summary>
        protected bool Substitue_CONH2(int indice)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            Substitue_ABC_sp2(indice, "C", "O", "H", ref atLieId, ref atLieId2, ref atToAdd);
            Substitue_ABC_sp3(atToAdd, "N", "H", "H");
            return true;
        }

        /// <summary>
        /// Three steps: the atom becomes O-H, that H becomes a planar C(=O)H, and that H becomes
        /// CH3, giving an acetoxy group. Each step passes on the index it has just created.
        /// </summary>
        protected bool Substitue_OCOCH3(int indice)
        {
            int atLieId = -1;
            int atLieId2 = -1;
            int atToAdd = -1;
            Substitue_AB(indice, "O", "H", ref atLieId, ref atLieId2);
            Substitue_ABC_sp2(atLieId2, "C", "O", "H", ref atLieId, ref atLieId2, ref atToAdd);
            Substitue_ABCD(atToAdd, "C", "H", "H", "H");
            return true;
        }

        //**********************************Enleve les hydrogenes*****************************
        public void EffacerMarques()  //atome.flags `a false
        {
            // Clears the MARKED flag on every atom and bond so a new mark-and-remove pass starts
            // clean.
            for (int i = 0; i < atomCount; i++)
            {
                Atoms[i].Flags[CDKConstants.MARKED] = false;
            }
            for (int i = 0; i < getBondCount(); i++)
            {
                getBondAt(i).Flags[CDKConstants.MARKED] = false;
            }
        }

        private void EffacerMarkedBonds()
        {
            // Walks bonds from the end and removes those touching a marked atom; going backwards
            // means a removal does not shift bonds not yet visited.
            for (int i = getBondCount() - 1; i >= 0; i--)
            {
                if (getBondAt(i).Atoms[0].Flags[CDKConstants.MARKED])
                {
                    removeBond(getBondAt(i).Atoms[0], getBondAt(i).Atoms[1]);
                }
                else if (getBondAt(i).Atoms[1].Flags[CDKConstants.MARKED])
                {
                    removeBond(getBondAt(i).Atoms[0], getBondAt(i).Atoms[1]);
                }
            }
        }

        private void EffacerMarkedAtoms()
        {
            // Removes marked atoms from the end so lower indices stay valid while the loop runs;
            // any bonds still attached go with them.
            for (int i = atomCount - 1; i >= 0; i--)
            {
                if (Atoms[i].Flags[CDKConstants.MARKED])
                {
                    removeAtomAndConnectedElectronContainers(Atoms[i]);
                }
            }
        }

        /// <summary>
        /// Removes the hydrogens bonded to indice, up to the four HydrogeneVoisins reports. They
        /// are marked first, then bonds touching them are removed, then the atoms themselves.
        /// </summary>
        private void EnleveH(int indice)
        {
            if ((indice < 0) || (indice >= atomCount))
            {
                return;
            }
            EffacerMarques();
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            int nbH = HydrogeneVoisins(indice, -1, ref id1, ref id2, ref id3, ref id4);
            if ((nbH >= 1) && (id1 >= 0))
            {
                Atoms[id1].Flags[CDKConstants.MARKED] = true;
            }

            if ((nbH >= 2) && (id2 >= 0))
            {
                Atoms[id2].Flags[CDKConstants.MARKED] = true;
            }

            if ((nbH >= 3) && (id3 >= 0))
            {
                Atoms[id3].Flags[CDKConstants.MARKED] = true;
            }

            if ((nbH >= 4) && (id4 >= 0))
            {
                Atoms[id4].Flags[CDKConstants.MARKED] = true;
            }

            EffacerMarkedBonds();
            EffacerMarkedAtoms();
        }

        /// <summary>
        /// Removes one hydrogen, the first reported, from each of the two atoms; an atom without
        /// hydrogen loses nothing.
        /// </summary>
        private void EnleverUnH(int indice1, int indice2)
        {
            if ((indice1 < 0) || (indice1 >= atomCount) || (indice2 < 0) || (indice2 >= atomCount))
            {
                return;
            }
            EffacerMarques();
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            int nbH = HydrogeneVoisins(indice1, -1, ref id1, ref id2, ref id3, ref id4);
            if ((nbH >= 1) && (id1 >= 0))
            {
                Atoms[id1].Flags[CDKConstants.MARKED] = true;
            }

            nbH = HydrogeneVoisins(indice2, -1, ref id1, ref id2, ref id3, ref id4);
            if ((nbH >= 1) && (id1 >= 0))
            {
                Atoms[id1].Flags[CDKConstants.MARKED] = true;
            }

            EffacerMarkedBonds();
            EffacerMarkedAtoms();
        }

        private void EnleverDeuxH(int indice1, int indice2)
        {
            if ((indice1 < 0) || (indice1 >= atomCount) || (indice2 < 0) || (indice2 >= atomCount))
            {
                return;
            }
            EffacerMarques();
            int id1 = -1, id2 = -1, id3 = -1, id4 = -1;
            int nbH = HydrogeneVoisins(indice1, -1, ref id1, ref id2, ref id3, ref id4);
            // Two hydrogens are removed from an atom only when it has at least two; with one, that
            // atom keeps it.
            if ((nbH >= 2) && (id1 >= 0) && (id2 >= 0))
            {
                Atoms[id1].Flags[CDKConstants.MARKED] = true;
                Atoms[id2].Flags[CDKConstants.MARKED] = true;
            }

            nbH = HydrogeneVoisins(indice2, -1, ref id1, ref id2, ref id3, ref id4);
            if ((nbH >= 2) && (id1 >= 0) && (id2 >= 0))
            {
                Atoms[id1].Flags[CDKConstants.MARKED] = true;
                Atoms[id2].Flags[CDKConstants.MARKED] = true;
            }
            EffacerMarkedBonds();
            EffacerMarkedAtoms();
        }

        //**********************Ajoute les hydrogenes**********************************

        private void AjouterUnH(int indice)
        {
        }

        private void AjouterDeuxH(int indice)
        {
            AjouterUnH(indice);
            AjouterUnH(indice);
        }

        public bool Nomenclature(ref string iupacName)
        {
            bool fRetVal = false;
            iupacName = "";
            return fRetVal;
        }

        // METHODES SPECIFIQUES A LA GESTION DES ORBITALES MOLECULAIRES SIMPLISTES
        public void HideOMHuckel()
        {
            // Turns the orbital display off and starts a new empty slot list; coeffHuckel is left
            // as it was.
            showOMHuckel = false;
            atomHuckelListe = new System.Collections.Generic.List<int>();
        }

        /// <summary>
        /// Switches the display on and copies both the slot list and the coefficients, so later
        /// changes to the caller's list or array do not affect the drawing. coeff needs at least as
        /// many entries as huckelListe.
        /// </summary>
        public void ShowOMHuckel(double[] coeff, System.Collections.Generic.List<int> huckelListe)
        {
            showOMHuckel = true;
            atomHuckelListe = new System.Collections.Generic.List<int>(huckelListe);
            coeffHuckel = new double[coeff.Length];
            for (int i = 0; i < coeff.Length;i++ )
            {
                coeffHuckel[i] = coeff[i];
            }
        }

        /// <summary>
        /// Builds two isosurface parameter sets, one at +0.05 and one at -0.05 of the orbital
        /// value, so positive and negative lobes are drawn separately. It then creates one pair of
        /// surfaces per orbital slot and stores them in mCs_vector.
        /// </summary>
        private void ConstructOMHuckel()
        {
            mCs_vector.Clear();
            double svalue;
            System.Collections.ArrayList colorSurfaceS = new System.Collections.ArrayList();
            // The 25-point grid and the dims are defaults that dataOrbital overwrites. Because
            // csp1 and csp2 hold references to these same arrays, they see the values written by
            // GetNbpts and GetDimension, even those written after the assignment.
            int[] npt = { 25, 25, 25 };
            double[] dim = { 0.55, 0.50, 0.45 };
            dataOrbital.GetNbpts(ref npt[0], ref npt[1], ref npt[2]);
            cs_param csp1 = new cs_param();
            cs_param csp2 = new cs_param();

            csp1.np = npt;
            csp1.dim = dim;
            csp1.next = csp2;

            csp2.np = npt;
            csp2.dim = dim;
            csp2.next = null;

            csp1.expansion = dataOrbital.Expansion;
            csp2.expansion = dataOrbital.Expansion;
            svalue = 0.05;
            dataOrbital.GetDimension(ref dim[0], ref dim[1], ref dim[2]);
            csp1.wireframe = csp2.wireframe = dataOrbital.FlagFilaire;
            csp1.transparent = dataOrbital.FlagTransparent;
            // getOrbital is the value callback evaluated over the grid; numat on the parameters
            // tells it which slot to evaluate.
            csp1.vf1 = this.getOrbital;
            csp1.vf2 = color_surface.GetUnity;
            csp1.cvalue = 1.0;
            csp1.alpha = 0.5;
            // The tolerance is 1e-6 times the iso value, which is 5e-8 here.
            csp1.toler = 1.0e-6 * svalue;		// Tolerance
            csp1.maxc = 250;
            int red_blue = 0;
            int mapcolor = 0;
            dataOrbital.GetCouleur(ref red_blue, ref mapcolor);
            // mapcolor picks the lobe colours: 0 gives red, 1 green and 2 blue for both lobes, and
            // any other value gives a green positive and a blue negative lobe.
            switch (mapcolor)
            {
                case 0:	// isocolor
                    csp1.cf = color_surface.GetRedColor;
                    break;
                case 2:	// isocolor
                    csp1.cf = color_surface.GetBlueColor;
                    break;
                default:	// default color 0,1
                    csp1.cf = color_surface.GetGreenColor;
                    break;
            }
            csp1.svalue = svalue;

            csp2.transparent = dataOrbital.FlagTransparent;
            csp2.vf1 = this.getOrbital;
            csp2.vf2 = color_surface.GetUnity;
            csp2.cvalue = 1.0;
            csp2.alpha = 0.5;
            csp2.toler = 1.0e-6 * svalue;		// Tolerance
            csp2.maxc = 250;
            switch (mapcolor)
            {
                case 0:	// isocolor
                    csp2.cf = color_surface.GetRedColor;
                    break;
                case 1:	// isocolor
                    csp2.cf = color_surface.GetGreenColor;
                    break;
                default:	// default color 0,1
                    csp2.cf = color_surface.GetBlueColor;
                    break;
            }
            // The negative iso value makes the second surface trace the lobe of opposite sign.
            csp2.svalue = -svalue;
            colorSurfaceS.Clear();
            // numat is set on the shared parameter objects before each pair is constructed, with
            // slots running from 0 to atomHuckelListe.Count - 1.
            for (int i = 0; i < atomHuckelListe.Count; i++)
            {
                csp1.numat = i;
                csp2.numat = i;
                colorSurfaceS.Add(new color_surface(csp1));
                colorSurfaceS.Add(new color_surface(csp2));
            }

            mCs_vector.AddRange(colorSurfaceS);
        }

        /// <summary>
        /// Callback used by the surface builder: pp is the point, and dd receives the gradient when
        /// it is not null.
        /// </summary>
        public double getOrbital(int numat, double[] pp, double[] dd)
        {
            // .numat qui indique l'orbital a calcule
            return GetOrbitalHuckel(numat, pp, dd);
        }

        /// <summary>
        /// Returns the scaled orbital value at pp. When dd is given, it also computes a
        /// forward-difference gradient: each coordinate is moved by 1e-4, re-evaluated without
        /// gradient and restored, so dd[0] = (f(x + 0.0001, y, z) - f(x, y, z)) / 0.0001.
        /// </summary>
        public double GetOrbitalHuckel(int numat, double[] pp, double[] dd)
        {
            double value = fonction_ondeHuckel(numat, pp[0], pp[1], pp[2]);

            value *= 0.15;

            // The nested calls pass null, so the recursion stops one level down. pp is restored
            // after each step because the caller's array is changed in place.
            if (dd != null)
            {
                //datax, datay, dataz
                double ds = 0.0001;
                double save = pp[0];
                pp[0] += ds;
                dd[0] = (GetOrbitalHuckel(numat, pp, null) - value) / ds;
                pp[0] = save;
                save = pp[1];
                pp[1] += ds;
                dd[1] = (GetOrbitalHuckel(numat, pp, null) - value) / ds;
                pp[1] = save;
                save = pp[2];
                pp[2] += ds;
                dd[2] = (GetOrbitalHuckel(numat, pp, null) - value) / ds;
                pp[2] = save;
            }
            return value;
        }

        /// <summary>
        /// Value of one p-type function centred on the slot's atom: the slot coefficient times the
        /// z offset times an exponential decay in distance, divided by the distance. Slots outside
        /// the list give 0.
        /// </summary>
        private double fonction_ondeHuckel(int atome, double x, double y, double z)
        {
            double pi_orbital = 0;

            if ((atome >= 0) && (atome < atomHuckelListe.Count))
            {
                Atom at = Atoms[atomHuckelListe[atome]];

                double center_x = at.X3d;
                double center_y = at.Y3d;
                double center_z = at.Z3d;

                double dx = center_x - x;
                double dy = center_y - y;
                double dz = center_z - z;

                double dist = Math.Sqrt(dx * dx + dy * dy + dz * dz);

                double a0 = 0.5292;
                double znu = 1.6;

                // The distance is multiplied by znu/a0 before the exponential, so a larger znu
                // makes the function fall off faster.
                double scaldist = znu * dist / a0;	// subtlety of MOPAC...
                // dz is atom z minus point z, so the function has opposite signs above and below
                // the atom along z. ConstructOMHuckel draws separate positive and negative
                // surfaces for this reason.
                pi_orbital = 10 * coeffHuckel[atome] * dz * Math.Exp(-scaldist) / dist;
            }
            return pi_orbital;
        }

        private void DrawOMHuckel()
        {
        }

        //***************TINKER****************************
        public string TinkerLine(int at)
        {
            string s = "";
            // Formats one atom as a fixed-width text line: 1-based atom number, symbol, x, y and z
            // with six decimals, a numeric type code from TinkerAtom, then the 1-based numbers of
            // its neighbours. An out-of-range index gives an empty string.
            if ((at < 0) || ( at >= atomCount))
            {
                return s;
            }
            Atom atome = Atoms[at];
            // Numbers written to the line are 1-based, so atom 0 appears as 1, and neighbour ids
            // are shifted the same way.
            int ind = at + 1;
            s += StringUtil.Write(ind, 6);
            s += StringUtil.Write(atome.Symbol, 5);
            // The '#.000000' format with the French nfi writes a comma and drops a zero integer
            // part, so 0.5 becomes ',500000' and -1.25 becomes '-1,250000'.
            s += StringUtil.Write(atome.X3d.ToString("#.000000", nfi), 12);
            s += StringUtil.Write(atome.Y3d.ToString("#.000000", nfi), 12);
            s += StringUtil.Write(atome.Z3d.ToString("#.000000", nfi), 12);
            int id1 = 0, id2 = 0, id3 = 0, id4 = 0;
            // AtomesVoisins overwrites the initial zeros, and nb decides how many neighbour
            // columns follow the type code.
            int nb = AtomesVoisins(at, -1, ref id1, ref id2, ref id3, ref id4);
            s += StringUtil.Write(TinkerAtom(at, nb, id1, id2, id3, id4), 6);
            if (nb >= 1)
            {
                ind = id1 + 1;
                s += StringUtil.Write(ind, 6);
            }
            if (nb >= 2)
            {
                ind = id2 + 1;
                s += StringUtil.Write(ind, 6);
            }
            if (nb >= 3)
            {
                ind = id3 + 1;
                s += StringUtil.Write(ind, 6);
            }
            if (nb == 4)
            {
                ind = id4 + 1;
                s += StringUtil.Write(ind, 6);
            }
            return s;
        }

        /// <summary>
        /// Maps an atom to a numeric type code from its symbol and neighbour pattern. Symbols not
        /// listed, and N or O with an unhandled neighbour count, give 0.
        /// </summary>
        private int TinkerAtom(int at, int nbVoisin, int id1, int id2, int id3, int id4)//W id1..id4 inutiles
        {
            int type = 0;
            switch (Atoms[at].Symbol)
            {
                case ("H"):
                    // Hydrogen patterns are tried in a fixed order and the first match wins; a
                    // hydrogen matching none gets the general code.
                    if (IsHydrogene_Alcool(at))
                        type = 21;
                    else if (IsHydrogene_Amine(at))
                        type = 23;
                    else if (IsHydrogene_Acide(at))
                        type = 24;
                    else if (IsHydrogene_Amide(at))
                        type = 28;
                    else
                        type = 5;
                    break;
                case ("C"):
                    // sp3 is tested first. Every sp2 carbon is either carbonyl or alkene, so only
                    // carbons with two neighbours reach the sp test, and any other count leaves 0.
                    if (IsCarbone_sp3(at))
                        type = 1;
                    else if (IsCarbone_carbonyle(at))
                        type = 3;
                    else if (IsCarbone_alcene(at))
                        type = 2;
                    else if (IsCarbone_sp(at))
                        type = 4;
                    break;
                // Nitrogen and oxygen are typed by neighbour count alone, regardless of bond
                // orders.
                case ("N"):
                    switch (nbVoisin)
                    {
                        case (3):
                            type = 8;
                            break;
                        case (2):
                            type = 9;
                            break;
                        case (1):
                            type = 10;
                            break;
                    }
                    break;
                case ("O"):
                    switch (nbVoisin)
                    {
                        case (1):
                            type = 7;
                            break;
                        case (2):
                            type = 6;
                            break;
                    }
                    break;
                case ("F"):
                    type = 11;
                    break;
                case ("Cl"):
                    type = 12;
                    break;
                case ("Br"):
                    type = 13;
                    break;
                case ("I"):
                    type = 14;
                    break;
            }
            return type;
        }
    }
}
