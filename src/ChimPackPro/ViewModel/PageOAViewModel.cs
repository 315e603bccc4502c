/*
 * Shows atomic orbitals in a grid of up to six panels, each drawn as a curve, a 2D contour map, a
 * 3D surface pair or a random point cloud. Setting ChoixRepresentation picks one of eleven presets
 * (0 to 10), which fills the six-slot representation array and the grid size, then redraws every
 * panel at once. Panel n always pairs the model oan, the graph Graphe2DVMn, the 3D view MolVMn and
 * the display flag AffichageN, so a slot's result and the view it lands in stay together. Redraws
 * run with a flag: a preset choice shows only a placeholder sphere in cloud panels, and the
 * ChoixOA command redraws with the full cloud.
 */
using System;
using EvroZa;
using System.ComponentModel;
using Orbitales;
using TelbeTra.Representation3D;
using TelbeTra;
using System.Windows.Media;

using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Simulation;

namespace ChimPackPro.ViewModel
{
    /// <summary>
    /// Each panel's state is spread over parallel fields and properties (oa, Graphe2DVM, MolVM,
    /// affichage) indexed 1 to 6, and updateRepresentation walks them in that order.
    /// </summary>
    public class PageOAViewModel : PageMolViewModel
    {

        /// <summary>
        /// Backs the ChoixOA command; it runs ExecuteChoixOA with no parameter.
        /// </summary>
        private RelayCommand executeChoixImpl;

        /// <summary>
        /// One orbital model per panel, kept across redraws. Each curve case sets both ChoixOA and
        /// RepresentationOA before Simuler, so the settings left from an earlier preset are always
        /// overwritten before use.
        /// </summary>
        private OrbitaleAtomique oa1;
        private OrbitaleAtomique oa2;
        private OrbitaleAtomique oa3;
        private OrbitaleAtomique oa4;
        private OrbitaleAtomique oa5;
        private OrbitaleAtomique oa6;

        /// <summary>
        /// Tells the view what each panel shows: GRAPHE for the 2D graph, MOL for the 3D view, RIEN
        /// when the slot is empty.
        /// </summary>
        private View.AFFICHAGE_OA affichage1;
        private View.AFFICHAGE_OA affichage2;
        private View.AFFICHAGE_OA affichage3;
        private View.AFFICHAGE_OA affichage4;
        private View.AFFICHAGE_OA affichage5;
        private View.AFFICHAGE_OA affichage6;

        private DataOrbitale dataOrbitale;
        /// <summary>
        /// Six entries, one per panel; entry i drives panel i+1, and RIEN clears both views of that
        /// panel.
        /// </summary>
        private REPRESENTATION_ORBITALE[] representation;
        /// <summary>
        /// Preset index handled by updateChoix; only 0 to 10 have a case.
        /// </summary>
        private int choixRepresentation;
        /// <summary>
        /// Grid shape for the view: 2 by 3 for the six-panel presets, 1 by 1 for the single
        /// point-cloud presets 7 to 10.
        /// </summary>
        private int nbLigne;
        private int nbCol;
        



        /// <summary>
        /// Builds the six graph and 3D view models with distinct identifiers so each panel of the
        /// view can bind its own. Nothing is drawn here; the first drawing happens when
        /// ChoixRepresentation is set.
        /// </summary>
        public PageOAViewModel()
            : base("")
        {

            // Viewmodels
            this.possedeGraphe = true;
            this.possedeMol = true;
            MolIdentifier = "MolOA";
            GrapheIdentifier = "GrapheOA";



            // The identifiers come out as "MolOA", "MolOA_2" up to "MolOA_6", and likewise
            // "GrapheOA" to "GrapheOA_6" below.
            MolVM = new MolViewModel(MolIdentifier);
            MolVM2 = new MolViewModel(MolIdentifier+"_2");
            MolVM3 = new MolViewModel(MolIdentifier + "_3");
            MolVM4 = new MolViewModel(MolIdentifier + "_4");
            MolVM5 = new MolViewModel(MolIdentifier + "_5");
            MolVM6 = new MolViewModel(MolIdentifier + "_6");
            
            Graphe2DVM = new Graphe2DViewModel(GrapheIdentifier);
            Graphe2DVM2 = new Graphe2DViewModel(GrapheIdentifier+"_2");
            Graphe2DVM3 = new Graphe2DViewModel(GrapheIdentifier + "_3");
            Graphe2DVM4 = new Graphe2DViewModel(GrapheIdentifier + "_4");
            Graphe2DVM5 = new Graphe2DViewModel(GrapheIdentifier + "_5");
            Graphe2DVM6 = new Graphe2DViewModel(GrapheIdentifier + "_6");

            // Models
            oa1 = new OrbitaleAtomique();
            oa2 = new OrbitaleAtomique();
            oa3 = new OrbitaleAtomique();
            oa4 = new OrbitaleAtomique();
            oa5 = new OrbitaleAtomique();
            oa6 = new OrbitaleAtomique();
            


            this.PossedeMol = true;
            this.dataOrbitale = new DataOrbitale();
            executeChoixImpl = new RelayCommand(ExecuteChoixOA);

            // All six slots start as RIEN, so running the ChoixOA command before any preset is
            // chosen just clears every panel.
            representation = new REPRESENTATION_ORBITALE[6];

            for (int i = 0; i < 6; ++i)
            {
                representation[i] = REPRESENTATION_ORBITALE.RIEN;
            }
            // Going through the properties instead of the fields raises the change notifications,
            // so the view lays out a 2 by 3 grid from the start.
            NbLigne = 2;
            NbCol = 3;
        }
        /// <summary>
        /// Bound by the view; running it redraws every panel with the full point clouds.
        /// </summary>
        public System.Windows.Input.ICommand ChoixOA
        {
            get { return executeChoixImpl; }
        }

