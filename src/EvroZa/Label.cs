using System;
using System.Linq;
using System.Windows;

using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

using JalteNex;
using Classification;
using GalaSoft.MvvmLight.Messaging;


namespace EvroZa
{
    /// <summary>
    /// Création d'une étiquette de texte placée sur le graphe
    /// </summary>
    public class Label:Construction 
    {
        //Identifiant du graphe sur lequel elle est déclarée
        public string GrapheIdentifier { get; set; }

        //Message affiché par le Label
        string message { get; set; }
        public RichTextBox RTB { get; set; }
        public Point GraphePoint{get;set;}
        public Size Dimension{get;set;}
        public string Message
        {
            get 
            {
                return message;
            }
            set
            {
                message = value;

                // A null message becomes an empty paragraph, so setting null does not fail.
                Paragraph paragraph = RichTextUtil.String2Paragraph(string.IsNullOrEmpty(message) ? "" : message, System.Windows.TextAlignment.Center);

                // Existing blocks are cleared first so each new message replaces the old text
                // instead of adding to it.
                RTB.Document.Blocks.Clear();
                RTB.Document.TextAlignment = System.Windows.TextAlignment.Center;
                RTB.Document.Blocks.Add(paragraph);
            }
        }

        /// <summary>
        /// Création d'une étiquette, avec texte par défaut
        /// </summary>
        public Label(string gIdent, Point pt) : base(pt)
        {
            GrapheIdentifier = gIdent;
            RTB = new RichTextBox();
            // RTB must exist before Message is set, because the setter writes into its document.
            Message = "?";
            // The initial size is measured from the graph identifier, not from the message.
            Dimension = Util.SizeOfString(gIdent,new Typeface("Verdana"), 12);
        }

        /// <summary>
        /// Création d'une étiquette avec un texte
        /// </summary>
        public Label(string gIdent, Point pt, string msg)
            : base(pt)
        {
            GrapheIdentifier = gIdent;
            RTB = new RichTextBox();
            Message = msg;
            Dimension = Util.SizeOfString(gIdent, new Typeface("Verdana"), 12);
        }

        /// <summary>
        /// Création d'une étiquette avec un texte mis en forme
        /// </summary>
        public Label(string gIdent, Point pt, string msg, bool center)
            : base(pt)
        {
            GrapheIdentifier = gIdent;
            RTB = new RichTextBox();
            // The text is converted with ClassificationUtil.RichText before it is stored and
            // shown; the center flag is not used.
            msg = ClassificationUtil.RichText(msg);
            Message = msg;
            Dimension = Util.SizeOfString(gIdent, new Typeface("Verdana"), 12);
        }

        /// <summary>
        /// Création à partir d'une chaîne de caractères
        /// </summary>
        public Label(string gIdent,string cpl)
            : base(new Point())
        {
            // Same dot-to-comma swap as DroiteVert; a dot inside the message text also turns into
            // a comma.
            cpl = cpl.Replace(".", ",");
            // A '#' inside the message would shift the fields, because the message sits in field
            // 3.
            string[] tok = cpl.Split('#');
            GrapheIdentifier = gIdent;
            RTB = new RichTextBox();
            ptControle = new PointControle(new Point(double.Parse(tok[1]), double.Parse(tok[2])));
            Message = tok[3];
            complete();
            // Fields 4 and 5 are optional sizes; without them the size is measured from the
            // message.
            if (tok.Count() >= 6)
            {
                Dimension = new Size(double.Parse(tok[4]), double.Parse(tok[5]));
            }
            else
            {
                Dimension = Util.SizeOfString(tok[3], new Typeface("Verdana"), 12);
            }
        }

        public void prepareDelete()
        {
            // Sends a message so the graph can remove this label's text box; the label itself goes
            // in Info.
            Messenger.Default.Send(new GenericMessage<GrapheMessage>(new GrapheMessage
            {
                Cible = GRAPHE_CIBLE.deleteLabelTool,
                Identifier = GrapheIdentifier,
                Message = Message,
                Info = this
            }));
        }

