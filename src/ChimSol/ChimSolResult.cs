using System;
using System.Collections.Generic;
using System.Linq;
using JalteNex;
using Classification;

namespace ChimSol
{
    /// <summary>
    /// Classe conteannt le tableau des résultats
    /// Pour chaque columnName, une liste de doubles
    /// QUelque soit la simulation, au minimum il y a V
    /// </summary>
    public class ChimSolResult
    {
        /// <summary>
        /// Tableau principal associant un nom de colonne à une liste de données
        /// </summary>
        public Dictionary<string, List<double>> Data { get; set; }

        public ChimSolResult()
        {
            Data = new Dictionary<string, List<double>>();
        }

        public ChimSolResult(ChimSolResult other)
        {
            // Copies the dictionary but not the lists: both results share the same List<double>
            // instances, so appending to a series in one shows up in the other.
            Data = new Dictionary<string, List<double>>(other.Data);
        }

        /// <summary>
        /// Retourne le nombre de points par l'intermédiaire de V ("V" toujours défini)
        /// </summary>
        public int NbPt
        {
            get
            {
                // Without a "V" series the point count is 0, even if other columns hold data.
                if (Data.ContainsKey("V") == false)
                    return (0);

                return (Data["V"].Count);
            }
        }
    }
}
