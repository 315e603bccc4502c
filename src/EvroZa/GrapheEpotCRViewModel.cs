/*
 * Provides a 2D graph whose marked point follows the first Y curve at a given angle. Besides
 * updating the point and raising "HotPoint", it sends an invalidateTool message through the MVVM
 * Light default messenger, tagged with this graph's identifier.
 */
using System;
using System.Linq;
using System.Windows;

namespace EvroZa
{
    public class GrapheEpotCRViewModel : Graphe2DViewModel
    {
        public GrapheEpotCRViewModel(string identifier) : base(identifier)
        {
            miseAJour(true, false);
            Constructions.HotPoint.Show = true;
            RaisePropertyChanged("Tool");
        }


        protected override void miseAJour(bool andUpdateDefaut, bool forNB)
        {
            // The base update runs first, and Defaut is applied afterwards only when requested.
            base.miseAJour(andUpdateDefaut, forNB);

            if (andUpdateDefaut)
            {
                Defaut();
            }
        }

        public  void HotPoint(double angle)
        {
            // With no Y curve the point, the message and the change notification are all skipped.
            if (CourbesY.Count() > 0)
            {
                Point ptRef = GetPoint(AXE.Y, new Point(angle, 0));
                double xRef = angle;
                double yRef = CourbesY[0].Extrapole(xRef);
                ptRef = new Point(xRef, yRef);

                Constructions.UpdateHotPoint(ptRef);

                // The identifier lets receivers tell which graph asked for its tool to be redrawn.
                GrapheMessage mess = new GrapheMessage() { Identifier = GrapheIdentifier, Cible = GRAPHE_CIBLE.invalidateTool };
                GalaSoft.MvvmLight.Messaging.Messenger.Default.Send(new GalaSoft.MvvmLight.Messaging.GenericMessage<GrapheMessage>(mess));

                RaisePropertyChanged("HotPoint", "", "", true);
            }
        }
    }
}
