//Bibliotheques spécifique IHM
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Classification
{
    /// <summary>
    /// Button for one chemical element, keyed by its atomic number Z, which every lookup into
    /// ClassificationDB uses to colour the button or fill its tooltip.
    /// </summary>
    public class ElementButton : Button
    {
        // ********* Attributs ********************
        public int Z {get; set;}
        public int Ligne {get; set;}
        public int Colonne {get; set;}
        public ClassificationUtil.BLOC Bloc { get; set; }
        /// <summary>
        /// Etat is not set by the constructor, so it keeps the enum's default value until assigned.
        /// </summary>
        public ElementDB.ETAT Etat { get; set; }

        // ********* Constructeurs ****************
        public ElementButton(int z)
        {
            Z = z;
            Ligne = 0;
            Colonne = 0;
            Bloc = ClassificationUtil.BLOC.S;
        }

        // ********* Methodes *********************

        public void colorByElectonegativite(double min, double max)
        {
            // The value minus min is divided by the span, so with min 0 and a span of 4.0 an
            // electronegativity of 2.0 gives r = 0.5.
            double r = (ClassificationDB.Electronegativite(Z) - min) / (max - min);

            // Red rises and blue falls with r, so r = 0.5 gives 127 for both, since the cast
            // truncates 127.5. The value should lie within min..max, with max above min, to keep r
            // in 0..1.
            byte r1 = (byte)(255 * r);
            byte b1 = (byte)(255 * (1 - r));

            Color couleur1 = Color.FromRgb(r1, 0x00, b1);

            this.Background = new SolidColorBrush(couleur1);
        }

        public void colorByRayon(double min, double max)
        {
            // Same red-to-blue scale as colorByElectonegativite, but built from the atomic radius.
            double r = (ClassificationDB.RayonByZ(Z) - min) / (max - min);

            byte r1 = (byte)(255 * r);
            byte b1 = (byte)(255 * (1 - r));

            Color couleur1 = Color.FromRgb(r1, 0x00, b1);

            this.Background = new SolidColorBrush(couleur1);
        }

        public void Message(string newAffichage)
        {
            string affichage = ClassificationDB.NomByZ(Z);
            // A mode name not matched below leaves the tooltip showing only the element name.
            switch (newAffichage)
            {
                case "Standard":
                case "Bloc":
                case "Etat":
                    // The ".0" format gives one decimal place and drops a leading zero for masses
                    // below 1.
                    affichage += "\nZ = " + Z + "\nM = " + ClassificationDB.Masse(Z).ToString(".0") + " g/mol";
                    break;
                case "Electronégativité":
                    affichage += "\nElectronégativité = " + ClassificationDB.Electronegativite(Z).ToString("0.0");
                    break;
                case "Rayon":
                    affichage += "\nRayon atomique = " + ClassificationDB.RayonByZ(Z).ToString("0.000") + " nm";
                    break;
            }
            // A new ToolTip is built on each call and replaces the previous one.
            ToolTip tb = new ToolTip();
            tb.Content = affichage;
            this.ToolTip = tb;
        }

    }



}
