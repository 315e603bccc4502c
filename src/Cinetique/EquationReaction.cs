using System;
using System.Linq;
using System.Collections.Generic;
using JalteNex;
using Simulation;

namespace Cinetique
{
    /// <summary>
    /// classe principale définissant les équations de réactions, les loi de vitesses 
    /// et les constantes de vitesse du système.
    /// </summary>
    public class EquationReaction
    {
        // private variables
        private string equationCompilee;

        #region Properties
        /// <summary>
        /// Renvoie l'équation.
        /// <para>Modification autorisée seulement via SetEquation().</para>
        /// </summary>
        public string Equation { get; private set; }

        /// <summary>
        /// L'erreur détectée lors du traitement de l'équation de réaction
        /// </summary>
        public ERREUR_EQUATION_REACTION ErreurEquationReaction { get; set; }

        /// <summary>
        /// L'erreur détectée lors de l'initialisation de la loi de vitesse.
        /// </summary>
        public ERREUR_LOI_VITESSE ErreurLoiVitesse { get; set; }
       

        /// <summary>
        /// Renvoie les espèces réactionnelles décrites dans l'équation.
        /// <para>Modification autorisée seulement via SetEquation() ou SetEquationReaction().</para>
        /// </summary>
        public List<EspeceReaction> EspecesReaction { get; private set; }

        /// <summary>
        /// Renvoie les constantes de vitesse décrites dans la loi de vitesse.
        /// <para>Modification autorisée seulement via SetLoiVitesse().</para>
        /// </summary>
        public List<ConstanteVitesse> ConstantesVitesse { get; private set; }

        /// <summary>
        /// Renvoie la chaîne de caractère contenant la décription brute de la loi de vitesse.
        /// <para>Modification autorisée seulement via SetLoiVitesse().</para>
        /// </summary>
        public string LoiDeVitesse { get; private set; }

        /// <summary>
        /// Renvoie la chaîne de caractère contenant l'équation compilée de la loi de vitesse.
        /// <para>Modification autorisée seulement via SetLoiVitesse().</para>
        /// </summary>
        public string LoiDeVitesseCompilee { get; private set; }

        /// <summary>
        /// La variation d'enthalpie pour la réaction en J/mol.
        /// </summary>
        public double DeltaRH0 { get; set; }

        /// <summary>
        /// L'espèce catalyseur.
        /// </summary>
        public EspeceReaction Catalyseur { get; set; }

        /// <summary>
        /// Flag d'espèce inversable. True pour signaler qu'il faut pouvoir modifier le signe de l'équation 
        /// pour assurer qu'aucune concentration ne devienne négative. Typiquement pour A => B, avec une 
        /// loi de vitesse  v = k[B], il faut pouvoir renvoyer A <= B. Le flag sert pour l'intégration.
        /// </summary>
        public bool FlagInversable { get; private set; }

