/*
 * Turns mouse and key events into edits of a list of molecules and a parallel list of display
 * data, and paints both with hover highlights and live previews through a WPF drawing context. A
 * left-button press picks an action from the current tool and records where a drag starts. Pointer
 * moves refresh the hit test, the highlights and a temporary bond, chain or ring preview. Release
 * commits the preview through endnewbond, endnewchaine or endnewcycle, which create atoms, merge
 * two molecules joined by the new bonds and refit the molecule rectangle. Screen points map to
 * molecule coordinates by subtracting the rectangle's top-left corner, dividing by the scale and
 * flipping y. Edits that call StoreUndoInfo first push snapshot copies on an undo stack, and
 * painting also sets selEnCours, which key handling and atom dragging read later.
 */
using System;
using System.Windows;
using EvroZa;
using JalteNex;
using System.Windows.Media;
using System.Globalization;

namespace TelriTia
{
    /// <summary>
    /// One instance owns a single editor session. The mouse handlers expect a press, then moves,
    /// then a release, because each finaliser reads the temporary bond info that the press and the
    /// moves filled in.
    /// </summary>
    public class Mol2DBuilder
    {
        /// <summary>
        /// Outil courant du dessin 2D. Imbriqué ici (et non dans l'espace TelriTia) pour ne pas masquer
        /// JalteNex.MODE (ADMIN, PROF, ELEVE) là où les deux espaces de noms sont importés.
        /// </summary>
        public enum MODE
        {
            SEL = 0, ERASE, BOND, BOND_DOUBLE, BOND_TRIPLE,
            BOND_UP, BOND_DOWN, ATOME, CYCLE, CHAINE, FLECHE, ARROW
        };

        /// <summary>
        /// Half the side of the square hit areas around the resize and rotate anchors. Each square
        /// is 12 by 12 pixels, centred 10 pixels outside the molecule rectangle.
        /// </summary>
        const int rAncre = 6;
        /// <summary>
        /// Holds the molecules, display data, hit test, selection, temporary bond, tool and undo
        /// stacks. Update2DFrom replaces this object as a whole.
        /// </summary>
        private ADMoleditwininfo mInfo;
        /// <summary>
        /// Ring kind used by the CYCLE tool. It sets the ring size, from 3 to 8, and decides which
        /// atoms and bonds get special treatment.
        /// </summary>
        CYCLE defautCycle;
        /// <summary>
        /// Atomic number written when the HETEROATOM tool is clicked on an atom.
        /// </summary>
        int defautNumeroAtomique;
        /// <summary>
        /// Finer mode inside a tool. Several MODE values share T.BOND and differ only in the order
        /// or position given to new or clicked bonds.
        /// </summary>
        private MODE mMode;
        /// <summary>
        /// Kind of item that highlight_ht last marked under the pointer. It is set during painting
        /// and read by OnKey and by atom dragging.
        /// </summary>
        SEL_ENCOURS selEnCours;
        /// <summary>
        /// Farthest pointer position reached in the current drag; refChaineL is its distance from
        /// the start. The position decides which side the first zigzag step of a chain goes to.
        /// </summary>
        Point refChainePoint = new Point();
        double refChaineL = 0.0;
        /// <summary>
        /// True while a chain preview ends on an existing atom. The chain steps are then stretched
        /// so the last one lands exactly on that atom.
        /// </summary>
        bool imposeChaineLength = false;
        /// <summary>
        /// Index of the molecule chosen by a select-tool press, or -1. Only this molecule shows
        /// anchors and has them hit-tested.
        /// </summary>
        int blocMolSel;
        /// <summary>
        /// Bond length in pixels used by previews and chains. It is set at button-down to 40 times
        /// the zoom of the molecule under the pointer, so a zoom of 1.5 gives 60.
        /// </summary>
        double defBondLength;

        /// <summary>
        /// View model used for repaint requests, the cursor, capture, focus and the background
        /// color.
        /// </summary>
        Mol2DViewModel vm;

        public MODE _mode
        {
            get { return mMode; }
        }
        public ADMoleditwininfo _mInfo
        {
            get { return mInfo; }
        }
        public int _blocMolSel
        {
            get { return blocMolSel; }
        }
        public CYCLE _defautCycle
        {
            get { return defautCycle; }
            set { defautCycle = value; }
        }
        public int _defautNumeroAtomique
        {
            get { return defautNumeroAtomique; }
            set { defautNumeroAtomique = value; }
        }
        public SEL_ENCOURS _selEnCours
        {
            get { return selEnCours; }
            set { selEnCours = value; }
        }

        /// <summary>
        /// Starts with an empty editor state, cyclohexane rings and no selection. mMode keeps SEL,
        /// the enum's zero value, until SetMode is called.
        /// </summary>
        public Mol2DBuilder(Mol2DViewModel viewModel)
        {
            vm = viewModel;

            mInfo = new ADMoleditwininfo();
            mInfo.Initialise();

            defautCycle = CYCLE.cyclohexane;
            selEnCours = SEL_ENCOURS.NULL;
            blocMolSel = -1;
        }

        public void Draw(System.Windows.Media.DrawingContext dc, bool temp)
        {
            PaintMol2D(dc);
        }

        /// <summary>
        /// Builds a new mInfo, which drops the previous molecules, display data and undo stacks
        /// along with it. When a molecule is given, it is shown alone at index 0, placed at 200,
        /// 100 with a scale of 40. A null molecule leaves the editor empty and requests no repaint.
        /// </summary>
        public void Update2DFrom(TelbeTra mol2D)
        {
            mInfo = new ADMoleditwininfo();
            mInfo.Initialise();
            selEnCours = SEL_ENCOURS.NULL;
            if (mol2D != null)
            {
                // The display entry added next must sit at the same index as the molecule, because
                // every loop pairs _mol_list[i] with _mddata[i].
                _mInfo._mol_list.append_mol(mol2D);
                ADMoldisplaydata data = new ADMoldisplaydata();
                _mInfo._mol_list[0].calc_moldisplaydata(ref data, 200, 100, 40.0);
                _mInfo._mddata.Add(data);
                vm.Invalidate();
            }
        }

        /// <summary>
        /// Paints in layers: molecules, the zoom readout during a resize, hover highlights,
        /// selection boxes, and finally the blue preview of a bond, chain or ring being dragged.
        /// Later layers sit on top. highlight_ht also updates selEnCours as it paints.
        /// </summary>
        public void PaintMol2D(DrawingContext dc)
        {
            for (int i = 0; i < mInfo._mol_list.Count; i++)
            {
                // A molecule is drawn pressed only while the left button is down with the select
                // tool and the hit test points at that molecule.
                mInfo._mol_list[i].PaintMol(dc, mInfo._mddata[i], mInfo._paint_numbers,
                    mInfo._lbuttondown && mInfo._tool == T.SELECT && mInfo._ht._mol == i, vm.BackColor
                );
            }
            // During a resize, the zoom of the block-selected molecule is shown as a percentage,
            // 25 pixels left of and 15 above the last pointer position. A zoom of 1.25 shows 125.
            if (mInfo._ht._inResize)
            {
                int zoom = (int)Math.Round(mInfo._mddata[blocMolSel]._zoom * 100.0, 0);
                FormattedText ftxt = new FormattedText(zoom.ToString(), System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight, new Typeface("Verdana"), 10.0, System.Windows.Media.Brushes.Purple);
                dc.DrawText(ftxt, new Point(mInfo._lastx - 25, mInfo._lasty - 15));
            }
            highlight_ht(dc);
            highlight_selection(dc);

            // tempbond, tempchaine and tempcycle set _draw once the drag leaves the start atom.
            // The start and end helpers clear it again.
            if (mInfo._tbi._draw)
            {
                double x1, y1, x2, y2, dx, dy, l, lmax, lsafe, n;
                if (mInfo._tool == T.CHAINE)
                {
                    x1 = mInfo._tbi._startpos.X;
                    y1 = mInfo._tbi._startpos.Y;
                    x2 = mInfo._tbi._endpos.X;
                    y2 = mInfo._tbi._endpos.Y;
                    dx = x2 - x1;
                    dy = y2 - y1;
                    l = Math.Sqrt(dx * dx + dy * dy);

                    // Each zigzag step moves lmax along the drag and lsafe across it. With
                    // defBondLength 40, lmax is about 34.8 and lsafe is 20, so each drawn bond is
                    // about 40.1 long. n is the drag length in steps, rounded: a 100-pixel drag
                    // gives 100 / 34.8 = 2.87, which rounds to 3 bonds.
                    lmax = defBondLength * 0.87f;
                    lsafe = defBondLength * 0.5;
                    n = Math.Round(l / lmax, 0);

                    // With one step or fewer, a single straight bond is drawn from the start to
                    // the pointer. A zero-length drag gives n = 0 and also lands here. The else
                    // branch needs l of at least 1.5 steps, so the division by l below never sees
                    // zero.
                    if (n <= 1)
                    {
                        TelbeTraUtil.draw_bond(dc, System.Windows.Media.Colors.Blue, vm.BackColor, mInfo._tbi._startpos.X, mInfo._tbi._startpos.Y, mInfo._tbi._endpos.X, mInfo._tbi._endpos.Y, 1, BOND_POS.PLAN);
                    }
                    else
                    {
                        // When the chain must end on an existing atom, the steps are resized so
                        // that n of them cover the exact length. For l = 100 and n = 3, the step
                        // is 33.3 along the drag and 33.3 x 0.5 / 0.87 = 19.2 across it.
                        if (imposeChaineLength)
                        {
                            lmax = l / n;
                            lsafe = lmax * 0.5 / 0.87f;
                        }
                        // (u1, v1) is the unit vector of the drag and (u2, v2) is that vector
                        // turned a quarter turn. For a drag to the right, (1, 0), the across
                        // direction is (0, -1), which is up on screen.
                        double u1 = dx / l;
                        double v1 = dy / l;
                        double u2 = v1;
                        double v2 = -u1;
                        // The first step goes to the side set by the farthest pointer position. If
                        // its x and y offsets from the start have the same sign, their product is
                        // above zero and sign is -1; otherwise sign is 1. The sign flips after
                        // every step to make the zigzag.
                        int sign = ((refChainePoint.Y - mInfo._tbi._startpos.Y) * (refChainePoint.X - mInfo._tbi._startpos.X) > 0.0) ? -1 : 1;
                        Point ancreDeb = mInfo._tbi._startpos;
                        Point ancreFin = new Point();

                        // Each pass draws one segment from the previous vertex. x1 and y1 carry
                        // the zigzag position forward. On the last step of an imposed chain,
                        // ancreFin is replaced by the real end point so the preview meets the
                        // target atom.
                        for (int b = 0; b < n; b++)
                        {
                            double du = lmax * u1 + sign * lsafe * u2;
                            double dv = lmax * v1 + sign * lsafe * v2;
                            double xn = x1 + du;
                            double yn = y1 + dv;
                            if (b > 0)
                            {
                                ancreDeb = ancreFin;
                            }
                            if (b == (n - 1) && imposeChaineLength)
                            {
                                ancreFin = mInfo._tbi._endpos;
                            }
                            else
                            {
                                ancreFin = new Point(xn, yn);
                            }
                            TelbeTraUtil.draw_bond(dc, System.Windows.Media.Colors.Blue, vm.BackColor, ancreDeb.X, ancreDeb.Y, ancreFin.X, ancreFin.Y, 1, BOND_POS.PLAN);
                            x1 = xn;
                            y1 = yn;
                            sign *= -1;
                        }
                        // The bond count n is drawn as text at the last vertex.
                        FormattedText ftxt = new FormattedText(n.ToString(), System.Globalization.CultureInfo.CurrentCulture,
                                FlowDirection.LeftToRight, new Typeface("Verdana"), 10.0, System.Windows.Media.Brushes.Purple);
                        dc.DrawText(ftxt, ancreFin);
                    }
                }
                else
                {
                    // Ring preview: the first edge is the dragged bond itself. Each further edge
                    // is the previous edge turned by 2π / n1 and attached at its far end.
                    TelbeTraUtil.draw_bond(dc, System.Windows.Media.Colors.Blue, vm.BackColor, mInfo._tbi._startpos.X, mInfo._tbi._startpos.Y, mInfo._tbi._endpos.X, mInfo._tbi._endpos.Y, 1, BOND_POS.PLAN);
                    if (mInfo._tool == T.CYCLE)
                    {
                        int n1 = 0;
                        double x, y;
                        double x1b = mInfo._tbi._startpos.X, y1b = mInfo._tbi._startpos.Y, x2b = mInfo._tbi._endpos.X, y2b = mInfo._tbi._endpos.Y;
                        // Ring size for each ring kind. endnewcycle uses the same table, so the
                        // preview and the committed ring have the same number of sides.
                        switch (defautCycle)
                        {
                            case CYCLE.cyclopropane: n1 = 3; break;
                            case CYCLE.epoxyde: n1 = 3; break;
                            case CYCLE.cyclobutane: n1 = 4; break;
                            case CYCLE.cyclobutadiene: n1 = 4; break;
                            case CYCLE.cyclopentane: n1 = 5; break;
                            case CYCLE.cyclopentadiene: n1 = 5; break;
                            case CYCLE.pyrole: n1 = 5; break;
                            case CYCLE.cyclohexane: n1 = 6; break;
                            case CYCLE.benzene: n1 = 6; break;
                            case CYCLE.pyridine: n1 = 6; break;
                            case CYCLE.cycloheptane: n1 = 7; break;
                            case CYCLE.cyclooctane: n1 = 8; break;
                        }
                        // p starts at the end of the first edge. After the first pass it follows
                        // the previous new vertex.
                        Point p = mInfo._tbi._endpos;
                        Point last = new Point();
                        // n1 - 2 new vertices plus the two ends of the first edge make n1 corners,
                        // and the closing line back to the start completes the ring. For a hexagon
                        // drawn from (0, 0) to (40, 0), cos and sin of the turn are 0.5 and 0.866,
                        // so the first new vertex is (40 + 20, 0 - 34.6) = (60, -34.6).
                        for (int b = 0; b < n1 - 2; b++)
                        {
                            x = x2b - x1b;
                            y = y2b - y1b;
                            double xsen = Math.Cos(6.2831854 / n1);
                            double ysen = Math.Sin(6.2831854 / n1);
                            double x3 = xsen * x + ysen * y;
                            double y3 = -ysen * x + xsen * y;
                            double x4 = (x3 + x2b);
                            double y4 = (y3 + y2b);
                            if (b > 0) p = last;
                            last = new Point(x4, y4);
                            TelbeTraUtil.draw_bond(dc, System.Windows.Media.Colors.Blue, vm.BackColor, p.X, p.Y, last.X, last.Y, 1, BOND_POS.PLAN);
                            x1b = x2b;
                            y1b = y2b;
                            x2b = x4;
                            y2b = y4;
                        }
                        TelbeTraUtil.draw_bond(dc, System.Windows.Media.Colors.Blue, vm.BackColor, last.X, last.Y, mInfo._tbi._startpos.X, mInfo._tbi._startpos.Y, 1, BOND_POS.PLAN);
                    }
                }
            }
        }

