/*
 * Base view model for pages that draw molecular orbitals in a 3D molecule view. It holds the
 * orbital display data and the calculation method. drawOM first clears earlier surfaces and Huckel
 * lobes. With method W1 it then draws a pair of p-type lobes for each atom in the diagram's Huckel
 * list. With any other method it samples the wave function on a cubic grid around each atom and
 * draws marching-cubes isosurfaces at +CutOff and −CutOff. affiche toggles axes and coordinate
 * planes and sends overlay messages for the axis labels. The virtual hooks do nothing or return
 * defaults here, so subclasses supply the behaviour.
 */
using EvroZa;
using TelbeTra;
using TelbeTra.Geometrie;
using TelbeTra.Representation3D;
using JalteNex;
using GalaSoft.MvvmLight.Messaging;
using Orbitales;
using System;
using System.Data.SQLite;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace ChimPackPro.ViewModel
{
    public class PageOrbitalesViewModel : PageMolViewModel
    {
        /// <summary>
        /// Supplies the grid size (NbPts), the half-width of the sampling cube (Dimension), the
        /// isosurface threshold (CutOff) and the Localise flag that drawOM checks before drawing
        /// anything.
        /// </summary>
        protected Orbitales.DataOrbitale dataOrbitale;
        private int methode;

        public PageOrbitalesViewModel(string tableName)
            : base(tableName)
        {
            dataOrbitale = new Orbitales.DataOrbitale();
            // bloc is raised around the first Methode assignment so the setter does not call the
            // virtual updateMethode while the object is still being constructed.
            bloc = true;
            Methode = (int)METHODE_CALCUL.VALEUR_POINT;
            bloc = false;

            // Every instance subscribes to graph messages; the handler is virtual and empty here.
            Messenger.Default.Register<GenericMessage<FromGrapheMessage>>(this, traiteGrapheMessage);

        }
        public int Methode
        {
            get { return methode; }
            // Every assignment raises a change notification. updateMethode runs only when bloc is
            // false.
            set
            {
                methode = value;
                if (!bloc)
                    updateMethode();
                RaisePropertyChanged("Methode");
            }
        }

        protected virtual void traiteGrapheMessage(GenericMessage<FromGrapheMessage> parametre)
        {

        }

        /// <summary>
        /// element selects what to toggle: 0 for axes, 1 for the XY plane, 2 for XZ, 3 for YZ.
        /// Other values, or a null view or molecule, do nothing.
        /// </summary>
        protected void affiche(MolViewModel mVM, Mol ml, int element, bool flagAffiche)
        {
            if (mVM == null || ml == null)
                return;
            switch(element)
            {
                case 0: // Axes
                    mVM.AfficheAxes(flagAffiche, 2);
                    if (flagAffiche)
                    {
                        // The three axis labels sit at 2.3 along x, y and z and carry the fixed
                        // identifiers 1010 to 1012. The hide branch refers to them by those same
                        // identifiers.
                        Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.FILE_TAMPON, ViewIdentifier = ml.Identificateur, Identifier = 1010, Message = "x", Position = new Point3D(2.3, 0, 0), BackColor = Colors.Transparent, FontColor= Colors.Red }));
                        Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.FILE_TAMPON, ViewIdentifier = ml.Identificateur, Identifier = 1011, Message = "y", Position = new Point3D(0, 2.3, 0), BackColor = Colors.Transparent, FontColor = Colors.Green }));
                        Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.FILE_TAMPON, ViewIdentifier = ml.Identificateur, Identifier = 1012, Message = "z", Position = new Point3D(0, 0, 2.3), BackColor = Colors.Transparent, FontColor = Colors.Blue }));
                    }
                    else
                    {
                        // The hide messages carry only the view and the identifier, with no text
                        // or position, and go to FILE_OVERLAY rather than FILE_TAMPON.
                        Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.FILE_OVERLAY, ViewIdentifier = ml.Identificateur, Identifier = 1010 }));
                        Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.FILE_OVERLAY, ViewIdentifier = ml.Identificateur, Identifier = 1011 }));
                        Messenger.Default.Send(new GenericMessage<OverlayMolMessage>(new OverlayMolMessage { OverlayTarget = OVERLAY_TARGET.FILE_OVERLAY, ViewIdentifier = ml.Identificateur, Identifier = 1012 }));
                    }
                    break;
                case 1: // XY
                    mVM.AffichePlanXY(flagAffiche, 2);
                    break;
                case 2: // XZ
                    mVM.AffichePlanXZ(flagAffiche, 2);
                    break;
                case 3: // YZ
                    mVM.AffichePlanYZ(flagAffiche, 2);
                    break;
                default:
                    break;
            }
        }

        protected virtual void affiche(int element, bool flagAffiche)
        {
            affiche(MolVM, Mol, element, flagAffiche);
        }

        /// <summary>
        /// Default answer is (false, 0): the first item says no value was found.
        /// </summary>
        protected virtual Tuple<bool,double> findPsi2(string molName, int indiceAtome)
        {
            return new Tuple<bool, double>(false, 0);
        }

        protected virtual void updateMethode()
        {
        }

        /// <summary>
        /// Silently returns on a null view, a null molecule or a negative atom index. Both surfaces
        /// are added only when both are present, so a single lobe is never shown alone.
        /// </summary>
        protected void draw(MolViewModel mv, Mol molecule, DataOrbitale data, int iOM, int iAtom, int tag)
        {
            if (mv == null ||molecule == null || iAtom < 0)
                return;

            Tuple<Surface3D,Surface3D> s = prepareDraw(molecule, data, iOM, iAtom, tag);
            if (s.Item1 != null && s.Item2 != null)
            {
                mv.AddUIElement3D(s.Item1);
                mv.AddUIElement3D(s.Item2);
            }

        }

        /// <summary>
        /// Samples the orbital on a cube of side 2·Dimension centred on the atom, with NbPts points
        /// per axis. For example, Dimension 3 and NbPts 31 give a cube from X−3 to X+3 with spacing
        /// 6/30 = 0.2. NbPts must be at least 2, or the spacing divisor is zero.
        /// </summary>
        protected Tuple<Surface3D,Surface3D> prepareDraw(Mol molecule, DataOrbitale data, int indiceOM, int indiceAtom, int tag)
        {
            TelbeTra.Geometrie.Atom atome = molecule.Geometrie.Atoms[indiceAtom];
            int maxXYZ = data.NbPts;
            int nx = maxXYZ;
            int ny = maxXYZ;
            int nz = maxXYZ;
            float xmind, ymind, zmind;// local volume data variables
            float d = (float)data.Dimension;
            xmind = (float)atome.Position.X - d;
            ymind = (float)atome.Position.Y - d;
            zmind = (float)atome.Position.Z - d;
            float xmaxd = (float)atome.Position.X + d;
            float ymaxd = (float)atome.Position.Y + d;
            float zmaxd = (float)atome.Position.Z + d;
            float dx = (xmaxd - xmind) / (nx - 1);
            float dy = (ymaxd - ymind) / (ny - 1);
            float dz = (zmaxd - zmind) / (nz - 1);

            // Holds NbPts³ samples, indexed [x, y, z]. For NbPts 31 that is 29,791 evaluations of
            // FonctionOnde per atom.
            float[, ,] values = new float[nx, ny, nz];  // density cube for MarchingCubes

            for (int iX = 0; iX < nx; iX++)
            {
                float x = xmind + iX * dx;
                for (int iY = 0; iY < ny; iY++)
                {
                    float y = ymind + iY * dy;
                    for (int iZ = 0; iZ < nz; iZ++)
                    {
                        float z = zmind + iZ * dz;
                        // Each grid point stores the wave function value for the given atom and
                        // orbital at that world position, narrowed to float for the marching
                        // cubes.
                        values[iX, iY, iZ] = (float)molecule.Geometrie.FonctionOnde(indiceAtom, indiceOM, x, y, z);
                    }
                }
            }

            MarchingCubes mc = new MarchingCubes(values);  // instansiate marching cubes algorithm
            // The origin and spacings let the marching cubes convert grid indices back to world
            // coordinates, so the surface appears around the atom.
            mc.InitValues = new float[] { xmind, ymind, zmind }; // set lower volume datas
            mc.Increments = new float[] { dx, dy, dz }; // set increments between sample points
            mc.CalcIsoSurface((float)data.CutOff); // compute isosurface for specific density threshold

            // Inverse swaps which colour goes to the positive and the negative lobe. Alterner uses
            // fixed red and blue; otherwise the colours come from the application settings.
            SolidColorBrush positiveBrush = null;
            SolidColorBrush negativeBrush = null;
            // Le signe dépend de l'OM
            if (molecule.Geometrie.DiagrammeOM.Inverse)
            {
                if (molecule.Geometrie.DiagrammeOM.Alterner)
                {
                    positiveBrush = new SolidColorBrush(Colors.Red);
                    negativeBrush = new SolidColorBrush(Colors.Blue);
                }
                else
                {
                    positiveBrush = new SolidColorBrush(Properties.Settings.Default.MopacColorMoins);
                    negativeBrush = new SolidColorBrush(Properties.Settings.Default.MopacColorPlus);
                }
            }
            else
            {
                if (molecule.Geometrie.DiagrammeOM.Alterner)
                {
                    positiveBrush = new SolidColorBrush(Colors.Blue);
                    negativeBrush = new SolidColorBrush(Colors.Red);
                }
                else
                {
                    positiveBrush = new SolidColorBrush(Properties.Settings.Default.MopacColorPlus);
                    negativeBrush = new SolidColorBrush(Properties.Settings.Default.MopacColorMoins);
                }
            }
            // The positive-phase surface is rendered at 0.6 opacity and tagged with the caller's
            // tag.
            Surface3D surf1 = mc.Render(positiveBrush,0.6);
            surf1.Tag = tag;

            // A second marching-cubes instance runs over the same samples at −CutOff to get the
            // negative-phase lobe. It repeats the origin and spacing setup because each instance
            // holds its own.
            MarchingCubes mc1 = new MarchingCubes(values);  // instansiate marching cubes algorithm
            mc1.InitValues = new float[] { xmind, ymind, zmind }; // set lower volume datas
            mc1.Increments = new float[] { dx, dy, dz }; // set increments between sample points
            mc1.CalcIsoSurface(-(float)data.CutOff); // compute isosurface for specific density threshold


            Surface3D surf2 = mc1.Render(negativeBrush, 0.6); 
            surf2.Tag = tag;

            return new Tuple<Surface3D, Surface3D>(surf1, surf2);
        }

        /// <summary>
        /// Draws two p-type lobes along the molecule's Huckel normal, centred on the atom. Lobe
        /// length scales with |coeff|: r = 2·CutOff·|coeff| and the axis extends 2r. For example,
        /// CutOff 0.5 and coeff −0.4 give r = 0.4 and an axis of 0.8. Because coeff is negative,
        /// the first-colour lobe points along −normal. A zero coefficient draws nothing.
        /// </summary>
        protected void drawHuckel(MolViewModel mv, Mol molecule, DataOrbitale data, int indiceOM, int indiceAtom, int indexInOM)
        {
            TelbeTra.Geometrie.Atom atome = molecule.Geometrie.Atoms[indiceAtom];
            Point3D centre = new Point3D(atome.Position.X, atome.Position.Y, atome.Position.Z);

            // Coefficient du lobe
            double coeff = molecule.Geometrie.DiagrammeOM.OMs[indiceOM].Coeffs[indexInOM];
            if (coeff == 0) // ne pas dessiner
                return;

            // position du lobe sur l'atome
            Vector3D normal = molecule.Geometrie.NormaleHuckel;

            // longueur du lobe
            double r = 2.0*data.CutOff * Math.Abs(coeff);

            double dAxe = 2.0 * r;

            // C1 always colours the lobe on the coefficient's side and C2 the opposite one;
            // Inverse swaps red and blue.
            Color C1 = (molecule.Geometrie.DiagrammeOM.Inverse) ? Colors.Blue : Colors.Red;
            Color C2 = (molecule.Geometrie.DiagrammeOM.Inverse) ? Colors.Red : Colors.Blue;

            LobeP lobe1 = new LobeP(molecule.Geometrie, indiceAtom, centre,
                new Point3D(centre.X + (coeff > 0 ? dAxe * normal.X : -dAxe * normal.X),
                centre.Y + (coeff > 0 ? dAxe * normal.Y : -dAxe * normal.Y),
                centre.Z + (coeff > 0 ? dAxe * normal.Z : -dAxe * normal.Z)), r, C1);
            LobeP lobe2 = new LobeP(molecule.Geometrie, indiceAtom, centre,
                new Point3D(centre.X + (coeff > 0 ? -dAxe * normal.X : dAxe * normal.X),
                centre.Y + (coeff > 0 ? -dAxe * normal.Y : dAxe * normal.Y),
                centre.Z + (coeff > 0 ? -dAxe * normal.Z : dAxe * normal.Z)), r, C2);

            mv.AddUIElement3D(lobe1);
            mv.AddUIElement3D(lobe2);
        }

        /// <summary>
        /// Clears both kinds of drawn content first, so only the selected orbital remains. Nothing
        /// new is drawn when selectOM is negative or data.Localise is false.
        /// </summary>
        protected void drawOM(MolViewModel mv, Mol molecule, DataOrbitale data, int selectOM, int tag)
        {
            if (molecule == null)
                return;
            //Clear MV
            mv.ClearSurface();
            mv.ClearHuckel();

            // Indice dans la liste des OM
            int i = selectOM;
            // Dessiner si indice est superieur ou egal a 0
            if (i >= 0 && data.Localise)
            {
                if (Methode == (int)METHODE_CALCUL.W1)
                {
                    // indice de l'atome avec valeur non nulle pour les OM de Huckel
                    int index = 0;
                    // IndiceOM maps the selection to an index in the orbital diagram; a negative
                    // result means there is no matching orbital, and nothing is drawn.
                    int indexHuckel = molecule.Geometrie.DiagrammeOM.IndiceOM(selectOM);
                    if (indexHuckel >= 0)
                    {
                        foreach (int indiceAtom in molecule.Geometrie.DiagrammeOM.AtomHuckelListe)
                        {
                            // index counts the position in AtomHuckelListe, which is also the
                            // position of that atom's coefficient in the orbital's Coeffs list.
                            // The list order therefore has to match the coefficient order.
                            drawHuckel(mv, molecule, data, indexHuckel, indiceAtom, index++);
                        }
                    }
                }
                else
                {
                    // Pour chaque atome
                    for (int iAtom = 0; iAtom < molecule.Geometrie.Atoms.Count(); iAtom++)
                    {
                        // Every atom gets its own grid and its own pair of isosurfaces for the
                        // same diagram orbital.
                        int indexOM = molecule.Geometrie.DiagrammeOM.IndiceOM(selectOM);
                        if (indexOM >= 0) // tester si la conversion abondance a DiagOM OK
                        {
                            draw(mv, molecule, data, indexOM, iAtom, tag);
                        }
                    }
                }
            }

        }


    }
}
