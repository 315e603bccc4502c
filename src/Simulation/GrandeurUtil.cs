/*
 * Turns GRANDEUR values into French captions for graph axes, labels and combo boxes, and maps
 * combo captions back to values. The four-argument GrandeurToString is the main entry: it handles
 * PERSO first, returns the full caption from grandeurToString when no treatment applies, and
 * otherwise wraps the short name and unit pair from grandeurMinimaleToString in an ln, inverse,
 * derivative or Guggenheim form. The one-argument GrandeurToString and StringToGrandeur form a
 * text round trip used by combo entries. Captions embed markup tags such as <[up]…/> and
 * <[symbol]…/>, which other code renders. No method keeps state.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

using JalteNex;
using Classification;

namespace Simulation
{
    public static class GrandeurUtil
    {
        #region conversion grandeur en string

        /// <summary>
        /// Builds the full caption for a (quantity, species text) pair. Item2 is read only by the
        /// cases that name a species. Any value without a case, such as PERSO or DOSAGE, keeps the
        /// "?" default. Time-based units come from UniteTempsUtil.ToSymbol, so the same quantity
        /// reads differently for each UNITE_TEMPS.
        /// </summary>
        static string grandeurToString(Tuple<GRANDEUR, string> grandeur, UNITE_TEMPS uniteTemps)
        {
            string s = "?";

            switch (grandeur.Item1)
            {
                // RIEN gives an empty caption rather than "?", so an unused axis shows nothing.
                case GRANDEUR.RIEN:
                    s = "";
                    break;
                case GRANDEUR.TEMPS:
                    s = "Temps (" + UniteTempsUtil.ToSymbol(uniteTemps) + ")";
                    break;
                case GRANDEUR.VITESSE_INITIALE:
                    // Only the time-unit symbol varies here; the concentration part of the unit is
                    // fixed at mol per litre.
                    s = "Vitesse initiale (en mol.L<[up]-1/>." + UniteTempsUtil.ToSymbol(uniteTemps) + "<[up]-1/>)";
                    break;
                case GRANDEUR.VITESSE:
                    // VITESSE and VITESSE_FDE_CONCENTRATION share exactly the same axis caption;
                    // only the combo text from the one-argument GrandeurToString tells them apart.
                    s = "Vitesse de réaction (molen mol.L<[up]-1/>." + UniteTempsUtil.ToSymbol(uniteTemps) + "<[up]-1/>)";
                    break;
                case GRANDEUR.VITESSE_FDE_CONCENTRATION:
                    s = "Vitesse de réaction (molen mol.L<[up]-1/>." + UniteTempsUtil.ToSymbol(uniteTemps) + "<[up]-1/>)";
                    break;
                case GRANDEUR.CONCENTRATION:
                    // CONCENTRATION always inserts Item2, with no generic wording for an empty
                    // species, unlike C, LOGC, PC/PX and the mole fractions below.
                    s = "Concentration en " + grandeur.Item2 + " (mol.L<[up]-1/>)";
                    break;
                case GRANDEUR.CONCENTRATIONS:
                    s = "Concentrations (mol.L<[up]-1/>)";
                    break;
                case GRANDEUR.KSI_1L:
                    s = "Avancement (mol pour 1 litre)";
                    break;
                case GRANDEUR.KSI:
                    s = "Avancement (mol)";
                    break;
                case GRANDEUR.PH:
                    s = "pH";
                    break;
                case GRANDEUR.C:
                    // C is in mmol per litre, unlike CONCENTRATION in mol per litre. With species
                    // X it gives "Concentration en X (mmol.L<[up]-1/>)"; with null or empty Item2
                    // it drops the species.
                    if (String.IsNullOrEmpty(grandeur.Item2))
                    {
                        s = "Concentration (mmol.L<[up]-1/>)";
                    }
                    else
                    {
                        s = "Concentration en " + grandeur.Item2 + " (mmol.L<[up]-1/>)";
                    }
                    break;
                case GRANDEUR.LOGC:
                    // An empty Item2 gives the plural "log(concentrations)"; species X gives
                    // "log([X])".
                    if (String.IsNullOrEmpty(grandeur.Item2))
                    {
                        s = "log(concentrations)";
                    }
                    else
                    {
                        s = "log([" + grandeur.Item2 + "])";
                    }
                    break;
                // PC and PX share one caption: "-log(concentrations)" without a species, "p([X])"
                // with species X.
                case GRANDEUR.PC:
                case GRANDEUR.PX:
                    if (String.IsNullOrEmpty(grandeur.Item2))
                    {
                        s = "-log(concentrations)";
                    }
                    else
                    {
                        s = "p([" + grandeur.Item2 + "])";
                    }
                    break;
                case GRANDEUR.POTENTIEL:
                    s = "Potentiel (V)";
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    s = "Conductivité (mS.m<[up]-1/>)";
                    break;
                case GRANDEUR.CONDUCTIVITE_CORRIGEE:
                    s = "Conductivité (corrigée) (mS.m<[up]-1/>)";
                    break;
                case GRANDEUR.ABSORBANCE:
                    s = "Absorbance";
                    break;
                case GRANDEUR.POUVOIR_ROTATOIRE:
                    s = "Pouvoir rotatoire (degré)";
                    break;
                case GRANDEUR.PRESSION:
                    s = "Pression totale (bar)";
                    break;
                case GRANDEUR.VOLUME_GAZ:
                    s = "Volume de gaz dégagé (L)";
                    break;
                case GRANDEUR.TEMPERATUREC:
                    s = "Température (°C)";
                    break;
                case GRANDEUR.TEMPERATUREK:
                    s = "Température (K)";
                    break;
                case GRANDEUR.INVERSETEMPERATUREK:
                    // The axis is scaled by one thousand, which the caption states as 10<[up]-3/>
                    // in its unit.
                    s = "1/T (10<[up]-3/>K<[up]-1/>)";
                    break;
                case GRANDEUR.V:
                    s = "Volume (mL)";
                    break;
                case GRANDEUR.FRACTIONMOLAIRE:
                    // FRACTIONMOLAIRE and FRACTIONMOLAIREY share the generic text "Fraction
                    // molaire" and differ only in the x( or y( prefix once a species is given.
                    if (String.IsNullOrEmpty(grandeur.Item2))
                    {
                        s = "Fraction molaire";
                    }
                    else
                    {
                        s = "Fraction molaire : x(" + grandeur.Item2 + ")";
                    }
                    break;
                case GRANDEUR.FRACTIONMOLAIREY:
                    if (String.IsNullOrEmpty(grandeur.Item2))
                    {
                        s = "Fraction molaire";
                    }
                    else
                    {
                        s = "Fraction molaire : y(" + grandeur.Item2 + ")";
                    }
                    break;
                case GRANDEUR.FRACTIONMASSIQUE:
                    // Unlike the mole fractions, the mass fraction always inserts Item2, even when
                    // it is empty.
                    s = "Fraction massique : <[symbol]w/>(" + grandeur.Item2 + ")";
                    break;
                case GRANDEUR.G:
                    s = "G(<[symbol]x/>) - G(<[symbol]x/>=0) (kJ.mol<[up]-1/>)";
                    break;
                case GRANDEUR.DELTARG:
                    s = "<[symbol]D/><[down]r/>G (kJ.mol<[up]-1/>)";
                    break;
                case GRANDEUR.AFFINITE:
                    s = "Affinité chimique A (kJ.mol<[up]-1/>)";
                    break;
                case GRANDEUR.ENERGIE:
                    s = "Energie (kJ.mol<[up]-1/>)";
                    break;
                case GRANDEUR.E:
                    s = "Potentiel E (V)";
                    break;
                case GRANDEUR.COLORIMETRIE:
                    s = "Couleur (estimée !) de la solution";
                    break;
                case GRANDEUR.N_MMOL:
                    s = "Quantité de matière (en mmol)";
                    break;
                case GRANDEUR.N:
                    // The species goes through ClassificationUtil.RichText, and a trailing space
                    // is added only when it exists, so an empty Item2 gives "Quantité de matière
                    // (en mol)".
                    s = "Quantité de matière " + (String.IsNullOrEmpty(grandeur.Item2) ? "" : ClassificationUtil.RichText(grandeur.Item2) + " ") + "(en mol)";
                    break;
                case GRANDEUR.PCT:
                    s = "Pourcentage des espèces";
                    break;
                case GRANDEUR.TRANSMITTANCE:
                    s = "Transmittance";
                    break;
                case GRANDEUR.NOMBRE_ONDE:
                    s = "<[symbol]s/> (cm<[up]-1/>)";
                    break;
                case GRANDEUR.LONGUEUR_ONDE:
                    s = "Longueur d'onde (nm)";
                    break;
                case GRANDEUR.DEPLACEMENT_CHIMIQUE:
                    s = "<[symbol]d/> (ppm)";
                    break;
                case GRANDEUR.ENERGIE_EV:
                    s = "Energie (eV)";
                    break;
                case GRANDEUR.ENERGIE_BETA:
                    s = "Energie (unité <[symbol]b/>)";
                    break;
                case GRANDEUR.TAUX_CONVERSION:
                    s = "Taux de conversion (%)";
                    break;
                case GRANDEUR.QUANTITE_PRODUIT:
                    s = "Quantité produit (mol)";
                    break;
                case GRANDEUR.DEBIT:
                    // DEBIT prints the enum member name rather than its symbol, so
                    // UNITE_TEMPS.seconde gives "Débit (L/seconde)".
                    s = "Débit (L/" + uniteTemps.ToString() + ")";
                    break;
                case GRANDEUR.ANGLE:
                    s = "Angle (°)";
                    break;
                case GRANDEUR.CR:
                    s = "Coordonnée de réaction";
                    break;
                case GRANDEUR.R:
                    s = "Distance";
                    break;
                case GRANDEUR.PSI:
                    s = "<[symbol]F/>";
                    break;
                case GRANDEUR.PSI2:
                    s = "<[symbol]F/><[up]2/>";
                    break;
                case GRANDEUR.DPR:
                    s = "r<[up]2/><[symbol]F/><[up]2/>";
                    break;
                case GRANDEUR.LOGP:
                    // LOGP and RTLnP call the RichText extension on Item2 directly, without the
                    // empty-string branch used by the cases above.
                    s = "log<[down]10/>(p(" + grandeur.Item2.RichText() + ")/P°)";
                    break;
                case GRANDEUR.ESPECE:
                    s = "Espèces";
                    break;
                case GRANDEUR.RTLnP:
                    s = "RTLn(p(" + grandeur.Item2.RichText() + ")/P°)  (kJ.mol<[up]-1/>)";
                    break;
                case GRANDEUR.LNPSUR:
                    // Item2 must hold two species joined by '#'. "A#B" gives Ln(p(A)/p(B)), with A
                    // and B each passed through RichText. A text with no '#' splits into one
                    // element, and reading stab[1] then throws IndexOutOfRangeException.
                    var stab = grandeur.Item2.Split(new char[] { '#' });
                    s = "Ln(p(" + stab[0].RichText() + ")/p(" + stab[1].RichText() + "))";
                    break;
            }

            return s;
        }

        /// <summary>
        /// Returns a short (name, unit) pair for the treated captions. The unit part is a legend
        /// phrase such as "E en V" rather than a bare symbol. Values without a case fall to the
        /// default, which returns the full caption as the name and an empty unit.
        /// </summary>
        static Tuple<string, string> grandeurMinimaleToString(Tuple<GRANDEUR, string> grandeur, UNITE_TEMPS uniteTemps)
        {
            string gName = "";
            string gUnit = "";

            switch (grandeur.Item1)
            {
                case GRANDEUR.VITESSE_INITIALE:
                    gName = "Vitesse initiale";
                    // The V or Vi prefix makes the unit part read as a legend for the symbol used
                    // in the treated caption.
                    gUnit = "Vi en mol.L<[up]-1/>." + UniteTempsUtil.ToSymbol(uniteTemps) + "<[up]-1/>";
                    break;
                case GRANDEUR.VITESSE:
                    gName = "Vitesse de réaction";
                    gUnit = "V en mol.L<[up]-1/>." + UniteTempsUtil.ToSymbol(uniteTemps) + "<[up]-1/>";
                    break;
                case GRANDEUR.VITESSE_FDE_CONCENTRATION:
                    gName = "Vitesse de réaction";
                    gUnit = "V en mol.L<[up]-1/>." + UniteTempsUtil.ToSymbol(uniteTemps) + "<[up]-1/>";
                    break;
                case GRANDEUR.CONCENTRATION:
                    // CONCENTRATION, PH and PX leave the unit empty; CONCENTRATION becomes "[X]"
                    // for species X.
                    gName = "[" + grandeur.Item2 + "]";
                    break;
                case GRANDEUR.CONCENTRATIONS:
                    gName = "Concentrations";
                    gUnit = "C en mol.L<[up]-1/>";
                    break;
                case GRANDEUR.KSI_1L:
                    gName = "Avancement";
                    // KSI_1L and KSI share the name "Avancement" and differ only in their unit
                    // legend.
                    gUnit = "<[symbol]x/> en mol pour 1 litre)";
                    break;
                case GRANDEUR.KSI:
                    gName = "Avancement";
                    gUnit = "<[symbol]x/> en mol)";
                    break;
                case GRANDEUR.PH:
                    gName = "pH";
                    break;
                // Only PX has a short form here; PC goes to the default and keeps its full
                // caption.
                case GRANDEUR.PX:
                    gName = "p(" + grandeur.Item2 + ")";
                    break;
                case GRANDEUR.POTENTIEL:
                    gName = "E";
                    gUnit = "E en V";
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    gName = "Conductivité";
                    gUnit = "<[symbol]s/> en mS.m<[up]-1/>)";
                    break;
                case GRANDEUR.CONDUCTIVITE_CORRIGEE:
                    gName = "Conductivité";
                    gUnit = "<[symbol]s/><[down]corr/> en mS.m<[up]-1/>)";
                    break;
                case GRANDEUR.ABSORBANCE:
                    gName = "A";
                    gUnit = "A : absorbance";
                    break;
                case GRANDEUR.POUVOIR_ROTATOIRE:
                    gName = "<[symbol]a/>";
                    gUnit = "<[symbol]a/> : pouvoir rotatoire en degré";
                    break;
                case GRANDEUR.PRESSION:
                    gName = "P";
                    gUnit = "P : pression totale en bar";
                    break;
                case GRANDEUR.VOLUME_GAZ:
                    gName = "V";
                    gUnit = "V : volume de gaz dégagé en L";
                    break;
                case GRANDEUR.TEMPERATUREC:
                    gName = "T";
                    gUnit = "T : température en °C";
                    break;
                case GRANDEUR.TEMPERATUREK:
                    gName = "T";
                    gUnit = "T : température en K";
                    break;
                case GRANDEUR.V:
                    gName = "V";
                    gUnit = "V : volume en mL";
                    break;
                case GRANDEUR.E:
                    gName = "E";
                    gUnit = "E en V";
                    break;
                case GRANDEUR.C:
                    gName = "C";
                    gUnit = "C en mmol.L<[up]-1/>";
                    break;
                case GRANDEUR.G:
                    // The name itself carries the markup and a trailing space, and the unit is
                    // wrapped in parentheses, so the default treatment joins them directly.
                    gName = "G(<[symbol]x/>) - G(<[symbol]x/>=0) ";
                    gUnit = "(kJ.mol<[up]-1/>)";
                    break;
                case GRANDEUR.AFFINITE:
                    gName = "Affinité chimique A";
                    gUnit = "(kJ.mol<[up]-1/>)";
                    break;
                default:
                    gName = grandeurToString(grandeur, uniteTemps);
                    gUnit = "";
                    break;
            }

            return new Tuple<string, string>(gName, gUnit);
        }

        /// <summary>
        /// Null grandeur gives "?". PERSO returns Item2, or "Fonction personnelle" when it is
        /// empty, whatever the treatment. AUCUN returns the full caption, and every other treatment
        /// builds on the short pair. ordonnee matters only for GUGGENHEIM.
        /// </summary>
        public static string GrandeurToString(bool ordonnee, Tuple<GRANDEUR, string> grandeur, TRAITEMENT traitement,
            UNITE_TEMPS uniteTemps = UNITE_TEMPS.seconde)
        {
            string s = "?";
            if (grandeur == null)
            {
                return s;
            }

            Tuple<string, string> grandeurMinimale = null;
            if (grandeur.Item1 == GRANDEUR.PERSO)
            {
                s = String.IsNullOrEmpty(grandeur.Item2) ? "Fonction personnelle" : grandeur.Item2;
                return s;
            }

            // AUCUN uses the full caption; every other treatment uses the short (name, unit)
            // pair.
            if (traitement == TRAITEMENT.AUCUN)
            {
                return grandeurToString(grandeur, uniteTemps);
            }
            else
            {
                // grandeurMinimale is set only on this path, and every case of the switch below
                // depends on it.
                grandeurMinimale = grandeurMinimaleToString(grandeur, uniteTemps);
            }

            switch (traitement)
            {
                case TRAITEMENT.LN:
                    // POTENTIEL gives "ln(E) (E en V)". A quantity with an empty unit, such as PH,
                    // still gets an empty "()" pair.
                    s = "ln(" + grandeurMinimale.Item1 + ") (" + grandeurMinimale.Item2 + ")";
                    break;
                case TRAITEMENT.INVERSE:
                    // Two spaces separate the name from the unit here, for example "1/E  (E en
                    // V)".
                    s = "1/" + grandeurMinimale.Item1 + "  (" + grandeurMinimale.Item2 + ")";
                    break;
                case TRAITEMENT.DERIVE:
                    // pH is differentiated against volume and every other quantity against time.
                    // PH has an empty unit, so it yields just "d(pH)/dV", while VITESSE yields
                    // "d(V)/dt" followed by its unit legend in parentheses.
                    if (grandeur.Item1 == GRANDEUR.PH)
                    {
                        s = "d(" + grandeurMinimale.Item1 + ")/dV";
                    }
                    else
                    {
                        s = "d(" + grandeurMinimale.Item1 + ")/dt";
                    }
                    if (!String.IsNullOrEmpty(grandeurMinimale.Item2))
                    {
                        s = s + "   (" + grandeurMinimale.Item2 + ")";
                    }
                    break;
                case TRAITEMENT.GUGGENHEIM:
                    // ordonnee chooses between the two axis captions: the ordinate gets the "(t +
                    // <[symbol]D/>t)" suffix, while the abscissa gets "(t)" plus the unit legend
                    // and the ToSymbol time unit.
                    if (ordonnee)
                    {
                        s = grandeurMinimale.Item1 + "(t + <[symbol]D/>t)";
                    }
                    else
                    {
                        s = grandeurMinimale.Item1 + "(t)   (" + grandeurMinimale.Item2 + " et t en " +
                            UniteTempsUtil.ToSymbol(uniteTemps) + ")";
                    }
                    break;
                default:
                    // Any other treatment joins name and unit with no separator. For a
                    // default-branch quantity the unit is empty, so the full caption comes back
                    // unchanged; PH gives "pH".
                    s = grandeurMinimale.Item1 + grandeurMinimale.Item2;
                    break;
            }

            return s;
        }

        /// <summary>
        /// Plain-text variant with slash units and no markup. especeName fills CONCENTRATION as
        /// "[X] (mol/L)" and DOSAGE as "Volume équivalent du dosage de X (mL)"; the default ""
        /// gives "[] (mol/L)". Unlisted values return "?".
        /// </summary>
        public static string ToLabel(GRANDEUR grandeur, string especeName = "", UNITE_TEMPS uniteTemps = UNITE_TEMPS.seconde)
        {
            string s = "?";
            switch (grandeur)
            {
                case GRANDEUR.VITESSE_INITIALE:
                    s = "Vitesse initiale (mol/L/" + UniteTempsUtil.ToSymbol(uniteTemps) + ")";
                    break;
                case GRANDEUR.VITESSE:
                    s = "Vitesse de réaction (mol/L/" + UniteTempsUtil.ToSymbol(uniteTemps) + ")";
                    break;
                case GRANDEUR.VITESSE_FDE_CONCENTRATION:
                    s = "Vitesse de réaction (mol/L/" + UniteTempsUtil.ToSymbol(uniteTemps) + ")";
                    break;
                case GRANDEUR.CONCENTRATION:
                    s = "[" + especeName + "] (mol/L)";
                    break;
                case GRANDEUR.CONCENTRATIONS:
                    s = "Concentrations (mol/L)";
                    break;
                case GRANDEUR.KSI_1L:
                    s = "Avancement (mol pour 1 litre)";
                    break;
                case GRANDEUR.DOSAGE:
                    s = "Volume équivalent du dosage de " + especeName + " (mL)";
                    break;
                case GRANDEUR.PH:
                    s = "pH";
                    break;
                case GRANDEUR.POTENTIEL:
                    s = "Potentiel (V)";
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    s = "Conductivité (mS/m)";
                    break;
                case GRANDEUR.ABSORBANCE:
                    s = "Absorbance";
                    break;
                case GRANDEUR.POUVOIR_ROTATOIRE:
                    s = "Pouvoir rotatoire (degré)";
                    break;
                case GRANDEUR.PRESSION:
                    s = "Pression totale (bar)";
                    break;
                case GRANDEUR.VOLUME_GAZ:
                    s = "Volume de gaz dégagé (L)";
                    break;
                case GRANDEUR.TEMPERATUREC:
                    s = "Température (°C)";
                    break;
                case GRANDEUR.TEMPERATUREK:
                    s = "Température (K)";
                    break;
            }
            return s;
        }

        /// <summary>
        /// conversion pour l'interface
        /// </summary>
        /// <param name="grandeur"></param>
        /// <returns></returns>
        public static string GrandeurToString(GRANDEUR grandeur)
        {
            // These captions must match the case labels in StringToGrandeur character for
            // character, since the text maps back to a value. Unlisted values return "?".
            string s = "?";
            switch (grandeur)
            {
                case GRANDEUR.VITESSE_INITIALE:
                    s = "Vitesse initiale en fonction d'une concentration";
                    break;
                case GRANDEUR.VITESSE:
                    s = "Vitesse en fonction du temps";
                    break;
                case GRANDEUR.VITESSE_FDE_CONCENTRATION:
                    s = "Vitesse en fonction d'une concentration";
                    break;
                case GRANDEUR.KSI_1L:
                    s = "Avancement en fonction du temps";
                    break;
                case GRANDEUR.CONCENTRATIONS:
                    s = "Concentrations des espèces en fonction du temps";
                    break;
                case GRANDEUR.CONCENTRATION:
                    s = "Concentration d'une espèce en fonction du temps";
                    break;
                case GRANDEUR.DOSAGE:
                    s = "Titrage d'une espèce en fonction du temps";
                    break;
                case GRANDEUR.PH:
                    s = "pH en fonction du temps";
                    break;
                case GRANDEUR.POTENTIEL:
                    s = "Potentiel en fonction du temps";
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    s = "Conductivité en fonction du temps";
                    break;
                case GRANDEUR.ABSORBANCE:
                    s = "Absorbance en fonction du temps";
                    break;
                case GRANDEUR.POUVOIR_ROTATOIRE:
                    s = "Pouvoir rotatoire en fonction du temps";
                    break;
                case GRANDEUR.PRESSION:
                    s = "Pression totale en fonction du temps";
                    break;
                case GRANDEUR.VOLUME_GAZ:
                    s = "Volume de gaz dégagé en fonction du temps";
                    break;
                case GRANDEUR.TEMPERATUREC:
                    s = "Température en fonction du temps";
                    break;
                // TEMPERATUREK shares the TEMPERATUREC text, so a round trip through
                // StringToGrandeur returns TEMPERATUREC.
                case GRANDEUR.TEMPERATUREK:
                    s = "Température en fonction du temps";
                    break;
            }
            return s;
        }

        /// <summary>
        /// conversion pour l'interface
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static GRANDEUR StringToGrandeur(string s)
        {
            // CONCENTRATION is the result for null, "?" and any unmatched text. The string switch
            // compares exactly, so case or accent differences also fall back to CONCENTRATION.
            GRANDEUR g = GRANDEUR.CONCENTRATION;
            if (s != null)
            {
                switch (s)
                {
                    case "Vitesse initiale en fonction d'une concentration":
                        g = GRANDEUR.VITESSE_INITIALE;
                        break;
                    case "Vitesse en fonction du temps":
                        g = GRANDEUR.VITESSE;
                        break;
                    case "Vitesse en fonction d'une concentration":
                        g = GRANDEUR.VITESSE_FDE_CONCENTRATION;
                        break;
                    case "Avancement en fonction du temps":
                        g = GRANDEUR.KSI_1L;
                        break;
                    case "Concentrations des espèces en fonction du temps":
                        g = GRANDEUR.CONCENTRATIONS;
                        break;
                    case "Concentration d'une espèce en fonction du temps":
                        g = GRANDEUR.CONCENTRATION;
                        break;
                    case "Titrage d'une espèce en fonction du temps":
                        g = GRANDEUR.DOSAGE;
                        break;
                    case "pH en fonction du temps":
                        g = GRANDEUR.PH;
                        break;
                    case "Potentiel en fonction du temps":
                        g = GRANDEUR.POTENTIEL;
                        break;
                    case "Conductivité en fonction du temps":
                        g = GRANDEUR.CONDUCTIVITE;
                        break;
                    case "Absorbance en fonction du temps":
                        g = GRANDEUR.ABSORBANCE;
                        break;
                    case "Pouvoir rotatoire en fonction du temps":
                        g = GRANDEUR.POUVOIR_ROTATOIRE;
                        break;
                    case "Pression totale en fonction du temps":
                        g = GRANDEUR.PRESSION;
                        break;
                    case "Volume de gaz dégagé en fonction du temps":
                        g = GRANDEUR.VOLUME_GAZ;
                        break;
                    // This single caption serves both temperature values and always maps back to
                    // the Celsius one.
                    case "Température en fonction du temps":
                        g = GRANDEUR.TEMPERATUREC;
                        break;
                }
            }
            return g;
        }
        #endregion conversion

        /// <summary>
        /// Always starts with KSI_1L, CONCENTRATIONS, CONCENTRATION and VITESSE in that order, adds
        /// VITESSE_FDE_CONCENTRATION when forPro is set, then appends phase-specific entries.
        /// homogene_solution without forPro gives nine items ending with DOSAGE; homogene_gaz with
        /// forPro gives six ending with PRESSION.
        /// </summary>
        public static List<ComboBoxItemGrandeur> ComboGrandeurs(PHASE phase, bool forPro)
        {
            List<ComboBoxItemGrandeur> lst = new List<ComboBoxItemGrandeur>()
            {
                new ComboBoxItemGrandeur(GRANDEUR.KSI_1L),
                new ComboBoxItemGrandeur(GRANDEUR.CONCENTRATIONS),
                new ComboBoxItemGrandeur(GRANDEUR.CONCENTRATION),
            };

            lst.Add(new ComboBoxItemGrandeur(GRANDEUR.VITESSE));

            if (forPro)
            {
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.VITESSE_FDE_CONCENTRATION));
            }

            if (phase == PHASE.homogene_solution)
            {
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.CONDUCTIVITE));
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.ABSORBANCE));
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.POUVOIR_ROTATOIRE));
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.TEMPERATUREC));
            }

            if (phase == PHASE.homogene_gaz)
            {
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.PRESSION));
            }

            if (phase == PHASE.heterogene)
            {
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.VOLUME_GAZ));
            }

            // DOSAGE sits in a second solution block, which places it last in the list for
            // homogene_solution.
            if (phase == PHASE.homogene_solution)
            {
                lst.Add(new ComboBoxItemGrandeur(GRANDEUR.DOSAGE));
            }

            return lst;
        }

        public static bool UseEspece(GRANDEUR g)
        {
            bool bUseEspece = false;
            // True only for CONCENTRATION, VITESSE_FDE_CONCENTRATION and VITESSE_INITIALE; every
            // other value, including CONCENTRATIONS, gives false.
            if (g == GRANDEUR.CONCENTRATION || g == GRANDEUR.VITESSE_FDE_CONCENTRATION || g == GRANDEUR.VITESSE_INITIALE)
            {
                bUseEspece = true;
            }
            return bUseEspece;
        }

        public static bool UseDataEspeces(GRANDEUR g)
        {
            bool bUseData = false;
            // These are the same three quantities that GrandeurToGrandeurSpecifiqueString gives a
            // specific coefficient name to, so the two lists go together.
            if (g == GRANDEUR.ABSORBANCE || g == GRANDEUR.CONDUCTIVITE || g == GRANDEUR.POUVOIR_ROTATOIRE)
            {
                bUseData = true;
            }
            return bUseData;
        }

        public static string GrandeurToGrandeurSpecifiqueString(GRANDEUR g)
        {
            // Any value other than the three measured quantities below gets this generic name.
            string s = "Grandeur spécifique";

            switch (g)
            {
                case GRANDEUR.ABSORBANCE:
                    s = "Coefficient d'extinction molaire";
                    break;
                case GRANDEUR.CONDUCTIVITE:
                    s = "Conductivité molaire limite";
                    break;
                case GRANDEUR.POUVOIR_ROTATOIRE:
                    s = "Pouvoir rotatoire spécifique";
                    break;
            }
            return s;
        }

        public static bool ShowMessageGrandeur(GRANDEUR g, ref string msg)
        {
            // msg is cleared first, so a caller always receives an empty message when the result
            // is false. Only PRESSION and VOLUME_GAZ carry a note on the measurement conditions.
            msg = "";
            bool bShow = false;

            switch (g)
            {
                case GRANDEUR.PRESSION:
                    msg = "Pression obtenu dans un réacteur de volume 1 litre à la température de l'expérience";
                    bShow = true;
                    break;
                case GRANDEUR.VOLUME_GAZ:
                    msg = "Volume de gaz dégagé sous une pression de 1 bar à la température de l'expérience pour 1 litre de solution";
                    bShow = true;
                    break;
            }
            return bShow;
        }
    }
}
