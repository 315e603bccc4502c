/*
 * Predicts a first-order proton NMR spectrum and finds C=C groups for a Molecule. Both public
 * methods start with prepare, which stores the molecule and fills n, aromatique and classe, the
 * fields every private helper reads, so the helpers only make sense after prepare has run on the
 * same molecule. computeRMN groups hydrogen-bearing heavy atoms by symmetry class, gives each
 * group a shift from deplacement, which branches into alkane, alkene or aromatic increment sums
 * over Data tables, and then pairs neighbouring groups with a constant from couplage. Atom.Idx
 * values are used throughout as positions in mol.Atoms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CDK;

namespace Spectrosopie
{
    /// <summary>
    /// Prévision du spectre RMN 1H d'une molécule CDK à partir des tables de Data : types
    /// d'hydrogènes équivalents (classes de symétrie du graphe), déplacements chimiques par
    /// incréments, couplages vicinaux du premier ordre.
    /// </summary>
    public class Simulator
    {
        /// <summary>
        /// Shared state, overwritten on each public call, so one Simulator works on one molecule at
        /// a time.
        /// </summary>
        private Molecule mol;
        private int n;
        /// <summary>
        /// Symmetry class of each atom, a rank from 0 upwards; atoms with equal values are treated
        /// as equivalent.
        /// </summary>
        private int[] classe;
        private bool[] aromatique;

        /// <summary>
        /// Remplit typeHVector : un TypeH par classe d'atomes porteurs d'hydrogènes, puis la
        /// matrice de couplage.
        /// </summary>
        public void computeRMN(Molecule molecule, ref TypeHVector typeHVector)
        {
            // Must come first: voisins, deplacement and couplage all read the fields it fills.
            prepare(molecule);
            // The ref parameter lets the caller receive this new instance in place of the one
            // passed in.
            typeHVector = new TypeHVector();
            List<int> porteurs = new List<int>();
            // Carriers are non-hydrogen atoms with at least one attached H.
            for (int i = 0; i < n; i++)
                if (!mol.Atoms[i].IsHydrogene() && hydrogenes(i).Count > 0)
                    porteurs.Add(i);

            // un TypeH par classe de porteurs
            List<int> classesVues = new List<int>();
            List<List<int>> porteursParType = new List<List<int>>();
            foreach (int p in porteurs)
            {
                // classesVues, porteursParType and typeHVector grow together, one entry per newly
                // seen class, so t indexes all three alike.
                int t = classesVues.IndexOf(classe[p]);
                if (t < 0)
                {
                    classesVues.Add(classe[p]);
                    porteursParType.Add(new List<int>());
                    t = classesVues.Count - 1;
                    TypeH typeH = new TypeH();
                    typeH.atomeID = p;
                    typeH.atomeZ = mol.Atoms[p].AtomicNumber;
                    // The shift is computed once, from the first carrier of the class, and shared
                    // by all its equivalent atoms.
                    typeH.delta = Math.Round(deplacement(p), 2);
                    typeH.MorganNumberTotal = classe[p];
                    foreach (int v in voisins(p))
                        if (!mol.Atoms[v].IsHydrogene())
                            typeH.autreAtomeID.Add(v);
                    typeHVector.Add(typeH);
                }
                porteursParType[t].Add(p);
                // Every H of every carrier in the class is collected; in ethane both carbons share
                // a class, so one TypeH ends with six H.
                typeHVector[t].hIDVector.AddRange(hydrogenes(p));
                typeHVector[t].MorganNumberPlusIDCList.Add(p);
            }

            typeHVector.InitialiseCouplage(typeHVector.Count);
            for (int a = 0; a < typeHVector.Count; a++)
                for (int b = a + 1; b < typeHVector.Count; b++)
                {
                    // The first carrier of each type stands for the whole type in the counts
                    // below.
                    int pa = porteursParType[a][0], pb = porteursParType[b][0];
                    // nombre d'H de type b voisins d'un porteur de type a, et inversement
                    int nbVusParA = voisins(pa).Where(v => porteursParType[b].Contains(v)).Sum(v => hydrogenes(v).Count);
                    int nbVusParB = voisins(pb).Where(v => porteursParType[a].Contains(v)).Sum(v => hydrogenes(v).Count);
                    // A zero count means the two types are not bonded neighbours, so no vicinal
                    // coupling is set.
                    if (nbVusParA == 0 || nbVusParB == 0)
                        continue;
                    // First cannot fail here, because nbVusParA > 0 implies at least one neighbour
                    // of pa of type b.
                    int va = voisins(pa).First(v => porteursParType[b].Contains(v));
                    double j = couplage(pa, va);
                    // couplage returns 0 when either carrier is not carbon, so OH, NH and SH
                    // groups never enter the coupling matrix.
                    if (j > 0)
                        typeHVector.Couple(a, nbVusParB, b, nbVusParA, j);
                }
        }

        /// <summary>
        /// Fonctions chimiques de la molécule : doubles liaisons C=C avec leurs substituants.
        /// </summary>
        public void computeGroupements(Molecule molecule, ref Groupements groupements)
        {
            prepare(molecule);
            // groupements is cleared in place, so the caller must pass an existing instance.
            groupements.effacer();
            foreach (Bond b in mol.getBonds())
            {
                Atom c1 = b.Atoms[0], c2 = b.Atoms[1];
                // Only C=C double bonds count, and a bond whose two carbons are both flagged
                // aromatic is skipped as a ring bond.
                if (b.Order != 2 || !c1.IsCarbone() || !c2.IsCarbone() || aromatique[c1.Idx] && aromatique[c2.Idx])
                    continue;
                // Substituent lists include attached H atoms as well as heavy atoms.
                List<int> s1 = voisins(c1.Idx).Where(v => v != c2.Idx).ToList();
                List<int> s2 = voisins(c2.Idx).Where(v => v != c1.Idx).ToList();
                // 2A du même côté que 1A (cis) : C1→1A et C2→2A font un angle aigu (cos ≈ +0,5 en cis, -1 en trans)
                if (s1.Count > 0 && s2.Count > 1 && new Vector3d(c1.Point3d, mol.Atoms[s1[0]].Point3d).dot(new Vector3d(c2.Point3d, mol.Atoms[s2[0]].Point3d)) < 0)
                    s2.Reverse();
                Fonction_ethylenique f = new Fonction_ethylenique();
                f.id_C1 = c1.Idx; f.id_C2 = c2.Idx;
                // A missing substituent is recorded as -1.
                f.id_alpha1A = s1.Count > 0 ? s1[0] : -1; f.id_alpha1B = s1.Count > 1 ? s1[1] : -1;
                f.id_alpha2A = s2.Count > 0 ? s2[0] : -1; f.id_alpha2B = s2.Count > 1 ? s2[1] : -1;
                groupements.Fonction_ethylenique_vector.Add(f);
            }
        }

        #region graphe
        private void prepare(Molecule molecule)
        {
            mol = molecule;
            mol.ResetIdx();
            n = mol.AtomCount;
            // Aromatic flags are filled before classesEquivalence, whose initial key includes
            // them.
            aromatique = new bool[n];
            for (int i = 0; i < n; i++)
                if (mol.Atoms[i].IsCarbone() && cycleAromatique(i))
                    aromatique[i] = true;
            classesEquivalence();
        }

        /// <summary>
        /// Returns neighbours as Atom.Idx values, which the other helpers use as positions in
        /// mol.Atoms.
        /// </summary>
        private List<int> voisins(int i)
        {
            return mol.getConnectedAtoms(mol.Atoms[i]).Select(a => a.Idx).ToList();
        }

        private List<int> hydrogenes(int i)
        {
            return voisins(i).Where(v => mol.Atoms[v].IsHydrogene()).ToList();
        }

        /// <summary>
        /// Gives 0 when i and j are not bonded, so it also serves as an adjacency test.
        /// </summary>
        private double ordre(int i, int j)
        {
            Bond b = mol.getBond(mol.Atoms[i], mol.Atoms[j]);
            return b == null ? 0 : b.Order;
        }

        /// <summary>
        /// Carbone d'un cycle à six chaînons dont les liaisons alternent (ou valent 1,5).
        /// </summary>
        private bool cycleAromatique(int depart)
        {
            return cycle6(depart).Count > 0;
        }

        private List<int> cycle6(int depart)
        {
            // On success explore leaves chemin holding the ring in path order from depart;
            // deplacementAromatique relies on that order to measure ring distances.
            List<int> chemin = new List<int> { depart };
            return explore(chemin) ? chemin : new List<int>();
        }

        private bool explore(List<int> chemin)
        {
            int dernier = chemin[chemin.Count - 1];
            foreach (int v in voisins(dernier))
            {
                // Only carbons are walked, so a ring containing a heteroatom is never found.
                if (!mol.Atoms[v].IsCarbone())
                    continue;
                // A six-atom path counts as a ring only if its last atom bonds back to depart;
                // longer paths are never built.
                if (chemin.Count == 6)
                {
                    if (v == chemin[0])
                    {
                        // Score: a 1.5 bond counts 1 and a double bond 2, so Kekulé benzene gives
                        // 3 × 2 = 6 and an all-1.5 ring 6 × 1 = 6, while cyclohexene gives 2 and
                        // is rejected.
                        int doubles = 0;
                        for (int k = 0; k < 6; k++)
                        {
                            double o = ordre(chemin[k], chemin[(k + 1) % 6]);
                            if (o == 1.5) doubles += 1;
                            else if (o == 2) doubles += 2;
                        }
                        if (doubles >= 6) return true;
                    }
                    continue;
                }
                if (chemin.Contains(v))
                    continue;
                chemin.Add(v);
                if (explore(chemin)) return true;
                // Backtrack so the next neighbour can be tried from the same path.
                chemin.RemoveAt(chemin.Count - 1);
            }
            return false;
        }

        /// <summary>
        /// Classes de symétrie : affinement d'un invariant (Z, degré, nombre d'H, somme des ordres,
        /// aromaticité) par les classes des voisins, jusqu'à stabilité.
        /// </summary>
        private void classesEquivalence()
        {
            string[] cle = new string[n];
            for (int i = 0; i < n; i++)
            {
                // Initial invariant per atom; in propane the CH3 and CH2 carbons differ by H
                // count, while all eight H start with the same key.
                double somme = voisins(i).Sum(v => ordre(i, v));
                cle[i] = mol.Atoms[i].AtomicNumber + ":" + voisins(i).Count + ":" + hydrogenes(i).Count + ":" + somme + ":" + aromatique[i];
            }
            classe = rangs(cle);
            int nbClasses = classe.Distinct().Count();
            for (int iter = 0; iter < n; iter++)
            {
                for (int i = 0; i < n; i++)
                    cle[i] = classe[i] + "|" + string.Join(",", voisins(i).Select(v => classe[v] + "/" + ordre(i, v)).OrderBy(s => s));
                int[] nouvelle = rangs(cle);
                int nb = nouvelle.Distinct().Count();
                classe = nouvelle;
                // An unchanged class count means no class split, so the partition is stable; the
                // loop also stops after n rounds.
                if (nb == nbClasses)
                    break;
                nbClasses = nb;
            }
            for (int i = 0; i < n; i++)
                mol.Atoms[i].MorganNumber = classe[i];
        }

        private static int[] rangs(string[] cle)
        {
            // Each key gets its index among the distinct keys in ordinal order, so equal keys
            // share a rank and ranks run from 0 to the number of distinct keys minus one.
            List<string> tri = cle.Distinct().OrderBy(s => s, StringComparer.Ordinal).ToList();
            return cle.Select(s => tri.IndexOf(s)).ToArray();
        }
        #endregion

        #region déplacements chimiques
        /// <summary>
        /// Déplacement chimique (ppm) des H portés par l'atome p.
        /// </summary>
        private double deplacement(int p)
        {
            Atom at = mol.Atoms[p];
            List<int> lourds = voisins(p).Where(v => !mol.Atoms[v].IsHydrogene()).ToList();
            // An O or N bonded to a carbonyl carbon counts as acid or amide, otherwise as alcohol
            // or amine.
            if (at.IsOxygene())
            {
                if (lourds.Any(c => estCarbonyle(c))) return Data.DELTA_H.ACIDE;
                return Data.DELTA_H.ALCOOL;
            }
            if (at.IsNitrogen())
                return lourds.Any(c => estCarbonyle(c)) ? Data.DELTA_H.AMIDE : Data.DELTA_H.AMINO;
            if (at.IsSulfur())
                return Data.DELTA_H.THIOL;
            if (!at.IsCarbone())
                return Data.DELTA_REF.CH4;

            // The order of tests decides the type: aromatic, then H-C=O, then alkyne, then alkene,
            // else sp3.
            if (aromatique[p])
                return deplacementAromatique(p);
            // FirstOrDefault yields 0 when nothing matches, which is also a valid atom index, so
            // the next line re-checks the bond before trusting o.
            int o = voisins(p).FirstOrDefault(v => ordre(p, v) == 2 && mol.Atoms[v].IsOxygene());
            if (ordre(p, o) == 2 && mol.Atoms[o].IsOxygene())
            {
                // H-C=O : aldéhyde, formiate, formamide
                if (lourds.Any(v => v != o && mol.Atoms[v].IsOxygene())) return Data.DELTA_H.HCARBOXYLE;
                if (lourds.Any(v => mol.Atoms[v].IsNitrogen())) return Data.DELTA_H.HAMIDE;
                return Data.DELTA_H.ALDEHYDE;
            }
            if (lourds.Any(v => ordre(p, v) == 3))
                return Data.DELTA_H.ACETYLENIQUE;
            // Same re-check as for o, since c2 may be the default 0.
            int c2 = lourds.FirstOrDefault(v => ordre(p, v) == 2 && mol.Atoms[v].IsCarbone());
            if (lourds.Count > 0 && ordre(p, c2) == 2)
                return deplacementEthylenique(p, c2);
            return deplacementAlcane(p, lourds);
        }

        private bool estCarbonyle(int c)
        {
            return mol.Atoms[c].IsCarbone() && voisins(c).Any(v => mol.Atoms[v].IsOxygene() && ordre(c, v) == 2);
        }

        /// <summary>
        /// H sur carbone sp3 : valeur de référence selon le nombre d'H, plus l'incrément α de
        /// chaque substituant et l'incrément β des hétéroatomes portés par les carbones voisins
        /// (pas par un carbonyle, dont l'incrément α compte déjà son hétéroatome : ester, acide, amide).
        /// </summary>
        private double deplacementAlcane(int p, List<int> lourds)
        {
            int nH = hydrogenes(p).Count;
            // Base value by H count: 3 H give CH3, 2 give CH2, 1 gives CH, 4 or more the methane
            // value.
            double d = nH >= 4 ? Data.DELTA_REF.CH4 : nH == 3 ? Data.DELTA_REF.CH3 : nH == 2 ? Data.DELTA_REF.CH2 : Data.DELTA_REF.CH;
            foreach (int x in lourds)
            {
                d += incrementAlpha(x, p);
                // β increments come from heteroatoms on neighbouring carbons; in ethanol the CH3
                // gets 0 as α from the CH2 carbon plus ANE_OH[1] from its O.
                if (mol.Atoms[x].IsCarbone() && !estCarbonyle(x))
                    foreach (int y in voisins(x).Where(v => v != p))
                    {
                        double[] t = tableHetero(y, x);
                        if (t != null) d += t[1];
                    }
            }
            return d;
        }

        /// <summary>
        /// Incrément α du substituant x lié au carbone p.
        /// </summary>
        private double incrementAlpha(int x, int p)
        {
            Atom a = mol.Atoms[x];
            // Carbon-type increments are returned as their Data value minus INCREMENT.CH3, so a
            // plain alkyl carbon adds 0.
            double alkyle = Data.INCREMENT.CH3;
            if (!a.IsCarbone())
            {
                if (a.IsOxygene() && voisins(x).Any(v => v != p && aromatique[v]))
                    return Data.INCREMENT.OPHENYL - alkyle;
                if (a.IsNitrogen() && voisins(x).Any(v => v != p && estCarbonyle(v)))
                    return Data.INCREMENT.NHCOR - alkyle;
                // Other heteroatoms take entry 0 of their tableHetero array; an atom with no entry
                // adds nothing.
                double[] t = tableHetero(x, p);
                return t == null ? 0.0 : t[0];
            }
            if (aromatique[x]) return Data.INCREMENT.PHENYL - alkyle;
            // The nitrile test runs before the generic triple-bond test, since both match a C≡N
            // carbon.
            if (voisins(x).Any(v => mol.Atoms[v].IsNitrogen() && ordre(x, v) == 3)) return Data.INCREMENT.CN - alkyle;
            if (voisins(x).Any(v => ordre(x, v) == 3)) return Data.INCREMENT.YNE - alkyle;
            if (estCarbonyle(x))
            {
                if (voisins(x).Any(v => mol.Atoms[v].IsOxygene() && ordre(x, v) == 1)) return Data.INCREMENT.COOR - alkyle;
                if (voisins(x).Any(v => mol.Atoms[v].IsNitrogen())) return Data.INCREMENT.CONR2 - alkyle;
                return Data.INCREMENT.COR - alkyle;
            }
            if (voisins(x).Any(v => ordre(x, v) == 2)) return Data.INCREMENT.ENE - alkyle;
            return 0.0;
        }

        /// <summary>
        /// Incréments {α, β, γ} d'un hétéroatome x porté par le carbone c (null si x n'en est pas un).
        /// </summary>
        private double[] tableHetero(int x, int c)
        {
            Atom a = mol.Atoms[x];
            if (a.IsOxygene())
            {
                List<int> autres = voisins(x).Where(v => v != c).ToList();
                // An O bonded to an acyl carbon is an ester oxygen, one bearing H a hydroxyl, and
                // any other with a second neighbour an ether.
                if (autres.Any(v => estCarbonyle(v))) return Data.INCREMENT.ANE_OCOCR3;
                if (autres.Any(v => mol.Atoms[v].IsHydrogene())) return Data.INCREMENT.ANE_OH;
                if (autres.Count == 0) return null; // C=O
                return Data.INCREMENT.ANE_OCH3;
            }
            if (a.IsNitrogen()) return Data.INCREMENT.ANE_NH2;
            if (a.IsSulfur()) return Data.INCREMENT.ANE_SH;
            if (a.IsFluor()) return Data.INCREMENT.ANE_F;
            if (a.IsChlore()) return Data.INCREMENT.ANE_CL;
            if (a.IsBrome()) return Data.INCREMENT.ANE_BR;
            if (a.IsIode()) return Data.INCREMENT.ANE_I;
            return null;
        }

        /// <summary>
        /// H éthylénique : 5,25 ppm plus les incréments {gem, cis, trans} des substituants de la
        /// double liaison ; cis ou trans selon l'angle dièdre H-C=C-R.
        /// </summary>
        private double deplacementEthylenique(int p, int c2)
        {
            double d = Data.DELTA_REF.ETHYLENIQUE;
            // The first H on p is the reference for the cis/trans test; a carrier always has one.
            int h = hydrogenes(p)[0];
            foreach (int s in voisins(p).Where(v => v != c2 && !mol.Atoms[v].IsHydrogene()))
                d += incrementEne(s, p)[0];
            foreach (int s in voisins(c2).Where(v => v != p && !mol.Atoms[v].IsHydrogene()))
            {
                double dihedre = 0;
                mol.torsion(h, p, c2, s, ref dihedre);
                // A dihedral H-C=C-R below π/2 in magnitude picks cis (entry 1), otherwise trans
                // (entry 2); 0 gives cis, π gives trans.
                d += incrementEne(s, c2)[Math.Abs(dihedre) < Math.PI / 2 ? 1 : 2];
            }
            return d;
        }

        private double[] incrementEne(int s, int c)
        {
            Atom a = mol.Atoms[s];
            if (a.IsOxygene())
                return voisins(s).Any(v => v != c && estCarbonyle(v)) ? Data.INCREMENT.ENE_OCOR : Data.INCREMENT.ENE_OR;
            if (a.IsNitrogen()) return Data.INCREMENT.ENE_NR2;
            if (a.IsSulfur()) return Data.INCREMENT.ENE_SR;
            if (a.IsFluor()) return Data.INCREMENT.ENE_F;
            if (a.IsChlore()) return Data.INCREMENT.ENE_CL;
            if (a.IsBrome()) return Data.INCREMENT.ENE_BR;
            if (a.IsIode()) return Data.INCREMENT.ENE_I;
            if (aromatique[s]) return Data.INCREMENT.ENE_AR;
            if (voisins(s).Any(v => mol.Atoms[v].IsNitrogen() && ordre(s, v) == 3)) return Data.INCREMENT.ENE_CN;
            if (estCarbonyle(s))
            {
                // A carbonyl with H is formyl; with a single-bonded O it is acid if some O
                // neighbour carries H, ester otherwise.
                if (hydrogenes(s).Count > 0) return Data.INCREMENT.ENE_CHO;
                if (voisins(s).Any(v => mol.Atoms[v].IsOxygene() && ordre(s, v) == 1))
                    return voisins(s).Any(v => mol.Atoms[v].IsOxygene() && hydrogenes(v).Count > 0) ? Data.INCREMENT.ENE_COOH : Data.INCREMENT.ENE_COOR;
                return Data.INCREMENT.ENE_CO;
            }
            // A double bond not to c marks a conjugated vinyl substituent; anything left is alkyl.
            if (voisins(s).Any(v => v != c && ordre(s, v) == 2)) return Data.INCREMENT.ENE_ENE;
            return Data.INCREMENT.ENE_ALKYLE;
        }

        /// <summary>
        /// H aromatique : 7,26 ppm plus les incréments {ortho, méta, para} des substituants du
        /// cycle, la position venant du nombre de liaisons dans le cycle.
        /// </summary>
        private double deplacementAromatique(int p)
        {
            double d = Data.DELTA_REF.AROMATIQUE;
            List<int> cycle = cycle6(p);
            // k = 0 is p itself, so ipso substituents are skipped; since cycle keeps ring order, k
            // and 6 - k are the two ways round the ring.
            for (int k = 1; k < cycle.Count; k++)
            {
                int position = Math.Min(k, 6 - k); // 1 ortho, 2 méta, 3 para
                // Each heavy atom outside the ring adds one entry of its incrementBenzene array;
                // in toluene an H next to the methyl gets BZ_METHYL[0].
                foreach (int s in voisins(cycle[k]).Where(v => !cycle.Contains(v) && !mol.Atoms[v].IsHydrogene()))
                    d += incrementBenzene(s, cycle[k])[position - 1];
            }
            return d;
        }

        private double[] incrementBenzene(int s, int c)
        {
            Atom a = mol.Atoms[s];
            List<int> autres = voisins(s).Where(v => v != c).ToList();
            if (a.IsOxygene())
            {
                if (autres.Any(v => estCarbonyle(v))) return Data.INCREMENT.BZ_OCOR;
                if (autres.Any(v => mol.Atoms[v].IsHydrogene())) return Data.INCREMENT.BZ_OH;
                return Data.INCREMENT.BZ_OCH3;
            }
            if (a.IsNitrogen())
            {
                // Two O on the N besides the ring carbon identify a nitro group.
                if (autres.Count(v => mol.Atoms[v].IsOxygene()) == 2) return Data.INCREMENT.BZ_NO2;
                if (autres.Any(v => estCarbonyle(v))) return Data.INCREMENT.BZ_NHCOR;
                return Data.INCREMENT.BZ_NH2;
            }
            if (a.IsSulfur()) return Data.INCREMENT.BZ_SH;
            if (a.IsFluor()) return Data.INCREMENT.BZ_F;
            if (a.IsChlore()) return Data.INCREMENT.BZ_CL;
            if (a.IsBrome()) return Data.INCREMENT.BZ_BR;
            if (a.IsIode()) return Data.INCREMENT.BZ_I;
            if (aromatique[s]) return Data.INCREMENT.BZ_PHENYL;
            if (autres.Any(v => mol.Atoms[v].IsNitrogen() && ordre(s, v) == 3)) return Data.INCREMENT.BZ_CN;
            if (estCarbonyle(s))
            {
                if (hydrogenes(s).Count > 0) return Data.INCREMENT.BZ_CHO;
                if (autres.Any(v => mol.Atoms[v].IsOxygene() && ordre(s, v) == 1))
                    return autres.Any(v => mol.Atoms[v].IsOxygene() && hydrogenes(v).Count > 0) ? Data.INCREMENT.BZ_COOH : Data.INCREMENT.BZ_COOR;
                if (autres.Any(v => mol.Atoms[v].IsNitrogen())) return Data.INCREMENT.BZ_CONH2;
                return Data.INCREMENT.BZ_COR;
            }
            if (autres.Any(v => ordre(s, v) == 3)) return Data.INCREMENT.BZ_ACETYLENE;
            if (autres.Any(v => ordre(s, v) == 2)) return Data.INCREMENT.BZ_ETHYLENE;
            // A carbon with exactly three H is methyl; any other saturated carbon is generic
            // alkyl.
            return hydrogenes(s).Count == 3 ? Data.INCREMENT.BZ_METHYL : Data.INCREMENT.BZ_ALKYLE;
        }
        #endregion

        /// <summary>
        /// Constante de couplage vicinal (Hz) entre les H des porteurs liés a et b ; 0 pour les H
        /// échangeables (O, N, S), qui ne couplent pas.
        /// </summary>
        private double couplage(int a, int b)
        {
            // This 0 is what the j > 0 test in computeRMN filters out.
            if (!mol.Atoms[a].IsCarbone() || !mol.Atoms[b].IsCarbone())
                return 0.0;
            // Two bonded aromatic carbons are taken as ortho ring neighbours.
            if (aromatique[a] && aromatique[b])
                return Data.J3.BENZENE_ORTHO;
            if (ordre(a, b) == 2)
            {
                double dihedre = 0;
                // The first H on each carbon defines the dihedral; below π/2 in magnitude is cis,
                // otherwise trans.
                mol.torsion(hydrogenes(a)[0], a, b, hydrogenes(b)[0], ref dihedre);
                return Math.Abs(dihedre) < Math.PI / 2 ? Data.J3.ETHYLENIQUE_CIS : Data.J3.ETHYLENIQUE_TRANS;
            }
            // A carrier that is a carbonyl carbon holds an aldehyde-type H, so the aldehyde value
            // applies.
            if (estCarbonyle(a) || estCarbonyle(b))
                return Data.J3.ALDEHYDE;
            return Data.J3.DEFAUT;
        }
    }
}

namespace RMNSimulator
{
}

namespace RMN.RMNSimulator
{
}
