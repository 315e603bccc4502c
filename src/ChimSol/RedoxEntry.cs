using System.Collections.Concurrent;
using JalteNex;
using CalcEngine;


using System.Data.SqlClient;

namespace ChimSol
{
    /// <summary>
    /// Parameters of one redox couple, following the convention set out on the properties.
    /// </summary>
    public class RedoxEntry
    {
        // ----------------------- Propriétés ----------
        public string Symbole { get; set; }      // symbole chimique associé à la réaction redox
        public string FormuleOx { get; set; }    // formule chimique de la forme oxydée X (sans les charges)
        public string FormuleRed { get; set; }   // formule chimique de la forme réduite Y (sans les charges)
        public double LogK0 { get; set; }        // logK0 = log((Y0/X0)oxydoréduction) par convention, la forme Y la plus stable à pH=0 en milieu aqueux est en numérateur
        public double N { get; set; }            // nb d'électrons dans la réaction d'oxydo-réduction Y <-> Xn+ + Ne-
        public double CoeffH { get; set; }       // nb d'ions H+ dans la réaction d'oxdo-réduction. une valeur négative indique des H+ dans les produits, et positif indique des H+ dans les réactifs
        public int IndexOx { get; set; }         // index du composé oxydé par rapport à la liste des composés
        public double CoeffOx { get; set; }      // coefficient stoechiométrique du composé oxydé X dans la réaction redox X+ + pH+ + Ne- <-> Y. Le composé repéré par l'index est toujours X
        public bool Pcpt { get; set; }           // vrai si X est un précipité

        #region Constructeurs
        public RedoxEntry() : base()
        {
            Symbole = "";
            FormuleOx = "";
            FormuleRed = "";
            // The defaults describe a placeholder couple: log K0 of 1, one electron, no H+, one X,
            // and IndexOx set to 1.
            LogK0 = 1;
            N = 1;
            CoeffH = 0;
            // IndexOx always refers to the oxidised form X, whose coefficient is CoeffOx.
            IndexOx = 1;
            CoeffOx = 1; 
            Pcpt = false;
        }
        #endregion
    }
}
