/*
 * Plots three species percentages (A, B, C) over time as three curves, keeping the full history of
 * samples in three point collections while the displayed curves show a sliding window of at most
 * about 100 steps. Add appends one sample per species and advances the shared step counter, and
 * Reset, RedrawAll and Restart rebuild the curves from the stored history or clear it. Every
 * public change ends in update, which notifies listeners that the simulation changed.
 */
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace EvroZa
{
    public class GrapheAutomateCinetiqueViewModel : Graphe2DViewModel
    {
       
        /// <summary>
        /// Full sample history per species; unlike the displayed curves, these are never trimmed
        /// except by Reset.
        /// </summary>
        PointCollection ptsA;
        PointCollection ptsB;
        PointCollection ptsC;
        CourbeParam courbeA;
        CourbeParam courbeB;
        CourbeParam courbeC;
        /// <summary>
        /// X coordinate of the next sample, shared by all three species so their points stay
        /// aligned.
        /// </summary>
        int step;

        public GrapheAutomateCinetiqueViewModel(string identifier)
            : base(identifier)
        {
            ptsA = new PointCollection();
            ptsB = new PointCollection();
            ptsC = new PointCollection();
            courbeA = new CourbeParam { Label = "A", Color = Colors.Red };
            courbeA.Add(ptsA);
            courbeB = new CourbeParam { Label = "B", Color = Colors.Blue };
            courbeB.Add(ptsB);
            courbeC = new CourbeParam { Label = "C", Color = Colors.Green };
            courbeC.Add(ptsC);
            CourbesY.Add(courbeA);
            CourbesY.Add(courbeB);
            CourbesY.Add(courbeC);
            
            Defaut();
            step = 0;
        }

        public override void Defaut()
        {
            base.Defaut();
            Titre = "Pourcentage des espèces en fonction du temps";
            LabelY = "Pourcentage";
            LabelX = "Temps (unité arbitraire)";

            EchelleX.Impose(0,100);
            EchelleY.Impose(0, 100);
            
        }

        public void Reset()
        {
            ptsA.Clear();
            ptsB.Clear();
            ptsC.Clear();
            CourbesY.Clear();

            courbeA = new CourbeParam { Label = "A", Color = Colors.Red };
            courbeB = new CourbeParam { Label = "B", Color = Colors.Blue };
            courbeC = new CourbeParam { Label = "C", Color = Colors.Green };
            CourbesY.Add(courbeA);
            CourbesY.Add(courbeB);
            CourbesY.Add(courbeC);
            step = 0;
            
            EchelleX.Impose(0, 100);
            update();
        }

        /// <summary>
        /// Each call adds one point at the same X to every species, both to the history and to the
        /// displayed curve.
        /// </summary>
        public void Add(double a, double b, double c)
        {
            ptsA.Add(new Point(step, a));
            ptsB.Add(new Point(step, b));
            ptsC.Add(new Point(step, c));
            
            courbeA.AddPoint(step, a);
            courbeB.AddPoint(step, b);
            courbeC.AddPoint(step, c);

            step++;
            // Once past 100 steps, the oldest displayed point is dropped so each curve keeps a
            // 100-step window.
            if (step > 100)
            {
                courbeA.RemovePoint(0);
                courbeB.RemovePoint(0);
                courbeC.RemovePoint(0);
                // After the 101st sample, ptsA.Count is 101, so the X axis shows 1 to 101.
                EchelleX.Impose(ptsA.Count - 100, ptsA.Count);
            }
            update();


        }

        /// <summary>
        /// Replays the whole history into the curves and widens the X axis to every step recorded
        /// so far.
        /// </summary>
        public void RedrawAll()
        {
            courbeA.Points.Clear();
            courbeB.Points.Clear();
            courbeC.Points.Clear();
            foreach (Point p in ptsA)
                courbeA.AddPoint(p);
            foreach (Point p in ptsB)
                courbeB.AddPoint(p);
            foreach (Point p in ptsC)
                courbeC.AddPoint(p);
            EchelleX.Impose(0, ptsA.Count);
            update();
        }
        /// <summary>
        /// Replays the full history like RedrawAll but frames only the last 100 steps.
        /// </summary>
        public void Restart()
        {
            int N = ptsA.Count;
            courbeA.Points.Clear();
            courbeB.Points.Clear();
            courbeC.Points.Clear();
            for (int i = 0; i < N; i++)
            {
                courbeA.AddPoint(ptsA[i]);
                courbeB.AddPoint(ptsB[i]);
                courbeC.AddPoint(ptsC[i]);
            }
            // With 250 samples the axis is 150 to 250; with 40 samples it is 0 to 100.
            EchelleX.Impose(Math.Max(ptsA.Count - 100, 0), Math.Max(ptsA.Count, 100));
            update();
        }

        
        /// <summary>
        /// Raises the Simulation property change and broadcasts a simulationChanged message tagged
        /// with this graph's identifier.
        /// </summary>
        private void update()
        {

            RaisePropertyChanged("Simulation", "", "automate", true);
                
            Messenger.Default.Send<GenericMessage<GrapheMessage>>(new GenericMessage<GrapheMessage>(new GrapheMessage { Cible = GRAPHE_CIBLE.simulationChanged, Message = "Automate", Identifier = GrapheIdentifier }));
        }
    }
}
