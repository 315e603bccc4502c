using JalteNex;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Composants;
using Point = System.Windows.Point;
using GalaSoft.MvvmLight.Messaging;


namespace EvroZa
{
    /// <summary>Base classe de la vue d'un graphe</summary>
    public class GrapheView : UserControl
    {
      #region Members
      public string GrapheIdentifier { get; set; }

      /// <summary>La zone du plot</summary>
      protected Rect? plotAreaOverride = null;
      /// <summary>La géométrie de la zone du plot</summary>
      protected PathGeometry chartClip;

      /// <summary>La permière transformée affine utilisée pour transformer les coordonnées</summary>
      protected MatrixTransform shapeTransformY;
      /// <summary>La deuxième transformée affine utilisée pour transformer les coordonnées</summary>
      protected MatrixTransform shapeTransformYY;
      /// <summary>Le point minimum transformé pour la première transformée affine</summary>
      protected Point scaledMinPointY;
      /// <summary>Le point maximum transformé pour la première transformée affine</summary>
      protected Point scaledMaxPointY;
      /// <summary>Le point minimum transformé pour la deuxième transformée affine</summary>
      protected Point scaledMinPointYY;
      /// <summary>Le point maximum transformé pour la deuxième transformée affine</summary>
      protected Point scaledMaxPointYY;

      /// <summary>Pour le pan et zoom du graphe</summary>
      protected PanZoomCalculator panZoomCalculator;
      /// <summary>Point le plus proche picker</summary>
      protected readonly ClosestPointPicker closestPointPicker;
      /// <summary>Adorner associé au picker</summary>
      protected AdornerCursorCoordinateDrawer adorner;
      /// <summary>La couche pour les adorners</summary>
      protected AdornerLayer adornerLayer;
      /// <summary>Le menu contextuel</summary>
      protected ContextMenu contextMenu;

      /// <summary>Flag indiquant un zoom en cours afin de limiter les calculs d'échelles sur les axes</summary>
      protected bool zoomEnCours;
      /// <summary>Flag indiquant un premier appel</summary>
      protected bool firstAppel;


      /// <summary>Le modèle du graphe</summary>
      public GrapheViewModel ViewModel
      {
        get
        {
          if (DataContext == null)
            return null;
          // Nous n'avons pas de modèle pour ce graphe
          if (!(DataContext is GrapheViewModel))
            return null;
          return DataContext as GrapheViewModel;
        }
      }
      #endregion Members
      /// <summary>Constructeur</summary>
      public GrapheView()
      {
        GrapheIdentifier = "Inconnu";
        // The picker searches within a 13 by 13 pixel box around the cursor, that is 6 pixels on
        // each side of the centre pixel.
        closestPointPicker = new ClosestPointPicker(new Size(13, 13));
        closestPointPicker.ClosestPointChanged += new EventHandler<ClosestPointArgs>(closestPointPicker_ClosestPointChanged);
        // On se cache comme cela les adorners se voient
        this.Cursor = Cursors.None;
        // On s'enregistre pour intercepter les messages destinés au graphe
        Messenger.Default.Register<GenericMessage<GrapheMessage>>(this, traiteGrapheMessage);
        zoomEnCours = false;
        firstAppel = true;
      }
      /// <summary>Méthode appelée suite à une mise à jour venant du ViewModel</summary>
      protected virtual void traiteGrapheMessage(GenericMessage<GrapheMessage> parametre)
      {
        // Messages go out to every registered graph view, so each view drops those whose
        // Identifier differs from its own; a view left at "Inconnu" only reacts to messages sent
        // with that identifier.
        if (parametre.Content.Identifier != GrapheIdentifier)
          return;
        if (parametre.Content.Cible == GRAPHE_CIBLE.simulationChanged)
        {
          // InvalidateVisual comes before updateView, so the render pass is already queued when
          // the derived class rebuilds its plots from the new simulation.
          InvalidateVisual();
          updateView();
        }

      }