        /// <summary>
        /// Trace les nuages de points complets (2 000 000 tirages) des panneaux qui en montrent un ; le choix d'une
        /// représentation n'en trace que la sphère d'attente.
        /// </summary>
        public void ExecuteChoixOA()
        {
            // The handler is called directly and synchronously with a null event argument, so the
            // whole redraw, clouds included, runs on the caller's thread.
            miseAJour(this, null);
        }


        public override void OnLoaded()
        {
            base.OnLoaded();
            // rien à faire
        }



        protected override void ExecuteShowDlogActivite()
        {
        }



        /// <summary>
        /// The setter stores the value and raises the notification; the non-empty test has an empty
        /// body, so the value has no other effect in this class.
        /// </summary>
        public Object SelectedItem // Element selectionné par simple clic
        {
            get { return this.selectedItem; }
            set
            {
                this.selectedItem = value; // Sauvegarde
                if (value != null && !string.IsNullOrEmpty((string)value))
                {
                }

                RaisePropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// The setter redraws every panel before it raises the notification. Setting the same value
        /// again still redraws.
        /// </summary>
        public int ChoixRepresentation // listbox
        {
            get { return this.choixRepresentation; }
            set
            {
                this.choixRepresentation = value; // Sauvegarde

                // Redraws synchronously, so the setter returns only after all six panels are
                // computed.
                updateChoix();
                

                RaisePropertyChanged("ChoixRepresentation");
            }
        }

        public int NbLigne
        {
            get { return this.nbLigne; }
            set
            {
                this.nbLigne = value;

                RaisePropertyChanged("NbLigne");
            }
        }

         public int NbCol
        {
            get { return this.nbCol; }
            set
            {
                this.nbCol = value;

                RaisePropertyChanged("NbCol");
            }
        }


         public View.AFFICHAGE_OA Affichage1
        {
            get { return this.affichage1; }
            set
            {
                this.affichage1 = value;

                RaisePropertyChanged("Affichage1");
            }
        }

         public View.AFFICHAGE_OA Affichage2
         {
             get { return this.affichage2; }
             set
             {
                 this.affichage2 = value;

                 RaisePropertyChanged("Affichage2");
             }
         }

         public View.AFFICHAGE_OA Affichage3
         {
             get { return this.affichage3; }
             set
             {
                 this.affichage3 = value;

                 RaisePropertyChanged("Affichage3");
             }

         }

         public View.AFFICHAGE_OA Affichage4
         {
             get { return this.affichage4; }
             set
             {
                 this.affichage4 = value;

                 RaisePropertyChanged("Affichage4");
             }
         }

         public View.AFFICHAGE_OA Affichage5
         {
             get { return this.affichage5; }
             set
             {
                 this.affichage5 = value;

                 RaisePropertyChanged("Affichage5");
             }
         }

         public View.AFFICHAGE_OA Affichage6
         {
             get { return this.affichage6; }
             set
             {
                 this.affichage6 = value;

                 RaisePropertyChanged("Affichage6");
             }
         }

         /// <summary>
         /// Empty: on this page, drawing starts only from ChoixRepresentation and the ChoixOA
         /// command.
         /// </summary>
         public override void UpdateSimulation()
         {
         }


        /// <summary>
        /// Maps the preset index to a grid shape and six slot contents, then redraws. Every case
        /// writes all six slots, so nothing from the previous preset survives. For example, 7 gives
        /// a 1 by 1 grid with only NUAGE_S in slot 0. An index with no case leaves the array and
        /// the grid as they were, and the old slots are redrawn.
        /// </summary>
        private void updateChoix()
        {
            switch (ChoixRepresentation)
            {

                case 0: // OA 1s 2s 3s  


                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.PSI_1S2S3S;
                    representation[1] = REPRESENTATION_ORBITALE.PSI2_1S2S3S;
                    representation[2] = REPRESENTATION_ORBITALE.DPR_1S2S3S;
                    representation[3] = REPRESENTATION_ORBITALE.ISO_1S;
                    representation[4] = REPRESENTATION_ORBITALE.SPACE_S;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;


                case 1: // OA 2P

                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.PSI_2P;
                    representation[1] = REPRESENTATION_ORBITALE.PSI2_2P;
                    representation[2] = REPRESENTATION_ORBITALE.DPR_2P;
                    representation[3] = REPRESENTATION_ORBITALE.ISO_2P;
                    representation[4] = REPRESENTATION_ORBITALE.SPACE_PX;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;


                case 2: // 3d

                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.ISO_DXY;
                    representation[1] = REPRESENTATION_ORBITALE.ISO_DX2Y2;
                    representation[2] = REPRESENTATION_ORBITALE.ISO_DZ2;
                    representation[3] = REPRESENTATION_ORBITALE.SPACE_DXY;
                    representation[4] = REPRESENTATION_ORBITALE.SPACE_DX2Y2;
                    representation[5] = REPRESENTATION_ORBITALE.SPACE_DZ2;
                    break;

                case 3: // iso
                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.ISO_1S;
                    representation[1] = REPRESENTATION_ORBITALE.ISO_2P;
                    representation[2] = REPRESENTATION_ORBITALE.RIEN;
                    representation[3] = REPRESENTATION_ORBITALE.ISO_DXY;
                    representation[4] = REPRESENTATION_ORBITALE.ISO_DX2Y2;
                    representation[5] = REPRESENTATION_ORBITALE.ISO_DZ2;
                    break;

                case 4: // Orbitales espace
                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.SPACE_S;
                    representation[1] = REPRESENTATION_ORBITALE.RIEN;
                    representation[2] = REPRESENTATION_ORBITALE.RIEN;
                    representation[3] = REPRESENTATION_ORBITALE.SPACE_PX;
                    representation[4] = REPRESENTATION_ORBITALE.SPACE_PY;
                    representation[5] = REPRESENTATION_ORBITALE.SPACE_PZ;
                    break;

                case 5:
                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.SPACE_DXY;
                    representation[1] = REPRESENTATION_ORBITALE.SPACE_DXZ;
                    representation[2] = REPRESENTATION_ORBITALE.SPACE_DYZ;
                    representation[3] = REPRESENTATION_ORBITALE.SPACE_DX2Y2;
                    representation[4] = REPRESENTATION_ORBITALE.SPACE_DZ2;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;

                case 6:
                    NbLigne = 2;
                    NbCol = 3;

                    representation[0] = REPRESENTATION_ORBITALE.SPACE_S;
                    representation[1] = REPRESENTATION_ORBITALE.RIEN;
                    representation[2] = REPRESENTATION_ORBITALE.SPACE_PX;
                    representation[3] = REPRESENTATION_ORBITALE.SPACE_DXY;
                    representation[4] = REPRESENTATION_ORBITALE.SPACE_DX2Y2;
                    representation[5] = REPRESENTATION_ORBITALE.SPACE_DZ2;
                    break;


                case 7:

                    NbLigne = 1;
                    NbCol = 1;
                    representation[0] = REPRESENTATION_ORBITALE.NUAGE_S;
                    representation[1] = REPRESENTATION_ORBITALE.RIEN;
                    representation[2] = REPRESENTATION_ORBITALE.RIEN;
                    representation[3] = REPRESENTATION_ORBITALE.RIEN;
                    representation[4] = REPRESENTATION_ORBITALE.RIEN;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;


                case 8:

                    NbLigne = 1;
                    NbCol = 1;
                    representation[0] = REPRESENTATION_ORBITALE.NUAGE_P;
                    representation[1] = REPRESENTATION_ORBITALE.RIEN;
                    representation[2] = REPRESENTATION_ORBITALE.RIEN;
                    representation[3] = REPRESENTATION_ORBITALE.RIEN;
                    representation[4] = REPRESENTATION_ORBITALE.RIEN;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;

                case 9:

                    NbLigne = 1;
                    NbCol = 1;
                    representation[0] = REPRESENTATION_ORBITALE.NUAGE_DXY;
                    representation[1] = REPRESENTATION_ORBITALE.RIEN;
                    representation[2] = REPRESENTATION_ORBITALE.RIEN;
                    representation[3] = REPRESENTATION_ORBITALE.RIEN;
                    representation[4] = REPRESENTATION_ORBITALE.RIEN;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;

                case 10:

                    NbLigne = 1;
                    NbCol = 1;
                    representation[0] = REPRESENTATION_ORBITALE.NUAGE_DZ2;
                    representation[1] = REPRESENTATION_ORBITALE.RIEN;
                    representation[2] = REPRESENTATION_ORBITALE.RIEN;
                    representation[3] = REPRESENTATION_ORBITALE.RIEN;
                    representation[4] = REPRESENTATION_ORBITALE.RIEN;
                    representation[5] = REPRESENTATION_ORBITALE.RIEN;
                    break;

            }
            // true makes the cloud panels show only the placeholder sphere; the 2,000,000-draw
            // cloud needs the ChoixOA command.
            updateRepresentation(true);
        }

        /// <summary>
        /// Runs the six panels in order, 1 to 6. Each AffichageN is assigned right after its panel
        /// is drawn, so the view switches a panel to graph or 3D only once its content is ready.
        /// </summary>
        private void updateRepresentation(bool first)
        {
            Affichage1 = updateRepresentation(first, representation[0], oa1, Graphe2DVM, MolVM);
            Affichage2 = updateRepresentation(first, representation[1], oa2, Graphe2DVM2, MolVM2);
            Affichage3 = updateRepresentation(first, representation[2], oa3, Graphe2DVM3, MolVM3);
            Affichage4 = updateRepresentation(first, representation[3], oa4, Graphe2DVM4, MolVM4);
            Affichage5 = updateRepresentation(first, representation[4], oa5, Graphe2DVM5, MolVM5);
            Affichage6 = updateRepresentation(first, representation[5], oa6, Graphe2DVM6, MolVM6);


        }

        /// <summary>
        /// Draws one panel and returns which view it should show. Curve cases (PSI, PSI2, DPR) set
        /// up the model, run Simuler and pass Resultats to the graph. ISO cases clear both views
        /// and draw contours with isoOA. SPACE cases draw surfaces with drawOA, and NUAGE cases
        /// call alea with the wave function. Any value without a case here returns RIEN and leaves
        /// both views untouched.
        /// </summary>
        private View.AFFICHAGE_OA updateRepresentation(bool first, REPRESENTATION_ORBITALE represente, OrbitaleAtomique oa, Graphe2DViewModel grVM, MolViewModel molVM)
        {

            View.AFFICHAGE_OA aff = View.AFFICHAGE_OA.RIEN;
            switch (represente)
            {


                // Clears both views, so a panel the preset no longer uses keeps nothing from its
                // last content.
                case REPRESENTATION_ORBITALE.RIEN:
                    grVM.Effacer();
                    molVM.Clear();
                    break;

                case REPRESENTATION_ORBITALE.PSI_1S:


                    aff = View.AFFICHAGE_OA.GRAPHE;
                    // The orbital and the plotted quantity are set before Simuler, and Resultats
                    // is read only after it, so each graph gets the result of the current
                    // settings.
                    oa.ChoixOA = CHOIX_OA.S1;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI;

                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);
                    break;


                case REPRESENTATION_ORBITALE.PSI_2S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S2;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI;



                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;


                case REPRESENTATION_ORBITALE.PSI_3S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S3;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;


                case REPRESENTATION_ORBITALE.PSI_2P:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.P;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;


                case REPRESENTATION_ORBITALE.PSI_1S2S3S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S1S2S3;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;


                case REPRESENTATION_ORBITALE.PSI2_1S:

                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S1;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI2;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;


                case REPRESENTATION_ORBITALE.PSI2_2S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S2;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI2;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;



                case REPRESENTATION_ORBITALE.PSI2_3S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S3;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI2;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;


                case REPRESENTATION_ORBITALE.PSI2_2P:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.P;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI2;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;


                case REPRESENTATION_ORBITALE.PSI2_1S2S3S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S1S2S3;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.PSI2;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);

                    break;

                case REPRESENTATION_ORBITALE.DPR_1S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S1;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.DPR;

                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;

                case REPRESENTATION_ORBITALE.DPR_2S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S2;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.DPR;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;


                case REPRESENTATION_ORBITALE.DPR_3S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S3;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.DPR;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;


                case REPRESENTATION_ORBITALE.DPR_2P:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.P;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.DPR;


                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;


                case REPRESENTATION_ORBITALE.DPR_1S2S3S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    oa.ChoixOA = CHOIX_OA.S1S2S3;
                    oa.RepresentationOA = Orbitales.REPRESENTATION_OA.DPR;

                    oa.Simuler();
                    grVM.MiseAJour(oa.Resultats, null, true);


                    break;


                case REPRESENTATION_ORBITALE.ISO_1S:
                    aff = View.AFFICHAGE_OA.GRAPHE;

                    // Both views are cleared first, because this panel may have shown 3D content
                    // under the last preset and the graph may still hold old curves.
                    grVM.Effacer();
                    molVM.Clear();
                    // 4.0 is the half-width of the plotted square, so the 1s contours cover -4 to
                    // 4 a0 on both axes of the xz plane.
                    isoOA(grVM, CHOIX_OA.S1, 4.0, "xz");
                    

                    break;


                case REPRESENTATION_ORBITALE.ISO_2S:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    grVM.Effacer();
                    molVM.Clear();
                    // The wider squares (12 for 2s, 10 for 2p, 20 for the d orbitals) give each
                    // orbital its own extent.
                    isoOA(grVM, CHOIX_OA.S2, 12.0, "xz");


                    break;


                case REPRESENTATION_ORBITALE.ISO_2P:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    grVM.Effacer();
                    molVM.Clear();
                    isoOA(grVM, CHOIX_OA.P, 10.0, "xz");


                    break;


                case REPRESENTATION_ORBITALE.ISO_DXY:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    grVM.Effacer();
                    molVM.Clear();
                    // dxy and dx2y2 are cut in the xy plane, dyz in yz, and the other orbitals in
                    // xz.
                    isoOA(grVM, CHOIX_OA.DXY, 20.0, "xy");


                    break;


                case REPRESENTATION_ORBITALE.ISO_DXZ:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    grVM.Effacer();
                    molVM.Clear();
                    isoOA(grVM, CHOIX_OA.DXZ, 20.0, "xz");


                    break;

                case REPRESENTATION_ORBITALE.ISO_DYZ:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    grVM.Effacer();
                    molVM.Clear();
                    isoOA(grVM, CHOIX_OA.DYZ, 20.0, "yz");


                    break;

                case REPRESENTATION_ORBITALE.ISO_DX2Y2:
                    aff = View.AFFICHAGE_OA.GRAPHE;

                    grVM.Effacer();
                    molVM.Clear();
                    isoOA(grVM, CHOIX_OA.DX2Y2, 20.0, "xy");
                    

                    break;


                case REPRESENTATION_ORBITALE.ISO_DZ2:
                    aff = View.AFFICHAGE_OA.GRAPHE;
                    grVM.Effacer();
                    molVM.Clear();
                    isoOA(grVM, CHOIX_OA.DZ2, 20.0, "xz");

                    break;


                case REPRESENTATION_ORBITALE.SPACE_S:
                    aff = View.AFFICHAGE_OA.MOL;
                    // No dimension is passed, so the default of 1 gives a [-1, 1] cube; the p and
                    // d cases use 10 and 20.
                    drawOA(molVM, CHOIX_OA.S1);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_PX:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.PX, 10.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_PY:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.PY, 10.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_PZ:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.PZ, 10.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_DXY:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.DXY, 20.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_DXZ:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.DXZ, 20.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_DYZ:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.DYZ, 20.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_DX2Y2:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.DX2Y2, 20.0);
                    break;


                case REPRESENTATION_ORBITALE.SPACE_DZ2:
                    aff = View.AFFICHAGE_OA.MOL;
                    drawOA(molVM, CHOIX_OA.DZ2, 20.0);
                    break;


                case REPRESENTATION_ORBITALE.NUAGE_S:
                    aff = View.AFFICHAGE_OA.MOL;
                    // first is passed through, so a preset choice shows a placeholder and the
                    // ChoixOA command draws the cloud.
                    alea(first, molVM, OAUtil.psi3D_1s);


                    break;


                case REPRESENTATION_ORBITALE.NUAGE_P:
                    aff = View.AFFICHAGE_OA.MOL;
                    alea(first, molVM, OAUtil.psi3D_px);


                    break;


                case REPRESENTATION_ORBITALE.NUAGE_DXY:
                    aff = View.AFFICHAGE_OA.MOL;
                    alea(first, molVM, OAUtil.psi3Dc_dxy);

                    break;


                case REPRESENTATION_ORBITALE.NUAGE_DXZ:
                    aff = View.AFFICHAGE_OA.MOL;
                    alea(first, molVM, OAUtil.psi3Dc_dxz);


                    break;

                case REPRESENTATION_ORBITALE.NUAGE_DYZ:
                    aff = View.AFFICHAGE_OA.MOL;
                    alea(first, molVM, OAUtil.psi3Dc_dyz);


                    break;

                case REPRESENTATION_ORBITALE.NUAGE_DX2Y2:
                    aff = View.AFFICHAGE_OA.MOL;
                    alea(first, molVM, OAUtil.psi3Dc_dx2y2);


                    break;

                case REPRESENTATION_ORBITALE.NUAGE_DZ2:
                    aff = View.AFFICHAGE_OA.MOL;
                    alea(first, molVM, OAUtil.psi3Dc_dz2);
                    break;

            }

