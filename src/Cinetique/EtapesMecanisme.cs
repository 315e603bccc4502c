using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using JalteNex;

namespace Cinetique
{
    /// <summary>
    /// Liste des étapes permettant de décrire un mécanisme complet
    /// </summary>
    public class EtapesMecanisme : List<EtapeMecanisme>
    {
        /// <summary>
        /// Titre éventuel du mécanisme
        /// </summary>
        public string Titre { get; set; }

        /// <summary>
        /// Indice de l'espèce de référence pour les conversions
        /// </summary>
        public int IDx { get; private set; }

        /// <summary>
        /// Champ indiquant pour chaque concentration si elle appartient à l'espèce de référence
        /// </summary>
        private List<bool> FlagC0Constant;

        /// <summary>
        /// Liste des espèces participant aux réactions
        /// </summary>
        public StringCollection EspeceListe { get; private set; }

        /// <summary>
        /// Valeur des concentrations initiales des espèces
        /// </summary>
        public List<double> C0 { get; private set; }

        /// <summary>
        /// Nombre d'étapes
        /// </summary>
        public int NbReaction => Count;

        /// <summary>
        /// Nombre d'espèces
        /// </summary>
        public int NbEspece => EspeceListe.Count;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EtapesMecanisme() : base()
        {
            IDx = -1;
            EspeceListe = new StringCollection();
            C0 = new List<double>();
            FlagC0Constant = new List<bool>();
            Titre = "";
        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="other"></param>
        public EtapesMecanisme(EtapesMecanisme other)
        {
            // Each step goes through its copy constructor, so steps that failed to compile arrive
            // empty but keep their error code.
            foreach (EtapeMecanisme r in other) Add(new EtapeMecanisme(r));
            IDx = other.IDx;
            EspeceListe = new StringCollection();
            foreach (string e in other.EspeceListe) EspeceListe.Add(e);
            C0 = new List<double>(other.C0);
            FlagC0Constant = new List<bool>(other.FlagC0Constant);
            Titre=other.Titre;
        }

        /// <summary>
        /// Effacement intégral
        /// </summary>
        public void Effacer()
        {
            Clear();
            IDx = -1;
            EspeceListe.Clear();
            C0.Clear();
            FlagC0Constant.Clear();
            Titre = "";
        }

        /// <summary>
        /// Ajout d'une étape
        /// </summary>
        /// <param name="reaction">Equation de la réaction</param>
        /// <param name="k">Paramètre cinétique</param>
        /// <returns>Code d'erreur</returns>
        public ERREUR_EQUATION_REACTION AddReaction(string reaction, double k = 1)
        {
            Add(new EtapeMecanisme());

            // The step is appended before it is compiled, so it stays in the list with its error
            // code even when the equation fails.
            return this[Count - 1].TraiteEquationReaction(reaction, k);
        }

        /// <summary>
        /// Changement d'une étape
        /// </summary>
        /// <param name="indice">Indice de l'étape</param>
        /// <param name="reaction">Equation de la réaction</param>
        /// <param name="k">Paramètre cinétique</param>
        /// <returns>Code d'erreur</returns>
        public ERREUR_EQUATION_REACTION SetReaction(int indice, string reaction, double k = 1)
        {
            // No bound check here: an index outside the list throws, unlike the getters below.
            return this[indice].TraiteEquationReaction(reaction, k);
        }

        /// <summary>
        /// Fournit l'équation de l'étape
        /// </summary>
        /// <param name="indice">Indice de l'étape</param>
        /// <returns>Equation de l'étape</returns>
        public string GetReaction(int indice)
        {
            // Only the upper bound is checked, so a negative index still throws.
            if (indice >= Count) return "";
            return this[indice].EquationReaction;
        }

        /// <summary>
        /// Fournit la valeur du paramètre cinétique pour l'étape
        /// </summary>
        /// <param name="indice">Indice de l'étape</param>
        /// <returns>Paramètre cinétique</returns>
        public double GetK(int indice)
        {
            if (indice >= Count) return 0;
            return this[indice].K;
        }

        /// <summary>
        /// Changement du paramètre cinétique
        /// </summary>
        /// <param name="indice">Indice de l'étape</param>
        /// <param name="k">Paramètre cinétique</param>
        public void SetK(int indice, double k)
        {
            // An index at or past Count is ignored without any error.
            if (indice < Count) this[indice].K = k;
        }

        /// <summary>
        /// Fournit le nom de l'espèce demandée
        /// </summary>
        /// <param name="indice">Indice de l'espèce</param>
        /// <returns>Nom de l'espèce</returns>
        public string GetEspece(int indice)
        {
            if (indice >= EspeceListe.Count) return "";
            return EspeceListe[indice];
        }

        /// <summary>
        /// Fournit la valeur de la concentration initiale de l'espèce spécifiée
        /// </summary>
        /// <param name="indice">Indice de l'espèce</param>
        /// <returns>Concentration initiale</returns>
        public double GetC0(int indice)
        {
            if (indice >= C0.Count) return 0;
            return C0[indice];
        }

        /// <summary>
        /// Changement de la concentration initiale de l'espèce spécifiée
        /// </summary>
        /// <param name="indice">Indice de l'espèce</param>
        /// <param name="c0">Concentration initiale</param>
        /// <param name="flagConstant">True si concentration fixe (pour l'espèce de référence</param>
        public void SetC0(int indice, double c0, bool flagConstant = false)
        {
            // Unlike the other setters, this one checks both bounds, and it sets the constant flag
            // together with the concentration.
            if (indice < 0 || indice >= C0.Count) return;
            C0[indice] = c0;
            FlagC0Constant[indice] = flagConstant;
        }

        /// <summary>
        /// Modification de l'indicateur de concentration constante  pour l'espèce indiquée
        /// </summary>
        /// <param name="indice">Indice de l'espèce</param>
        /// <param name="flag">True si concentration constante, false sinon</param>
        public void SetFlagConcentrationConstante(int indice, bool flag)
        {
            // FlagC0Constant has the same length as C0, so it is only valid after
            // ConstruireTableEspece has run.
            if (indice < FlagC0Constant.Count) FlagC0Constant[indice] = flag;
        }

        /// <summary>
        /// Fournit l'indicateur de concentration constante pour l'espèce demandée
        /// </summary>
        /// <param name="indice">Indice de l'espèce</param>
        /// <returns>True si concentration constante, False sinon</returns>
        public bool GetFlagConcentrationConstante(int indice)
        {
            if (indice >= FlagC0Constant.Count) return false;
            return FlagC0Constant[indice];
        }

        /// <summary>
        /// Génère de la liste des espèces participant au mécanisme à partir des réactions
        /// </summary>
        /// <returns>Nombre d'espèces participant au mécanisme</returns>
        public int ConstruireTableEspece()
        {
            // The species table, C0 and the flags are always rebuilt together, so any values set
            // earlier with SetC0 or the flag setter are lost.
            EspeceListe.Clear();
            C0.Clear();
            FlagC0Constant.Clear();

            // Construit la liste des espèces : utilise la classe StringCollection
            List<double> sumCoeff = new List<double>();
            // Species get their index in order of first appearance, going through the steps and
            // then through each step's species.
            foreach (EtapeMecanisme r in this)
            {
                // i follows the position within the step, so r.Nu[i] is the coefficient paired
                // with species e.
                int i = 0;
                foreach (string e in r.EspeceListe)
                {
                    double nu = r.Nu[i];
                    // StringCollection.IndexOf compares exactly, so names that differ only in case
                    // count as separate species.
                    int index = EspeceListe.IndexOf(e);
                    if (index < 0)
                    {
                        EspeceListe.Add(e);
                        sumCoeff.Add(nu);
                    }
                    else sumCoeff[index] += nu;
                    i++;
                }
            }

            // Fixe la concentration initiale avec la somme cumulée des coefficients
            foreach (double c in sumCoeff)
            {
                // A species whose coefficients add up to exactly 0 over all steps is flagged as
                // constant.
                FlagC0Constant.Add(c == 0);
                // A negative sum gives C0 = -sum, so -2 gives 2. A zero sum gives C0 = 1, and a
                // positive sum gives 0.
                C0.Add(c < 0 ? -c : c == 0 ? 1 : 0);
            }

            return EspeceListe.Count;
        }
    }
}
