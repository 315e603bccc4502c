using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using JalteNex;

namespace EvroZa
{
    /// <summary>Légende d'une courbe : un libellé et la couleur de son trait</summary>
    public class GrapheLegende
    {
        public string Label { get; set; }
        public Color Couleur { get; set; }

        public GrapheLegende()
        {
            Default(0);
        }

        public GrapheLegende(GrapheLegende other)
        {
            Label = other.Label;
            Couleur = other.Couleur;
        }

        /// <summary>Légende vide, couleur par défaut de la courbe de rang indice</summary>
        public void Default(int indice)
        {
            Label = "";
            Couleur = ColorUtil.DefaultCouleurTrait(indice);
        }

        /// <summary>Un segment de la couleur de la courbe puis le libellé, dans le rectangle donné</summary>
        public void Draw(DrawingContext dc, Rect position)
        {
            double y = position.Top + position.Height / 2;
            dc.DrawLine(new Pen(new SolidColorBrush(Couleur), 2), new Point(position.Left, y), new Point(position.Left + 20, y));
            Size s = Util.SizeOfString(Label, new Typeface("Verdana"), 10);
            Util.PrintString(dc, new Point(position.Left + 25, y - s.Height / 2), Label, new Typeface("Verdana"), 10, Couleur);
        }
    }

    /// <summary>Etiquette posée en (x, y) sur les données d'une courbe</summary>
    public class Etiquette
    {
        private double x;
        private double y;
        private string label;

        public Etiquette(double x, double y, string label)
        {
            this.x = x;
            this.y = y;
            this.label = label;
        }

        public void Get(ref double x, ref double y, ref string label)
        {
            x = this.x;
            y = this.y;
            label = this.label;
        }
    }

    /// <summary>Entrée de légende affichée : trait de couleur suivi du nom de la courbe</summary>
    public class LegendeLabel : StackPanel
    {
        public LegendeLabel(string label, Color couleur)
        {
            Orientation = Orientation.Horizontal;
            Margin = new Thickness(4, 0, 4, 0);
            Children.Add(new Line { X1 = 0, Y1 = 0, X2 = 20, Y2 = 0, Stroke = new SolidColorBrush(couleur), StrokeThickness = 2, VerticalAlignment = VerticalAlignment.Center });
            Children.Add(new TextBlock { Text = label, Foreground = new SolidColorBrush(couleur), Margin = new Thickness(4, 0, 0, 0) });
        }
    }

    /// <summary>Bandeau de légende du graphe</summary>
    public class LegendePanel : WrapPanel
    {
        public void Effacer()
        {
            Children.Clear();
        }

        public void Add(string label, Color couleur)
        {
            Children.Add(new LegendeLabel(label, couleur));
        }
    }
}
