using System;
using System.Collections.Generic;

namespace Orbitales
{
    /// <summary>
    /// Noyau des marching cubes de MarchingCubes. Les tableaux sont linéarisés comme dans MarchingCubes : le
    /// point (i, j, k) d'une grille max[0]·max[1]·max[2] est i + max[0]·j + max[0]·max[1]·k, l'arête qui part de
    /// ce point selon l'axe a (0 x, 1 y, 2 z) est 3·point + a et ses coordonnées interpolées sont rangées à
    /// edgeCoords[3·arête]. Chaque cube dispose de 15 entrées dans elementIndex (5 triangles au plus, -1 pour
    /// une entrée vide). Un sommet est « intérieur » quand sa valeur est inférieure au niveau d'iso.
    /// </summary>
    public static class Kernel
    {
        // arête locale e du cube : sommet de départ (bits x, y, z) et axe
        private static readonly int[] edgeCorner = new int[12];
        private static readonly int[] edgeAxis = new int[12];
        // triangles (arêtes locales) de chacune des 256 configurations
        private static readonly int[][] triTable = new int[256][];

        static Kernel()
        {
            int e = 0;
            for (int a = 0; a < 3; a++)
                for (int c = 0; c < 8; c++)
                    if ((c & (1 << a)) == 0) { edgeCorner[e] = c; edgeAxis[e] = a; e++; }
            for (int config = 0; config < 256; config++) triTable[config] = triangulate(config);
        }

        private static int edgeOf(int c1, int c2)
        {
            int lo = Math.Min(c1, c2), axis = (c1 ^ c2) == 1 ? 0 : (c1 ^ c2) == 2 ? 1 : 2;
            for (int e = 0; e < 12; e++) if (edgeCorner[e] == lo && edgeAxis[e] == axis) return e;
            return -1;
        }

        /// <summary>
        /// Surface d'une configuration : sur chaque face, les arêtes coupées sont reliées deux à deux (sur une
        /// face ambiguë, chaque sommet intérieur est isolé) ; les segments se referment en polygones, découpés
        /// en éventail.
        /// </summary>
        private static int[] triangulate(int config)
        {
            var voisins = new List<int>[12];
            for (int e = 0; e < 12; e++) voisins[e] = new List<int>();
            for (int a = 0; a < 3; a++)
                for (int v = 0; v < 2; v++)
                {
                    int u = (a + 1) % 3, w = (a + 2) % 3;
                    int[] coins = new int[4];
                    int[,] uw = { { 0, 0 }, { 1, 0 }, { 1, 1 }, { 0, 1 } };
                    for (int q = 0; q < 4; q++) coins[q] = (v << a) | (uw[q, 0] << u) | (uw[q, 1] << w);
                    bool[] dedans = new bool[4];
                    for (int q = 0; q < 4; q++) dedans[q] = (config & (1 << coins[q])) != 0;
                    var coupees = new List<int>();
                    for (int q = 0; q < 4; q++) if (dedans[q] != dedans[(q + 1) % 4]) coupees.Add(q);
                    if (coupees.Count == 2) lier(voisins, edgeOf(coins[coupees[0]], coins[(coupees[0] + 1) % 4]), edgeOf(coins[coupees[1]], coins[(coupees[1] + 1) % 4]));
                    else if (coupees.Count == 4)
                        for (int q = 0; q < 4; q++)
                            if (dedans[q]) lier(voisins, edgeOf(coins[(q + 3) % 4], coins[q]), edgeOf(coins[q], coins[(q + 1) % 4]));
                }
            var triangles = new List<int>();
            var vu = new bool[12];
            for (int depart = 0; depart < 12; depart++)
            {
                if (vu[depart] || voisins[depart].Count == 0) continue;
                var polygone = new List<int>();
                int prec = -1, courant = depart;
                while (!vu[courant])
                {
                    vu[courant] = true;
                    polygone.Add(courant);
                    int suivant = voisins[courant][0] != prec ? voisins[courant][0] : voisins[courant][1];
                    prec = courant;
                    courant = suivant;
                }
                for (int t = 1; t + 1 < polygone.Count; t++) { triangles.Add(polygone[0]); triangles.Add(polygone[t]); triangles.Add(polygone[t + 1]); }
            }
            return triangles.ToArray();
        }

        private static void lier(List<int>[] voisins, int e1, int e2) { voisins[e1].Add(e2); voisins[e2].Add(e1); }

        private static int arete(int e, int i, int j, int k, int[] max)
        {
            int c = edgeCorner[e];
            int p = (i + (c & 1)) + max[0] * (j + ((c >> 1) & 1)) + max[0] * max[1] * (k + ((c >> 2) & 1));
            return 3 * p + edgeAxis[e];
        }

        private static int configuration(float[] funcVals, float iso, int i, int j, int k, int[] max)
        {
            int config = 0;
            for (int c = 0; c < 8; c++)
            {
                int p = (i + (c & 1)) + max[0] * (j + ((c >> 1) & 1)) + max[0] * max[1] * (k + ((c >> 2) & 1));
                if (funcVals[p] < iso) config |= 1 << c;
            }
            return config;
        }