        /// <summary>
        /// Draws the hover highlight for whatever the hit test points at. Atoms win over bonds, and
        /// bonds win over the whole molecule; the kind is recorded in selEnCours. If a molecule is
        /// hit but nothing in it qualifies, selEnCours is left NULL. If no molecule is hit,
        /// selEnCours keeps its previous value.
        /// </summary>
        private void highlight_ht(DrawingContext dc)
        {
            if (mInfo._ht._mol >= 0)
            {
                _selEnCours = SEL_ENCOURS.NULL;
                ADMoldisplaydata data = mInfo._mddata[mInfo._ht._mol];
                if (mInfo._ht._atom >= 0)
                {
                    highlight_atom(dc, data, mInfo._ht._atom);
                    _selEnCours = SEL_ENCOURS.ATOM;
                }
                else if (mInfo._ht._bond >= 0)
                {
                    ADBond bond = mInfo._mol_list[mInfo._ht._mol]._bonds[mInfo._ht._bond];
                    highlight_bond(dc, data._ptX[bond._a1], data._ptY[bond._a1],
                        data._ptX[bond._a2], data._ptY[bond._a2]);
                    _selEnCours = SEL_ENCOURS.BOND;
                }
                else if (mInfo._ht._mol >= 0 && mInfo._tools[(int)mInfo._tool]._select_mol)
                {
                    // A whole molecule is highlighted only when the current tool allows molecule
                    // selection. It also gets the anchor marks when it is the block-selected
                    // molecule.
                    highlight_mol(dc, data, mInfo._ht._mol == blocMolSel);
                    _selEnCours = SEL_ENCOURS.MOL;
                }
            }
        }

        /// <summary>
        /// Outlines a bond with a rectangle 6 pixels to each side, where (dyc, -dxc) is the bond's
        /// unit normal scaled to 6. For a bond from (0, 0) to (30, 40), l = 50, dyc = 4.8 and dxc =
        /// 3.6, so the first corner is (4.8, -3.6). Two atoms at the same place give l = 0 and
        /// non-numeric offsets.
        /// </summary>
        void highlight_bond(DrawingContext dc, double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double l = Math.Sqrt(dx * dx + dy * dy);
            double dyc = dy * 6 / l;
            double dxc = dx * 6 / l;
            Pen pen = new Pen(System.Windows.Media.Brushes.Blue, 1);
            dc.DrawLine(pen, new Point(x1 + dyc, y1 - dxc), new Point(x2 + dyc, y2 - dxc));
            dc.DrawLine(pen, new Point(x2 + dyc, y2 - dxc), new Point(x2 - dyc, y2 + dxc));
            dc.DrawLine(pen, new Point(x2 - dyc, y2 + dxc), new Point(x1 - dyc, y1 + dxc));
            dc.DrawLine(pen, new Point(x1 - dyc, y1 + dxc), new Point(x1 + dyc, y1 - dxc));
        }

        /// <summary>
        /// Circles the atom at its display position with a radius of 6, matching the 20-pixel area
        /// InvalidateAtom repaints.
        /// </summary>
        void highlight_atom(DrawingContext dc, ADMoldisplaydata data, int atom)
        {
            double x = data._ptX[atom];
            double y = data._ptY[atom];
            Pen pen = new Pen(System.Windows.Media.Brushes.Blue, 1);
            dc.DrawEllipse(null, pen, new Point(x, y), 6, 6);
        }

        /// <summary>
        /// Boxes the molecule 10 pixels outside its display rectangle. For the block-selected
        /// molecule it also draws purple marks centred on the two points that the anchor tests use:
        /// bottom-right of the box for ptInResizeAnchor and top-right for ptInRotateAnchor.
        /// </summary>
        void highlight_mol(DrawingContext dc, ADMoldisplaydata data, bool blocSel)
        {
            Rect rectm;

            Pen pen = new Pen(System.Windows.Media.Brushes.Blue, 1);
            rectm = new Rect(data._molrect.Left - 10, data._molrect.Top - 10, data._molrect.Width + 20, data._molrect.Height + 20);
            dc.DrawRectangle(null, pen, rectm);

            if (blocSel)
            {
                pen = new Pen(System.Windows.Media.Brushes.Purple, 1);
                double x2 = data._molrect.Right + 10;
                double y2 = data._molrect.Top - 10;
                double x1 = data._molrect.Right + 10;
                double y1 = data._molrect.Bottom + 10;
                dc.DrawLine(pen, new Point(x1 - 6, y1 - 6), new Point(x1 + 6, y1 + 6));
                dc.DrawLine(pen, new Point(x1 + 6, y1 - 6), new Point(x1 - 6, y1 + 6));
                dc.DrawLine(pen, new Point(x1 - 3, y1 - 6), new Point(x1 - 6, y1 - 6));
                dc.DrawLine(pen, new Point(x1 - 6, y1 - 3), new Point(x1 - 6, y1 - 6));
                dc.DrawLine(pen, new Point(x1 + 3, y1 + 6), new Point(x1 + 6, y1 + 6));
                dc.DrawLine(pen, new Point(x1 + 6, y1 + 3), new Point(x1 + 6, y1 + 6));
                dc.DrawLine(pen, new Point(x1 - 3, y1 + 6), new Point(x1 - 6, y1 + 6));
                dc.DrawLine(pen, new Point(x1 - 6, y1 + 3), new Point(x1 - 6, y1 + 6));
                dc.DrawLine(pen, new Point(x1 + 3, y1 - 6), new Point(x1 + 6, y1 - 6));
                dc.DrawLine(pen, new Point(x1 + 6, y1 - 3), new Point(x1 + 6, y1 - 6));
                dc.DrawLine(pen, new Point(x2 - 6, y2 - 6), new Point(x2 - 6, y2));
                dc.DrawLine(pen, new Point(x2 + 6, y2 + 6), new Point(x2, y2 + 6));
            }
        }

        /// <summary>
        /// Boxes each selected molecule, reading only the first _Nselect entries of _selection.
        /// </summary>
        void highlight_selection(DrawingContext dc)
        {
            for (int s = 0; s < mInfo._Nselect; s++)
            {
                ADMoldisplaydata data = mInfo._mddata[mInfo._selection[s]._mol];
                highlight_mol(dc, data, mInfo._selection[s]._mol == blocMolSel);
            }
        }