        /// <summary>
        /// Affichage de l'étiquette dans le conteneur graphique
        /// </summary>
        public override void draw(DrawingContext dc, GrapheViewModel gC)
        {
            if (!this.Show) return;
            base.draw(dc, gC);

            // GraphePoint is the screen anchor saved during draw; hit and the resize case in
            // modifier read it, so they reflect the last drawn frame.
            GraphePoint = gC.GetPoint(AXE.Y, ptControle.Position);
            // The resize handle sits at the anchor shifted by the label's size, at the lower right
            // in screen coordinates.
            Point p = new Point(GraphePoint.X + Dimension.Width, GraphePoint.Y + Dimension.Height);
            // Point de contrôle

            ptControle.draw(dc, gC);
            if(ptControle.Visible)
            {
                // The handle is an 8 by 8 pixel square centred on p, the same square that hit
                // tests.
                Rect rect = new Rect(p.X - 4, p.Y - 4, 8, 8);
                dc.DrawRectangle(new SolidColorBrush(Colors.Yellow), this.ptControle.Hilight ? 
                                        new Pen(new SolidColorBrush(Colors.Red), 1) : null, rect);
            }
            // Mise en forme du texte
            RTB.Background = System.Windows.Media.Brushes.Transparent;
            RTB.BorderThickness = new Thickness(0.0);
            // The text box is twice the measured height and 1.2 times the width, and it is centred
            // on the anchor.
            RTB.Height = 2 * Dimension.Height;
            RTB.Width = 1.2 * Dimension.Width;

            RTB.Margin = new Thickness(GraphePoint.X - RTB.Width / 2, GraphePoint.Y-RTB.Height/2, 0, 0);

            RTB.Foreground = new SolidColorBrush(Couleur);
        }

        public override string Compile()
        {
            // The fields follow the order read by the parsing constructor: X, Y, message, width,
            // height.
            return "LABEL#" + ptControle.Position.X.ToString() + "#" +
                   ptControle.Position.Y.ToString() + "#" +
                   message + "#" +
                   Dimension.Width.ToString()+ "#" +
                   Dimension.Height.ToString();
        }

        /// <summary>
        /// Test de capture d'un des points de contrôle
        /// 0 et 1 pour les 2 points
        /// </summary>
        /// <param name="gC"></param>
        /// <param name="ptEcran"></param>
        /// <param name="indiceControle"></param>
        /// <returns></returns>
        public bool hit(GrapheViewModel gC, Point ptEcran, out int indiceControle)
        {
            bool contenu = false;
            indiceControle = 0;
            if (ptControle.hit(gC, ptEcran)) { contenu = true; indiceControle = 0; }

            Point p = new Point(GraphePoint.X + Dimension.Width, GraphePoint.Y + Dimension.Height);
            Rect rect = new Rect(p.X - 4, p.Y - 4, 8, 8);
            // Checked after the anchor, so the resize handle wins when the two overlap.
            if(rect.Contains(ptEcran)) { contenu = true; indiceControle = 1; }
            return contenu;
        }

        // Nouveau mode de modification de la prise en compte du point de contrôle
        // Si indice=0, maj du graphecontrôle selon modif()
        // Si indice=1, maj des dimensions selon différence du point en cours avec le point de contrôle
        // Attention, puisqu'on travaille de bas en haut, différences calculées sur l'axe y sont inverses !
        // newPT : point en "pas" graph
        // ptEcran : point en "Pixel" Ecran
        public void modifier(int indice, Point newPt, Point ptEcran)
        {
            switch (indice)
            {
                case 0: 
                    base.modifier(newPt);
                    break;
                case 1: 
                    // Abs makes the size positive whichever side of the anchor the pointer is on;
                    // values are screen pixels, e.g. a pointer 40 pixels right and 15 pixels below
                    // gives 40 by 15.
                    Dimension = new Size( Math.Abs(ptEcran.X - GraphePoint.X ), Math.Abs(ptEcran.Y - GraphePoint.Y)); 
                    break;
            }
        }
    }
}