            return aff;

        }


        /// <summary>
        /// Samples the wave function on a pts³ grid over the cube [-dimension, dimension]³ and
        /// scales the samples to [-1, 1] by the largest magnitude. Marching cubes then extracts two
        /// surfaces, one at +cutoff for the positive lobes and one at -cutoff for the negative
        /// ones, and both are added to the 3D view with x, y and z arrows. With the defaults pts 25
        /// and dimension 10, that is 15,625 samples spaced 20/24 ≈ 0.833 apart.
        /// </summary>
        private void drawOA(MolViewModel mv, CHOIX_OA choixOA, double dimension = 1, int pts =25, double cutoff = 0.4)
        {
            // The previous surfaces, axes and point clouds are removed first. Without this, each
            // redraw would stack new surfaces and axes on top of the old ones in this panel.
            mv.Clear();

            // Each arrow is dimension long, so the axes reach the edge of the sampled box.
            mv.AddUIElement3D(new ADAxeArrow("x", new System.Windows.Media.Media3D.Vector3D(dimension, 0, 0)));
            mv.AddUIElement3D(new ADAxeArrow("y", new System.Windows.Media.Media3D.Vector3D(0, dimension, 0)));
            mv.AddUIElement3D(new ADAxeArrow("z", new System.Windows.Media.Media3D.Vector3D(0, 0, dimension)));

            int nx = pts;
            int ny = pts;
            int nz = pts;


            float fxmin = (float)-dimension;// bounding box
            float fxmax = (float)dimension;
            float fymin = (float)-dimension;
            float fymax = (float)dimension;
            float fzmin = (float)-dimension;
            float fzmax = (float)dimension;


            // The step is 2·dimension/(pts−1), so index pts−1 lands exactly on the max bound; pts
            // must be at least 2.
            float dx = (fxmax - fxmin) / (nx - 1);
            float dy = (fymax - fymin) / (ny - 1);
            float dz = (fzmax - fzmin) / (nz - 1);

            float[, ,] values = new float[nx, ny, nz];
            // Largest |ψ| on the grid. If every sample is 0 it stays 0, and the division below
            // turns all values into NaN.
            double maximum = 0;
            for (int i=0; i < nx; ++i)
            {
                float fx = fxmin + i * dx;
                for (int j = 0; j < ny; ++j )
                {
                    float fy = fymin + j * dy;
                    for ( int k = 0; k < nz; ++k)
                    {
                        float fz = fzmin + k*dz;

                        double temp = OAUtil.FonctionOnde(choixOA, fx, fy, fz);
                        values[i, j, k] = (float) temp;

                        if (Math.Abs(temp) > maximum)
                        {
                            maximum = Math.Abs(temp);
                        }
                    }
                }
            }


            //For Effectively render ISO-surfaces
            for (int i = 0; i < nx; i++)
            {
                for (int j = 0; j < ny; j++)
                {
                    for (int k = 0; k < nz; k++)
                    {
                        // After this every value lies in [-1, 1], so a cutoff of 0.4 means 40% of
                        // the peak magnitude whatever the orbital or box size.
                        values[i, j, k] /= (float)maximum;
                    }
                }
            }
            

            MarchingCubes mc = new MarchingCubes(values);
            

            // These map grid index (i, j, k) to the point (fxmin + i·dx, fymin + j·dy, fzmin +
            // k·dz), the same mapping the sampling loop used, so the surfaces sit in the right
            // place.
            mc.InitValues = new float[] { fxmin, fymin, fzmin };
            mc.Increments = new float[] { dx, dy, dz };

            mc.CalcIsoSurface((float)cutoff);
            Surface3D s = mc.Render(Brushes.Yellow, 0.6);

            // A second instance on the same grid gives the negative lobe at -cutoff, drawn in
            // purple against the yellow positive lobe.
            MarchingCubes mc2 = new MarchingCubes(values);
            mc2.InitValues = new float[] { fxmin, fymin, fzmin };
            mc2.Increments = new float[] { dx, dy, dz };
            mc2.CalcIsoSurface(-(float)cutoff);
            Surface3D s2 = mc2.Render(Brushes.Purple, 0.6);

            

            mv.AddUIElement3D(s);
            mv.AddUIElement3D(s2);

        }


