/*
 * Shows the square diagram of a binary mixture: gas-phase composition against liquid-phase
 * composition, with both axes fixed to 0..1. Assigning Binaire on the window hands the mixture to
 * its DlogCarreViewModel and runs Prepare at once, which simulates it and passes the results to
 * the graph view model. A right click builds a context menu whose items all go through
 * TraiteContextMenu. There, the graph view model gets each command first, and the window handles
 * copy, image and print itself only when it declines.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Ribbon;
using System.Windows.Input;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;

using JalteNex;

namespace ChimPackPro
{
    public partial class DlogCarre : RibbonWindow
    {
        // constructeurs
        #region constructeurs
        public DlogCarre()
        {
            InitializeComponent();
        }
        #endregion
        // évènements
        #region évènements
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
        #endregion
        // propriétés
        #region propriétés
        public Thermo.Binaire Binaire
        {
            // Each assignment reruns the whole simulation and redraw through Prepare.
            set
            {
                (DataContext as DlogCarreViewModel).Binaire = value;
                (DataContext as DlogCarreViewModel).Prepare();
            }
            get
            {
                return (DataContext as DlogCarreViewModel).Binaire;
            }
        }
        #endregion
        // méthodes
        #region méthodes
        private void onMouseRight(object sender, MouseButtonEventArgs e)
        {
            // The menu is rebuilt on every right click, replaces ContextMenu and is opened at
            // once.
            ContextMenu scm = new ContextMenu();
            scm.Items.Add(ContextMenuHelp.ContextMenuItem("Copier le graphe", CONTEXT_MENU_COMMAND.copier_graphe, this, null));
            scm.Items.Add(ContextMenuHelp.ContextMenuItem("Image du graphe...", CONTEXT_MENU_COMMAND.enregistrer_graphe, this, null));
            scm.Items.Add(ContextMenuHelp.ContextMenuItem("Imprimer le graphe", CONTEXT_MENU_COMMAND.imprimer_graphe, this, null));
            scm.Items.Add(ContextMenuHelp.ContextMenuItem("Options du graphe...", CONTEXT_MENU_COMMAND.dlog_graphe, this, null));
            foreach (object item in scm.Items)
            {
                if (item is MenuItem)
                {
                    (item as MenuItem).Click += new RoutedEventHandler(item_Click);
                }
            }
            ContextMenu = scm;
            ContextMenu.IsOpen = true;
        }
        private void item_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            // Tag is cast straight to ContextMenuTag, so a MenuItem carrying another Tag type
            // makes this throw.
            if (mi != null)
                TraiteContextMenu((ContextMenuTag)mi.Tag);
        }
        private bool TraiteContextMenu(ContextMenuTag tag)
        {
            bool rep = true;
            // When the graph view model handles the command, the window only redraws and skips the
            // switch. dlog_graphe has no case below, so it acts only through the graph view model
            // and otherwise returns false.
            if ((DataContext as DlogCarreViewModel).TraiteContextMenu(tag))
            {
                InvalidateVisual();  // To update the datasource of the curve.
                return true;
            }
            switch (tag.command)
            {
                case CONTEXT_MENU_COMMAND.copier_graphe:
                    graphe2DView.CopierGraphe(null);
                    break;
                case CONTEXT_MENU_COMMAND.enregistrer_graphe:
                    // Saving an image and printing are not done here; they are sent as DlogMessage
                    // notifications on the default Messenger, with this window as sender and
                    // target.
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.MODULE_IMAGE));
                    break;
                case CONTEXT_MENU_COMMAND.imprimer_graphe:
                    Messenger.Default.Send(new GenericMessage<DlogMessage>(this, this, DlogMessage.MODULE_IMPRIMEGRAPHE));
                    break;
                default:
                    rep = false;
                    break;
            }
            if (rep)
                InvalidateVisual();  // To update the datasource of the curve.
            return rep;
        }
        #endregion
    }

    /// <summary>
    /// Sets up the square diagram's graph: identifier "DiagrammeCarre", liquid composition on X,
    /// gas composition on Y, both scales imposed at 0..1, and the YY axis set to NONTRACE.
    /// </summary>
    public class DlogCarreViewModel: DlogEditeurGrapheBaseViewModel
    {
        // variables locales
        private Thermo.Binaire binaire;
        // constructeurs
        #region constructeurs
        public DlogCarreViewModel()
        {
            // Set before Graphe2DVM is built, because the graph view model's constructor receives
            // it.
            GrapheIdentifier = "DiagrammeCarre";
            Simulation = new Thermo.Binaire();
            Graphe2DVM = new EvroZa.Graphe2DViewModel(GrapheIdentifier, "Diagramme carré", "Composition de la phase liquide", new EvroZa.EchelleParam() { Echelle =EvroZa.ECHELLE.IMPOSE, Min = 0.0, Max = 1.0 }, "Composition de la phase gaz", new EvroZa.EchelleParam() { Echelle = EvroZa.ECHELLE.IMPOSE, Min = 0.0, Max = 1.0 }, EvroZa.GRANDEUR_AXE_YY.NONTRACE, "", null);
        }
        #endregion
        // propriétés
        #region propriétés
        public Thermo.Binaire Binaire
        {
            set 
            {
                // A null value gets an empty Binaire; Modif is cleared because loading a mixture
                // is not an edit.
                binaire = value == null ? new Thermo.Binaire() : new Thermo.Binaire(value);
                _reserve = new Thermo.Binaire(value);
                Modif = false;
            }
            get { return binaire; }
        }
        #endregion
        // méthodes
        #region méthodes
        public void Prepare()
        {
            // Same steps as the UNIFAC Prepare, with the square display (vapour y against liquid x) and another title. The window calls it right after
            // assigning Binaire.
            binaire.FlagAffichage = Thermo.BINAIRE_AFFICHE.CARRE;
            // Resultats is filled by Simuler, so the limits, title and axis quantities below are
            // set only after it runs.
            binaire.Simuler();
            // Fixation des valeurs limites en X et en Y
            binaire.Resultats.ImposeSurX(0.0, 1.0);
            binaire.Resultats.ImposeSurY(0.0, 1.0);
            // Initialisation du titre
            binaire.Resultats.Titre = "Diagramme carré : " + binaire.FormuleA + "/" + binaire.FormuleB;
            // Initialisation des tuples associés aux grandeurs X et Y
            binaire.Resultats.GrandeurX = new Tuple<Simulation.GRANDEUR, string>(binaire.GrandeurAbscisse == Thermo.BINAIRE_UNITE.MOLAIRE ? global::Simulation.GRANDEUR.X : global::Simulation.GRANDEUR.FRACTIONMASSIQUE, binaire.FormuleB+"(liquide)");
            // Like GrandeurX above, this depends on the abscissa unit. A molar unit gives X
            // against FRACTIONMOLAIREY, and any other unit gives FRACTIONMASSIQUE on both axes.
            // Both labels name FormuleB, suffixed (liquide) or (gaz).
            binaire.Resultats.GrandeurY = new Tuple<Simulation.GRANDEUR, string>(binaire.GrandeurAbscisse == Thermo.BINAIRE_UNITE.MOLAIRE ? global::Simulation.GRANDEUR.FRACTIONMOLAIREY : global::Simulation.GRANDEUR.FRACTIONMASSIQUE, binaire.FormuleB + "(gaz)");

            Graphe2DVM.TraceDefinitif = true;
            Graphe2DVM.MiseAJour(binaire.Resultats, null, true);
            Graphe2DVM.Constructions.setAction(EvroZa.ACTION.aucune);
        }
        /// <summary>
        /// Lets the window offer each context-menu command to the graph view model before handling
        /// it itself.
        /// </summary>
        public bool TraiteContextMenu(ContextMenuTag tag)
        {
            return Graphe2DVM.TraiteContextMenu(tag);
        }

        #endregion
    }

}
