using System;
using System.Collections.Generic;
using System.Linq;
using JalteNex;
using System.Collections.Specialized;

namespace Cinetique
{
    /// <summary>
    /// Classe définissant une étape du mécanisme cinétique : une réaction avec K
    /// </summary>
    public class EtapeMecanisme
    {
        /// <summary>
        /// Equation de la réaction seule
        /// </summary>
        public string EquationReaction { get; set; }

        /// <summary>
        /// Liste des espèces intervenant dans la réaction
        /// </summary>
        public StringCollection EspeceListe { get; private set; }

        /// <summary>
        /// Liste des coefficients stoechiométriques 
        /// </summary>
        public List<double> Nu { get; private set; }

        /// <summary>
        /// Paramètre cinétique
        /// </summary>
        public double K { get; set; }

        /// <summary>
        /// Nombre d'espèces dans la mécanisme
        /// </summary>
        public int NbEspece => EspeceListe.Count;

        // Dernière erreur rencontrée lors de la création de l'équation
        // - Syntaxe compilée
        private ERREUR_EQUATION_REACTION Erreur { get; set; }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EtapeMecanisme()
        {
            // Starts with no equation and the error code set to vide, so a fresh step
            // counts as not yet compiled until TraiteEquationReaction succeeds.
            EquationReaction = "";
            EspeceListe = new StringCollection();
            Nu = new List<double>();
            K = 1.0;
            Erreur = ERREUR_EQUATION_REACTION.vide;
        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="other"></param>
        public EtapeMecanisme(EtapeMecanisme other)
        {
            // Erreur dans l'équation - Rend une valeur par défaut
            Erreur = other.Erreur;
            // A source whose equation did not compile yields an empty step that keeps the source's
            // error code, so its species and coefficients are never copied.
            if (Erreur != ERREUR_EQUATION_REACTION.aucune)
            {
                EspeceListe = new StringCollection();
                Nu = new List<double>();
                // Effacer needs both lists to exist before it can clear them, which is why they
                // are created on the lines above.
                Effacer();
                // Effacer resets the code to vide, so the source's code is put back
                // afterwards.
                Erreur = other.Erreur;
                return;
            }

            // Copie effective
            EquationReaction = other.EquationReaction;
            EspeceListe = new StringCollection();
            // The species are copied one by one, so later edits to this step do not change the
            // source step.
            foreach (string s in other.EspeceListe) EspeceListe.Add(s);
            Nu = new List<double>(other.Nu);
            K = other.K;
        }

        /// <summary>
        /// Remise à zéro
        /// </summary>
        public void Effacer()
        {
            EquationReaction = "";
            EspeceListe.Clear();
            Nu.Clear();
            K = 1.0;
            Erreur = ERREUR_EQUATION_REACTION.vide;
        }

        /// <summary>
        /// Ajout d'une espèce avec son coefficient stoechiométrique
        /// </summary>
        /// <param name="espece">Nom de l'espèce</param>
        /// <param name="nu">Coeffciient stoechiométrique</param>
        public void AddEspece(string espece, double nu)
        {
            // EspeceListe and Nu are kept in step: index i of each describes the same species.
            EspeceListe.Add(espece);
            Nu.Add(nu);
        }

        /// <summary>
        /// Positionne l'espèce à l'indice choisi (pour modification directe)
        /// </summary>
        /// <param name="indice">Indice de l'espèce</param>
        /// <param name="espece">Nom de l'espèce</param>
        public void SetEspece(int indice, string espece)
        {
            // A negative index is ignored. An index at or past the end appends instead, so an
            // index of 5 on a list of 2 adds the species at position 2.
            if (indice < 0) return;
            if (indice < EspeceListe.Count)
            {
                // Remplacement
                EspeceListe[indice] = espece;
            }
            else
            {
                // Ajout en fin uniquement
                EspeceListe.Add(espece);
            }
        }

        /// <summary>
        /// Positionne le coefficient stoechiométrique à l'indice choisi (pour modification directe)
        /// </summary>
        /// <param name="indice"></param>
        /// <param name="nu"></param>
        public void SetNu(int indice, double nu)
        {
            // Nu follows the same rule as SetEspece. Calling only one of the two setters leaves
            // EspeceListe and Nu with different lengths.
            if (indice < 0) return;
            if (indice < Nu.Count)
            {
                // Remplacement
                Nu[indice] = nu;
            }
            else
            {
                // Ajout en fin uniquement
                Nu.Add(nu);
            }
        }

        /// <summary>
        /// Fournit l'espèce à l'indice demandé
        /// </summary>
        /// <param name="indice">Position</param>
        /// <returns>Nom de l'espèce</returns>
        public string GetEspece(int indice)
        {
            string e = "";
            // The bound is checked against Nu rather than EspeceListe, which holds only while both
            // lists are the same length.
            if (indice >= 0 & indice < Nu.Count) e = EspeceListe[indice];
            return e;
        }

        /// <summary>
        /// Fournit le coefficient stoechiométrique de l'espèce à l'indice demandé
        /// </summary>
        /// <param name="indice">Position</param>
        /// <returns>Coefficient stoechiométrique</returns>
        public double GetNu(int indice)
        {
            // An index out of range returns 0.0, so the caller cannot tell it apart from a stored
            // zero coefficient.
            double nu = 0.0;
            if (indice >= 0 & indice < Nu.Count) nu = Nu[indice];
            return nu;
        }

        /// <summary>
        /// Crée la liste des espèces et de leurs coefficients stoechiométrique à partir de l'équation de la réaction
        /// </summary>
        /// <param name="reaction">Equation de la réaction</param>
        /// <param name="k">Paramètre cinétique</param>
        /// <returns>Code d'erreur</returns>
        public ERREUR_EQUATION_REACTION TraiteEquationReaction(string reaction, double k)
        {
            // K and the equation text are stored before compiling, so they are kept even when
            // compilation fails.
            K = k;
            EquationReaction = reaction;

            // This local shadows the property, so inside the method this.EspeceListe is needed to
            // reach the stored list.
            StringCollection EspeceListe;
            List<double> CoefficientsReaction;
            List<ETAT> EtatListe;
            Erreur = EquationDeReaction.CompileEquationReaction(reaction, out EspeceListe, out CoefficientsReaction, out EtatListe);
            // On error the method returns before the lists are cleared, so they keep the species
            // from the last successful compile.
            if (Erreur != ERREUR_EQUATION_REACTION.aucune) return Erreur;

            this.EspeceListe.Clear();
            Nu.Clear();
            // Assumes the compiler returns one coefficient for each species, in the same order.
            for (int i = 0; i < EspeceListe.Count; i++) AddEspece(EspeceListe[i], CoefficientsReaction[i]);

            return Erreur;
        }
    }
}