        #endregion

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public EquationReaction()
        {
            ErreurEquationReaction = ERREUR_EQUATION_REACTION.vide;
            ErreurLoiVitesse = ERREUR_LOI_VITESSE.vide;
            Equation = "";
            EspecesReaction = new List<EspeceReaction>();
            LoiDeVitesse = "";
            LoiDeVitesseCompilee = "";
            ConstantesVitesse = new List<ConstanteVitesse>();
            DeltaRH0 = 0;
            Catalyseur = new EspeceReaction() { Name = "", NombreStoechiometrique = 0.0 };
            FlagInversable = false;
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="other">L'objet de type EquationReaction à copier.</param>
        public EquationReaction(EquationReaction other)
        {
            ErreurEquationReaction = other.ErreurEquationReaction;
            ErreurLoiVitesse = other.ErreurLoiVitesse;
            EspecesReaction = new List<EspeceReaction>();
            ConstantesVitesse = new List<ConstanteVitesse>();
            foreach (var esp in other.EspecesReaction)
            {
                EspecesReaction.Add(new EspeceReaction(esp));
            }

            foreach (var con in other.ConstantesVitesse)
            {
                ConstantesVitesse.Add(new ConstanteVitesse(con));
            }
            Equation = other.Equation;
            LoiDeVitesse = other.LoiDeVitesse;
            LoiDeVitesseCompilee = other.LoiDeVitesseCompilee;
            Catalyseur = new EspeceReaction(other.Catalyseur);
            DeltaRH0 = other.DeltaRH0;
            FlagInversable = other.FlagInversable;
        }

        /// <summary>
        /// Prend en compte un objet de type entry pour remplir les données modifiables de l'équation.
        /// </summary>
        /// <param name="ce">L'objet de type "entry" à prendre en compte.</param>
        /// <returns>True si l'opération aboutit, false sinon.</returns>
        public bool PrepareWith(CinetiqueEntry ce)
        {
            //équation de réaction
            Equation = ce.EquationReaction;
            if (!SetEquation(ce.EquationReaction ))
            {
                return false;
            }

            //la phase
            switch (ce.Phase)
            {
                case PHASE.homogene_solution:
                    foreach (var esp in EspecesReaction)
                    {
                        // In aqueous phase water is the solvent: liquid, and GetC no longer
                        // changes its amount.
                        esp.Etat = esp.Name == "H2O" ? ETAT.LIQUIDE : ETAT.SOLUTION;
                        if (esp.Name == "H2O")
                        {
                            esp.IsSolvant = true;
                        }
                    }
                    break;
                case PHASE.homogene_gaz:
                    foreach (var esp in EspecesReaction)
                    {
                        esp.Etat = ETAT.GAZ;
                    }
                    break;
                case PHASE.heterogene:
                    // PhaseString lists one state per species separated by '#', in the same order
                    // as the parsed species.
                    string[] phases = ce.PhaseString.Split(new char[] { '#' });
                    if (phases.Count() == EspecesReaction.Count)
                    {
                        int i = 0;
                        foreach (var esp in EspecesReaction)
                        {
                            switch (phases[i++])
                            {
                                case "s":
                                    esp.Etat = ETAT.SOLIDE;
                                    break;
                                case "l":
                                    esp.Etat = ETAT.LIQUIDE;
                                    break;
                                case "g":
                                    esp.Etat = ETAT.GAZ;
                                    break;
                                default:
                                    esp.Etat = ETAT.SOLUTION;
                                    break;
                            }
                        }
                    }
                    else if (phases.Count() >= 1 && phases[0] != "heterogene")
                    {
                        ErreurEquationReaction = ERREUR_EQUATION_REACTION.donneesIncoherentes;
                        return false;
                    }

                    break;
            }

            //quantités intiales en + grandeurs
            if (string.IsNullOrEmpty(ce.DataDef))
            {
                foreach (var esp in EspecesReaction)
                {
                    // With no data definition, reactants start at their stoichiometric amount and
                    // products at 0: for 2 A = B, A starts at 2, B at 0.
                    esp.QuantiteInitiale = (esp.NombreStoechiometrique < 0) ? -esp.NombreStoechiometrique : 0;
                }

                if (ce.Catalyse)
                {
                    Catalyseur.Name = ce.Catalyseur;
                    Catalyseur.QuantiteInitiale = 0.01;
                }
            }
            else
            {
                for (int i = 0; i < EspecesReaction.Count(); i++)
                {
                    EspecesReaction[i].QuantiteInitiale = ce.Concentration(i, 0);
                }

                if (ce.Catalyse)
                {
                    Catalyseur.QuantiteInitiale = ce.ConcentrationCatalyseur(0);
                }
            }

            if (string.IsNullOrEmpty(ce.GrandeursEspeceString))
            {
                foreach (var esp in EspecesReaction)
                {
                    esp.GrandeurMolaire = 0;
                }
            }
            else
            {
                // Dots become commas so double.Parse reads the value under a culture using a
                // decimal comma; under a dot culture this changes what is parsed.
                string[] grandeurs = ce.GrandeursEspeceString.Replace(".", ",").Split(new char[] { '#' });
                if (grandeurs.Count() == EspecesReaction.Count)
                {
                    int i = 0;
                    try
                    {
                        foreach (var esp in EspecesReaction)
                        {
                            esp.GrandeurMolaire = double.Parse(grandeurs[i++]);
                        };

                    }
                    catch
                    {
                        ErreurEquationReaction = ERREUR_EQUATION_REACTION.erreurDonnees;
                        return false;
                    }
                }
                else
                {
                    // The same error code as for phases is reused when the count of molar
                    // quantities differs from the species count.
                    ErreurEquationReaction = ERREUR_EQUATION_REACTION.donneesIncoherentes;
                    return false;

                }
            }

            //constantes et loi de vitesse
            if (!SetLoiDeVitesse(ce.LoiVitesse, ce.Catalyse ? ce.Catalyseur : ""))
                return false;

            // Index 0 exists here: SetLoiDeVitesse fails for a rate law without a k or K.
            ConstantesVitesse[0].Initialise(ce.K1, UniteTemperatureUtil.C2K(ce.TemperatureRef), ce.EnergieActivation);
            // The law decides: an entry read from the base sets UseK2 from K2 != 0, and K2 stays set
            // when the editor turns a two-k law into a one-k law.
            if (ce.UseK2 && ConstantesVitesse.Count > 1)
            {
                ConstantesVitesse[1].Initialise(ce.K2, UniteTemperatureUtil.C2K(ce.TemperatureRef), ce.EnergieActivation);
            }
            // The result depends on the equation parse alone; phase, quantity and rate-law
            // failures have already returned false, so this reports only what
            // compileEquationReaction or evalue recorded.
            return ErreurEquationReaction == ERREUR_EQUATION_REACTION.aucune;
        }


        /// <summary>
        /// Renvoi le nombre d'espèces présentes dans l'équation.
        /// </summary>
        public int NbEspeces
        {
            get { return EspecesReaction.Count; }
        }

        /// <summary>
        /// Somme les constantes de vitesse connues (peut renvoyer 0 si aucunes)
        /// </summary>
        public double SommeK
        {
            get
            {
                double k = 0.0;
                foreach (var cons in ConstantesVitesse)
                {
                    k += cons.K0;
                }

                return k;
            }
        }

        /// <summary>
        /// Permet de donner les concentrations initiales de chaque espèce. Principalement utile pour les calculs.
        /// </summary>
        /// <param name="quantites">Un vecteur contenant les concentrations initiales de chaque espèce.</param>
        /// <returns>True si l'opération aboutit, false sinon.</returns>
        public bool SetQuantiteInitiales(List<double> quantites)
        {
            if (quantites.Count != EspecesReaction.Count)
                return false;

            int i = 0;
            foreach (var esp in EspecesReaction)
            {
                esp.QuantiteInitiale = quantites[i++];
            }

            return true;
        }


        /// <summary>
        /// Permet de donner les constantes de vitesse. Principalement utile pour les calculs.
        /// </summary>
        /// <param name="constantes">Un vecteur contenant les constantes des vitesses.</param>
        /// <param name="T">Une température particulière si besoin (données à 298K sinon par défaut).</param>
        /// <returns>True si l'opération aboutit, false sinon.</returns>
        public bool SetConstantesVitesse(List<double> constantes, double T = 298.0)
        {
            if (ConstantesVitesse.Count != constantes.Count)
                return false;
            int i = 0;
            foreach (var cons in ConstantesVitesse)
            {
                cons.Initialise(constantes[i++], T, 0.0);
            }
            return true;
        }

        /// <summary>
        /// Détermine l'équation de vitesse compilée en fonction de la température.
        /// </summary>
        /// <param name="T">La température.</param>
        /// <returns></returns>
        public string GetLoiVitesseCompilee(double T)
        {
            string loi = "";
            loi = LoiDeVitesseCompilee;
            //on traite chaque constante de vitesse
            int iC = 0;
            foreach (ConstanteVitesse cons in ConstantesVitesse)
            {
                // Each %n% token is replaced by the constant recomputed at temperature T, in the
                // same order the constants were found.
                string constante = "%" + iC.ToString() + "%";
                string constanteNumerique = cons.RecalculConstante(T).ToString();
                loi = loi.Replace(constante, constanteNumerique);
                iC++;
            }

            //on traite chaque espèce
            iC = 0;
            foreach (var esp in EspecesReaction)
            {
                // Each #i# becomes the species amount as a function of ksi: initial 0.5 with nu -2
                // gives "0.5-2* ksi"; initial 0 with nu 1 gives "ksi".
                string numero = "#" + iC.ToString() + "#";
                string espEquation = "";
                // A zero initial amount is left out, so a product starting at 0 reads just "ksi"
                // rather than "0+ksi".
                if (esp.QuantiteInitiale != 0)
                {
                    espEquation = esp.QuantiteInitiale.ToString();
                }

                // A species with nu 0 (for example one on both sides that cancelled) is replaced
                // by its initial amount only, or by an empty string if that is also 0.
                if (esp.NombreStoechiometrique != 0)
                {
                    espEquation +=
                        (esp.NombreStoechiometrique > 0) ? ((esp.QuantiteInitiale != 0) ? "+" : "") : "-"; // si nu est vide on ne fait rien
                    double vNu = Math.Abs(esp.NombreStoechiometrique);
                    if (vNu == 1)
                    {
                        espEquation += "ksi";
                    }
                    else
                    { espEquation = espEquation + vNu.ToString() + "* ksi"; }
                }

                loi = loi.Replace(numero, espEquation);
                iC++;
            }

            //on traite la concentration du catalyseur
            loi = loi.Replace("#C#", Catalyseur.QuantiteInitiale.ToString());
            return loi;
        }

        /// <summary>
        /// Permet de renvoyer la concentration d'une espèce sur la base de sa position dans le mécanisme en fonction
        /// de x.
        /// </summary>
        /// <param name="i">Le numéro de l'espèce.</param>
        /// <param name="x">La valeur de x (avancement de la réaction).</param>
        /// <returns></returns>
        public double GetQuantite(int i, double x)
        {
            // An index out of range gives 0 rather than an exception.
            double val = i >= 0 && i < EspecesReaction.Count ? EspecesReaction[i].GetC(x) : 0;
            if (val < 0)
            {
                // A negative amount means the rate law and constants drove the progress past what
                // a species allows; the error is recorded but the value is still returned.
                ErreurEquationReaction = ERREUR_EQUATION_REACTION.concentrationNegative;
            }
            return val;
        }

        /// <summary>
        /// Permet d'obtenir la concentration d'une espèce en cours de calcul.
        /// </summary>
        /// <param name="i">Le numéro de l'espèce.</param>
        /// <returns></returns>
        public double GetQuantite(int i)
        {
            double val = i >= 0 && i < EspecesReaction.Count ? EspecesReaction[i].Quantite : 0;

            if (val < 0)
            {
                ErreurEquationReaction = ERREUR_EQUATION_REACTION.concentrationNegative;
            }
            return val;
        }


        /// <summary>
        /// Permet de calculer les concentrations de toutes les espèces sur la base de x
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public bool CalculQuantites(double x)
        {
            bool flag = true;
            foreach (var esp in EspecesReaction)
            {
                // Every species is evaluated even after a negative is found, so all Quantite
                // values are refreshed for x.
                if (esp.GetC(x) < 0)
                {
                    ErreurEquationReaction = ERREUR_EQUATION_REACTION.concentrationNegative;
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// renvoie la somme des grandeurs considérées.
        /// </summary>
        public double Grandeur
        {
            get
            {
                double grandeur = 0;
                foreach (var esp in EspecesReaction)
                {
                    grandeur += esp.GrandeurMolaire * esp.Quantite;
                }

                return grandeur;
            }
        }

        /// <summary>
        /// Initialise les grandeurs molaires pour une espèce
        /// </summary>
        /// <param name="indiceEspece">L'indice de l'espèce dont la grandeur doit être modifiée.</param>
        public void TraiteGrandeursMolairesPourConcentration(int indiceEspece)
        {
            int iEsp = 0;
            foreach (var esp in EspecesReaction)
            {
                // Only the chosen species gets weight 0, all others 1.
                esp.GrandeurMolaire = indiceEspece == iEsp++ ? 0 : 1;
            }

        }

        /// <summary>
        /// Initialise les grandeurs molaires pour plusieurs espèces, ici toutes.
        /// </summary>
        public int TraiteGrandeursMolairesPourConcentrations(PHASE phase)
        {
            int iEspece = 0;
            foreach (var esp in EspecesReaction)
            {
                esp.GrandeurMolaire = 1;
                // The solvent gets weight 0 only in aqueous phase; the return value counts the
                // species that kept weight 1.
                if (phase == PHASE.homogene_solution && esp.IsSolvant)
                {
                    esp.GrandeurMolaire = 0;
                }
                else
                {
                    iEspece++;
                }
            }

            return iEspece;
        }

        /// <summary>
        /// Permet de savoir si l'équation possède au moins une valeur d'énergie d'activation.
        /// </summary>
        /// <returns>True si une valeur est présente, false sinon.</returns>
        public bool PossedeEA()
        {
            bool possedeEA = false;

            if (ConstantesVitesse.Count > 0)
            {
                // Only the first constant is checked; the activation energy is given once for all
                // constants in PrepareWith.
                possedeEA = ConstantesVitesse[0].EnergieActivation > 0;
            }
            return possedeEA;
        }

        /// <summary>
        /// Permet de renvoyer la chaîne de caractère contenant les quantités initiales des différentes espèces.
        /// </summary>
        public string QuantitesInitialesString
        {
            get
            {
                string s = "";
                for (int i = 0; i < EspecesReaction.Count(); i++)
                {
                    s += EspecesReaction[i].QuantiteInitiale.ToString();
                    if (i < EspecesReaction.Count() - 1)
                        s += "#";
                }
                return s;
            }
        }

        /// <summary>
        /// Permet de renvoyer la chaîne de caractère contenant les grandeurs des espèces.
        /// </summary>
        public string GrandeursMolairesString
        {
            get
            {
                string s = "";
                for (int i = 0; i < EspecesReaction.Count(); i++)
                {
                    s += EspecesReaction[i].GrandeurMolaire.ToString();
                    if (i < EspecesReaction.Count() - 1)
                        s += "#";
                }
                return s;
            }

        }

        /// <summary>
        /// Renvoie l'indice de l'espèce en fonction de son nom.
        /// </summary>
        /// <param name="name">Le nom de l'espèce.</param>
        public int IndiceEspeceByName(String name)
        {
            int indice = -1;

            for (int i = 0; i < EspecesReaction.Count(); i++)
            {
                // With duplicate names the last match wins; -1 means not found.
                if (EspecesReaction[i].Name == name)
                    indice = i;
            }

            return indice;
        }

        /// <summary>
        /// Fonction privée qui décompose l'équation chimique.
        /// </summary>
        private void compileEquationReaction()
        {
            ErreurEquationReaction = ERREUR_EQUATION_REACTION.aucune;
            // The species list is rebuilt from scratch, so any states, amounts or molar quantities
            // set earlier are lost.
            EspecesReaction = new List<EspeceReaction>();
            equationCompilee = "";
            if (string.IsNullOrEmpty(Equation))
            {
                ErreurEquationReaction = ERREUR_EQUATION_REACTION.vide;
                return;
            }


            equationCompilee = Equation;

            //1) on traite les différentes types de flèches de réactions
            equationCompilee = equationCompilee.Replace("<->", "=");
            // "<->" must be replaced before "->", otherwise "<->" would leave "<=" behind.
            equationCompilee = equationCompilee.Replace("->", "=");
            // Collapses "<=>" style input that became "==" after the earlier replacements into a
            // single equals sign.
            equationCompilee = equationCompilee.Replace("==", "=");

            //2) on cherche l'égalité entre les deux composants de l'équation
            string[] tabEgalite = equationCompilee.Split(new char[] { '=' });
            if (tabEgalite.Count() == 1)
            {
                ErreurEquationReaction = ERREUR_EQUATION_REACTION.manqueEgal;
                return;
            }
            if (tabEgalite.Count() > 2)
            {
                ErreurEquationReaction = ERREUR_EQUATION_REACTION.plusdunEgal;
                return;
            }

            //3) on traite les espèces à gauche
            traiteDemiEquation(tabEgalite[0], true);

            //4) on traite les espèces à droites
            traiteDemiEquation(tabEgalite[1], false);
        }

        /// <summary>
        /// Fonction privée qui traite une demi-éqaution, les réactifs ou les produits.
        /// </summary>
        /// <param name="demiEquation">La demi-équation sour forme de chaîne de caractères.</param>
        /// <param name="flagReactif">True si c'est la liste des réactif, false si ce sont les produits.</param>
        private void traiteDemiEquation(string demiEquation, bool flagReactif)
        {
            // Only " + " with spaces separates species, so charges like "H+" or "Fe2+" stay part
            // of the name.
            demiEquation = demiEquation.Replace(" + ", "$");



            var espList = new List<string>();
            espList.AddRange(demiEquation.Split(new char[] { '$' }));
            foreach (var esp in espList)
            {
                traiteEspeceDansEquation(esp, flagReactif);
            }
        }

        /// <summary>
        /// Permet de savoir si un caractère peut faire partie d'un nombre (pour les nu des espèces réactionnelles).
        /// </summary>
        /// <param name="c">Le caractère à tester.</param>
        /// <returns>True si le caractère fait partie d'un nombre, false sinon.</returns>
        private bool isInNu(char c)
        {
            bool flag = false;
            if (c >= '0' && c <= '9')
                flag = true;
            return flag;
        }

        /// <summary>
        /// Permet de savoir si un caractère peut faire partie d'un nombre (pour les nu des espèces réactionnelles).
        /// </summary>
        /// <param name="c">Le caractère à tester.</param>
        /// <returns>True si le caractère fait partie d'un nombre, false sinon.</returns>
        private bool isInFrac(char c)
        {
            bool flag = false;
            if (c == '.' || c == '/')
                flag = true;
            return flag;
        }




        /// <summary>
        /// Permet d'évaluer l'expression d'un nombre stoechiométrique.
        /// </summary>
        /// <param name="nuStr">L'expression.</param>
        /// <returns>La valeur associée</returns>
        private double evalue(string nuStr)
        {
            double val = 1;


            if (!string.IsNullOrEmpty(nuStr))
            {


                if (nuStr.Contains('/'))
                {
                    string[] tabNu = nuStr.Split(new char[] { '/' });
                    // A value such as "1/2" is split on '/'; text without a number on either side
                    // throws, as this branch has no try.
                    double denominateurVal = Double.Parse(tabNu[0]);
                    double denominateursDiv = Double.Parse(tabNu[1]);
                    if (denominateursDiv == 0)
                    {
                        ErreurEquationReaction = ERREUR_EQUATION_REACTION.syntaxe;
                    }
                    else
                    {
                        val = denominateurVal / denominateursDiv;
                    }
                }
                else
                {
                    try
                    {
                        val = Double.Parse(nuStr);
                    }
                    catch
                    {
                        val = 1;
                        ErreurEquationReaction = ERREUR_EQUATION_REACTION.syntaxe;
                    }
                }
            }
            return val;
        }

        /// <summary>
        /// Permet de vérifier si une espèce est associée à un état (exemple (aq)).
        /// </summary>
        /// <param name="espece">L'espèce à traiter</param>
        /// <param name="etat">Sa variable d'état à faire évoluer si besoin</param>
        /// <param name="etatTest">L'état à tester</param>
        /// <param name="test">La valeur associée à l'état à tester.</param>
        /// <returns>True si c'était l'état, false sinon.</returns>
        private bool checkEtat(ref string espece, ref ETAT etat, ETAT etatTest, string test)
        {
            bool result = false;
            if (espece.Contains(test))
            {
                espece = espece.Replace(test, "");
                etat = etatTest;
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Fonction privée qui traite une espèce présente dans l'équation.
        /// </summary>
        /// <param name="especeString">La chaîne de caractère représentant l'espèce.</param>
        /// <param name="flagReactif">True si c'est un réactif, false si c'est un produit.</param>
        private void traiteEspeceDansEquation(string especeString, bool flagReactif)
        {
            double val = 1;
            string espNom = "";

            // At most two parts: leading coefficient and name; "2 H2O" gives nu 2, "H2O" alone
            // gives nu 1.
            string[] valNu = especeString.Split(new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            switch (valNu.Length)
            {
                case 1:
                    espNom = especeString;
                    break;
                case 2:
                    val = evalue(valNu[0]);
                    espNom = valNu[1];
                    break;
                default:
                    ErreurEquationReaction = ERREUR_EQUATION_REACTION.syntaxe;
                    break;
            }

            if (ErreurEquationReaction == ERREUR_EQUATION_REACTION.aucune)
            {

                espNom = espNom.Replace(" ", "");
                ETAT newEtat = ETAT.SOLUTION;
                // The last matching state tag wins; with no tag the species is aqueous.
                checkEtat(ref espNom, ref newEtat, ETAT.SOLIDE, "(s)");
                checkEtat(ref espNom, ref newEtat, ETAT.LIQUIDE, "(l)");
                checkEtat(ref espNom, ref newEtat, ETAT.GAZ, "(g)");

                bool exists = false;

                foreach (var esp in EspecesReaction)
                {
                    if (esp.Name == espNom)
                    {
                        // A species already listed adds to its coefficient: "A + A = B" gives A nu
                        // -2, and one on both sides can net to 0.
                        esp.NombreStoechiometrique += flagReactif ? - val : val;
                        exists = true;
                    }
                }

                if (!exists)
                {
                    EspeceReaction espR = new EspeceReaction() { Name = espNom, NombreStoechiometrique = flagReactif ? -val : val, Etat = newEtat };

                    EspecesReaction.Add(espR);
                }
            }
        }

        /// <summary>
        /// Permet de définir l'équation associée au cas traité. Il est possible de modifier l'équation sans repasser par ce
        /// mécanisme mais il faut savoir ce que l'on fait !
        /// </summary>
        /// <param name="equation">Equation de réaction.</param>
        /// <returns>True si l'opération aboutit, false sinon.</returns>
        public bool SetEquation(string equation)
        {
            Equation = equation;
            compileEquationReaction();
            return ErreurEquationReaction == ERREUR_EQUATION_REACTION.aucune;

        }


        /// <summary>
        /// Fonction permettant de définir la loi de vitesse et de compiler la loi de vitesse.
        /// </summary>
        /// <param name="loiVitesse">La loi de vitesse associée.</param>
        /// <param name="catalyseur">Le catalyseur</param>
        /// <returns>True si l'opération aboutit, false sinon.</returns>
        public bool SetLoiDeVitesse(string loiVitesse, string catalyseur)
        {
            ErreurLoiVitesse = ERREUR_LOI_VITESSE.aucune;
            FlagInversable = false;

            if (string.IsNullOrEmpty(loiVitesse))
            {
                ErreurLoiVitesse = ERREUR_LOI_VITESSE.vide;
                return false;
            }

            string loi = loiVitesse;
            loi = loi.Replace("[", "(");
            loi = loi.Replace("]", ")");



            foreach (var esp in EspecesReaction.OrderByDescending(e => e.Name.Length))
            {
                string espAux = "#" + EspecesReaction.IndexOf(esp).ToString() + "#";
                // Plain substring replacement, longest name first: with species "A" and "AB", "AB"
                // is already a #i# token when "A" is replaced, so it is not rewritten as "#0#B".
                loi = loi.Replace(esp.Name, espAux);
                // A catalyst name holding a species name (O2 in MnO2) is rewritten as the law was.
                if (!string.IsNullOrEmpty(catalyseur) && catalyseur != esp.Name)
                    catalyseur = catalyseur.Replace(esp.Name, espAux);
            }

            if (!string.IsNullOrEmpty(catalyseur))
            {
                // The catalyst name is replaced after the species names, so a catalyst whose name
                // matches a species was already turned into a #i# token and is not found here;
                // one holding a species name was rewritten with the law above and is found.
                loi = loi.Replace(catalyseur, "#C#"); //il est préférable de faire comme ça en premier
                loi = loi.Replace("Cat", "#C#");
                loi = loi.Replace("cat", "#C#");

            }

            ConstantesVitesse = new List<ConstanteVitesse>();
            string chaineConstante = "";
            bool lockTest = false;
            int compteurConstante = -1;
            string loiAux = "";

            // Scanner: a k or K opens a constant name that runs until one of ( [ + - * /; the name
            // is dropped from the output and replaced by %n%, n counting from 0 in order of
            // appearance.
            foreach (var cara in loi)
            {
                if (lockTest)
                {
                    if (cara == '(' || cara == '[' || cara == '+' || cara == '-' || cara == '*' || cara == '/')
                    {
                        //est-ce une équation inversable (passer par des valeurs plus petites que 0)
                        if (cara == '-')
                        {
                            // A minus in the law marks a reversible form such as k1[A]-k2[B], so
                            // KsiMax looks for the equilibrium advancement.
                            FlagInversable = true;
                        }
                        //enregistrement de la constante
                        loiAux = loiAux + "%" + compteurConstante.ToString() + "%" + cara.ToString();
                        ConstanteVitesse cons = new ConstanteVitesse() { Name = chaineConstante };
                        ConstantesVitesse.Add(cons);
                        chaineConstante = "";
                        lockTest = false;
                    }
                    else
                    {
                        chaineConstante += cara.ToString();
                    }
                }
                else
                {
                    if (cara == 'k' || cara == 'K')
                    {
                        chaineConstante += cara.ToString();
                        lockTest = true;
                        compteurConstante++;
                    }
                    else
                    {
                        if (cara == '-') FlagInversable = true;
                        loiAux += cara.ToString();
                    }
                }
            }

            // A constant at the very end of the law has no closing delimiter, so it is recorded
            // here instead of inside the loop.
            if (lockTest)
            {
                ConstanteVitesse cons = new ConstanteVitesse() { Name = chaineConstante };
                ConstantesVitesse.Add(cons);

                loiAux = loiAux + "%" + compteurConstante.ToString() + "%";
            }

            // A law with no k or K has no constant for K1, which PrepareWith and the editor set.
            if (ConstantesVitesse.Count == 0)
            {
                ErreurLoiVitesse = ERREUR_LOI_VITESSE.syntaxe;
            }

            loiAux = loiAux.Replace("[", "(");
            loiAux = loiAux.Replace("]", ")");
            // Adjacent brackets mean multiplication; "%0%(#0#)(#1#)" becomes "%0%*(#0#)*(#1#)" and
            // "%0%(#0#)^2(#1#)" becomes "%0%*(#0#)^2*(#1#)" so the evaluator sees explicit products.
            loiAux = loiAux.Replace(")(", ")*(");
            loiAux = loiAux.Replace("%(", "%*(");
            loiAux = System.Text.RegularExpressions.Regex.Replace(loiAux, @"(\^[0-9.,]+)\(", "$1*(");
            // Decimal commas from the input become dots for the expression evaluator;
            // GetLoiVitesseCompilee later inserts numbers with the current culture's ToString.
            loiAux = loiAux.Replace(",", ".");

            LoiDeVitesse = loiVitesse;
            LoiDeVitesseCompilee = loiAux;

            return ErreurLoiVitesse == ERREUR_LOI_VITESSE.aucune;
        }

    }

}
