/*
 * Turns the simulation run by the CalculRoche base into titration results, either as a whole curve
 * written into a Resultat or as the values at one volume in a flat list. Calcul stores V as VMax
 * and picks the path from dosageComplet. Both paths call simuler and then read the inherited
 * per-point arrays: memvol for volume, meme and memcplx raised to powers of ten, and mempcpt taken
 * as is. Values go in this order: volume, the pH column, species, one extra entry when FlagH is
 * set, complexes, then precipitates. The whole curve also stores a conductivity sum and always
 * negates the pH column, whereas the single point negates it only when FlagH is set.
 */
using System;
using System.Collections.Generic;
using Simulation;
using CalcEngine;
using JalteNex;
namespace ChimSol
{

    public class PbCplxPcpt : CalculRoche
    {
        public PbCplxPcpt()
            : base()
        { }

        /// <summary>
        /// Returns the total row count of the whole curve, or, for one volume, 1 (0 when the
        /// simulation produced no point).
        /// </summary>
        public int Calcul(double V, Dosage dosage, bool dosageComplet, 
                          ref Resultat resultat, ref List<double> resultatListe,
                          bool flagImposePH, double imposePH)
        {
            VMax = V;
            int res;
            if (dosageComplet)
            {
                res = calculRoche(ref resultat, dosage, flagImposePH, imposePH);
            }
            else
            {
                res = calculRoche(V, dosage, ref resultatListe, flagImposePH, imposePH);
            }
            return res;
        }


        private int calculRoche(ref Resultat resultat, Dosage dosage, bool flagImposePH, double imposePH)
        {
            int indexAdd = 0;
            int nbBoucles = 1;
            int precision = dosage.Precision;
            // Precision 1–6 uses one run, 7 uses 2, 8 uses 4, 9 uses 6 and 10 uses 8; any other
            // value keeps 1.
            switch (precision)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    nbBoucles = 1;
                    break;
                case 7:
                    nbBoucles = 2;
                    break;
                case 8:
                    nbBoucles = 4;
                    break;
                case 9:
                    nbBoucles = 6;
                    break;
                case 10:
                    nbBoucles = 8;
                    break;
            }
            // Splits 0..VMax into equal slices simulated in turn: precision 8 with VMax 20 runs
            // 0–5, 5–10, 10–15 and 15–20.
            double vloc = VMax/nbBoucles;
            for (int retLoc = 0; retLoc < nbBoucles; retLoc++)
            {
                simuler(precision, retLoc * vloc, (retLoc + 1) * vloc);
                int numpts = nbpt;
                List<double> cond = dosage.DataPb.ConductiviteListe;
                List<double> condCplx = dosage.DataPb.ConductiviteCplxListe;
                int indexPH = IndiceDefaut;
                // When FlagH is false, every meme column is read one position further along.
                int iPH = FlagH ? 0 : 1;
                // Points are 1-based in the inherited arrays; indexAdd offsets rows so each slice
                // is appended after the previous one.
                for (int k = 1; k <= numpts; k++)
                {
                    resultat.AddPt();
                    double val = memvol[k];
                    resultat.SetValeur(0, indexAdd + k - 1, val);
                    double mol = meme[k, indexPH + 1 + iPH];
                    resultat.SetValeur(1, indexAdd + k - 1, -mol);

                    // Species values start at ResultatUtil.OffsetBase; series 0, 1 and 2 hold
                    // volume, the negated pH column and conductivity.
                    int indexVal = ResultatUtil.OffsetBase;
                    double sum = 0;
                    for (int j = 0; j < NbEsp; j++)
                    {
                        mol = Math.Pow(10, meme[k, j + 1 + iPH]);
                        // Each species value is weighted by the matching cond entry, so
                        // ConductiviteListe needs NbEsp entries.
                        sum += mol * cond[j];
                        resultat.SetValeur(indexVal, indexAdd + k - 1, mol);
                        indexVal++;
                    }

                    int numCplx = 0;
                    if (FlagH)
                    {
                        numCplx = 1;
                        // Extra entry 10^(−meme[k,1] − 14): a column value of −3 gives 1e−11. It
                        // uses condCplx[0], which is why complexes then start at condCplx[1].
                        mol = Math.Pow(10, -meme[k, 1] - 14);
                        sum += mol * condCplx[0];
                        resultat.SetValeur(indexVal, indexAdd + k - 1, mol);
                        indexVal++;
                    }
                    for (int j = 0; j < ncop; j++)
                    {
                        mol = Math.Pow(10, memcplx[k, j + 1]);
                        sum += mol * condCplx[j+numCplx];
                        resultat.SetValeur(indexVal, indexAdd + k - 1, mol);
                        indexVal++;
                    }
                    resultat.SetValeur(2, indexAdd + k - 1, sum);

                    // Precipitate amounts are stored as read, after the complexes, and are not
                    // counted in the conductivity.
                    for (int j = 0; j < npr; j++)
                    {
                        mol = mempcpt[k, j + 1];
                        resultat.SetValeur(indexVal, indexAdd + k - 1, mol);
                        indexVal++;
                    }
                }
                indexAdd += numpts;
            }
            return indexAdd;
        }


        private int calculRoche(double V, Dosage dosage, ref List<double> resultatListe,
                                bool flagImposePH, double imposePH)
        {
            // A single point: precision is fixed at 10 and the run starts and ends at V.
            int precision = 10;
            simuler(precision, V, V);
            int numpts = nbpt;

            List<double> cond = dosage.DataPb.ConductiviteListe;
            List<double> condCplx = dosage.DataPb.ConductiviteCplxListe;
            int indexPH = IndiceDefaut;
            int iPH = FlagH ? 0 : 1;

            // The list is rebuilt on each call and stays empty when the run produced no point.
            resultatListe.Clear();
            if (numpts < 1)
            {
                return 0;
            }
            int k = 1;
            double val = memvol[k];
            resultatListe.Add(val);
            double mol = meme[k, indexPH + 1 + iPH];

            // Negated only when FlagH is set.
            resultatListe.Add(FlagH ? -mol : mol);

            int indexVal = ResultatUtil.OffsetBase;
            double sum = 0;
            for (int j = 0; j < NbEsp; j++)
            {
                mol = Math.Pow(10, meme[k, j + 1 + iPH]);
                sum += mol * cond[j];
                resultatListe.Add(mol);
                indexVal++;
            }

            int numCplx = 0;
            if (FlagH)
            {
                numCplx = 1;
                mol = Math.Pow(10, -meme[k, 1] - 14);
                sum += mol * condCplx[0];
                resultatListe.Add(mol);
                indexVal++;
            }
            for (int j = 0; j < ncop; j++)
            {
                mol = Math.Pow(10, memcplx[k, j + 1]);
                sum += mol * condCplx[j+numCplx];
                resultatListe.Add(mol);
                indexVal++;
            }
            for (int j = 0; j < npr; j++)
            {
                mol = mempcpt[k, j + 1];
                resultatListe.Add(mol);
                indexVal++;
            }

            return 1;
        }

    }
}
