/*
 * Keeps a 2D molecule as a table of atoms and a table of bonds, edits it while keeping every
 * atom's bond and neighbour lists in step with the bond table, and maps atom coordinates to screen
 * points in an ADMoldisplaydata that WPF drawing and hit tests then use. Deleting an atom or a
 * bond moves the last live element into the hole, so indices stay dense but an index held
 * elsewhere may now name a different atom or bond. Screen points in _ptX/_ptY are indexed by atom
 * number, so each atom change must be mirrored there, as delete_lone_atoms does with deleteatom
 * then deleteatomdisplaydata. Bond order changes go through inc_bondorder and dec_bondorder, which
 * keep each atom's _nH, _valence and _charge counters up to date. New atoms are placed by sprout
 * helpers that look for a free spot with near_atom.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace TelriTia
{
    public class TelbeTra
    {
        const int MOLBUFFINC = 1024;
        const int MAXMOLFILESIZE = 65535;

        /// <summary>
        /// After each shown atom operation Natom equals atoms.Count, but Nbond can be lower than
        /// bonds.Count because breakbond leaves the old last slot in the list for new_bond to
        /// reuse. Nelem, Nfunc, Nring and Nmring are only copied and zeroed here.
        /// </summary>
        protected int Natom, Nbond, Nelem, Nfunc, Nring, Nmring;
        protected ADAtomArray atoms;
        protected ADBondArray bonds;
        protected ringpath rings;
        protected multiring mrings;
        protected string formula;
        protected string smiles;
        protected string dbname;
        protected int complexity;

        /// <summary>
        /// Built by init_fonts; PaintMol draws its labels with its own Verdana typeface instead of
        /// these.
        /// </summary>
        protected Typeface numFont, symbolFont;

        public int _Natom
        {
            get { return Natom; }
            set { Natom = value; }
        }
        public int _Nbond
        {
            get { return Nbond; }
            set { Nbond = value; }
        }
        public int _Nelem
        {
            get { return Nelem; }
            set { Nelem = value; }
        }
        public int _Nfunc
        {
            get { return Nfunc; }
            set { Nfunc = value; }
        }
        public int _Nring
        {
            get { return Nring; }
            set { Nring = value; }
        }
        public int _Nmring
        {
            get { return Nmring; }
            set { Nmring = value; }
        }

        /// <summary>
        /// Replacing the list through this setter leaves Natom as it was, so a caller must set
        /// _Natom to match or every loop bounded by Natom will index the wrong range.
        /// </summary>
        public ADAtomArray _atoms
        {
            get { return atoms; }
            set { atoms = value; }
        }

        public ADBondArray _bonds
        {
            get { return bonds; }
            set { bonds = value; }
        }

        public ringpath _rings
        {
            get { return rings; }
            set { rings = value; }
        }

        public multiring _mrings
        {
            get { return mrings; }
            set { mrings = value; }
        }

        public string _formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public string _smiles
        {
            get { return smiles; }
            set { smiles = value; }
        }

        public string _dbname
        {
            get { return dbname; }
            set { dbname = value; }
        }

        public int _complexity
        {
            get { return complexity; }
            set { complexity = value; }
        }

        /// <summary>
        /// CommonConstruct must run first, because Effacer calls Clear on the lists that it
        /// creates.
        /// </summary>
        public TelbeTra()
        {
            CommonConstruct();
            Effacer();
        }

        /// <summary>
        /// Builds one new ADAtom and ADBond per source element, so the two molecules hold separate
        /// atom and bond objects. Every entry of other.bonds is copied, including stale slots past
        /// Nbond; rings and mrings start out new and empty from CommonConstruct rather than being
        /// copied.
        /// </summary>
        public TelbeTra(TelbeTra other)
        {
            CommonConstruct();
            Natom = other.Natom;
            Nbond = other.Nbond;
            Nelem = other.Nelem;
            Nfunc = other.Nfunc;
            Nring = other.Nring;
            Nmring = other.Nmring;
            for (int i = 0; i < other.atoms.Count; i++)
            {
                atoms.Add(new ADAtom(other.atoms[i]));
            }
            for (int i = 0; i < other.bonds.Count; i++)
            {
                bonds.Add(new ADBond(other.bonds[i]));
            }
            formula = other.formula;
            smiles = other.smiles;
            dbname = other.dbname;
            complexity = other.complexity;
        }

        /// <summary>
        /// Only allocates containers and fonts; the counters and strings are set by the caller
        /// afterwards, either by Effacer or by the copy constructor.
        /// </summary>
        public void CommonConstruct()
        {
            atoms = new ADAtomArray();
            bonds = new ADBondArray();

            rings = new ringpath();
            mrings = new multiring();

            init_fonts();
        }

        /// <summary>
        /// Resets counts, atom and bond lists and text fields to empty; rings and mrings are left
        /// as they are.
        /// </summary>
        public void Effacer()
        {
            Natom = Nbond = Nelem = Nfunc = Nring = Nmring = 0;

            atoms.Clear();
            bonds.Clear();

            formula = "";
            smiles = "";
            dbname = "";
            complexity = 0;
        }

        protected void init_fonts()
        {
            numFont = new Typeface(new FontFamily("Arial"),
                                    FontStyles.Normal, FontWeights.Normal,
                                    FontStretches.Normal);
            symbolFont = new Typeface(new FontFamily("Symbol"),
                                        FontStyles.Normal, FontWeights.Normal,
                                        FontStretches.Normal);
        }

        public Boolean Mol2Smile(ref String smile)
        {
            smile = "?";
            return false;
        }

        /// <summary>
        /// Draws every live bond first and then the atom labels, so labels paint on top of bond
        /// lines. Bond ends come from the screen points of the bond's two atoms, so data must have
        /// been filled by calc_moldisplaydata for the current atom numbering. Always returns 0.
        /// </summary>
        public int PaintMol(DrawingContext dc, ADMoldisplaydata data, Boolean paint_numbers, Boolean skeleton, Color bkColor)
        {
            int i;
            double x, y;
            ADAtom atom = new ADAtom();

            // bonds
            for (i = 0; i < Nbond; i++)
            {
                // In skeleton mode every bond is drawn as order 1 in the PLAN position, whatever
                // its stored order and position.
                TelbeTraUtil.draw_bond(dc, data._colorBond, bkColor,
                         data._ptX[bonds[i]._a1], data._ptY[bonds[i]._a1],
                         data._ptX[bonds[i]._a2], data._ptY[bonds[i]._a2],
                         skeleton ? 1 : bonds[i]._order,
                         skeleton ? BOND_POS.PLAN : bonds[i]._pos);
            }

            // atoms
            if (!skeleton)
            {
                SolidColorBrush br = new SolidColorBrush(Colors.Black);
                SolidColorBrush brushBkgnd = new SolidColorBrush(bkColor);

                for (i = 0; i < Natom; i++)
                {
                    atom = atoms[i];
                    x = data._ptX[i];
                    y = data._ptY[i];

                    // Atoms with _Z 6 get no label unless setatomFormule marked them as a group;
                    // every other atom shows its _formule text.
                    if (atom._Z != 6 || atom._flagGroupement)
                    {
                        FormattedText text = new FormattedText(atom._formule,
                                 System.Globalization.CultureInfo.CurrentCulture,
                                 FlowDirection.LeftToRight, new Typeface("Verdana"),
                                 12, System.Windows.Media.Brushes.Purple);

                        // Centres the label on the atom point: a label 20 wide and 14 high at
                        // (100, 50) is drawn from (90, 43).
                        dc.DrawText(text, new Point(x - text.Width / 2, y - text.Height / 2));
                    }
                }
            }
   
            return 0;
        }

        /// <summary>
        /// Takes the box spanned by the two bond ends, moves it 7 up and left, then Inflate grows
        /// every side by 14. For a bond from (10,10) to (50,30) the box (10,10,40,20) becomes
        /// (3,3,40,20) and then (-11,-11,68,48), so it reaches 21 past the left and top ends and 7
        /// past the right and bottom ends.
        /// </summary>
        public Rect InvalidateBond(ADMoldisplaydata data, int bond)
        {
            Rect invalidRect = new Rect(Math.Min(data._ptX[bonds[bond]._a1], data._ptX[bonds[bond]._a2]),
                                        Math.Min(data._ptY[bonds[bond]._a1], data._ptY[bonds[bond]._a2]),
                                        Math.Abs(data._ptX[bonds[bond]._a2] - data._ptX[bonds[bond]._a1]),
                                        Math.Abs(data._ptY[bonds[bond]._a2] - data._ptY[bonds[bond]._a1]));
            invalidRect.Offset(-7, -7);
            invalidRect.Inflate(14, 14);
            return invalidRect;
        }

        public Rect InvalidateAtom(ADMoldisplaydata data, int atom)
        {
            // A 20 by 20 square centred on the atom's screen point.
            return new Rect(data._ptX[atom] - 10, data._ptY[atom] - 10, 20, 20);
        }

        /// <summary>
        /// Steps a bond through its orders: it tries to add one, and if that is refused (order
        /// already 3 or an end has no free valence) it lowers the bond back to order 1. The loop
        /// stops at 1, so dec_bondorder never reaches the order-1 case that would break the bond.
        /// </summary>
        public void rotate_bondorder(int n_bond)
        {
            if (inc_bondorder(n_bond) != 0)
            {
                while (bonds[n_bond]._order > 1)
                {
                    dec_bondorder(n_bond);
                }
            }
        }

        /// <summary>
        /// Breaks each bond of the atom, always taking entry 0 because every breakbond shrinks that
        /// atom's list. It then fills the hole with the last atom, rewrites that atom's bond ends
        /// and every neighbour entry that held the old last index, and drops the last list slot.
        /// Example with 5 atoms, deleting 1: atom 4 moves into slot 1 and every reference to 4
        /// becomes 1. Call deleteatomdisplaydata with the same index afterwards so the screen
        /// points follow.
        /// </summary>
        public void deleteatom(int n_atom)
        {
            while (atoms[n_atom]._Nbond > 0)
            {
                breakbond(atoms[n_atom]._bonds[0]);
            }
            Natom--;
            ADAtom t_atom = atoms[n_atom];
            _destroy_atom(ref t_atom);
            atoms[n_atom] = t_atom;

            if (n_atom < Natom)
            {
                atoms[n_atom] = atoms[Natom];
                // Each bond of the moved atom has it at one end, so if _a1 is not the old last
                // index the matching end must be _a2.
                for (int i = 0; i < atoms[n_atom]._Nbond; i++)
                {
                    if (bonds[atoms[n_atom]._bonds[i]]._a1 == Natom)
                    {
                        bonds[atoms[n_atom]._bonds[i]]._a1 = n_atom;
                    }
                    else
                    {
                        bonds[atoms[n_atom]._bonds[i]]._a2 = n_atom;
                    }
                }

                // Every remaining atom is scanned because neighbour lists store atom indices, and
                // any atom bonded to the moved one holds its old index.
                for (int i = 0; i < Natom; i++)
                {
                    for (int j = 0; j < atoms[i]._Nbond; j++)
                    {
                        if (atoms[i]._neighbors[j] == Natom)
                        {
                            atoms[i]._neighbors[j] = n_atom;
                        }
                    }
                }
            }
            atoms.RemoveAt(atoms.Count - 1);
        }

        /// <summary>
        /// Deletes every atom whose flag in used is non-zero, using the same swap-with-last scheme
        /// as deleteatom. The flag moves along with the atom that fills the hole, so used stays
        /// aligned with the atom indices while the list shrinks.
        /// </summary>
        public void deleteatoms(ref List<int> used)
        {
            {
                for (int i = 0; i < Natom; i++)
                {
                    if (used[i] != 0)
                    {
                        while (atoms[i]._Nbond > 0)
                        {
                            breakbond(atoms[i]._bonds[0]);
                        }
                        Natom--;
                        ADAtom t_atom = atoms[i];
                        _destroy_atom(ref t_atom);
                        atoms[i] = t_atom;

                        if (i < Natom)
                        {
                            atoms[i] = atoms[Natom];
                            used[i] = used[Natom];
                            for (int j = 0; j < atoms[i]._Nbond; j++)
                            {
                                if (bonds[atoms[i]._bonds[j]]._a1 == Natom)
                                {
                                    bonds[atoms[i]._bonds[j]]._a1 = i;
                                }
                                else
                                {
                                    bonds[atoms[i]._bonds[j]]._a2 = i;
                                }
                            }

                            for (int j = 0; j < Natom; j++)
                            {
                                for (int k = 0; k < atoms[j]._Nbond; k++)
                                {
                                    if (atoms[j]._neighbors[k] == Natom)
                                    {
                                        atoms[j]._neighbors[k] = i;
                                    }
                                }
                            }
                        }
                        // Steps back so the loop's i++ returns to this slot, which now holds the
                        // moved atom and its flag. If the deleted atom was the last one, the loop
                        // then ends because i equals the new Natom.
                        i--;
                        atoms.RemoveAt(atoms.Count - 1);
                    }
                }
            }
        }

        public void calc_moldisplaydata(ref ADMoldisplaydata data, double xpos, double ypos, double scale)
        {
            // Short form that uses no rotation and recomputes the bounding box.
            calc_moldisplaydata(ref data, xpos, ypos, scale, 0, true);
        }

        /// <summary>
        /// Rebuilds every screen point as (xpos + x*scale, ypos - y*scale); y is negated because
        /// model y grows upward and screen y grows downward. Example: atom (1.5, -0.5), xpos 100,
        /// ypos 50, scale 40 gives (160, 70). A non-zero rotation is applied to the stored atom
        /// coordinates themselves, so it persists in the model.
        /// </summary>
        public void calc_moldisplaydata(ref ADMoldisplaydata data, double xpos, double ypos,
                                         double scale, double rotation, Boolean resizeBox)
        {
            int i;
            double leftx = xpos, rightx = xpos;
            double topy = ypos, bottomy = ypos;
            data._ptX.Clear();
            data._ptY.Clear();

            if (rotation != 0)
            {
                // Rotation is given in degrees. With this matrix, 90 turns model point (1,0) into
                // (0,-1), which is a clockwise turn both in the model and on screen.
                double rotationRad = rotation * Math.PI / 180;
                double lCos = Math.Cos(rotationRad);
                double lSin = Math.Sin(rotationRad);

                for (i = 0; i < Natom; i++)
                {
                    double newX = (atoms[i]._x * lCos) + (atoms[i]._y * lSin);
                    double newY = (-atoms[i]._x * lSin) + (atoms[i]._y * lCos);
                    atoms[i]._x = newX;
                    atoms[i]._y = newY;
                }

                // Re-anchors after rotating, so x ≥ 0 and y ≤ 0 for all atoms, which puts every
                // screen point right of and below (xpos, ypos).
                molorigin();
            }

            // The box starts at (xpos, ypos) and only right and bottom are tracked; this relies on
            // the coordinates having been anchored by molorigin.
            for (i = 0; i < Natom; i++)
            {
                data._ptX.Add(xpos + atoms[i]._x * scale);
                data._ptY.Add(ypos + atoms[i]._y * -scale);

                if (data._ptX[i] > rightx)
                {
                    rightx = data._ptX[i];
                }
                if (data._ptY[i] > bottomy)
                {
                    bottomy = data._ptY[i];
                }
            }

            if (resizeBox)
            {
                data._molrect = new Rect(Math.Min(leftx, rightx), Math.Min(topy, bottomy),
                                                Math.Abs(rightx - leftx), Math.Abs(bottomy - topy));
            }
        }

        /// <summary>
        /// Appends an atom and returns its index (the new Natom - 1). _nH starts from valence(Z)
        /// and is shifted by the charge: for group(Z) above 14 it is raised by the charge,
        /// otherwise it is lowered when valence(Z) is positive. Example: valence 3, group above 14,
        /// charge +1 gives _nH 4; valence 4, group 14 or below, charge +1 gives 3. A Z outside the
        /// symbol table leaves _formule empty.
        /// </summary>
        public int new_atom(int Z, int charge, double x, double y, double z)
        {
            ADAtom atom = new ADAtom();

            atom._x = x;
            atom._y = y;
            atom._z = z;
            atom._Z = Z;
            atom._charge = charge;
            atom._Nbond = 0;
            atom._nH = TelbeTraUtil.valence(Z);
            atom._bonds.Clear();
            atom._neighbors.Clear();
            atom._aromatic = false;
            atom._alignement = ATOM_ALIGN.DEFAUT;

            // ------------------ Formule -------------------------
            // Divers
            atom._formule = (Z >= 1 && Z < TelbeTraUtil.symbol.Length) ? TelbeTraUtil.symbol[Z] : "";

            // Pour les valences implicites
            if (TelbeTraUtil.group(Z) > 14)
            {
                atom._nH += charge;
            }
            else
            {
                if (TelbeTraUtil.valence(Z) > 0)
                {
                    atom._nH -= charge;
                }
            }

            // _valence starts equal to the adjusted _nH; inc_bondorder raises it only once _nH has
            // run out.
            atom._valence = atom._nH;

            // ------------------ Formule -------------------------

            atoms.Add(atom);
            Natom++;

            return Natom - 1;
        }

        public int new_bond(int a1, int a2)
        {
            // Short form that creates the bond in the PLAN position.
            return new_bond(a1, a2, BOND_POS.PLAN);
        }

        /// <summary>
        /// Returns the bond index, or -1 when the atoms are already bonded and the existing bond's
        /// order cannot be raised; in that case no new bond is made and the existing bond gains one
        /// order instead.
        /// </summary>
        public int new_bond(int a1, int a2, BOND_POS pos)
        {
            int n;
            if ((n = are_bonded(a1, a2)) >= 0)
            {
                if (inc_bondorder(n) == 0)
                {
                    return n;
                }
                else
                {
                    return -1;
                }
            }

            ADBond bond = new ADBond();
            bond._a1 = a1;
            bond._a2 = a2;
            // The bond starts at order 0 so that the inc_bondorder call at the end brings it to 1
            // and does the _nH, _valence and charge bookkeeping in one place.
            bond._order = 0;
            bond._pos = pos;

            // A slot left past Nbond by breakbond is reused before the list grows.
            if (bonds.Count > Nbond)
            {
                bonds[Nbond] = bond;
            }
            else
            {
                bonds.Add(bond);
            }
            // The bond must already be stored, because _addbondtoatom reads bonds[nb] to find the
            // other end for the neighbour list.
            _addbondtoatom(a1, Nbond);
            _addbondtoatom(a2, Nbond);

            Nbond++;

            inc_bondorder(Nbond - 1);
            return Nbond - 1;
        }

        /// <summary>
        /// Points must be appended in the same order as new_atom adds atoms so that point i belongs
        /// to atom i.
        /// </summary>
        public void addatomdisplaydata(ref ADMoldisplaydata data, double x, double y)
        {
            data._ptX.Add(x);
            data._ptY.Add(y);
        }

        /// <summary>
        /// Mirrors deleteatom's swap on the screen points and must be called after it, because it
        /// uses the already lowered Natom as the index of the former last atom. Example: with 5
        /// atoms, deleteatom(1) sets Natom to 4, and this copies point 4 into slot 1 and removes
        /// slot 4.
        /// </summary>
        public void deleteatomdisplaydata(ref ADMoldisplaydata data, int n_atom)
        {
            if (n_atom < Natom)
            {
                data._ptX[n_atom] = data._ptX[Natom];
                data._ptY[n_atom] = data._ptY[Natom];
            }

            data._ptX.RemoveAt(Natom);
            data._ptY.RemoveAt(Natom);
        }

        /// <summary>
        /// Deletes every atom that has no bonds, together with its screen point, and returns the
        /// union of their redraw squares. The union starts from a zero-size Rect at (0,0), so the
        /// result always includes the origin.
        /// </summary>
        public Rect delete_lone_atoms(ref ADMoldisplaydata data)
        {
            Rect invalidRect = new Rect(0, 0, 0, 0);

            for (int i = 0; i < Natom; )
            {
                if (atoms[i]._Nbond == 0)
                {
                    Rect t = InvalidateAtom(data, i);
                    invalidRect = Rect.Union(invalidRect, t);

                    deleteatom(i);
                    deleteatomdisplaydata(ref data, i);
                    // Restarts from 0 because the deletion moved the last atom into slot i, and
                    // that atom has not been checked yet.
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
            return invalidRect;
        }

        /// <summary>
        /// Chooses a position from the atom's current bond count (none, 1, 2, 3, or more for a
        /// random spot), then adds an atom with charge 0 and z 0 there, bonds it to fromatom at
        /// order 1, and returns the new atom's index.
        /// </summary>
        public int sprout_atom(int fromatom, int Z)
        {
            double x = 0, y = 0;

            switch (atoms[fromatom]._Nbond)
            {
                case 0:
                    _sprout_0(fromatom, ref x, ref y);
                    break;
                case 1:
                    _sprout_1(fromatom, ref x, ref y);
                    break;
                case 2:
                    _sprout_2(fromatom, ref x, ref y);
                    break;
                case 3:
                    _sprout_3(fromatom, ref x, ref y);
                    break;
                default:
                    _rand_sprout(fromatom, 1.0, ref x, ref y);
                    break;
            }

            int newAtom = new_atom(Z, 0, x, y, 0);

            new_bond(fromatom, newAtom);

            return newAtom;
        }

        /// <summary>
        /// Recomputes data._molrect as the tight box around all screen points, seeded from point 0;
        /// with no atoms the rectangle stays as it was.
        /// </summary>
        public void adjustmolrect(ref ADMoldisplaydata data)
        {
            Rect r = data._molrect;
            int i;
            double leftx = r.Left, topy = r.Top, rightx = r.Right, bottomy = r.Bottom;

            for (i = 0; i < Natom; i++)
            {
                if (i == 0)
                {
                    leftx = rightx = data._ptX[0];
                    topy = bottomy = data._ptY[0];
                }

                if (data._ptX[i] < leftx)
                {
                    leftx = data._ptX[i];
                }
                else if (data._ptX[i] > rightx)
                {
                    rightx = data._ptX[i];
                }

                if (data._ptY[i] < topy)
                {
                    topy = data._ptY[i];
                }
                else if (data._ptY[i] > bottomy)
                {
                    bottomy = data._ptY[i];
                }
            }

            data._molrect = new Rect(Math.Min(leftx, rightx), Math.Min(topy, bottomy),
                                     Math.Abs(rightx - leftx), Math.Abs(bottomy - topy));
        }

        /// <summary>
        /// Shifts all atoms so the smallest x becomes 0 and the largest y becomes 0, so every y
        /// ends up at or below 0. Example: atoms (2,1) and (3,-1) become (0,0) and (1,-2).
        /// </summary>
        public void molorigin()
        {
            if (Natom > 0)
            {
                int i;
                double leftx = atoms[0]._x;
                double topy = atoms[0]._y;

                for (i = 1; i < Natom; i++)
                {
                    if (atoms[i]._x < leftx)
                    {
                        leftx = atoms[i]._x;
                    }

                    if (atoms[i]._y > topy)
                    {
                        topy = atoms[i]._y;
                    }
                }

                for (i = 0; i < Natom; i++)
                {
                    atoms[i]._x = atoms[i]._x - leftx;
                    atoms[i]._y = atoms[i]._y - topy;
                }
            }
        }

        /// <summary>
        /// Changes _Z only when valence(Z) is at least the sum of the atom's bond orders; otherwise
        /// it returns -1 and leaves the atom unchanged. _nH becomes valence(Z) minus that sum, then
        /// gets the same charge shift as new_atom. Example: valence 4 with bonds of orders 2 and 1
        /// gives _nH 1. _formule and _valence are left untouched.
        /// </summary>
        public int setatomZ(int n_atom, int Z)
        {
            int sumOrder = 0;
            for (int j = 0; j < atoms[n_atom]._Nbond; j++)
            {
                sumOrder += bonds[atoms[n_atom]._bonds[j]]._order;
            }
            if (TelbeTraUtil.valence(Z) >= sumOrder)
            {
                atoms[n_atom]._Z = Z;
                int i = 0;
                atoms[n_atom]._nH = TelbeTraUtil.valence(Z);
                while (i < atoms[n_atom]._Nbond)
                {
                    atoms[n_atom]._nH -= bonds[atoms[n_atom]._bonds[i]]._order;
                    i++;
                }

                // Pour les valences implicites
                if (TelbeTraUtil.group(Z) > 14)
                {
                    atoms[n_atom]._nH += atoms[n_atom]._charge;
                }
                else
                {
                    if (TelbeTraUtil.valence(Z) > 0)
                    {
                        atoms[n_atom]._nH -= atoms[n_atom]._charge;
                    }
                }

                return 0;
            }
            return -1;
        }

        /// <summary>
        /// Always stores the label and returns 0. An exact, case-sensitive match in the symbol
        /// table sets _Z to the matching index and clears the group flag. Any other text marks the
        /// atom as a group and keeps its _Z, so PaintMol will show the label. _nH is not
        /// recomputed.
        /// </summary>
        public int setatomFormule(int n_atom, string formule)
        {
            atoms[n_atom]._formule = formule;

            int i = 0;
            Boolean ok = false;
            while ((i < TelbeTraUtil.symbol.Length) && (!ok))
            {
                if (TelbeTraUtil.symbol[i].Equals(formule))
                {
                    ok = true;
                }
                else
                {
                    i++;
                }
            }

            if (ok)
            {
                atoms[n_atom]._Z = i;
                atoms[n_atom]._flagGroupement = false;
            }
            else
            {
                atoms[n_atom]._flagGroupement = true;
            }

            return 0;
        }

        public void moveatom(ref ADMoldisplaydata data, int atome, double dx, double dy)
        {
            if (atome < 0 || atome > Natom)
            {
                return;
            }

            // Converts screen pixels to model units through the zoom; at _zoom 1 the scale is 40,
            // so dragging by 20 px moves the atom by 0.5. The y change is subtracted because the
            // two axes point opposite ways.
            double scale = data._zoom * 40;
            atoms[atome]._x += dx / scale;
            atoms[atome]._y -= dy / scale;

            // Re-anchors and rebuilds every point from the box's top-left corner, because moving
            // one atom can change which atom sets the origin.
            molorigin();
            calc_moldisplaydata(ref data, data._molrect.X, data._molrect.Y, scale);
        }

        /// <summary>
        /// Moves only the screen box and points; the model coordinates stay unchanged, so a later
        /// calc_moldisplaydata call places the molecule relative to the box corner it is given.
        /// </summary>
        public void movemol(ref ADMoldisplaydata data, double dx, double dy)
        {
            data.OffsetRect(dx, dy);

            for (int i = 0; i < Natom; i++)
            {
                data._ptX[i] += dx;
                data._ptY[i] += dy;
            }
        }

        /// <summary>
        /// Reads _zoom after data.ResizeMol has run, hands the resulting scale back to the caller,
        /// and rebuilds the points from the box's corner.
        /// </summary>
        public void resizemol(ref ADMoldisplaydata data, double dx, double dy, ref double scale)
        {
            data.ResizeMol(dx, dy);
            scale = 40 * data._zoom;
            calc_moldisplaydata(ref data, data._molrect.Left, data._molrect.Top, scale, 0, true);
        }

        /// <summary>
        /// The angle passed on is applied to the stored atom coordinates by calc_moldisplaydata, so
        /// the molecule's shape itself is turned and re-anchored.
        /// </summary>
        public void rotatemol(ref ADMoldisplaydata data, double dx, double dy, double scale)
        {
            double deltaR = data.RotateMol(dx, dy);
            calc_moldisplaydata(ref data, data._molrect.Left, data._molrect.Top, scale, data._rotation - deltaR, true);
        }

        /// <summary>
        /// Returns the lowest-numbered atom whose screen point is within 6 px on both axes of (x,
        /// y), or -1 if there is none.
        /// </summary>
        public int _near_atom(ADMoldisplaydata data, double x, double y)
        {
            int i = 0;

            while (i < Natom)
            {
                if ((Math.Abs(x - data._ptX[i]) <= 6) &&
                    (Math.Abs(y - data._ptY[i]) <= 6))
                {
                    break;
                }
                i++;
            }

            return (i < Natom) ? i : -1;
        }

        /// <summary>
        /// Returns the first bond that passes near (x, y), or -1. The dot product must lie strictly
        /// between 0 and the squared length, which means the click projects between the two ends,
        /// and the cross product divided by the length gives the distance from the line, which must
        /// be under about 6 px. Example: bond (0,0)-(40,0), click (20,5): dot 800 &lt; 1600,
        /// |cross| 200 &lt; 240, so it is a hit; at (20,7) the cross product is 280 and the click
        /// misses.
        /// </summary>
        public int _near_bond(ADMoldisplaydata data, double x, double y)
        {
            int i;
            Vector v, vdm;

            for (i = 0; i < Nbond; i++)
            {
                int t_a1 = bonds[i]._a1;
                int t_a2 = bonds[i]._a2;

                v = new Vector(data._ptX[t_a2] - data._ptX[t_a1], data._ptY[t_a2] - data._ptY[t_a1]);
                vdm = new Vector(x - data._ptX[t_a1], y - data._ptY[t_a1]);

                double rnorm = (v.X * v.X) + (v.Y * v.Y);
                double rprodscl = ((vdm.X * v.X) + (vdm.Y * v.Y));

                if (rprodscl < rnorm
                    && rprodscl > 0
                    && (Math.Abs(vdm.X * v.Y - vdm.Y * v.X) < Math.Round(6 * Math.Sqrt(rnorm))))
                {
                    break;
                }
            }
            return (i < Nbond) ? i : -1;
        }

        /// <summary>
        /// Inclusive test against the stored box; the box is only as fresh as the last
        /// calc_moldisplaydata or adjustmolrect call.
        /// </summary>
        public Boolean _nearmol(ADMoldisplaydata data, double x, double y)
        {
            return ((x >= data._molrect.Left) && (x <= data._molrect.Right) &&
                (y >= data._molrect.Top) && (y <= data._molrect.Bottom));
        }

        /// <summary>
        /// Scales the molecule so the mean bond length equals bondsize, and anchors it the same way
        /// molorigin does. Example: bonds of length 2 and 4 give a mean of 3, so bondsize 1.5
        /// scales every coordinate by 0.5. With several atoms but no bonds, the mean is 0/0 (NaN),
        /// but the ternary then chooses a scale of 1, so only the shift applies.
        /// </summary>
        public void normalize_mol(double bondsize)
        {
            if (Natom > 1)
            {
                int i;
                double meanbond = 0;

                for (i = 0; i < Nbond; i++)
                {
                    meanbond += bondlength(i);
                }
                meanbond /= Nbond;
                double scale = (Nbond > 0) ? bondsize / meanbond : 1;

                double leftx = atoms[0]._x;
                double topy = atoms[0]._y;

                for (i = 1; i < Natom; i++)
                {
                    if (atoms[i]._x < leftx)
                    {
                        leftx = atoms[i]._x;
                    }
                    if (atoms[i]._y > topy)
                    {
                        topy = atoms[i]._y;
                    }
                }

                for (i = 0; i < Natom; i++)
                {
                    atoms[i]._x = (atoms[i]._x - leftx) * scale;
                    atoms[i]._y = (atoms[i]._y - topy) * scale;
                }
            }
            else if (Natom == 1)
            {
                atoms[0]._x = atoms[0]._y = 0;
            }
        }

        /// <summary>
        /// Counts connected fragments: each atom not yet marked starts a flood fill that labels its
        /// whole fragment with the next number, 1, 2 and so on.
        /// </summary>
        public int separate_mols()
        {
            int i;
            int separate = 0;
            int[] used = new int[Natom];

            for (i = 0; i < Natom; i++)
            {
                if (used[i] == 0)
                {
                    _markatoms(ref used, i, ++separate);
                }
            }

            return separate;
        }

        /// <summary>
        /// Copies each fragment into its own TelbeTra, renumbering atoms and bonds densely in their
        /// original order. A bond is assigned by its a1 end, which is enough because both ends of a
        /// bond always share a fragment.
        /// </summary>
        public int separate_mols(ref TelbeTraList mol_list)
        {
            int i, j, k;
            int separate = 0;
            int[] used = new int[Natom];

            for (i = 0; i < Natom; i++)
            {
                if (used[i] == 0)
                {
                    _markatoms(ref used, i, ++separate);
                }
            }

            // With a null list only the count is returned; otherwise any existing contents are
            // reset first and the list ends up holding exactly one new molecule per fragment.
            if (mol_list != null)
            {
                if (mol_list._Nmol > 0)
                {
                    mol_list.reset_mol_list();
                }
                mol_list._Nmol = separate;

                // newatom and newbond map each old index to its index inside its own fragment; a
                // bond's entry is filled while its fragment is being built.
                int[] newatom = new int[Natom];
                int[] newbond = new int[Nbond];

                for (i = 0; i < separate; i++)
                {
                    TelbeTra newmol = new TelbeTra();
                    for (j = 0; j < Natom; j++)
                    {
                        if (used[j] == i + 1)
                        {
                            newatom[j] = newmol.Natom;
                            ADAtom t_atom = new ADAtom(atoms[j]);
                            newmol.atoms.Add(t_atom);
                            newmol.Natom++;
                        }
                    }
                    for (j = 0; j < Nbond; j++)
                    {
                        if (used[bonds[j]._a1] == i + 1)
                        {
                            newbond[j] = newmol.Nbond;
                            ADBond t_bond = new ADBond();
                            t_bond._a1 = newatom[bonds[j]._a1];
                            t_bond._a2 = newatom[bonds[j]._a2];
                            t_bond._order = bonds[j]._order;
                            newmol.bonds.Add(t_bond);
                            newmol.Nbond++;
                        }
                    }
                    // Overwrites each copied atom's first _Nbond bond and neighbour entries with
                    // the renumbered indices, so they point into the new molecule's own tables.
                    for (j = 0; j < Natom; j++)
                    {
                        if (used[j] == i + 1)
                        {
                            for (k = 0; k < atoms[j]._Nbond; k++)
                            {
                                newmol.atoms[newatom[j]]._bonds[k] = newbond[atoms[j]._bonds[k]];
                                newmol.atoms[newatom[j]]._neighbors[k] = newatom[atoms[j]._neighbors[k]];
                            }
                        }
                    }
                    mol_list.Add(newmol);
                }
            }
            return separate;
        }

        /// <summary>
        /// Same result as Effacer.
        /// </summary>
        public void destroy_mol()
        {
            Effacer();
        }

        /// <summary>
        /// Detaches the bond from both end atoms, which gives its order back to their _nH. The last
        /// live bond is then moved into the hole, and its two atoms have their entries renamed.
        /// Example: Nbond 5, breaking 2 moves bond 4 into slot 2. The list keeps its length, so the
        /// old last slot stays as a stale entry past Nbond.
        /// </summary>
        public void breakbond(int nb)
        {
            _removebondfromatom(bonds[nb]._a1, nb);
            _removebondfromatom(bonds[nb]._a2, nb);

            Nbond--;

            if (nb < Nbond)
            {
                bonds[nb] = bonds[Nbond];
                // bonds[nb] must already hold the moved bond, because _changebondinatom reads it
                // to recompute the neighbour.
                _changebondinatom(bonds[nb]._a1, Nbond, nb);
                _changebondinatom(bonds[nb]._a2, Nbond, nb);
            }
        }

        public Boolean readmolfile(String fileStr)
        {
            return false;
        }

        public Boolean writemolfile(String fileStr)
        {
            return false;
        }

        public struct_log writemolfilebuf()
        {
            return new struct_log();
        }

        public void readmolfilebuff(String buff)
        {
            Effacer();
        }

        /// <summary>
        /// Looks for a bond index that appears in both atoms' lists and returns it, or -1; the cost
        /// grows with the product of the two degrees.
        /// </summary>
        public int are_bonded(int a1, int a2)
        {
            for (int i = 0; i < atoms[a1]._Nbond; i++)
            {
                for (int j = 0; j < atoms[a2]._Nbond; j++)
                {
                    if (atoms[a1]._bonds[i] == atoms[a2]._bonds[j])
                    {
                        return atoms[a1]._bonds[i];
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns 0 when the atoms are not bonded, which cannot be told apart from a bond stored
        /// at order 0.
        /// </summary>
        public int bond_order(int a1, int a2)
        {
            int n;
            int t = 0;
            if ((n = are_bonded(a1, a2)) >= 0)
            {
                t = bonds[n]._order;
            }
            return t;
        }

        /// <summary>
        /// Raises the order when it is below 3 and both ends can take another bond; returns 0 on
        /// success and -1 otherwise with nothing changed. Each end uses up one _nH if it has any;
        /// otherwise its _valence grows by one. Then calc_charge updates that end's charge.
        /// </summary>
        public int inc_bondorder(int n_bond)
        {
            if ((bonds[n_bond]._order < 3) &&
                 (can_addbond(bonds[n_bond]._a1)) &&
                 (can_addbond(bonds[n_bond]._a2)))
            {
                bonds[n_bond]._order++;

                if (atoms[bonds[n_bond]._a1]._nH > 0)
                {
                    atoms[bonds[n_bond]._a1]._nH--;
                }
                else
                {
                    atoms[bonds[n_bond]._a1]._valence++;
                }
                calc_charge(bonds[n_bond]._a1);

                if (atoms[bonds[n_bond]._a2]._nH > 0)
                {
                    atoms[bonds[n_bond]._a2]._nH--;
                }
                else
                {
                    atoms[bonds[n_bond]._a2]._valence++;
                }
                calc_charge(bonds[n_bond]._a2);

                return 0;
            }
            return -1;
        }

        /// <summary>
        /// At order 1 the bond is removed through breakbond, which restores the ends' _nH; at a
        /// higher order the order drops by one and each end gets one _nH back.
        /// </summary>
        public void dec_bondorder(int n_bond)
        {
            if (bonds[n_bond]._order == 1)
            {
                breakbond(n_bond);
            }
            else
            {
                bonds[n_bond]._order--;

                atoms[bonds[n_bond]._a1]._nH++;
                atoms[bonds[n_bond]._a2]._nH++;
            }
        }

        /// <summary>
        /// Applies the order change, reports the bond's two end atoms, and tells both atoms through
        /// MiseAJour the order before the change and the order requested.
        /// </summary>
        public int set_bondorder(int n_bond, int order, ref int extrem1, ref int extrem2)
        {
            int oldorder = bonds[n_bond]._order;
            int neworder = set_bondorder(n_bond, order);
            extrem1 = bonds[n_bond]._a1;
            extrem2 = bonds[n_bond]._a2;
            atoms[bonds[n_bond]._a1].MiseAJour(oldorder, order);
            atoms[bonds[n_bond]._a2].MiseAJour(oldorder, order);

            return neworder;
        }

        /// <summary>
        /// Reaches the requested order by repeated single steps. For no change or a decrease it
        /// returns the requested order, but for an increase it returns inc_bondorder's status (0 or
        /// -1), and for +2 only the status of the second step. A difference outside -3 to +2
        /// changes nothing.
        /// </summary>
        public int set_bondorder(int n_bond, int order)
        {
            int neworder = order;

            if (n_bond < 0 || n_bond >= bonds.Count)
            {
                return -1;
            }

            int oldorder = bonds[n_bond]._order;

            switch (order - oldorder)
            {
                case 0:
                    neworder = order;
                    break;
                case 1:
                    neworder = inc_bondorder(n_bond);
                    break;
                case 2:
                    neworder = inc_bondorder(n_bond);
                    neworder = inc_bondorder(n_bond);
                    break;
                case -1:
                    dec_bondorder(n_bond);
                    break;
                case -2:
                    dec_bondorder(n_bond);
                    dec_bondorder(n_bond);
                    break;
                case -3:
                    dec_bondorder(n_bond);
                    dec_bondorder(n_bond);
                    dec_bondorder(n_bond);
                    break;
            }
            return neworder;
        }

        public int new_bond_ex(int a1, int a2, int order)
        {
            return new_bond_ex(a1, a2, order, BOND_POS.PLAN);
        }

        /// <summary>
        /// Returns -1 for a negative atom index or when the atoms are already bonded; otherwise it
        /// creates an order 1 bond and raises it toward the requested order, stopping at the first
        /// raise that is refused.
        /// </summary>
        public int new_bond_ex(int a1, int a2, int order, BOND_POS pos)
        {
            int i, n, ok = 0;

            if ((a1 < 0) || (a2 < 0))
            {
                return -1;
            }

            if (are_bonded(a1, a2) < 0)
            {
                n = new_bond(a1, a2, pos);
                for (i = 1; i < order; i++)
                {
                    if ((ok = inc_bondorder(n)) != 0)
                    {
                        break;
                    }
                }
                if (ok > 0)
                {
                    return -1;
                }
                else
                {
                    return n;
                }
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Only order 1 bonds take a position; for any other order, and for an index out of range,
        /// the call does nothing.
        /// </summary>
        public void set_bondpos(int n_bond, BOND_POS pos)
        {
            if (n_bond < 0 || n_bond >= bonds.Count)
            {
                return;
            }
            if (bonds[n_bond]._order == 1)
            {
                bonds[n_bond]._pos = pos;
            }
        }

        /// <summary>
        /// An index out of range reads as PLAN.
        /// </summary>
        public BOND_POS get_bondpos(int n_bond)
        {
            if (n_bond < 0 || n_bond >= bonds.Count)
            {
                return BOND_POS.PLAN;
            }
            return bonds[n_bond]._pos;
        }

        /// <summary>
        /// Finds the bond in the atom's list, gives its order back to _nH, and fills the slot with
        /// the last entry in both parallel lists. It must run before the bond record is
        /// overwritten, since it reads the bond's order. The last entry is left in place past
        /// _Nbond for _addbondtoatom to reuse.
        /// </summary>
        protected void _removebondfromatom(int na, int nb)
        {
            int i = 0;

            while ((i < atoms[na]._Nbond) && (atoms[na]._bonds[i] != nb))
            {
                i++;
            }

            if (atoms[na]._bonds[i] == nb)
            {
                atoms[na]._Nbond--;
                atoms[na]._nH += bonds[nb]._order;

                if (i < atoms[na]._Nbond)
                {
                    atoms[na]._bonds[i] = atoms[na]._bonds[atoms[na]._Nbond];
                    atoms[na]._neighbors[i] = atoms[na]._neighbors[atoms[na]._Nbond];
                }
            }
        }

        /// <summary>
        /// Renames a bond index in the atom's list and recomputes the neighbour from the bond
        /// record, so the record at nb_new must already be in place.
        /// </summary>
        protected void _changebondinatom(int na, int nb_old, int nb_new)
        {
            int i = 0;
            while ((i < atoms[na]._Nbond) && (atoms[na]._bonds[i] != nb_old))
            {
                i++;
            }

            if (atoms[na]._bonds[i] == nb_old)
            {
                atoms[na]._bonds[i] = nb_new;
                atoms[na]._neighbors[i] = bonds[nb_new]._a1 == na ? bonds[nb_new]._a2 : bonds[nb_new]._a1;
            }
        }

        /// <summary>
        /// Empties the atom's bond and neighbour lists and always returns 0.
        /// </summary>
        protected int _destroy_atom(ref ADAtom atom)
        {
            atom._bonds.Clear();
            atom._neighbors.Clear();
            return 0;
        }

        /// <summary>
        /// Writes into a slot left past _Nbond by an earlier removal when one is there, otherwise
        /// appends, so _bonds and _neighbors always stay parallel.
        /// </summary>
        protected void _addbondtoatom(int na, int nb)
        {
            if (atoms[na]._bonds.Count > atoms[na]._Nbond)
            {
                atoms[na]._bonds[atoms[na]._Nbond] = nb;
                atoms[na]._neighbors[atoms[na]._Nbond] = (bonds[nb]._a1 == na) ? bonds[nb]._a2 : bonds[nb]._a1;
            }
            else
            {
                atoms[na]._bonds.Add(nb);
                atoms[na]._neighbors.Add((bonds[nb]._a1 == na) ? bonds[nb]._a2 : bonds[nb]._a1);
            }
            atoms[na]._Nbond++;
        }

        /// <summary>
        /// Changes charge only for _Z 7 or 15 (_valence 4 gives +1, 5 gives 0) and for _Z 5
        /// (_valence below 4 gives -1); any other case keeps the current charge.
        /// </summary>
        protected void calc_charge(int na)
        {
            switch (atoms[na]._Z)
            {
                case 7:
                case 15:
                    if (atoms[na]._valence == 4)
                    {
                        atoms[na]._charge = +1;
                    }
                    else if (atoms[na]._valence == 5)
                    {
                        atoms[na]._charge = 0;
                    }
                    break;
                case 5:
                    if (atoms[na]._valence < 4)
                    {
                        atoms[na]._charge = -1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Any atom with _nH left can take another bond; once _nH is used up, only _Z 7 or 15 (up
        /// to _valence 5), 16 (up to 6) and 5 (up to 4) may go further.
        /// </summary>
        protected Boolean can_addbond(int na)
        {
            Boolean retour = false;

            if (atoms[na]._nH > 0)
            {
                return true;
            }

            switch (atoms[na]._Z)
            {
                case 7:
                case 15:
                    retour = (atoms[na]._valence < 5);
                    break;
                case 16:
                    retour = (atoms[na]._valence < 6);
                    break;
                case 5:
                    retour = (atoms[na]._valence < 4);
                    break;
            }
            return retour;
        }

        /// <summary>
        /// Tries random directions at radius r until the spot has no atom of fromatom's fragment
        /// within length/2 on both axes. The radius grows by length every 50 attempts, so a crowded
        /// spot pushes the search outward until a free place is found.
        /// </summary>
        protected void _rand_sprout(int fromatom, double length, ref double x, ref double y)
        {
            Boolean ok = false;
            int count = 0;
            double angle;
            double r;

            r = length;
            Random rand = new Random();

            while (!ok)
            {
                // With length 1, attempts 1 to 49 use radius 1, attempt 50 switches to radius 2,
                // and attempt 100 to radius 3.
                if (++count % 50 == 0)
                {
                    r += length;
                }
                angle = rand.NextDouble() * Math.PI * 2;
                x = atoms[fromatom]._x + r * Math.Cos(angle);
                y = atoms[fromatom]._y + r * Math.Sin(angle);
                if (!near_atom(x, y, length / 2, fromatom))
                {
                    ok = true;
                }
            }
        }

        /// <summary>
        /// A fixed direction of 30 degrees at unit length: the offset is about (0.866, 0.5).
        /// </summary>
        protected void _sprout_0(int fromatom, ref double x, ref double y)
        {
            x = atoms[fromatom]._x + Math.Cos(Math.PI / 6);
            y = atoms[fromatom]._y + Math.Sin(Math.PI / 6);
        }

        /// <summary>
        /// Continues a zigzag: the one existing bond's direction is turned by 120 degrees, to one
        /// side on trial 0 and to the other on trial 1. The first side depends on the sign of that
        /// direction and on whether the neighbour lies to the right. Example: neighbour straight to
        /// the right (angle 0, neighbour to the right) gives -120 degrees first. The new bond has
        /// the same length as the existing one; after two blocked trials a random spot is used.
        /// </summary>
        protected void _sprout_1(int fromatom, ref double x, ref double y)
        {
            ADAtom atom, atom2;
            ADBond bond;

            atom = atoms[fromatom];
            double bl = bondlength(atom._bonds[0]);

            bond = bonds[atom._bonds[0]];
            double phibond = interatomic_angle(fromatom, bond._a1 == fromatom ? bond._a2 : bond._a1);
            atom2 = atoms[(bond._a1 == fromatom) ? bond._a2 : bond._a1];

            int trial = 0;
            Boolean ok = false;
            while (!ok)
            {
                if (trial < 2)
                {
                    double newbondphi;
                    if (phibond > 0)
                    {
                        if (atom._x < atom2._x)
                        {
                            newbondphi = phibond +
                                         2 * Math.PI / 3 *
                                         ((trial == 0) ? 1 : -1);
                        }
                        else
                        {
                            newbondphi = phibond -
                                         2 * Math.PI / 3 *
                                         ((trial == 0) ? 1 : -1);
                        }
                    }
                    else
                    {
                        if (atom._x < atom2._x)
                        {
                            newbondphi = phibond -
                                         2 * Math.PI / 3 *
                                         ((trial == 0) ? 1 : -1);
                        }
                        else
                        {
                            newbondphi = phibond +
                                         2 * Math.PI / 3 *
                                         ((trial == 0) ? 1 : -1);
                        }
                    }

                    x = atom._x + bl * Math.Cos(newbondphi);
                    y = atom._y + bl * Math.Sin(newbondphi);

                    if (!near_atom(x, y, bl / 2, fromatom))
                    {
                        ok = true;
                    }
                }
                else
                {
                    _rand_sprout(fromatom, bl, ref x, ref y);
                    ok = true;
                }
                trial++;
            }
        }

        /// <summary>
        /// Places the new atom along the bisector that points away from both neighbours, at their
        /// mean bond length. If the plain average lies within 90 degrees of phi1, it is the inner
        /// bisector and is flipped: neighbours at 0 and 120 degrees give 60, which becomes 240.
        /// Neighbours at 170 and -170 average to 0, which already points away, so it is kept. If
        /// the spot is blocked, the other direction and then a random spot are tried.
        /// </summary>
        protected void _sprout_2(int fromatom, ref double x, ref double y)
        {
            ADAtom atom;
            ADBond bond;

            atom = atoms[fromatom];

            double bl = 0.5 * (bondlength(atom._bonds[0]) + bondlength(atom._bonds[1]));

            bond = bonds[atom._bonds[0]];
            double phi1 = interatomic_angle(fromatom, bond._a1 == fromatom ? bond._a2 : bond._a1);
            bond = bonds[atom._bonds[1]];
            double phi2 = interatomic_angle(fromatom, bond._a1 == fromatom ? bond._a2 : bond._a1);

            double phi = 0.5 * (phi1 + phi2);

            if (Math.Abs(phi - phi1) < Math.PI / 2)
            {
                phi += Math.PI;
            }

            x = atom._x + bl * Math.Cos(phi);
            y = atom._y + bl * Math.Sin(phi);

            if (near_atom(x, y, bl / 2, fromatom))
            {
                phi += Math.PI;
                x = atom._x + bl * Math.Cos(phi);
                y = atom._y + bl * Math.Sin(phi);
                if (near_atom(x, y, bl / 2, fromatom))
                {
                    _rand_sprout(fromatom, bl, ref x, ref y);
                }
            }
        }

        /// <summary>
        /// Measures the angle between each pair of bonds and pairs it with the third bond. The
        /// pairs are sorted by widest angle, using slot 3 as a swap temporary. The new atom is then
        /// placed at the mirror image, through the centre atom, of that third bond's far atom,
        /// which puts it inside the widest gap. If all three spots are blocked (j reaches 3), a
        /// random spot at the mean bond length is used.
        /// </summary>
        protected void _sprout_3(int fromatom, ref double x, ref double y)
        {
            ADAtom atomm, atom1;
            ADBond bond;

            int[] bondneigh = new int[4];
            atomm = atoms[fromatom];

            int j, k;
            double[] bondangle = new double[4];

            for (j = 0; j < 3; j++)
            {
                bondangle[j] = interbond_angle(atomm._bonds[j], atomm._bonds[(j + 1) % 3]);
                bondneigh[j] = atomm._bonds[(j + 2) % 3];
            }

            for (j = 0; j < 3; j++)
            {
                for (k = j + 1; k < 3; k++)
                {
                    if (bondangle[j] < bondangle[k])
                    {
                        bondneigh[3] = bondneigh[j];
                        bondneigh[j] = bondneigh[k];
                        bondneigh[k] = bondneigh[3];
                        bondangle[3] = bondangle[j];
                        bondangle[j] = bondangle[k];
                        bondangle[k] = bondangle[3];
                    }
                }
            }

            for (j = 0; j < 3; j++)
            {
                bond = bonds[bondneigh[j]];
                atom1 = bond._a1 == fromatom ? atoms[bond._a2] : atoms[bond._a1];
                x = 2.0 * atomm._x - atom1._x;
                y = 2.0 * atomm._y - atom1._y;
                if (!near_atom(x, y, bondlength(bondneigh[j]) / 2, fromatom))
                {
                    break;
                }
            }
            if (j > 2)
            {
                _rand_sprout(fromatom, (bondlength(bondneigh[0]) +
                                        bondlength(bondneigh[1]) +
                                        bondlength(bondneigh[2])) / 3, ref x, ref y);
            }
        }

        /// <summary>
        /// Recursive depth-first fill over _neighbors that gives every atom reachable from n_atom
        /// the label number; the recursion depth can reach the size of the fragment.
        /// </summary>
        protected void _markatoms(ref Int32[] used, int n_atom, int number)
        {
            used[n_atom] = number;
            for (int i = 0; i < atoms[n_atom]._Nbond; i++)
            {
                if (used[atoms[n_atom]._neighbors[i]] == 0)
                {
                    _markatoms(ref used, atoms[n_atom]._neighbors[i], number);
                }
            }
        }

        protected Boolean near_atom(double x, double y, double range, int startatom)
        {
            int i;
            int[] used = new int[Natom];

            // parcours de la molecule a partir de startatom et remplissage de used
            _markatoms(ref used, startatom, 1);

            // regarde si un atome appartenant a la molecule est proche de x,y
            for (i = 0; i < Natom; i++)
            {
                // Only atoms in startatom's own fragment count, and the start atom counts too; the
                // sprout helpers use half a bond length as the range, so the start atom, one bond
                // length away, stays outside the square.
                if (used[i] > 0)
                {
                    if ((Math.Abs(x - atoms[i]._x) < range) &&
                    (Math.Abs(y - atoms[i]._y) < range))
                    {
                        break;
                    }
                }
            }

            return ((i < Natom) ? true : false);
        }

        /// <summary>
        /// Euclidean distance between the two ends in model units; screen scaling is not applied.
        /// </summary>
        protected double bondlength(int n_bond)
        {
            double x = atoms[bonds[n_bond]._a1]._x - atoms[bonds[n_bond]._a2]._x;
            double y = atoms[bonds[n_bond]._a1]._y - atoms[bonds[n_bond]._a2]._y;

            return Math.Sqrt(x * x + y * y);
        }

        /// <summary>
        /// Direction from a1 to a2 in radians, between -π and π, measured in model axes where y
        /// grows upward.
        /// </summary>
        protected double interatomic_angle(int a1, int a2)
        {
            return Math.Atan2(atoms[a2]._y - atoms[a1]._y, atoms[a2]._x - atoms[a1]._x);
        }

        /// <summary>
        /// Finds the atom the two bonds share from the four ways their ends can match, builds
        /// vectors from it to the two far atoms, and returns the angle between them from the arccos
        /// of the dot product divided by both lengths, between 0 and π. Example: perpendicular
        /// bonds give π/2.
        /// </summary>
        protected double interbond_angle(int b1, int b2)
        {

            double[] v1 = new double[2];
            double[] v2 = new double[2];
            ADAtom a = new ADAtom();
            ADAtom a1 = new ADAtom();
            ADAtom a2 = new ADAtom();
            ADBond b = new ADBond();
            ADBond bond = new ADBond();

            b = bonds[b1];
            bond = bonds[b2];

            if (b._a1 == bond._a1)
            {
                a = atoms[b._a1];
                a1 = atoms[b._a2];
                a2 = atoms[bond._a2];
            }
            else if (b._a2 == bond._a2)
            {
                a = atoms[b._a2];
                a1 = atoms[b._a1];
                a2 = atoms[bond._a1];
            }
            else if (b._a1 == bond._a2)
            {
                a = atoms[b._a1];
                a1 = atoms[b._a2];
                a2 = atoms[bond._a1];
            }
            else if (b._a2 == bond._a1)
            {
                a = atoms[b._a2];
                a1 = atoms[b._a1];
                a2 = atoms[bond._a2];
            }

            v1[0] = a1._x - a._x;
            v1[1] = a1._y - a._y;
            v2[0] = a2._x - a._x;
            v2[1] = a2._y - a._y;

            return Math.Acos((v1[0] * v2[0] + v1[1] * v2[1]) / bondlength(b1) / bondlength(b2));
        }
    }
}