        /// <summary>
        /// Courbes d'isovaleur de l'orbitale dans le plan xz, xy ou yz (carré [-dimension, dimension], unité a0),
        /// tracées sur le graphe du panneau : la fonction d'onde, rapportée à son maximum sur la grille, est coupée
        /// aux niveaux ±0,1 ±0,3 ±0,5 ±0,7 ±0,9 (carrés marchants), en rouge où elle est positive, en bleu où elle
        /// est négative.
        /// </summary>
        private void isoOA(Graphe2DViewModel grVM, CHOIX_OA choixOA, double dimension, string plan, int pts = 81)
        {
            // Grid step in a0: with dimension 20 and pts 81, pas = 40/80 = 0.5, over 81 × 81 =
            // 6,561 samples.
            double pas = 2 * dimension / (pts - 1);
            double[,] values = new double[pts, pts];
            double maximum = 0;
            for (int i = 0; i < pts; i++)
            {
                for (int j = 0; j < pts; j++)
                {
                    // u runs along the first axis of the plane and v along the second. "xy" gives
                    // (u, v, 0), "yz" gives (0, u, v), and any other string, "xz" included, gives
                    // (u, 0, v).
                    double u = -dimension + i * pas, v = -dimension + j * pas;
                    values[i, j] = plan == "xy" ? OAUtil.FonctionOnde(choixOA, u, v, 0) : plan == "yz" ? OAUtil.FonctionOnde(choixOA, 0, u, v) : OAUtil.FonctionOnde(choixOA, u, 0, v);
                    maximum = Math.Max(maximum, Math.Abs(values[i, j]));
                }
            }
            // ImposeX and ImposeY with MinMax keep both axes fixed to the sampled square instead
            // of fitting them to the contours.
            ADResultats res = new ADResultats() { Titre = "Isovaleurs de la fonction d'onde (plan " + plan + ")", ImposeX = true, ImposeY = true,
                MinMaxX = new System.Windows.Point(-dimension, dimension), MinMaxY = new System.Windows.Point(-dimension, dimension) };
            res.GrandeurX = new Tuple<GRANDEUR, string>(GRANDEUR.R, "unité a0");
            res.GrandeurY = new Tuple<GRANDEUR, string>(GRANDEUR.R, "unité a0");
            // The corners of a cell, in order around its edge, so k and (k+1)%4 are always
            // adjacent corners: (0,0)-(1,0), (1,0)-(1,1), (1,1)-(0,1), (0,1)-(0,0).
            int[,] coin = { { 0, 0 }, { 1, 0 }, { 1, 1 }, { 0, 1 } };
            // One named, colored series per level; the levels are fractions of the grid maximum,
            // so the same ten levels suit every orbital.
            foreach (double niveau in new double[] { 0.9, 0.7, 0.5, 0.3, 0.1, -0.1, -0.3, -0.5, -0.7, -0.9 })
            {
                ADSegments courbe = new ADSegments() { Name = niveau.ToString("0.0"), Couleur = niveau > 0 ? Colors.Red : Colors.Blue };
                // Absolute threshold for this level: with maximum 0.2 and niveau 0.5, seuil is
                // 0.1.
                double seuil = niveau * maximum;
                for (int i = 0; i < pts - 1; i++)
                {
                    for (int j = 0; j < pts - 1; j++)
                    {
                        // points où le niveau coupe les quatre côtés de la maille, joints deux à deux
                        System.Collections.Generic.List<System.Windows.Point> coupe = new System.Collections.Generic.List<System.Windows.Point>();
                        for (int k = 0; k < 4; k++)
                        {
                            int l = (k + 1) % 4;
                            double a = values[i + coin[k, 0], j + coin[k, 1]], b = values[i + coin[l, 0], j + coin[l, 1]];
                            // An edge is cut only when its ends lie on opposite sides; a value
                            // exactly equal to seuil counts as not below it.
                            if ((a < seuil) == (b < seuil)) continue;
                            // Fraction of the way along the edge where the level is met. With a =
                            // 0.05, b = 0.15 and seuil = 0.1, t = 0.5, the edge midpoint. b − a
                            // cannot be 0 here, because a and b lie on different sides.
                            double t = (seuil - a) / (b - a);
                            // Converts the cut point to a0 as −dimension + pas·(corner index +
                            // t·edge direction). For i = j = 40, pas 0.5, dimension 20, edge k = 0
                            // and t = 0.5, this gives (−20 + 0.5·40.5, −20 + 0.5·40) = (0.25, 0).
                            coupe.Add(new System.Windows.Point(-dimension + pas * (i + coin[k, 0] + t * (coin[l, 0] - coin[k, 0])), -dimension + pas * (j + coin[k, 1] + t * (coin[l, 1] - coin[k, 1]))));
                        }
                        // Going around a closed cell, the sides change an even number of times, so
                        // coupe holds 0, 2 or 4 points. With 4, they are paired in edge order.
                        for (int k = 0; k + 1 < coupe.Count; k += 2)
                            courbe.Add(new ADSegment(coupe[k].X, coupe[k].Y, coupe[k + 1].X, coupe[k + 1].Y));
                    }
                }
                // Levels with no crossing are left out, so the graph lists only the levels that
                // actually appear.
                if (courbe.Count > 0) res.Segments.Add(courbe);
            }
            // Set before MiseAJour so the update is made with this setting already in place.
            grVM.TraceDefinitif = true;
            grVM.MiseAJour(res, null, true);
        }


