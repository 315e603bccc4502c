using JalteNex;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Simulation
{
    // gere les suppressions sur les acquisitions

    public class SupprimeListe
    {
        public PointCollection Liste { get; set; }

        public SupprimeListe()
        {
            Liste = new PointCollection();
        }

        public void Effacer()
        {
            Liste.Clear();
        }

        public bool Actif
        {
            get
            {
                return Liste.Count() > 0;
            }
        }

        // longuer total parmis les supprimés
        public double LongueurASupprimer()
        {
            double reponse = 0;
            foreach (Point element in Liste)
            {
                // Each stored Point holds an interval as (X, Y), in either order. Only its width
                // is summed: (5, 3) adds 2.
                reponse = reponse + Math.Abs(element.Y - element.X);
            }
            return reponse;
        }

        // appartient au liste de suppression
        public bool SupprimeX(double x)
        {
            bool reponse = false;
            foreach (Point element in Liste)
            {
                if (MathUtil.Entre(x, element.X, element.Y))
                {
                    reponse = true;
                }
            }
            return reponse;
        }


        // depuis le debut jusqu'a x
        public double LongueurASupprimerEntre(double x, double xi)
        {
            double reponse = 0;
            foreach (Point element in Liste)
            {
                // This sums the overlap of each excluded interval with the range from x to xi.
                reponse = reponse + MathUtil.Intersection(x, xi, element.X, element.Y);
            }
            return reponse;
        }

        // depuis le debut jusqu'a x
        public double DecalageAInserer(double x, double xi)
        {
            double reponse = 0;
            foreach (Point element in Liste)
            {
                // The full width of any interval that overlaps the range is added, not just the
                // overlapping part.
                if (MathUtil.Intersection(x, xi, element.X, element.Y) > 0)
                {
                    reponse = reponse + Math.Abs(element.Y - element.X);
                }
            }
            return reponse;
        }

        // application sur un Point
        public Point Convert(Point source)
        {
            return new Point(Convert(source.X), source.Y);
        }

        // application sur un Double
        public double Convert(double source)
        {
            // Each interval whose upper end is above the value shifts it down by that interval's
            // width. With intervals of width 2 ending at 5 and width 1 ending at 9, a source of 4
            // becomes 4 - 2 - 1 = 1.
            double vConvert = source;
            double vAux;
            foreach (Point element in Liste)
            {
                vAux = Math.Max(element.X, element.Y);
                if (vConvert < vAux)
                {
                    vConvert = vConvert - Math.Abs(element.Y - element.X);
                }
            }
            return vConvert;
        }

        // ajout
        public void Add(Point pt, double min, double max)
        {
            // bornes min et max non enregistrés
            double x = Math.Max(pt.X, pt.Y);
            double y = Math.Min(pt.X, pt.Y);
            // Both tests compare against x, the upper end. An upper end within 0.2 of min is moved
            // to min, and one within 0.2 of max sets the lower end to max.
            if (Math.Abs(min - x) < 0.2)
            {
                x = min;
            }
            if (Math.Abs(max - x) < 0.2)
            {
                y = max;
            }
            pt = new Point(x, y);

            // inclusion dans la liste
            int i = 0;
            bool inser = false;
            while ((i < Liste.Count()) && (!inser))
            {
                Point element = Liste[i];
                double npt = Math.Max(element.X, element.Y);
                // When the new upper end exceeds the upper end of a stored interval, the point
                // goes just before the first such interval; otherwise it is appended at the end.
                if (x > npt)
                {
                    Liste.Insert(i, pt);
                    inser = true;
                }
                i++;
            }
            if (!inser)
            {
                Liste.Add(pt);
            }
        }
    }
}
