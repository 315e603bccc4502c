/*
 * Describes an infrared band by its position Sigma, peak height Intensite and width parameter
 * Largeur, and gives its intensity at any position.
 */
namespace Spectrosopie
{
   
    public class PicIR
    {
        public double Sigma { get; set; }
        public double Intensite { get; set; }
        public double Largeur { get; set; }
        public string Bande { get; set; }

        public PicIR() {    }

        public PicIR(string bande, double sigma, double intensite, double largeur)
        {
            Bande = bande;
            Sigma = sigma;
            Intensite = intensite;
            Largeur = largeur;
        }

        public double getIntensite(double s)
        {
            // With Largeur at 10 the factor is 1, so one unit from Sigma halves the intensity; a
            // larger Largeur narrows the band.
            double ecart = (Sigma - s) * (Sigma - s) * System.Math.Exp(((Largeur - 10) / 1.10));
            return Intensite / (1 + ecart);
        }
    }
}