        /// <summary>
        /// Builds a point cloud by rejection sampling. Each draw picks a uniform point in a cube
        /// and keeps it with probability ψ², capped at 1 for ψ² ≥ 1, so the kept points thin out
        /// where |ψ| is small. When first is true, only a blue sphere of radius 0.5 at the origin
        /// is drawn, as a quick placeholder.
        /// </summary>
        public void alea(bool first, MolViewModel mv, Func<double, double, double, double> f)
        {

            // Each coordinate is a·(−2 + 4u) with u in [0, 1), so a = 4 gives the cube [−8, 8)³.
            double a = 4;

            // centre à 0

            Random gen = new Random((int)DateTime.Today.Ticks);

            // Clearing first means the placeholder and any earlier cloud never remain under the
            // new content.
            mv.Clear();

            if (first)
            {

                mv.AddUIElement3D(new ADSphere("OA", 1, new System.Windows.Media.Media3D.Point3D(0, 0, 0), 0.5, Colors.Blue, 20, 10));

                return;

            }
            else
            {
                for (int i = 0; i < 2000000; ++i)
                {
                    // The acceptance number is drawn before the coordinates; with a fixed seed,
                    // changing this order changes which points are drawn.
                    double rand = gen.NextDouble();

                    double x = a * (-2 + 4 * gen.NextDouble());
                    double y = a * (-2 + 4 * gen.NextDouble());
                    double z = a * (-2 + 4 * gen.NextDouble());
                    double value = f (x, y, z);


                    double psi2 = value * value;

                    // A point with ψ² = 0.25 is kept about one time in four; the total count of
                    // points depends on the scale of f's values.
                    if (rand < psi2)
                    {
                        // Each kept point becomes its own small red sphere of radius 0.05.
                        mv.AddUIElement3D(new ADSphere("OA", 1, new System.Windows.Media.Media3D.Point3D(x, y, z), 0.05, Colors.Red, 20, 10));
                    }
                }
            }



        }


        /// <summary>
        /// Has a BackgroundWorker DoWork signature, but ExecuteChoixOA calls it directly with a
        /// null event argument; false makes the cloud panels draw their full cloud.
        /// </summary>
        private void miseAJour(object sender, DoWorkEventArgs e)
        {


            updateRepresentation(false);

        }



        private void jobTermine(object s, RunWorkerCompletedEventArgs args)
        {


        }

    }
}