        /// <summary>
        /// Point de passage de la surface sur chaque arête coupée, par interpolation linéaire.
        /// </summary>
        public static void InterpPts(float[] funcVals, float[] isoLevel, ref float[] edgeCoords, float[] initVals, float[] step, int[] max)
        {
            float iso = isoLevel[0];
            for (int k = 0; k < max[2]; k++)
                for (int j = 0; j < max[1]; j++)
                    for (int i = 0; i < max[0]; i++)
                    {
                        int p = i + max[0] * j + max[0] * max[1] * k;
                        int[] idx = { i, j, k };
                        for (int a = 0; a < 3; a++)
                        {
                            if (idx[a] + 1 >= max[a]) continue;
                            int q = p + (a == 0 ? 1 : a == 1 ? max[0] : max[0] * max[1]);
                            float v1 = funcVals[p], v2 = funcVals[q];
                            if ((v1 < iso) == (v2 < iso)) continue;
                            float t = (iso - v1) / (v2 - v1);
                            int e = 3 * (3 * p + a);
                            for (int b = 0; b < 3; b++)
                                edgeCoords[e + b] = initVals[b] + step[b] * (idx[b] + (b == a ? t : 0));
                        }
                    }
        }

        /// <summary>
        /// Triangles de chaque cube (viewDim cubes par axe), sans normales ; goodElementIndex ne garde que les
        /// triangles existants.
        /// </summary>
        public static void PolygonizeNoNormals(float[] funcVals, float[] isoLevel, ref float[] edgeCoords, ref int[] elementIndex, int[] viewDim, out int[] goodElementIndex)
        {
            int[] max = { viewDim[0] + 1, viewDim[1] + 1, viewDim[2] + 1 };
            var good = new List<int>();
            for (int k = 0; k < viewDim[2]; k++)
                for (int j = 0; j < viewDim[1]; j++)
                    for (int i = 0; i < viewDim[0]; i++)
                    {
                        int cube = i + viewDim[0] * j + viewDim[0] * viewDim[1] * k;
                        int[] tri = triTable[configuration(funcVals, isoLevel[0], i, j, k, max)];
                        for (int s = 0; s < 15; s++)
                        {
                            int val = s < tri.Length ? arete(tri[s], i, j, k, max) : -1;
                            elementIndex[15 * cube + s] = val;
                            if (val >= 0) good.Add(val);
                        }
                    }
            goodElementIndex = good.ToArray();
        }

        /// <summary>
        /// Comme PolygonizeNoNormals, et la normale de chaque triangle est ajoutée à ses trois arêtes locales
        /// (edgePrelimNormals : 12 arêtes × 3 composantes par cube).
        /// </summary>
        public static void Polygonize(float[] funcVals, float[] isoLevel, ref float[] edgeCoords, ref float[] edgePrelimNormals, ref int[] elementIndex, int[] viewDim)
        {
            int[] good;
            PolygonizeNoNormals(funcVals, isoLevel, ref edgeCoords, ref elementIndex, viewDim, out good);
            int[] max = { viewDim[0] + 1, viewDim[1] + 1, viewDim[2] + 1 };
            Array.Clear(edgePrelimNormals, 0, edgePrelimNormals.Length);
            for (int k = 0; k < viewDim[2]; k++)
                for (int j = 0; j < viewDim[1]; j++)
                    for (int i = 0; i < viewDim[0]; i++)
                    {
                        int cube = i + viewDim[0] * j + viewDim[0] * viewDim[1] * k;
                        int[] tri = triTable[configuration(funcVals, isoLevel[0], i, j, k, max)];
                        for (int t = 0; t < tri.Length; t += 3)
                        {
                            float[] p0 = point(edgeCoords, arete(tri[t], i, j, k, max)), p1 = point(edgeCoords, arete(tri[t + 1], i, j, k, max)), p2 = point(edgeCoords, arete(tri[t + 2], i, j, k, max));
                            float ux = p1[0] - p0[0], uy = p1[1] - p0[1], uz = p1[2] - p0[2], vx = p2[0] - p0[0], vy = p2[1] - p0[1], vz = p2[2] - p0[2];
                            float[] n = { uy * vz - uz * vy, uz * vx - ux * vz, ux * vy - uy * vx };
                            for (int s = 0; s < 3; s++)
                                for (int b = 0; b < 3; b++) edgePrelimNormals[36 * cube + 3 * tri[t + s] + b] += n[b];
                        }
                    }
        }

        /// <summary>
        /// Normale de chaque arête : somme des normales préliminaires des cubes qui la partagent, normalisée.
        /// </summary>
        public static void SmoothNormals(ref float[] edgePrelimNormals, ref float[] edgeNormals, int[] max)
        {
            Array.Clear(edgeNormals, 0, edgeNormals.Length);
            for (int k = 0; k + 1 < max[2]; k++)
                for (int j = 0; j + 1 < max[1]; j++)
                    for (int i = 0; i + 1 < max[0]; i++)
                    {
                        int cube = i + (max[0] - 1) * j + (max[0] - 1) * (max[1] - 1) * k;
                        for (int e = 0; e < 12; e++)
                        {
                            int g = arete(e, i, j, k, max);
                            for (int b = 0; b < 3; b++) edgeNormals[3 * g + b] += edgePrelimNormals[36 * cube + 3 * e + b];
                        }
                    }
            for (int g = 0; g + 2 < edgeNormals.Length; g += 3)
            {
                double l = Math.Sqrt(edgeNormals[g] * edgeNormals[g] + edgeNormals[g + 1] * edgeNormals[g + 1] + edgeNormals[g + 2] * edgeNormals[g + 2]);
                if (l > 0) for (int b = 0; b < 3; b++) edgeNormals[g + b] /= (float)l;
            }
        }

        private static float[] point(float[] edgeCoords, int arete)
        {
            return new[] { edgeCoords[3 * arete], edgeCoords[3 * arete + 1], edgeCoords[3 * arete + 2] };
        }
    }
}