        /// <summary>
        /// Starts the current tool's action at a press, using the hit test left by the last
        /// OnMouseMoveMol2D. For bond, chain and ring drags it only records start data; the edit is
        /// committed in OnLButtonUpMol2D. molSel and atomeSel report the atom changed by the atom
        /// tool, and atomeSel is -1 otherwise. The returned action is always NONE and msg is always
        /// empty.
        /// </summary>
        public BUILDER_ACTION OnLButtonDownMol2D(Point point, ref int molSel, ref int atomeSel, ref string msg)
        {
            BUILDER_ACTION res = BUILDER_ACTION.NONE;
            atomeSel = -1;
            msg = "";
            mInfo._lbuttondown = true;
            // Resets the farthest-distance tracker so each new drag picks its own zigzag side.
            refChaineL = 0.0;
            T aTool;
            aTool = mInfo._tool;

            switch (aTool)
            {
                case T.ERASE:
                    // Erase acts only on an atom or a bond under the pointer. A press on empty
                    // space or on a bare molecule does nothing.
                    if (mInfo._ht._mol >= 0 && (mInfo._ht._atom >= 0 || mInfo._ht._bond >= 0))
                    {
                        // The block selection is dropped when its molecule is edited, because the
                        // molecule may be deleted or split and its index reused.
                        if (mInfo._ht._mol == blocMolSel) blocMolSel = -1;
                        StoreUndoInfo();
                        if (mInfo._ht._atom >= 0)
                        {
                            ADMoldisplaydata data;
                            data = mInfo._mddata[mInfo._ht._mol];
                            // The atom is removed from both the molecule and its display data at
                            // the same index, which keeps them aligned. Lone atoms left behind are
                            // then removed, and the area that call returns is repainted.
                            mInfo._mol_list[mInfo._ht._mol].deleteatom(mInfo._ht._atom);
                            mInfo._mol_list[mInfo._ht._mol].deleteatomdisplaydata(ref data, mInfo._ht._atom);
                            mInfo._ht._atom = -1;
                            vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].delete_lone_atoms(ref data), true);
                            mInfo._mddata[mInfo._ht._mol] = data;
                        }
                        else
                        {
                            ADMoldisplaydata data;
                            data = mInfo._mddata[mInfo._ht._mol];
                            mInfo._mol_list[mInfo._ht._mol].breakbond(mInfo._ht._bond);
                            mInfo._ht._bond = -1;
                            vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].delete_lone_atoms(ref data), true);
                            mInfo._mddata[mInfo._ht._mol] = data;
                        }
                        // An emptied molecule is removed together with its display entry. The hit
                        // test is cleared because it still points at the removed index.
                        if (mInfo._mol_list[mInfo._ht._mol]._Natom == 0)
                        {
                            mInfo._mol_list.delete_mol(mInfo._ht._mol);
                            mInfo.deletemoldisplaydata(mInfo._ht._mol);
                            mInfo.ClearHitTest();
                        }
                        else if (mInfo._mol_list[mInfo._ht._mol].separate_mols() > 1)
                        {
                            // If the edit cut the molecule into pieces, each piece becomes a new
                            // molecule at the end of the list. It is laid out from the old
                            // molecule's rectangle corner at the current scale. The old molecule
                            // and its display entry are then removed.
                            TelbeTraList molList = new TelbeTraList();
                            mInfo._mol_list[mInfo._ht._mol].separate_mols(ref molList);
                            for (int i = 0; i < molList.Count; i++)
                            {
                                TelbeTra mol = new TelbeTra(molList[i]);
                                // The display slot is added first and then read at index _Nmol.
                                // That index is the new slot only while _mddata holds exactly one
                                // entry per molecule.
                                mInfo._mddata.Add(new ADMoldisplaydata());
                                ADMoldisplaydata data = mInfo._mddata[mInfo._mol_list._Nmol];
                                mol.calc_moldisplaydata(ref data, mInfo._mddata[mInfo._ht._mol]._molrect.Left,
                                    mInfo._mddata[mInfo._ht._mol]._molrect.Top, mInfo._scale);
                                mInfo._mddata[mInfo._mol_list._Nmol] = data;
                                mol.molorigin();
                                mol.adjustmolrect(ref data);
                                mInfo._mol_list.append_mol(mol);
                            }
                            mInfo._mol_list.delete_mol(mInfo._ht._mol);
                            mInfo.deletemoldisplaydata(mInfo._ht._mol);
                        }
                        vm.Invalidate();
                    }
                    break;
                case T.BOND:
                    // Every bond-tool press stores an undo entry, before it is known whether
                    // anything will change.
                    StoreUndoInfo();
                    // A click on an existing bond edits it in place. Double and triple modes set
                    // order 2 or 3, and UP and DOWN set the position. Plain BOND mode sets the
                    // order to 1 and then raises it with inc_bondorder.
                    if (mInfo._ht._bond >= 0)
                    {
                        vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol],mInfo._ht._bond), true);

                        int aOrder = mInfo._mol_list[mInfo._ht._mol]._bonds[mInfo._ht._bond]._order;
                        int n = 1;
                        switch (mMode)
                        {
                            case MODE.BOND_DOUBLE: n = 2; break;
                            case MODE.BOND_TRIPLE: n = 3; break;
                        }
                        mInfo._mol_list[mInfo._ht._mol].set_bondorder(mInfo._ht._bond, n);
                        switch (mMode)
                        {
                            case MODE.BOND_UP:
                                mInfo._mol_list[mInfo._ht._mol].set_bondpos(mInfo._ht._bond, BOND_POS.UP);
                                break;
                            case MODE.BOND_DOWN:
                                mInfo._mol_list[mInfo._ht._mol].set_bondpos(mInfo._ht._bond, BOND_POS.DOWN);
                                break;
                            case MODE.BOND:
                                mInfo._mol_list[mInfo._ht._mol].inc_bondorder(mInfo._ht._bond);
                                break;
                        }
                        // Clearing _lbuttondown makes OnLButtonUpMol2D skip endnewbond, so the
                        // click only edits this bond.
                        mInfo._lbuttondown = false;
                    }
                    else
                    {
                        // vm.Capture stays set for the whole drag and is cleared on release. The
                        // drag starts at the hovered atom, or at the pointer when no atom is
                        // hovered.
                        vm.Capture = true;
                        ADTempbondinfo tbi;
                        tbi = mInfo._tbi;
                        // The length is 40 pixels times the zoom of the hovered molecule; with no
                        // molecule under the pointer it stays 40.
                        defBondLength = 40.0;
                        if (mInfo._ht._mol >= 0)
                        {
                            defBondLength *= mInfo._mddata[mInfo._ht._mol]._zoom;
                        }
                        startnewbond(ref tbi, mInfo._ht, point.X, point.Y);
                        mInfo._tbi = tbi;
                    }
                    break;
                case T.CHAINE:
                    {
                        // A chain press starts like a bond press and stores undo first. The chain
                        // itself is built on release.
                        StoreUndoInfo();
                        vm.Capture = true;
                        ADTempbondinfo tbi;
                        tbi = mInfo._tbi;
                        defBondLength = 40.0;
                        if (mInfo._ht._mol >= 0)
                        {
                            defBondLength *= mInfo._mddata[mInfo._ht._mol]._zoom;
                        }
                        startnewchaine(ref tbi, mInfo._ht, point.X, point.Y);
                        mInfo._tbi = tbi;
                        break;
                    }
                case T.CYCLE:
                    {
                        StoreUndoInfo();
                        vm.Capture = true;
                        ADTempbondinfo tbi;
                        tbi = mInfo._tbi;
                        // Rings use the default bond length, scaled by the zoom of the molecule
                        // under the pointer. The first edge preview comes from tempcycle.
                        defBondLength = 40.0;
                        if (mInfo._ht._mol >= 0)
                        {
                            defBondLength *= mInfo._mddata[mInfo._ht._mol]._zoom;
                        }
                        startnewcycle(ref tbi, mInfo._ht, point.X, point.Y);
                        mInfo._tbi = tbi;
                        break;
                    }
                case T.HETEROATOM:
                    // Sets the hovered atom to defautNumeroAtomique and repaints a 20-pixel square
                    // around it, then reports the atom and molecule to the caller. A press away
                    // from atoms changes nothing and leaves molSel as it came in.
                    if (mInfo._ht._atom >= 0)
                    {
                        mInfo._mol_list[mInfo._ht._mol].setatomZ(mInfo._ht._atom, defautNumeroAtomique);
                        InvalidateAtom(mInfo._mddata[mInfo._ht._mol], mInfo._ht._atom);
                        atomeSel = mInfo._ht._atom;
                        molSel = mInfo._ht._mol;
                    }
                    break;
                case T.SELECT:
                    // A press on a molecule starts moving it and makes it the block selection. A
                    // press on an anchor of the block selection starts a resize or a rotation
                    // instead. Anywhere else clears the block selection. Molecules are tested
                    // first, so they win over anchors.
                    if (mInfo._ht._mol >= 0)
                    {
                        vm.Capture = true;
                        // _firstmove lets the first drag move store a single undo entry for the
                        // whole drag. _lastx and _lasty hold the previous pointer position, so
                        // each move applies only the change since then.
                        mInfo._firstmove = true;
                        mInfo._lbuttondown = true;
                        mInfo._lastx = point.X;
                        mInfo._lasty = point.Y;
                        blocMolSel = mInfo._ht._mol;
                    }
                    else if (ptInResizeAnchor(point.X, point.Y))
                    {
                        mInfo._ht._inResize = true;
                        vm.Capture = true;
                        mInfo._firstmove = true;
                        mInfo._lbuttondown = true;
                        mInfo._lastx = point.X;
                        mInfo._lasty = point.Y;
                    }
                    else if (ptInRotateAnchor(point.X, point.Y))
                    {
                        mInfo._ht._inRotate = true;
                        vm.Capture = true;
                        mInfo._firstmove = true;
                        mInfo._lbuttondown = true;
                        mInfo._lastx = point.X;
                        mInfo._lasty = point.Y;
                    }
                    else
                    {
                        blocMolSel = -1;
                    }
                    break;
            }
            return res;
        }

        /// <summary>
        /// Must run before the change it guards. Nothing here trims the stack, so each call adds
        /// one entry.
        /// </summary>
        private void StoreUndoInfo()
        {
            ADUndo_node undo_node = new ADUndo_node();
            // The molecule list is copied molecule by molecule, and display data are copied item
            // by item. Undo restores both the molecules and the positions from these copies.
            undo_node._mol_list = new TelbeTraList(mInfo._mol_list);
            undo_node._mddata.Clear();
            for (int i = 0; i < mInfo._mddata.Count; i++)
            {
                undo_node._mddata.Add(new ADMoldisplaydata(mInfo._mddata[i]));
            }
            mInfo._undo.Add(undo_node);
        }

        /// <summary>
        /// Starts a ring drag. The start snaps to the hovered atom's display position when there is
        /// one, or else to the pointer. The end equals the start, and drawing stays off until the
        /// pointer moves away. startnewbond and startnewchaine repeat these same steps.
        /// </summary>
        void startnewcycle(ref ADTempbondinfo tbi, ADMolht ht, double x, double y)
        {
            tbi._draw = false;
            tbi._endatom = -1;
            tbi._endmol = -1;
            if ((tbi._startatom = ht._atom) >= 0)
            {
                tbi._startmol = ht._mol;
                tbi._startpos = new Point(mInfo._mddata[ht._mol]._ptX[ht._atom], mInfo._mddata[ht._mol]._ptY[ht._atom]);
                tbi._endpos = new Point(tbi._startpos.X, tbi._startpos.Y);
            }
            else
            {
                tbi._startmol = -1;
                tbi._startpos = new Point(x, y);
                tbi._endpos = new Point(tbi._startpos.X, tbi._startpos.Y);
            }
        }

        /// <summary>
        /// Same start as startnewcycle. The end atom and end molecule stay -1 until tempbond finds
        /// an atom under the pointer.
        /// </summary>
        void startnewbond(ref ADTempbondinfo tbi, ADMolht ht, double x, double y)
        {
            tbi._draw = false;
            tbi._endatom = -1;
            tbi._endmol = -1;
            if ((tbi._startatom = ht._atom) >= 0)
            {
                tbi._startmol = ht._mol;
                tbi._startpos = new Point(mInfo._mddata[ht._mol]._ptX[ht._atom], mInfo._mddata[ht._mol]._ptY[ht._atom]);
                tbi._endpos = new Point(tbi._startpos.X, tbi._startpos.Y);
            }
            else
            {
                tbi._startmol = -1;
                tbi._startpos = new Point(x, y);
                tbi._endpos = new Point(tbi._startpos.X, tbi._startpos.Y);
            }
        }
        void startnewchaine(ref ADTempbondinfo tbi, ADMolht ht, double x, double y)
        {
            tbi._draw = false;
            tbi._endatom = -1;
            tbi._endmol = -1;
            if ((tbi._startatom = ht._atom) >= 0)
            {
                tbi._startmol = ht._mol;
                tbi._startpos = new Point(mInfo._mddata[ht._mol]._ptX[ht._atom], mInfo._mddata[ht._mol]._ptY[ht._atom]);
                tbi._endpos = new Point(tbi._startpos.X, tbi._startpos.Y);
            }
            else
            {
                tbi._startmol = -1;
                tbi._startpos = new Point(x, y);
                tbi._endpos = new Point(tbi._startpos.X, tbi._startpos.Y);
            }
        }

        /// <summary>
        /// Commits the dragged bond. It first settles which molecule receives the bond: the start
        /// and end molecules are merged when they differ, and a new molecule is made when neither
        /// end is on one. It then creates any missing start or end atom in that molecule's
        /// coordinates, adds the bond and refits the molecule rectangle.
        /// </summary>
        void endnewbond(ref ADTempbondinfo tbi, ADMolht ht, double scale)
        {
            double x, y;
            int sproutedAtom = 0;
            tbi._draw = false;
            // Neither end is on a molecule, so a new empty molecule is appended at index _Nmol
            // with display data at origin 0, 0, and both ends point at it. The list's _Nmol
            // counter is kept in step by hand after Add.
            if (tbi._startmol < 0 && tbi._endmol < 0)
            {
                TelbeTra mol2d = new TelbeTra();
                mInfo._mol_list.Add(mol2d);
                tbi._endmol = tbi._startmol = mInfo._mol_list._Nmol;
                ADMoldisplaydata data = new ADMoldisplaydata();
                mol2d.calc_moldisplaydata(ref data, 0, 0, scale);
                mInfo._mddata.Add(data);
                mInfo._mol_list._Nmol++;
            }
            else if (tbi._startmol >= 0 && tbi._endmol >= 0 && tbi._startmol != tbi._endmol)
            {
                // The ends are on two different molecules. A new molecule built from the start
                // molecule receives the end molecule's atoms and bonds, offset by the distance
                // between the two rectangle corners in molecule units: x divided by scale, y
                // flipped. Its display data are then recomputed from the start molecule's corner.
                TelbeTra mol = new TelbeTra(mInfo._mol_list[tbi._startmol]);
                combine_mols(ref mol, mInfo._mol_list[tbi._startmol], mInfo._mol_list[tbi._endmol],
                    (mInfo._mddata[tbi._endmol]._molrect.Left - mInfo._mddata[tbi._startmol]._molrect.Left) / scale,
                    (-mInfo._mddata[tbi._endmol]._molrect.Top + mInfo._mddata[tbi._startmol]._molrect.Top) / scale
                );
                // The old screen points are cleared before calc_moldisplaydata fills the entry
                // again for the merged molecule.
                mInfo._mddata[tbi._startmol]._ptX.Clear();
                mInfo._mddata[tbi._startmol]._ptY.Clear();
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mol.calc_moldisplaydata(ref data, mInfo._mddata[tbi._startmol]._molrect.Left,
                    mInfo._mddata[tbi._startmol]._molrect.Top, scale);
                mInfo._mddata[tbi._startmol] = data;
                // The end atom's index moves by the start molecule's atom count, the same shift
                // combine_mols gives the end molecule's atoms. With 5 atoms in the start molecule,
                // end atom 2 becomes 7.
                tbi._endatom += mInfo._mol_list[tbi._startmol]._Natom;
                mInfo._mol_list[tbi._startmol] = mol;
                // The end molecule and its display entry are removed together so the two lists
                // stay aligned. After the index fix-up below, _startmol and _endmol hold the same
                // index in every branch.
                mInfo._mol_list.RemoveAt(tbi._endmol);
                mInfo._mol_list._Nmol--;
                mInfo._mddata.RemoveAt(tbi._endmol);
                if (tbi._endmol < mInfo._mol_list._Nmol)
                {
                    if (tbi._startmol == mInfo._mol_list._Nmol)
                    {
                        tbi._startmol = tbi._endmol;
                    }
                    else
                    {
                        tbi._endmol = tbi._startmol;
                    }
                }
                else
                {
                    tbi._endmol = tbi._startmol;
                }
            }
            else if (tbi._startmol < 0)
            {
                // With only one end on a molecule, the other end adopts that molecule. From here
                // on _startmol equals _endmol.
                tbi._startmol = tbi._endmol;
            }
            else if (tbi._endmol < 0)
            {
                tbi._endmol = tbi._startmol;
            }

            // A start on empty space becomes a new carbon (6) at the start point, converted to
            // molecule units as x = (X - Left) / scale and y = -(Y - Top) / scale. With Left 200,
            // Top 100 and scale 40, the point (280, 140) becomes (2, -1). Its display position is
            // appended so the atom and display lists stay aligned.
            if (tbi._startatom < 0)
            {
                x = (tbi._startpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                y = -(tbi._startpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                tbi._startatom = mInfo._mol_list[tbi._startmol].new_atom(6, 0, x, y, 0.0);
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._startpos.X, tbi._startpos.Y);
                mInfo._mddata[tbi._startmol] = data;
            }
            if (tbi._endatom < 0)
            {
                // A click without a drag sprouts a new carbon from the start atom. The bond is
                // created inside sprout_atom, and sproutedAtom holds the new atom's index.
                if (tbi._endpos.X == tbi._startpos.X && tbi._endpos.Y == tbi._startpos.Y)
                {
                    sproutedAtom = mInfo._mol_list[tbi._startmol].sprout_atom(tbi._startatom, 6);
                    // The sprouted atom's molecule position is mapped back to the screen with the
                    // inverse conversion, X = x * scale + Left and Y = -y * scale + Top, cut to
                    // whole pixels. This gives the display point to append.
                    tbi._endpos = new Point((int)(mInfo._mol_list[tbi._startmol]._atoms[sproutedAtom]._x * scale + mInfo._mddata[tbi._startmol]._molrect.Left),
                        (int)(-mInfo._mol_list[tbi._startmol]._atoms[sproutedAtom]._y * scale + mInfo._mddata[tbi._startmol]._molrect.Top));
                }
                else
                {
                    // A drag that ends on empty space makes a new carbon at the end point, in the
                    // same units as the start atom.
                    x = (tbi._endpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                    y = -(tbi._endpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                    tbi._endatom = mInfo._mol_list[tbi._startmol].new_atom(6, 0, x, y, 0.0);
                }
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._endpos.X, tbi._endpos.Y);
                mInfo._mddata[tbi._startmol] = data;
            }
            // sproutedAtom stays 0 unless sprout_atom ran. In that plain case the bond takes order
            // 1, 2 or 3 and its position from mMode; modes not listed give a single PLAN bond.
            if (sproutedAtom == 0)
            {
                int n = 1;
                BOND_POS pos = BOND_POS.PLAN;
                switch (mMode)
                {
                    case MODE.BOND_DOUBLE: n = 2; break;
                    case MODE.BOND_TRIPLE: n = 3; break;
                    case MODE.BOND_UP: pos = BOND_POS.UP; break;
                    case MODE.BOND_DOWN: pos = BOND_POS.DOWN; break;
                }
                mInfo._mol_list[tbi._startmol].new_bond_ex(tbi._startatom, tbi._endatom, n, pos);
            }
            // All three finalisers end the same way. The display rectangle is refit with
            // adjustmolrect, molorigin runs on the molecule, and the passed hit-test indices are
            // set to -1.
            ADMoldisplaydata data1;
            data1 = mInfo._mddata[tbi._startmol];
            mInfo._mol_list[tbi._startmol].adjustmolrect(ref data1);
            mInfo._mddata[tbi._startmol] = data1;
            mInfo._mol_list[tbi._startmol].molorigin();
            ht._mol = ht._bond = ht._atom = -1;
        }

        /// <summary>
        /// Commits a chain. The molecule and start atom are settled as in endnewbond. The drag is
        /// then cut into the same n zigzag steps as the preview, adding a carbon and a single bond
        /// for each step. When the end is on an existing atom, the last step bonds to that atom
        /// instead of making a new one. A drag of one step or fewer adds no chain bonds; only a new
        /// start atom may have been made.
        /// </summary>
        void endnewchaine(ref ADTempbondinfo tbi, ADMolht ht, double scale)
        {
            tbi._draw = false;
            double x, y;
            int lastatom = -1;
            if (tbi._startmol < 0 && tbi._endmol < 0)
            {
                TelbeTra mol2d = new TelbeTra();
                mInfo._mol_list.Add(mol2d);
                tbi._endmol = tbi._startmol = mInfo._mol_list._Nmol;
                ADMoldisplaydata data = new ADMoldisplaydata();
                mol2d.calc_moldisplaydata(ref data, 0, 0, scale);
                mInfo._mddata.Add(data);
                mInfo._mol_list._Nmol++;
            }
            else if (tbi._startmol >= 0 && tbi._endmol >= 0 && tbi._startmol != tbi._endmol)
            {
                TelbeTra mol = new TelbeTra(mInfo._mol_list[tbi._startmol]);
                combine_mols(ref mol, mInfo._mol_list[tbi._startmol], mInfo._mol_list[tbi._endmol],
                    (mInfo._mddata[tbi._endmol]._molrect.Left - mInfo._mddata[tbi._startmol]._molrect.Left) / scale,
                    (-mInfo._mddata[tbi._endmol]._molrect.Top + mInfo._mddata[tbi._startmol]._molrect.Top) / scale
                );
                mInfo._mddata[tbi._startmol]._ptX.Clear();
                mInfo._mddata[tbi._startmol]._ptY.Clear();
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mol.calc_moldisplaydata(ref data, mInfo._mddata[tbi._startmol]._molrect.Left,
                    mInfo._mddata[tbi._startmol]._molrect.Top, scale);
                mInfo._mddata[tbi._startmol] = data;
                tbi._endatom += mInfo._mol_list[tbi._startmol]._Natom;
                // lastatom keeps the end atom after its index has been shifted into the merged
                // molecule.
                lastatom = tbi._endatom;

                mInfo._mol_list[tbi._startmol] = mol;
                mInfo._mol_list.RemoveAt(tbi._endmol);
                mInfo._mol_list._Nmol--;
                mInfo._mddata.RemoveAt(tbi._endmol);
                if (tbi._endmol < mInfo._mol_list._Nmol)
                {
                    if (tbi._startmol == mInfo._mol_list._Nmol)
                    {
                        tbi._startmol = tbi._endmol;
                    }
                    else
                    {
                        tbi._endmol = tbi._startmol;
                    }
                }
                else
                {
                    tbi._endmol = tbi._startmol;
                }
            }
            else if (tbi._startmol < 0)
            {
                tbi._startmol = tbi._endmol;
            }
            else if (tbi._endmol < 0)
            {
                tbi._endmol = tbi._startmol;
            }

            if (tbi._startatom < 0)
            {
                x = (tbi._startpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                y = -(tbi._startpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                tbi._startatom = mInfo._mol_list[tbi._startmol].new_atom(6, 0, x, y, 0.0);
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._startpos.X, tbi._startpos.Y);
                mInfo._mddata[tbi._startmol] = data;
            }

            // lastatom is -1 when the drag ended on empty space, and the existing end atom's index
            // otherwise.
            lastatom = tbi._endatom;
            double x1 = tbi._startpos.X, y1 = tbi._startpos.Y, dx = tbi._endpos.X - x1, dy = tbi._endpos.Y - y1;
            double l = Math.Sqrt(dx * dx + dy * dy);
            double lmax = defBondLength * 0.87f;
            double lsafe = defBondLength * 0.5;
            double n = Math.Round(l / lmax, 0);

            // The step sizes and side choice repeat the preview's, so the committed chain lands
            // where the preview was drawn. imposeChaineLength still holds the value set by the
            // last tempchaine call.
            if (n > 1)
            {
                if (imposeChaineLength)
                {
                    lmax = l / n;
                    lsafe = lmax * 0.5 / 0.87f;
                }
                double u1 = dx / l;
                double v1 = dy / l;
                double u2 = v1;
                double v2 = -u1;
                // mInfo._tbi._startpos is read before the loop advances any start position, so it
                // is still the drag's start and the side matches the preview.
                int sign = ((refChainePoint.Y - mInfo._tbi._startpos.Y) * (refChainePoint.X - mInfo._tbi._startpos.X) > 0.0) ? -1 : 1;
                // On every step after the first, the previous end becomes the new start, so the
                // atoms link one after another. A 3-step chain to empty space makes atoms A
                // (start), B, C and D with bonds A-B, B-C and C-D.
                for (int i = 0; i < n; i++)
                {
                    double du = lmax * u1 + sign * lsafe * u2;
                    double dv = lmax * v1 + sign * lsafe * v2;
                    double x2 = x1 + du;
                    double y2 = y1 + dv;
                    if (i > 0)
                    {
                        tbi._startpos = tbi._endpos;
                        tbi._startatom = tbi._endatom;
                    }
                    tbi._endpos = new Point(x2, y2);
                    x = (tbi._endpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                    y = -(tbi._endpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                    // A new atom is made on every step except the last one when the drag ended on
                    // an atom. That last step bonds straight to lastatom and ignores the computed
                    // x2, y2.
                    if (lastatom < 0 || i < n - 1)
                    {
                        tbi._endatom = mInfo._mol_list[tbi._startmol].new_atom(6, 0, x, y, 0.0);
                        ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                        mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._endpos.X, tbi._endpos.Y);
                        mInfo._mddata[tbi._startmol] = data;
                        mInfo._mol_list[tbi._startmol].new_bond(tbi._startatom, tbi._endatom);
                    }
                    else
                    {
                        mInfo._mol_list[tbi._startmol].new_bond(tbi._startatom, lastatom);
                    }

                    x1 = x2;
                    y1 = y2;
                    sign *= -1;
                }
            }
            ADMoldisplaydata data1;
            data1 = mInfo._mddata[tbi._startmol];
            mInfo._mol_list[tbi._startmol].adjustmolrect(ref data1);
            mInfo._mddata[tbi._startmol] = data1;
            mInfo._mol_list[tbi._startmol].molorigin();
            ht._mol = ht._bond = ht._atom = -1;
        }

        /// <summary>
        /// Commits a ring. The molecule and the two atoms of the first edge are settled as in
        /// endnewbond. Then n1 - 2 more atoms are placed by turning each edge by 2π / n1, each
        /// bonded to the one before, and a closing bond joins the last atom to the ring's first
        /// atom. Some ring kinds set heteroatoms and raise chosen bond orders as the atoms are
        /// added.
        /// </summary>
        void endnewcycle(ref ADTempbondinfo tbi, ADMolht ht, double scale)
        {
            double x, y;
            int sproutedAtom = 0;
            tbi._draw = false;
            // newatom records whether the first edge made any new atom. The first edge's bond is
            // created here only in that case.
            bool newatom = false;
            if (tbi._startmol < 0 && tbi._endmol < 0)
            {
                TelbeTra mol2d = new TelbeTra();
                mInfo._mol_list.Add(mol2d);
                tbi._endmol = tbi._startmol = mInfo._mol_list._Nmol;
                ADMoldisplaydata data = new ADMoldisplaydata();
                mol2d.calc_moldisplaydata(ref data, 0, 0, scale);
                mInfo._mddata.Add(data);
                mInfo._mol_list._Nmol++;
            }
            else if (tbi._startmol >= 0 && tbi._endmol >= 0 && tbi._startmol != tbi._endmol)
            {
                TelbeTra mol = new TelbeTra(mInfo._mol_list[tbi._startmol]);
                combine_mols(ref mol, mInfo._mol_list[tbi._startmol], mInfo._mol_list[tbi._endmol],
                    (mInfo._mddata[tbi._endmol]._molrect.Left - mInfo._mddata[tbi._startmol]._molrect.Left) / scale,
                    (-mInfo._mddata[tbi._endmol]._molrect.Top + mInfo._mddata[tbi._startmol]._molrect.Top) / scale
                );
                mInfo._mddata[tbi._startmol]._ptX.Clear();
                mInfo._mddata[tbi._startmol]._ptY.Clear();
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mol.calc_moldisplaydata(ref data, mInfo._mddata[tbi._startmol]._molrect.Left,
                    mInfo._mddata[tbi._startmol]._molrect.Top, scale);
                mInfo._mddata[tbi._startmol] = data;
                tbi._endatom += mInfo._mol_list[tbi._startmol]._Natom;

                mInfo._mol_list[tbi._startmol] = mol;
                mInfo._mol_list.RemoveAt(tbi._endmol);
                mInfo._mol_list._Nmol--;
                mInfo._mddata.RemoveAt(tbi._endmol);
                if (tbi._endmol < mInfo._mol_list._Nmol)
                {
                    if (tbi._startmol == mInfo._mol_list._Nmol)
                    {
                        tbi._startmol = tbi._endmol;
                    }
                    else
                    {
                        tbi._endmol = tbi._startmol;
                    }
                }
                else
                {
                    tbi._endmol = tbi._startmol;
                }
            }
            else if (tbi._startmol < 0)
            {
                tbi._startmol = tbi._endmol;
            }
            else if (tbi._endmol < 0)
            {
                tbi._endmol = tbi._startmol;
            }

            if (tbi._startatom < 0)
            {
                newatom = true;
                x = (tbi._startpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                y = -(tbi._startpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                tbi._startatom = mInfo._mol_list[tbi._startmol].new_atom(6, 0, x, y, 0.0);
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._startpos.X, tbi._startpos.Y);
                mInfo._mddata[tbi._startmol] = data;
            }
            if (tbi._endatom < 0)
            {
                if (tbi._endpos.X == tbi._startpos.X && tbi._endpos.Y == tbi._startpos.Y)
                {
                    // In the ring case, the sprouted atom becomes the end of the first edge, so
                    // the ring grows from the start atom's sprouted neighbour.
                    sproutedAtom = mInfo._mol_list[tbi._startmol].sprout_atom(tbi._startatom, 6);
                    tbi._endatom = sproutedAtom;
                    tbi._endpos = new Point((int)(mInfo._mol_list[tbi._startmol]._atoms[sproutedAtom]._x * scale + mInfo._mddata[tbi._startmol]._molrect.Left),
                        (int)(-mInfo._mol_list[tbi._startmol]._atoms[sproutedAtom]._y * scale + mInfo._mddata[tbi._startmol]._molrect.Top));
                }
                else
                {
                    newatom = true;
                    x = (tbi._endpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                    y = -(tbi._endpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                    tbi._endatom = mInfo._mol_list[tbi._startmol].new_atom(6, 0, x, y, 0.0);
                }
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._endpos.X, tbi._endpos.Y);
                mInfo._mddata[tbi._startmol] = data;
            }

            // Creates the first edge's bond. For benzene, cyclobutadiene, cyclopentadiene, pyrole
            // and pyridine rings, its order is then raised with inc_bondorder. A negative result
            // from new_bond skips the raise.
            if (sproutedAtom == 0 & newatom)
            {
                int n;
                n = mInfo._mol_list[tbi._startmol].new_bond(tbi._startatom, tbi._endatom);
                if (n >= 0 && mInfo._tool == T.CYCLE)
                {
                    switch (defautCycle)
                    {
                        case CYCLE.benzene:
                        case CYCLE.cyclobutadiene:
                        case CYCLE.cyclopentadiene:
                        case CYCLE.pyrole:
                        case CYCLE.pyridine:
                            mInfo._mol_list[tbi._startmol].inc_bondorder(n);
                            break;
                    }
                }
            }

            // x1, y1 to x2, y2 is the current edge on screen. atom2 keeps the ring's first atom
            // for the closing bond.
            double x1 = tbi._startpos.X, y1 = tbi._startpos.Y, x2 = tbi._endpos.X, y2 = tbi._endpos.Y, x3, y3, x4, y4, dx, dy;
            int i;
            int n1 = 0;
            int atom2 = tbi._startatom;
            switch (defautCycle)
            {
                case CYCLE.cyclopropane: n1 = 3; break;
                case CYCLE.epoxyde: n1 = 3; break;
                case CYCLE.cyclobutane: n1 = 4; break;
                case CYCLE.cyclobutadiene: n1 = 4; break;
                case CYCLE.cyclopentane: n1 = 5; break;
                case CYCLE.cyclopentadiene: n1 = 5; break;
                case CYCLE.pyrole: n1 = 5; break;
                case CYCLE.cyclohexane: n1 = 6; break;
                case CYCLE.benzene: n1 = 6; break;
                case CYCLE.pyridine: n1 = 6; break;
                case CYCLE.cycloheptane: n1 = 7; break;
                case CYCLE.cyclooctane: n1 = 8; break;
            }
            // Worked for benzene from a fresh edge: the first edge is raised, loop bonds i = 1 and
            // i = 3 are raised, and the rest, including the closing bond, stay as made. That gives
            // three raised bonds alternating around six edges.
            for (i = 0; i < n1 - 2; i++)
            {
                dx = x2 - x1;
                dy = y2 - y1;
                double xsen = Math.Cos(6.2831854 / n1);
                double ysen = Math.Sin(6.2831854 / n1);
                x3 = xsen * dx + ysen * dy;
                y3 = -ysen * dx + xsen * dy;
                x4 = (x3 + x2);
                y4 = (y3 + y2);
                // tbi and mInfo._tbi are the same object (see OnLButtonUpMol2D), so this advances
                // the local end position too. The geometry advances through x2 and y2.
                tbi._startpos = tbi._endpos;
                tbi._startatom = tbi._endatom;
                mInfo._tbi._endpos = new Point(x4, y4);
                x = (tbi._endpos.X - mInfo._mddata[tbi._startmol]._molrect.Left) / scale;
                y = -(tbi._endpos.Y - mInfo._mddata[tbi._startmol]._molrect.Top) / scale;
                int atomicnumber = 6;
                // Heteroatoms sit at fixed loop positions. CYCLE.epoxyde makes its first new atom
                // number 8, CYCLE.pyrole its third new atom number 7, and CYCLE.pyridine its
                // fourth new atom number 7. Every other atom is carbon (6). These are the numbers
                // the O and N keys set in OnKey.
                switch (defautCycle)
                {
                    case CYCLE.epoxyde: if (i == 0) atomicnumber = 8; break;
                    case CYCLE.pyrole: if (i == 2) atomicnumber = 7; break;
                    case CYCLE.pyridine: if (i == 3) atomicnumber = 7; break;
                }
                tbi._endatom = mInfo._mol_list[tbi._startmol].new_atom(atomicnumber, 0, x, y, 0.0);
                ADMoldisplaydata data = mInfo._mddata[tbi._startmol];
                mInfo._mol_list[tbi._startmol].addatomdisplaydata(ref data, tbi._endpos.X, tbi._endpos.Y);
                mInfo._mddata[tbi._startmol] = data;
                int n = mInfo._mol_list[tbi._startmol].new_bond(tbi._startatom, tbi._endatom);
                // Loop bond i = 1 is raised for cyclobutadiene, cyclopentadiene and pyrole; for
                // benzene and pyridine, i = 1 and i = 3 are raised.
                switch (defautCycle)
                {
                    case CYCLE.cyclobutadiene:
                    case CYCLE.cyclopentadiene:
                    case CYCLE.pyrole:
                        if (n >= 0 && i == 1)
                            mInfo._mol_list[tbi._startmol].inc_bondorder(n);
                        break;
                    case CYCLE.benzene:
                    case CYCLE.pyridine:
                        if (n >= 0 && (i == 1 || i == 3))
                            mInfo._mol_list[tbi._startmol].inc_bondorder(n);
                        break;
                }
                x1 = x2;
                y1 = y2;
                x2 = x4;
                y2 = y4;
            }
            // The closing bond from the last new atom back to atom2 completes the ring and is
            // never raised.
            mInfo._mol_list[tbi._startmol].new_bond(tbi._endatom, atom2);

            ADMoldisplaydata data1;
            data1 = mInfo._mddata[tbi._startmol];
            mInfo._mol_list[tbi._startmol].adjustmolrect(ref data1);
            mInfo._mddata[tbi._startmol] = data1;
            mInfo._mol_list[tbi._startmol].molorigin();
            ht._mol = ht._bond = ht._atom = -1;
        }

        /// <summary>
        /// Handles every pointer move. It first tracks the farthest point of the drag for the
        /// chain's zigzag side. With the button down in the select tool, it resizes, rotates or
        /// moves the pressed molecule or atom by the change since the last move. Otherwise it
        /// refreshes the cursor, the hit test and the repaint areas of changed highlights. When a
        /// bond, ring or chain drag is under way, it also updates the preview.
        /// </summary>
        public void OnMouseMoveMol2D(Point point)
        {
            double l1 = Math.Sqrt((point.X - mInfo._tbi._startpos.X) * (point.X - mInfo._tbi._startpos.X) +
                (point.Y - mInfo._tbi._startpos.Y) * (point.Y - mInfo._tbi._startpos.Y));
            // Closer than mInfo._scale to the start, the tracker resets to the start point itself.
            // The product in the side test is then 0, giving sign 1. Farther out, only a new
            // maximum distance replaces the point.
            if (l1 < mInfo._scale)
            {
                refChainePoint = mInfo._tbi._startpos;
                refChaineL = 0.0;
            }
            else if (l1 > refChaineL)
            {
                refChaineL = l1;
                refChainePoint = point;
            }
            if (mInfo._lbuttondown && mInfo._tool == T.SELECT)
            {
                // resizemol receives the pointer change, and the scale it returns through ref is
                // stored in mInfo._scale.
                if (mInfo._ht._inResize)
                {
                    if (mInfo._firstmove)
                    {
                        StoreUndoInfo();
                        mInfo._firstmove = false;
                    }
                    // Invalidating before and after the change repaints both the old and the new
                    // place of the molecule.
                    InvalidateMol(mInfo._mddata[blocMolSel]);
                    ADMoldisplaydata data;
                    data = mInfo._mddata[blocMolSel];
                    double scale;
                    scale = mInfo._scale;
                    mInfo._mol_list[blocMolSel].resizemol(ref data, point.X - mInfo._lastx, point.Y - mInfo._lasty, ref scale);
                    mInfo._scale = scale;
                    mInfo._mddata[blocMolSel] = data;
                    mInfo._lastx = point.X;
                    mInfo._lasty = point.Y;
                    InvalidateMol(mInfo._mddata[blocMolSel]);
                }
                else if (mInfo._ht._inRotate)
                {
                    if (mInfo._firstmove)
                    {
                        StoreUndoInfo();
                        mInfo._firstmove = false;
                    }
                    InvalidateMol(mInfo._mddata[blocMolSel]);
                    ADMoldisplaydata data;
                    data = mInfo._mddata[blocMolSel];
                    double scale;
                    scale = mInfo._scale;
                    // Rotation takes the same pointer change and the current scale, passed by
                    // value.
                    mInfo._mol_list[blocMolSel].rotatemol(ref data, point.X - mInfo._lastx, point.Y - mInfo._lasty, scale);
                    mInfo._mddata[blocMolSel] = data;
                    mInfo._lastx = point.X;
                    mInfo._lasty = point.Y;
                    InvalidateMol(mInfo._mddata[blocMolSel]);
                }
                // Moves a single atom when painting last marked an atom, and the whole molecule
                // otherwise, by the change from _lastx, _lasty. The early return skips the hover
                // update while dragging.
                if (mInfo._ht._mol >= 0)
                {
                    if (mInfo._firstmove)
                    {
                        StoreUndoInfo();
                        mInfo._firstmove = false;
                    }
                    InvalidateMol(mInfo._mddata[mInfo._ht._mol]);
                    ADMoldisplaydata data = mInfo._mddata[mInfo._ht._mol];
                    if (mInfo._tool == T.SELECT && selEnCours == SEL_ENCOURS.ATOM && mInfo._ht._atom >= 0)
                    {
                        mInfo._mol_list[mInfo._ht._mol].moveatom(ref data, mInfo._ht._atom,
                            (point.X - mInfo._lastx), (point.Y - mInfo._lasty));
                    }
                    else
                    {
                        mInfo._mol_list[mInfo._ht._mol].movemol(ref data,
                            (point.X - mInfo._lastx), (point.Y - mInfo._lasty));
                    }
                    mInfo._mddata[mInfo._ht._mol] = data;
                    mInfo._lastx = point.X;
                    mInfo._lasty = point.Y;
                    InvalidateMol(mInfo._mddata[mInfo._ht._mol]);
                    return;
                }
            }
            else
            {
                // Hover path: the cursor shows which anchor is under the pointer. A fresh hit test
                // is compared with the stored one, so only the highlights that changed are
                // repainted.
                ADMolht hitTest = new ADMolht();
                if (ptInResizeAnchor(point.X, point.Y))
                {
                    vm.Cursor = System.Windows.Input.Cursors.SizeAll;
                }
                else if (ptInRotateAnchor(point.X, point.Y))
                {
                    vm.Cursor = System.Windows.Input.Cursors.SizeNWSE;
                }
                else
                {
                    vm.Cursor = System.Windows.Input.Cursors.Hand;
                }
                mollisthittest(point.X, point.Y, ref hitTest);
                if (mInfo._tools[(int)mInfo._tool]._select_atoms || mInfo._tool == T.SELECT)
                {
                    // update atom highlighting
                    if (mInfo._ht._atom != hitTest._atom)
                    {
                        // _ht._mol still holds the previous molecule until near the end of this
                        // method. Old highlights are therefore invalidated in the molecule they
                        // were drawn in before the new index is stored.
                        if (mInfo._ht._atom >= 0)
                        {
                            InvalidateAtom(mInfo._mddata[mInfo._ht._mol], mInfo._ht._atom);
                        }
                        // Hovering an atom drops any bond highlight, because atoms take
                        // precedence.
                        if (hitTest._atom >= 0)
                        {
                            //unhighlight bond
                            if (mInfo._ht._bond >= 0)
                            {
                                vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
                                mInfo._ht._bond = -1;
                            }
                            InvalidateAtom(mInfo._mddata[hitTest._mol], hitTest._atom);
                        }
                        mInfo._ht._atom = hitTest._atom;
                    }
                }
                // Bond hover is tracked only while no atom is hovered.
                if (mInfo._ht._atom < 0)
                {
                    if (mInfo._tools[(int)mInfo._tool]._select_bonds || mInfo._tool == T.SELECT)
                    {
                        if (hitTest._bond != mInfo._ht._bond)
                        {
                            if (mInfo._ht._bond >= 0)
                            {
                                vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
                            }
                            if (hitTest._bond >= 0)
                            {
                                vm.Invalidate(mInfo._mol_list[hitTest._mol].InvalidateBond(mInfo._mddata[hitTest._mol], hitTest._bond), true);
                            }
                            mInfo._ht._bond = hitTest._bond;
                        }
                    }
                }
                if (mInfo._tools[(int)mInfo._tool]._select_mol && hitTest._mol != mInfo._ht._mol)
                {
                    if (mInfo._ht._mol >= 0)
                    {
                        InvalidateMol(mInfo._mddata[mInfo._ht._mol]);
                    }
                    if (hitTest._mol >= 0)
                    {
                        InvalidateMol(mInfo._mddata[hitTest._mol]);
                    }
                }
                mInfo._ht._mol = hitTest._mol;
                // During a bond, ring or chain drag, the preview is updated between two repaint
                // requests: one for its old area and one for its new area.
                if (mInfo._lbuttondown && mInfo._tool == T.BOND)
                {
                    InvalidateTempBond(mInfo._tbi);
                    ADTempbondinfo tbi2 = mInfo._tbi;
                    tempbond(ref tbi2, mInfo._ht, point.X, point.Y, false);
                    mInfo._tbi = tbi2;
                    InvalidateTempBond(mInfo._tbi);
                    return;
                }
                if (mInfo._lbuttondown && mInfo._tool == T.CYCLE)
                {
                    InvalidateTempCycle(mInfo._tbi);
                    ADTempbondinfo tbi = mInfo._tbi;
                    tempcycle(ref tbi, mInfo._ht, point.X, point.Y, false);
                    mInfo._tbi = tbi;
                    InvalidateTempCycle(mInfo._tbi);
                    return;
                }
                if (mInfo._lbuttondown && mInfo._tool == T.CHAINE)
                {
                    InvalidateTempChaine(mInfo._tbi);
                    ADTempbondinfo tbi = mInfo._tbi;
                    tempchaine(ref tbi, mInfo._ht, point.X, point.Y, false);
                    mInfo._tbi = tbi;
                    InvalidateTempChaine(mInfo._tbi);
                }
            }
        }

        /// <summary>
        /// Repaint area for a straight preview bond: the box DrawUtil.Normallize builds from the
        /// start point and the signed extent, moved 1 up and left and then grown by 2 on every
        /// side. A box (10, 10, 30, 0) becomes (7, 7, 34, 4).
        /// </summary>
        private void InvalidateTempBond(ADTempbondinfo tbi)
        {
            Rect rect = DrawUtil.Normallize(tbi._startpos.X, tbi._startpos.Y,
                tbi._endpos.X - tbi._startpos.X, tbi._endpos.Y - tbi._startpos.Y);
            rect.Offset(-1, -1);
            rect.Inflate(2, 2);
            vm.Invalidate(rect, true);
        }
        /// <summary>
        /// A chain zigzags up to lsafe off the drag line. Its box is moved by defBondLength up and
        /// left and then grown by twice that on every side.
        /// </summary>
        private void InvalidateTempChaine(ADTempbondinfo tbi)
        {
            Rect rect = DrawUtil.Normallize(tbi._startpos.X, tbi._startpos.Y,
                tbi._endpos.X - tbi._startpos.X, tbi._endpos.Y - tbi._startpos.Y);
            rect.Offset(-defBondLength, -defBondLength);
            rect.Inflate(2.0 * defBondLength, 2.0 * defBondLength);
            vm.Invalidate(rect, true);
        }
        /// <summary>
        /// A ring grows from one edge of length a, so the margin scales with a: the box is moved 2a
        /// up and left and grown by 4a on every side.
        /// </summary>
        private void InvalidateTempCycle(ADTempbondinfo tbi)
        {
            Rect rect;
            rect = DrawUtil.Normallize(tbi._startpos.X, tbi._startpos.Y,
                tbi._endpos.X - tbi._startpos.X, tbi._endpos.Y - tbi._startpos.Y);
            double a = Math.Sqrt((tbi._startpos.X - tbi._endpos.X) * (tbi._startpos.X - tbi._endpos.X) +
            (tbi._startpos.Y - tbi._endpos.Y) * (tbi._startpos.Y - tbi._endpos.Y));
            rect.Offset(-2 * a, -2 * a);
            rect.Inflate(4 * a, 4 * a);
            vm.Invalidate(rect, true);
        }

        /// <summary>
        /// Updates the preview end for a bond drag. Over an atom other than the start atom, the end
        /// snaps to that atom and records it; over the start atom itself, the preview is hidden.
        /// Elsewhere the end is a free point: at the pointer when anydir is set, otherwise
        /// defBondLength from the start along the pointer direction rounded to a 15-degree step.
        /// </summary>
        private void tempbond(ref ADTempbondinfo tbi, ADMolht ht, double x, double y, bool anydir)
        {
            if (ht._atom >= 0)
            {
                if (ht._atom == tbi._startatom && ht._mol == tbi._startmol)
                {
                    tbi._draw = false;
                    tbi._endpos = tbi._startpos;
                    return;
                }
                tbi._endatom = ht._atom;
                tbi._endmol = ht._mol;
                tbi._endpos = new Point(mInfo._mddata[ht._mol]._ptX[ht._atom], mInfo._mddata[ht._mol]._ptY[ht._atom]);
                tbi._draw = true;
                return;
            }
            tbi._endatom = tbi._endmol = -1;
            tbi._draw = true;
            if (anydir)
            {
                tbi._endpos = new Point(x, y);
            }
            else
            {
                // Angle rounding: a pointer direction of 0.5 radians gives 0.5 * 12 / π = 1.91,
                // which rounds to 2, and 2 * π / 12 = 0.524 radians, or 30 degrees.
                double theta = Math.Round(Math.Atan2(y - tbi._startpos.Y, x - tbi._startpos.X) * 12 / 3.141593f) * 3.141593f / 12;
                tbi._endpos = new Point(tbi._startpos.X + defBondLength * Math.Cos(theta), tbi._startpos.Y + defBondLength * Math.Sin(theta));
            }
        }
        /// <summary>
        /// Chain preview end. Unlike in tempbond, the free end follows the pointer exactly.
        /// imposeChaineLength is true only when the end is on another atom, so the chain is
        /// stretched to reach it.
        /// </summary>
        private void tempchaine(ref ADTempbondinfo tbi, ADMolht ht, double x, double y, bool anydir)
        {
            imposeChaineLength = false;
            if (ht._atom >= 0)
            {
                if (ht._atom == tbi._startatom && ht._mol == tbi._startmol)
                {
                    tbi._draw = false;
                    tbi._endpos = tbi._startpos;
                    return;
                }
                tbi._endatom = ht._atom;
                tbi._endmol = ht._mol;
                tbi._endpos = new Point(mInfo._mddata[ht._mol]._ptX[ht._atom], mInfo._mddata[ht._mol]._ptY[ht._atom]);
                tbi._draw = true;
                imposeChaineLength = true;
                return;
            }
            tbi._endatom = tbi._endmol = -1;
            tbi._draw = true;
            tbi._endpos = new Point(x, y);
        }

        /// <summary>
        /// Ring preview end, chosen as in tempbond: snapped to another atom, hidden over the start
        /// atom, or a defBondLength edge at the nearest 15-degree step.
        /// </summary>
        private void tempcycle(ref ADTempbondinfo tbi, ADMolht ht, double x, double y, bool anydir)
        {
            if (ht._atom >= 0)
            {
                if (ht._atom == tbi._startatom && ht._mol == tbi._startmol)
                {
                    tbi._draw = false;
                    tbi._endpos = tbi._startpos;
                    return;
                }
                tbi._endatom = ht._atom;
                tbi._endmol = ht._mol;
                tbi._endpos = new Point(mInfo._mddata[ht._mol]._ptX[ht._atom], mInfo._mddata[ht._mol]._ptY[ht._atom]);
                tbi._draw = true;
                return;
            }
            tbi._endatom = tbi._endmol = -1;
            tbi._draw = true;
            if (anydir)
            {
                tbi._endpos = new Point(x, y);
            }
            else
            {
                double theta = Math.Round(Math.Atan2(y - tbi._startpos.Y, x - tbi._startpos.X) * 12 / 3.141593f) * 3.141593f / 12;
                tbi._endpos = new Point(tbi._startpos.X + defBondLength * Math.Cos(theta), tbi._startpos.Y + defBondLength * Math.Sin(theta));
            }
        }

        /// <summary>
        /// Ends a press. It clears capture, requests a full repaint and commits the dragged bond,
        /// ring or chain through its finaliser. For the select tool it ends any resize or rotation
        /// and makes the molecule under the pointer the only selection, or clears the selection. A
        /// bond edited in place at the press has _lbuttondown false, so nothing happens here.
        /// </summary>
        public void OnLButtonUpMol2D(Point point)
        {
            if (mInfo._lbuttondown)
            {
                vm.Capture = false;
                mInfo._lbuttondown = false;
                vm.Invalidate();

                if (mInfo._tool == T.BOND)
                {
                    // Each finaliser works on mInfo._tbi through a local variable, and the result
                    // is written back.
                    ADTempbondinfo tbi2 = mInfo._tbi;
                    endnewbond(ref tbi2, mInfo._ht, mInfo._scale);
                    mInfo._tbi = tbi2;
                }
                if (mInfo._tool == T.CYCLE)
                {
                    ADTempbondinfo tbi2 = mInfo._tbi;
                    endnewcycle(ref tbi2, mInfo._ht, mInfo._scale);
                    mInfo._tbi = tbi2;
                }
                if (mInfo._tool == T.CHAINE)
                {
                    ADTempbondinfo tbi2 = mInfo._tbi;
                    endnewchaine(ref tbi2, mInfo._ht, mInfo._scale);
                    mInfo._tbi = tbi2;
                }
                else if (mInfo._tool == T.SELECT)
                {
                    if (mInfo._ht._inResize) mInfo._ht._inResize = false;
                    if (mInfo._ht._inRotate) mInfo._ht._inRotate = false;
                    // The selection comes from the hit test at release, so a molecule that was
                    // pressed and dragged stays selected.
                    if (mInfo._ht._mol >= 0)
                    {
                        mInfo._Nselect = 1;
                        mInfo._selection.Clear();
                        ADSelection sel = new ADSelection();
                        sel._mol = mInfo._ht._mol;
                        mInfo._selection.Add(sel);
                    }
                    else
                    {
                        mInfo.ClearSelection();
                    }
                }
            }
        }

        /// <summary>
        /// Repaints a 20 by 20 box centred on the atom, which covers the 6-pixel highlight circle.
        /// </summary>
        void InvalidateAtom(ADMoldisplaydata data, int atom)
        {
            Rect rect = DrawUtil.Normallize(data._ptX[atom] - 10, data._ptY[atom] - 10, 20, 20);
            vm.Invalidate(rect, true);
        }

        /// <summary>
        /// Repaints the molecule rectangle moved 20 up and left and grown 40 on every side. This
        /// covers the 10-pixel selection box and the anchor marks, which reach 16 pixels past the
        /// right and bottom edges.
        /// </summary>
        void InvalidateMol(ADMoldisplaydata data)
        {
            Rect rect = data._molrect;
            DrawUtil.Normallize(ref rect);
            rect.Offset(-20, -20);
            rect.Inflate(40, 40);
            vm.Invalidate(rect, true);
        }

        /// <summary>
        /// Hit area for the resize anchor: a 12 by 12 square centred 10 pixels right of and below
        /// the block-selected molecule's rectangle. Returns false when nothing is block-selected.
        /// </summary>
        bool ptInResizeAnchor(double x, double y)
        {
            if (blocMolSel < 0) return false;
            Rect rect = new Rect(mInfo._mddata[blocMolSel]._molrect.Right + 10 - rAncre,
                mInfo._mddata[blocMolSel]._molrect.Bottom + 10 - rAncre, 2 * rAncre, 2 * rAncre);
            return rect.Contains(x, y);
        }

        /// <summary>
        /// Same square as the resize anchor, but centred 10 pixels right of and above the
        /// rectangle.
        /// </summary>
        bool ptInRotateAnchor(double x, double y)
        {
            if (blocMolSel < 0) return false;
            Rect rect = new Rect(mInfo._mddata[blocMolSel]._molrect.Right + 10 - rAncre,
                mInfo._mddata[blocMolSel]._molrect.Top - 10 - rAncre, 2 * rAncre, 2 * rAncre);
            return rect.Contains(x, y);
        }

        /// <summary>
        /// Finds what lies under a point in three passes. The first molecule with a near atom
        /// supplies the atom. The first molecule with a near bond sets the bond only if no atom was
        /// found or the atom is in the same molecule; a bond in another molecule leaves the bond at
        /// -1. Only when neither pass found anything is the first molecule near the point taken,
        /// with no atom or bond.
        /// </summary>
        void mollisthittest(double x, double y, ref ADMolht ht)
        {
            ht._mol = ht._bond = ht._atom = -1;
            for (int i = 0; i < mInfo._mol_list._Nmol; i++)
            {
                int atom = mInfo._mol_list[i]._near_atom(mInfo._mddata[i], x, y);
                if (atom >= 0)
                {
                    ht._atom = atom;
                    ht._mol = i;
                    break;
                }
            }
            for (int i = 0; i < mInfo._mol_list._Nmol; i++)
            {
                int bond = mInfo._mol_list[i]._near_bond(mInfo._mddata[i], x, y);
                if (bond >= 0)
                {
                    if (ht._mol < 0)
                    {
                        ht._mol = i;
                        ht._bond = bond;
                        break;
                    }
                    else if (ht._mol == i)
                    {
                        ht._bond = bond;
                        break;
                    }
                    else
                    {
                        ht._bond = -1;
                        break;
                    }
                }
            }
            if (ht._mol < 0)
            {
                for (int i = 0; i < mInfo._mol_list._Nmol; i++)
                {
                    bool nearmol = mInfo._mol_list[i]._nearmol(mInfo._mddata[i], x, y);
                    if (nearmol)
                    {
                        if (ht._mol < 0)
                        {
                            ht._mol = i;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends mol2's atoms and bonds to newmol, which the callers build from mol1. Atom
        /// coordinates move by dx, dy in molecule units. Bond and neighbour indices inside atoms
        /// move by mol1's bond and atom counts, and bond ends move by mol1's atom count. With mol1
        /// holding 5 atoms and 4 bonds, mol2's atom 0, bonded to atom 1 through bond 0, becomes
        /// atom 5 bonded to atom 6 through bond 4.
        /// </summary>
        void combine_mols(ref TelbeTra newmol, TelbeTra mol1, TelbeTra mol2, double dx, double dy)
        {
            if (mol1 != null && mol2 != null)
            {
                // The counts are raised before the lists grow, and mol1's counts are read
                // afterwards for the offsets. newmol must therefore not be mol1 itself.
                newmol._Natom += mol2._Natom;
                newmol._Nbond += mol2._Nbond;
                for (int i = 0; i < mol2._Natom; i++)
                {
                    ADAtom a1 = mol2._atoms[i];
                    ADAtom a = new ADAtom(a1);
                    a._x += dx;
                    a._y += dy;
                    int k;
                    for (k = 0; k < a._Nbond; k++)
                    {
                        a._bonds[k] = a1._bonds[k] + mol1._Nbond;
                        a._neighbors[k] = a1._neighbors[k] + mol1._Natom;
                    }
                    newmol._atoms.Add(a);
                }
                for (int i = 0; i < mol2._Nbond; i++)
                {
                    ADBond b = new ADBond();
                    b._a1 = mol2._bonds[i]._a1 + mol1._Natom;
                    b._a2 = mol2._bonds[i]._a2 + mol1._Natom;
                    b._order = mol2._bonds[i]._order;
                    newmol._bonds.Add(b);
                }
            }
        }

        /// <summary>
        /// Deletes a whole molecule only when exactly one molecule is selected with no atoms or
        /// bonds picked inside it. Any other selection is left alone. The result is always 0.
        /// </summary>
        long OnDeleteSelection()
        {
            if (mInfo._Nselect == 1 && mInfo._selection[0]._atoms.Count == 0 && mInfo._selection[0]._bonds.Count == 0)
            {
                StoreUndoInfo();
                mInfo._mol_list.delete_mol(mInfo._selection[0]._mol);
                mInfo.deletemoldisplaydata(mInfo._selection[0]._mol);
                vm.Invalidate();
                mInfo.ClearSelection();
                mInfo.ClearHitTest();
            }
            return 0;
        }

        /// <summary>
        /// Maps the toolbar choice to an editor mode; NULL falls back to selection.
        /// </summary>
        public void SetMode(TOOL_BUILDER2D modeBuilder)
        {
            switch (modeBuilder)
            {
                case TOOL_BUILDER2D.NULL:
                case TOOL_BUILDER2D.SELECTION: SetMode(MODE.SEL); break;
                case TOOL_BUILDER2D.SIMPLE: SetMode(MODE.BOND); break;
                case TOOL_BUILDER2D.DOUBLE: SetMode(MODE.BOND_DOUBLE); break;
                case TOOL_BUILDER2D.TRIPLE: SetMode(MODE.BOND_TRIPLE); break;
                case TOOL_BUILDER2D.UP: SetMode(MODE.BOND_UP); break;
                case TOOL_BUILDER2D.DOWN: SetMode(MODE.BOND_DOWN); break;
                case TOOL_BUILDER2D.CYCLE: SetMode(MODE.CYCLE); break;
                case TOOL_BUILDER2D.ATOME: SetMode(MODE.ATOME); break;
                case TOOL_BUILDER2D.ERASE: SetMode(MODE.ERASE); break;
                case TOOL_BUILDER2D.CHAINE: SetMode(MODE.CHAINE); break;
                case TOOL_BUILDER2D.FLECHE: SetMode(MODE.FLECHE); break;
                case TOOL_BUILDER2D.ARROW: SetMode(MODE.ARROW); break;
            }
        }

        /// <summary>
        /// Sets the mode and the matching tool. All bond modes share T.BOND, and ATOME maps to
        /// T.HETEROATOM. Switching to any tool except select clears the selection and repaints.
        /// FLECHE and ARROW change only mMode and leave the previous tool active. Focus returns to
        /// the view so OnKey receives keys.
        /// </summary>
        void SetMode(MODE mode)
        {
            mMode = mode;
            switch (mode)
            {
                case MODE.SEL:
                    mInfo._tool = T.SELECT;
                    break;
                case MODE.ERASE:
                    mInfo._tool = T.ERASE;
                    mInfo.ClearSelection();
                    vm.Invalidate();
                    break;
                case MODE.BOND:
                case MODE.BOND_DOUBLE:
                case MODE.BOND_TRIPLE:
                case MODE.BOND_UP:
                case MODE.BOND_DOWN:
                    mInfo._tool = T.BOND;
                    mInfo.ClearSelection();
                    vm.Invalidate();
                    break;
                case MODE.ATOME:
                    mInfo._tool = T.HETEROATOM;
                    mInfo.ClearSelection();
                    vm.Invalidate();
                    break;
                case MODE.CYCLE:
                    mInfo._tool = T.CYCLE;
                    mInfo.ClearSelection();
                    vm.Invalidate();
                    break;
                case MODE.CHAINE:
                    mInfo._tool = T.CHAINE;
                    mInfo.ClearSelection();
                    vm.Invalidate();
                    break;
            }
            vm.Focus();
        }

        MODE GetMode()
        {
            return mMode;
        }

        /// <summary>
        /// The current molecules and display data, for the other stack: they are replaced, not
        /// changed, by the restore that follows, so they are not copied.
        /// </summary>
        ADUndo_node etatCourant()
        {
            ADUndo_node node = new ADUndo_node();
            node._mol_list = mInfo._mol_list;
            node._mddata.AddRange(mInfo._mddata);
            return node;
        }

        void UndoMol2D()
        {
            // The restored molecule list is taken by reference, so the snapshot object becomes the
            // live state. The display entries are added one by one into the existing list.
            if (CanUndoMol2D())
            {
                ADUndo_node undo_node = new ADUndo_node();
                // Undo puts the current state on the redo stack and restores the top entry. Since
                // entries are stored before each edit, this restores the state from before the
                // last edit.
                undo_node = mInfo._undo[mInfo._undo.Count - 1];
                ADUndo_node redo_node = etatCourant();
                mInfo._mol_list = undo_node._mol_list;
                mInfo._mddata.Clear();
                for (int i = 0; i < undo_node._mddata.Count; i++)
                {
                    mInfo._mddata.Add(undo_node._mddata[i]);
                }
                mInfo._redo.Add(redo_node);
                mInfo._undo.RemoveAt(mInfo._undo.Count - 1);
                vm.Invalidate();
                vm.Focus();
            }
        }

        void RedoMol2D()
        {
            // Mirror of UndoMol2D: the current state goes to the undo stack, and the top redo
            // entry becomes the live state.
            if (CanRedoMol2D())
            {
                ADUndo_node undo_node = new ADUndo_node();
                undo_node = mInfo._redo[mInfo._redo.Count - 1];
                ADUndo_node undo_entry = etatCourant();
                mInfo._mol_list = undo_node._mol_list;
                mInfo._mddata.Clear();
                for (int i = 0; i < undo_node._mddata.Count; i++)
                {
                    mInfo._mddata.Add(undo_node._mddata[i]);
                }
                mInfo._undo.Add(undo_entry);
                mInfo._redo.RemoveAt(mInfo._redo.Count - 1);
                vm.Invalidate();
                vm.Focus();
            }
        }

        bool CanUndoMol2D()
        {
            return mInfo._undo.Count > 0;
        }

        bool CanRedoMol2D()
        {
            return mInfo._redo.Count > 0;
        }

        /// <summary>
        /// Writes a group formula on an atom, storing undo first. Negative indices do nothing.
        /// </summary>
        public void OnChoixFormule(int numMol, int numAtom, string formule)
        {
            if (numAtom >= 0 && numMol >= 0)
            {
                StoreUndoInfo();
                mInfo._mol_list[numMol].setatomFormule(numAtom, formule);
                InvalidateAtom(mInfo._mddata[numMol], numAtom);
            }
        }
        /// <summary>
        /// Acts on the atom in the hit test rather than on an argument, and stores undo before
        /// changing the atomic number.
        /// </summary>
        public void OnChoixAtome(int z)
        {
            int numAtom = mInfo._ht._atom;
            if (numAtom >= 0)
            {
                StoreUndoInfo();
                mInfo._mol_list[mInfo._ht._mol].setatomZ(numAtom, z);
            }
        }
        /// <summary>
        /// Sets the hovered bond to order 1. set_bondorder reports up to two atom indices through
        /// c1 and c2, each -1 when unused. Those atoms' areas are repainted along with the bond.
        /// </summary>
        public void OnChoixSimpleLiaison()
        {
            int numBond = mInfo._ht._bond;
            if (numBond >= 0)
            {
                int c1 = -1, c2 = -1;
                StoreUndoInfo();
                mInfo._mol_list[mInfo._ht._mol].set_bondorder(numBond, 1, ref c1, ref c2);
                if (c1 >= 0)
                    vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateAtom(mInfo._mddata[mInfo._ht._mol], c1), true);
                if (c2 >= 0)
                    vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateAtom(mInfo._mddata[mInfo._ht._mol], c2), true);
                vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
            }
        }
        /// <summary>
        /// Same as the single-bond case, but only when the bond's CanBeDouble allows it. Undo is
        /// stored only when the change goes ahead.
        /// </summary>
        public void OnChoixDoubleLiaison()
        {
            int numBond = mInfo._ht._bond;
            if (numBond >= 0)
            {
                if (mInfo._mol_list[mInfo._ht._mol]._bonds[numBond].CanBeDouble())
                {
                    int c1 = -1, c2 = -1;
                    StoreUndoInfo();
                    mInfo._mol_list[mInfo._ht._mol].set_bondorder(numBond, 2, ref c1, ref c2);
                    if (c1 >= 0)
                        vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateAtom(mInfo._mddata[mInfo._ht._mol], c1), true);
                    if (c2 >= 0)
                        vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateAtom(mInfo._mddata[mInfo._ht._mol], c2), true);
                    vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
                }
            }
        }
        /// <summary>
        /// Same as the double-bond case, gated by CanBeTriple and using order 3.
        /// </summary>
        public void OnChoixTripleLiaison()
        {
            int numBond = mInfo._ht._bond;
            if (numBond >= 0)
            {
                if (mInfo._mol_list[mInfo._ht._mol]._bonds[numBond].CanBeTriple())
                {
                    int c1 = -1, c2 = -1;
                    StoreUndoInfo();
                    mInfo._mol_list[mInfo._ht._mol].set_bondorder(numBond, 3, ref c1, ref c2);
                    if (c1 >= 0)
                        vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateAtom(mInfo._mddata[mInfo._ht._mol], c1), true);
                    if (c2 >= 0)
                        vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateAtom(mInfo._mddata[mInfo._ht._mol], c2), true);
                    vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
                }
            }
        }
        /// <summary>
        /// Makes the hovered bond single with position UP; OnChoixLiaisonArriere does the same with
        /// DOWN.
        /// </summary>
        public void OnChoixLiaisonAvant()
        {
            int numBond = mInfo._ht._bond;
            if (numBond >= 0)
            {
                StoreUndoInfo();
                mInfo._mol_list[mInfo._ht._mol].set_bondorder(numBond, 1);
                mInfo._mol_list[mInfo._ht._mol].set_bondpos(numBond, BOND_POS.UP);
                vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
            }
        }
        public void OnChoixLiaisonArriere()
        {
            int numBond = mInfo._ht._bond;
            if (numBond >= 0)
            {
                StoreUndoInfo();
                mInfo._mol_list[mInfo._ht._mol].set_bondorder(numBond, 1);
                mInfo._mol_list[mInfo._ht._mol].set_bondpos(numBond, BOND_POS.DOWN);
                vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
            }
        }
        /// <summary>
        /// Sets the hovered bond's order to 0 after storing undo, then repaints the bond's area.
        /// </summary>
        public void OnChoixLiaisonsupprimer()
        {
            int numBond = mInfo._ht._bond;
            if (numBond >= 0)
            {
                StoreUndoInfo();
                mInfo._mol_list[mInfo._ht._mol].set_bondorder(numBond, 0);
                vm.Invalidate(mInfo._mol_list[mInfo._ht._mol].InvalidateBond(mInfo._mddata[mInfo._ht._mol], mInfo._ht._bond), true);
            }
        }

        /// <summary>
        /// Key edits act on what painting last recorded in selEnCours: element keys change a
        /// hovered atom, and arrow keys move a hovered molecule. For atoms, the neighbour count
        /// stands for valence. A key picks the element when the count fits it or the atom is a
        /// group, and a hydrogen-bearing formula otherwise: C on an atom with 2 neighbours writes
        /// CH2. Counts that fit neither leave the atom unchanged.
        /// </summary>
        public void OnKey(System.Windows.Input.KeyEventArgs e)
        {
            switch (selEnCours)
            {
                case SEL_ENCOURS.ATOM:
                    if (mInfo._ht._atom >= 0 && mInfo._ht._mol >= 0)
                    {
                        ADAtom atom = mInfo._mol_list[mInfo._ht._mol]._atoms[mInfo._ht._atom];
                        bool groupement = false;
                        int valence = 0;
                        if (atom._flagGroupement)
                        {
                            groupement = true;
                        }
                        else
                        {
                            valence = atom._neighbors.Count;
                        }
                        switch (e.Key)
                        {
                            case System.Windows.Input.Key.H:
                                if (groupement || valence == 1) OnChoixAtome(1);
                                break;
                            case System.Windows.Input.Key.C:
                                if (groupement || valence == 4) OnChoixAtome(6);
                                else if (valence == 3) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "CH");
                                else if (valence == 2) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "CH2");
                                else if (valence == 1) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "CH3");
                                break;
                            case System.Windows.Input.Key.N:
                                if (groupement || valence == 3) OnChoixAtome(7);
                                else if (valence == 2) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "NH");
                                else if (valence == 1) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "NH2");
                                break;
                            case System.Windows.Input.Key.O:
                                if (groupement || valence == 2) OnChoixAtome(8);
                                else if (valence == 1) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "OH");
                                break;
                            case System.Windows.Input.Key.P:
                                if (groupement || valence == 3) OnChoixAtome(15);
                                else if (valence == 2) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "PH");
                                else if (valence == 1) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "PH2");
                                break;
                            case System.Windows.Input.Key.S:
                                if (groupement || valence == 2) OnChoixAtome(16);
                                else if (valence == 1) OnChoixFormule(mInfo._ht._mol, mInfo._ht._atom, "SH");
                                break;
                            case System.Windows.Input.Key.F:
                                if (groupement || valence == 1) OnChoixAtome(9);
                                break;
                            case System.Windows.Input.Key.L:
                                if (groupement || valence == 1) OnChoixAtome(17);
                                break;
                            case System.Windows.Input.Key.B:
                                if (groupement || valence == 1) OnChoixAtome(35);
                                break;
                            case System.Windows.Input.Key.I:
                                if (groupement || valence == 1) OnChoixAtome(53);
                                break;
                        }
                    }
                    break;
                case SEL_ENCOURS.MOL:
                    {
                        // Each arrow press moves the molecule 5 pixels and stores its own undo
                        // entry. Other keys give no change and do nothing.
                        int dx = 0, dy = 0;
                        switch (e.Key)
                        {
                            case System.Windows.Input.Key.Up: dy -= 5; break;
                            case System.Windows.Input.Key.Down: dy += 5; break;
                            case System.Windows.Input.Key.Left: dx -= 5; break;
                            case System.Windows.Input.Key.Right: dx += 5; break;
                        }
                        if ((dx != 0 || dy != 0) && mInfo._ht._mol >= 0)
                        {
                            StoreUndoInfo();
                            InvalidateMol(mInfo._mddata[mInfo._ht._mol]);
                            ADMoldisplaydata data = mInfo._mddata[mInfo._ht._mol];
                            mInfo._mol_list[mInfo._ht._mol].movemol(ref data, dx, dy);
                            mInfo._mddata[mInfo._ht._mol] = data;
                            InvalidateMol(mInfo._mddata[mInfo._ht._mol]);
                        }
                        break;
                    }
            }
        }
    }
}