      /// <summary>Mise à jour de la vue</summary>
      protected virtual void updateView()
      {
      }
      /// <summary>Met à jour les plots</summary>
      protected virtual void ResizePlot()
      {
      }
      /// <summary>Notifie de la fin du zoom</summary>
      protected virtual void panZoomCalculator_PanZoomChanged(object sender, PanZoomArgs e)
      {
          // The flag is set before ResizePlot so that the rescale can tell a zoom apart from other
          // resizes and limit the axis recalculations.
          zoomEnCours = true;
        ResizePlot();
      }
      /// <summary>
      /// Fait ce qu'il faut pour mettre les axes et les signaux à bonne échelle
      /// </summary>
      /// <param name="constraint"></param>
      /// <returns></returns>
      protected override Size MeasureOverride(Size constraint)
      {
        return base.MeasureOverride(constraint);
      }
      /// <summary>Le curseur a changé de position</summary>
      protected virtual void closestPointPicker_ClosestPointChanged(object sender, ClosestPointArgs e)
      {
        // The adorner is assigned outside this class; until it is, a ClosestPointChanged event
        // throws NullReferenceException.
        adorner.Locked = closestPointPicker.Locked;
        adorner.LockPoint = closestPointPicker.ClosestPoint;
      }
      /// <summary>Redessine le signal</summary>
      protected virtual void RedrawPlotLines()
      {
      }
      /// <summary>Propriété permettant d'indiquer les limites absolues du plot à afficher (hors marges)</summary>
      public Rect? PlotAreaOverride
      {
        get
        {
          return plotAreaOverride;
        }
        set
        {
          // Nullable comparison: going from null to a value or back also counts as a change and
          // triggers a redraw, while setting the same rectangle again does nothing.
          if (plotAreaOverride != value)
          {
            plotAreaOverride = value;
            RedrawPlotLines();
          }
        }
      }
      #region gestion des outils
      /// <summary>Lorsque la souris rentre dans la zone de tracé</summary>
      protected void toolCalque_MouseEnter(object sender, MouseEventArgs e)
      {
        if (DataContext == null)
          return;
        GrapheViewModel model = DataContext as GrapheViewModel;
        if (model == null)
          return;
        if (model.Tool == TOOL.AUCUN)
        {
          this.Cursor = Cursors.Arrow;
          return;
        }
        else
        {
          adorner.Tool = model.Tool;
          // Tag is a bool here, true only for the view whose model identifier is "RMNGraphe", and
          // it tells the adorner to use the SupprimeListe that is passed to it just below.
          adorner.Tag = model.GrapheIdentifier == "RMNGraphe";
          if (model.GrapheIdentifier == "RMNGraphe")
          { 
            // This cast assumes that any model with the identifier "RMNGraphe" is a
            // GrapheRMNViewModel; any other model type carrying that identifier throws
            // InvalidCastException.
            adorner.SupprimeListe = ((GrapheRMNViewModel)model).SupprimeListe;
          }
          adorner.Visibility = Visibility.Visible;
          // The adorner takes the lock state of the picker on entry, so a point locked before the
          // mouse left stays locked when it comes back.
          adorner.Locked = closestPointPicker.Locked;

        }
      }
      /// <summary>lorsque la souris sort de la zone de tracé</summary>
      protected void toolCalque_MouseLeave(object sender, MouseEventArgs e)
      {
        if (DataContext == null)
          return;
        if ((DataContext as GrapheViewModel).Tool != TOOL.AUCUN)
        {
          // The lock is cleared on the adorner only, not on the picker, so re-entering restores
          // the state of the picker.
          adorner.Locked = false;
          adorner.Visibility = Visibility.Hidden;
        }
      }
      /// <summary>Appelé quand la souris perd la capture de l'évènement</summary>
      protected void toolCalque_LostMouseCapture(object sender, MouseEventArgs e)
      {
        if ((DataContext as GrapheViewModel).Tool == TOOL.ZOOM)
        { // joue avec les états du panzoomcalculator pour modifier le curseur en fonction de l'état
          // Both states are stopped because capture can be lost in the middle of a pan or a zoom,
          // and the calculator would otherwise keep following the mouse.
          panZoomCalculator.StopPanning();
          panZoomCalculator.StopZooming();
        }
      }
      /// <summary>Lorsque la souris a relâché le bouton de droite</summary>
      protected void toolCalque_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
      {
        GrapheViewModel model = DataContext as GrapheViewModel;
        if (model.Tool == TOOL.ZOOM)
        {
          panZoomCalculator.StopZooming();
          // Releasing the right button ends the zoom only; if a pan is still going on, capture is
          // kept and the ScrollAll cursor shows the pan.
          if (!panZoomCalculator.IsPanning)
          {
            Mouse.Capture(null);
            // The system cursor stays hidden so that only the crosshair drawn by the adorner is
            // seen.
            this.Cursor = Cursors.None;
          }
          else
          {
            adorner.Visibility = Visibility.Hidden;
            this.Cursor = Cursors.ScrollAll;
          }
        }
        else
        {
          // Prépare le menu contextuel
          ContextMenu cxtmenu = new ContextMenu();
          // The menu is passed by ref, so the model may replace the instance rather than only fill
          // it; the handlers are attached to whatever it leaves here.
          model.PrepareContextMenu(ref cxtmenu);
          // Recopie des command event handler dans le context menu
          foreach (Object obj in cxtmenu.Items)
          {
            if (obj is MenuItem)
            {
              MenuItem item = obj as MenuItem;
              if (item.HasItems)
              {
                foreach (Object sous_obj in item.Items)
                {
                  if (sous_obj is MenuItem)
                  {
                    MenuItem sem = sous_obj as MenuItem;
                    sem.Click += item_Click;
                  }
                }
              }
              else
              {
                item.Click += item_Click;
              }
            }
          }
          // Affiche
          this.ContextMenu = cxtmenu;
          // A new menu is built on every right click, so handlers from an earlier menu never pile
          // up on this one.
          this.ContextMenu.IsOpen = true;
        } // fin if (model.Tool == TOOL.ZOOM) else ... 
      }
      /// <summary>Appelé lorsque l'utilisateur choisi une commande à partir du menu contextuel</summary>
      private void item_Click(object sender, RoutedEventArgs e)
      {
        MenuItem mi = sender as MenuItem;
        if (mi == null)
          return;
        // Items without a Tag are ignored; any non-null Tag must be a ContextMenuTag or the cast
        // throws.
        if (mi.Tag != null)
        {
          TraiteContextMenu((ContextMenuTag)mi.Tag);
        }
      }
      /// <summary>Fait suivre l'appel au graphe view model (pour le traiter ou pas) et 
      /// reçoit la valeur de retour pour savoir si on le traite toujours ou pas</summary>
      /// <param name="tag">Le tag associé à l'item cliqué dans le context menu</param>
      /// <returns>true si on doit continuer à traiter l'event (sortir alors), false sinon</returns>
      public virtual bool TraiteContextMenu(ContextMenuTag tag)
      {
        bool toBeContinued = true;
        // The graph model takes its own items first (the constructions); of the rest only
        // copier_graphe is handled here, and derived views use the false result to know that the
        // command is theirs to handle.
        if (ViewModel != null && ViewModel.TraiteContextMenu(tag))
          return toBeContinued;
        if (tag.command == CONTEXT_MENU_COMMAND.copier_graphe)
        {
          CopierGraphe();
          return toBeContinued;
        }
        toBeContinued = false;
        return toBeContinued;
      }
      #endregion
      /// <summary>appel le copier du graphe view model</summary>
      /// <param name="other">Graph bitmap à copier</param>
      public virtual void CopierGraphe(BitmapSource other = null) { }

    }
    /// <summary>Message pour communiquer avec la vue</summary>
    public class GrapheMessage
    {
      /// <summary>l'identifiant de la vue</summary>
      public string Identifier { get; set; }
      ///  <summary>le type du message</summary>
      public GRAPHE_CIBLE Cible { get; set; }
      /// <summary>Le texte du message</summary>
      public string Message { get; set; }
      /// <summary>infos associées au message</summary>
      public object Info { get; set; }
    }
    /// <summary>
    /// Message à envoyer à la vue
    /// </summary>
    public class FromGrapheMessage
    {
      /// <summary>l'identifiant de la vue</summary>
      public string Identifier { get; set; }
      ///  <summary>le type du message</summary>
      public GRAPHE_TARGET Target { get; set; }
      /// <summary>Le texte du message</summary>
      public string Message { get; set; }
      /// <summary>infos associées au message</summary>
      public object Info { get; set; }
    }
}
