/*
 * Offers the REPARTITION choices as labelled drop-down items and converts between those labels and
 * the enum. It models a container's content as a SelectionListe of Selection items. Each item is
 * either a database compound with a quantity or a mix whose contents are a packed string. Quantity
 * arithmetic goes through Simulation.Quantite, and the compound's molar mass is pushed into it
 * from ChimSolDB before each concentration or amount is read. CompileStr writes a list as
 * formula#unit#q1#q2#cache entries joined by '$', and its setter and Expand parse that format
 * back.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace ChimSol
{
    //----------------------------------------------------------------------------

    public static class RepartitionUtil
    {
        /// <summary>
        /// Builds a new list on each call, with one item per REPARTITION member in declaration
        /// order, each labelled by RepartitionToString.
        /// </summary>
        public static List<ComboBoxItemRepartition> ComboRepartitions()
        {
            return new List<ComboBoxItemRepartition> {   new ComboBoxItemRepartition(REPARTITION.ACIDE),
                                                         new ComboBoxItemRepartition(REPARTITION.CPLX_PL),
                                                         new ComboBoxItemRepartition(REPARTITION.CPLX_PM),
                                                         new ComboBoxItemRepartition(REPARTITION.PCPT_PL),
                                                         new ComboBoxItemRepartition(REPARTITION.PCPT_PM),
                                                         new ComboBoxItemRepartition(REPARTITION.PCPT_PH),
                                                         new ComboBoxItemRepartition(REPARTITION.REDOX)
            };
        }

        /// <summary>
        /// Any value the switch does not handle, such as an integer cast to REPARTITION outside the
        /// defined members, gives "?". For a round trip, these labels must match the cases in
        /// StringToRepartition exactly.
        /// </summary>
        public static string RepartitionToString(REPARTITION repartition)
        {
            string s = "?";
            switch (repartition)
            {
                case REPARTITION.ACIDE:
                    s = "Acides/bases en fonction du pH";
                    break;
                case REPARTITION.CPLX_PL:
                    s = "Complexation en fonction de p(Ligand)";
                    break;
                case REPARTITION.CPLX_PM:
                    s = "Complexation en fonction de p(Métal)";
                    break;
                case REPARTITION.PCPT_PH:
                    s = "Précipitation en fonction du pH";
                    break;
                case REPARTITION.PCPT_PL:
                    s = "Précipitation en fonction de p(Ligand)";
                    break;
                case REPARTITION.PCPT_PM:
                    s = "Précipitation en fonction de p(Métal)";
                    break;
                case REPARTITION.REDOX:
                    s = "Oxydoréduction en fonction du potentiel";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Reverses RepartitionToString by exact, case-sensitive match. Null, "?" or any unknown
        /// text gives ACIDE, so a failed lookup looks the same as a real acid/base choice.
        /// </summary>
        public static REPARTITION StringToRepartition(string s)
        {
            REPARTITION repartition = REPARTITION.ACIDE;

            if (s != null)
            {
                switch (s)
                {
                    case "Acides/bases en fonction du pH":
                        repartition = REPARTITION.ACIDE;
                        break;
                    case "Complexation en fonction de p(Ligand)":
                        repartition = REPARTITION.CPLX_PL;
                        break;
                    case "Complexation en fonction de p(Métal)":
                        repartition = REPARTITION.CPLX_PM;
                        break;
                    case "Précipitation en fonction du pH":
                        repartition = REPARTITION.PCPT_PH;
                        break;
                    case "Précipitation en fonction de p(Ligand)":
                        repartition = REPARTITION.PCPT_PL;
                        break;
                    case "Précipitation en fonction de p(Métal)":
                        repartition = REPARTITION.PCPT_PM;
                        break;
                    case "Oxydoréduction en fonction du potentiel":
                        repartition = REPARTITION.REDOX;
                        break;
                }
            }

            return repartition;
        }

    }

    //----------------------------------------------------------------------------
    // Classe utilitaire permettant de stocker les entrées (X) d'un menu déroulant 
    // il contient un enum REPARTITION et sa chaine de caractère

    public class ComboBoxItemRepartition
    {
        /// <summary>
        /// Keeps the enum next to its display label, so a combo box can show the text and hand back
        /// the enum.
        /// </summary>
        public ComboBoxItemRepartition(REPARTITION r)
        {
            ComboBoxItemEnum = r;
            ComboBoxItemString = RepartitionUtil.RepartitionToString(r);
        }

        public REPARTITION ComboBoxItemEnum { get; set; }

        public string ComboBoxItemString { get; set; }
    }

    //----------------------------------------------------------------------------
    // A selection is a single item

    public class Selection
    {
        /// <summary>
        /// IDx -1 means no compound is chosen. Etiquette, Info and ContenuStr are left null here,
        /// unlike in the other constructors.
        /// </summary>
        public Selection()
        {
            IDx = -1;
            Grandeur = SELECTION.COMPOSE;
            Quantite = new Simulation.Quantite();
        }

        /// <summary>
        /// Gives the copy its own Quantite instance built from other's, so replacing or modifying
        /// that object in one Selection does not touch the other.
        /// </summary>
        public Selection(Selection other)
        {
            Grandeur = other.Grandeur;
            IDx = other.IDx;
            Quantite = new Simulation.Quantite(other.Quantite);
            Etiquette = other.Etiquette;
            Info = other.Info;
            ContenuStr = other.ContenuStr;
        }

        /// <summary>
        /// Etiquette is read from Formule, which for COMPOSE asks ChimSolDB for the formula of IDx.
        /// Grandeur and IDx must therefore be assigned before that line.
        /// </summary>
        public Selection(int id, Simulation.UNITE unite, double quantite1, double quantite2 = 0, bool cache = false)
        {
            Grandeur = SELECTION.COMPOSE;
            IDx = id;
            Quantite = new Simulation.Quantite();
            Quantite.SetQuantite(unite, quantite1, quantite2, cache);
            Etiquette = Formule;
            Info = "";
            ContenuStr = "";
        }
        
        /// <summary>
        /// A mix stores only its volume, as a quantity in unit MELANGE. Its contents travel as the
        /// packed string contenu, which Expand unpacks later.
        /// </summary>
        public Selection(int id, string etiquette, string info, string contenu, double volume, bool cache)
        {
            Grandeur = SELECTION.MELANGE;
            IDx = id;
            Quantite = new Simulation.Quantite();
            Quantite.SetQuantite(Simulation.UNITE.MELANGE, volume, 0, cache);
            Etiquette = etiquette;
            Info = info;
            ContenuStr = contenu;
        }

        /// <summary>
        /// Resolves the compound ID from its formula. Quantite is created before Cache is set
        /// because Cache writes through to Quantite.Cache, and doing it the other way round would
        /// dereference null.
        /// </summary>
        public Selection(string name, Simulation.Quantite quantite, bool cache)
        {
            Grandeur = SELECTION.COMPOSE;
            IDx = ChimSolDB.GetComposeIDByFormule(name);
            Quantite = new Simulation.Quantite(quantite);
            Cache = cache;
            Etiquette = name;
            Info = "";
            ContenuStr = "";
        }

        public SELECTION Grandeur { get; set; }

        public int IDx { get; set; }

        /// <summary>
        /// Not stored in Selection: reads and writes the flag kept in Quantite, so it requires
        /// Quantite to be non-null.
        /// </summary>
        public bool Cache
        {
            get { return Quantite.Cache; }
            set { Quantite.Cache = value; }
        }

        public Simulation.Quantite Quantite { get; set; }

        /// <summary>
        /// Returns 0 when IDx matches no compound. Otherwise it loads the compound's molar mass
        /// into Quantite, asks Quantite for a concentration at volumeRecipient, and multiplies by
        /// GetEspeceCoeff(numEsp). For example, 0.1 with a coefficient of 2 gives 0.2.
        /// AddSelectionWithCalcul calls this only for the molar-mass side effect.
        /// </summary>
        public double GetC(int numEsp = 0, double volumeRecipient = 1.0)
        {
            var c = ChimSolDB.ComposeByID(IDx);

            if (c == null) return 0.0;

            var mm = c.MasseMolaire;
            Quantite.MasseMolaire = mm;

            var coeff = c.GetEspeceCoeff(numEsp);

            return Quantite.GetC(volumeRecipient) * coeff;
        }

        /// <summary>
        /// Same steps as GetC, but reads an amount from Quantite.GetN instead of a concentration.
        /// </summary>
        public double GetN(int numEsp = 0, double volumeRecipient = 1.0)
        {
            var c = ChimSolDB.ComposeByID(IDx);

            if (c == null) return 0.0;            

            var mm = c.MasseMolaire;
            Quantite.MasseMolaire = mm;

            var coeff = c.GetEspeceCoeff(numEsp);

            return Quantite.GetN(volumeRecipient) * coeff;
        }

        public void SetQuantite(Simulation.UNITE unite, double quantite1, double quantite2 = 0, bool cache = false)
        {
            Quantite.SetQuantite(unite, quantite1, quantite2, cache);
        }

        /// <summary>
        /// The preset values are overwritten by Quantite.GetQuantite.
        /// </summary>
        public void GetQuantite(out Simulation.UNITE unite, out double quantite1, out double quantite2, out bool cache)
        {
            unite = default(Simulation.UNITE);
            quantite1 = 0;
            quantite2 = 0;
            cache = false;
            Quantite.GetQuantite(out unite, out quantite1, out quantite2, out cache);
        }

        public double VolumeMelange
        {
            get { return Quantite.Volume; }
        }

        // ----

        public string Formule
        {
            // A compound's formula always comes from the database by IDx. A mix has no database
            // entry, so its label is returned instead.
            get
            {
                if (Grandeur == SELECTION.COMPOSE)
                    return ChimSolDB.GetComposeFormuleByID(IDx);
                else
                    return Etiquette;
            }
        }

        public string Etiquette { get; set; }

        public string Info { get; set; }

        public string ContenuStr { get; set; } // string, contenu du melange
    }

    //----------------------------------------------------------------------------

    public class SelectionListe : List<Selection>
    {
        /// <summary>
        /// Etiquette starts empty, so IsMelange is false until a label is set.
        /// </summary>
        public SelectionListe()
        {
            Recipient = RECIPIENT.INCONNU;
            Volume = 10.00; // reservoir 10ml ou 10cl ou 200mg etc.
            Etiquette = "";
            Info = "";
            VolumeRef = 1000.0;
            IDx = -1;
        }

        public SelectionListe(RECIPIENT recipient)
        {
            Recipient = recipient;
            Volume = 10.00; // reservoir 10ml ou 10cl ou 200mg etc.
            Etiquette = "";
            Info = "";
            VolumeRef = 1000.0;
            IDx = -1;
        }

        /// <summary>
        /// Adds the same Selection objects rather than copies, so a quantity changed through one
        /// list also changes in the other. Expand, by contrast, rebuilds each item.
        /// </summary>
        public SelectionListe(SelectionListe other)
        {
            foreach (Selection s in other)
            {
                Add(s);
            }

            Recipient = other.Recipient;
            Volume = other.Volume;
            Etiquette = other.Etiquette;
            Info = other.Info;
            VolumeRef = other.VolumeRef;
            IDx = other.IDx;
        }

        /// <summary>
        /// Only the items are removed. Recipient, Volume, Etiquette, Info, VolumeRef and IDx keep
        /// their values.
        /// </summary>
        public void Effacer()
        {
            Clear(); // efface les melanges, les labels (de melange), les quantites, les info
        }

        /// <summary>
        /// names, quantites and caches are read in parallel by index, so the last two need at least
        /// names.Count entries. Each name is resolved to a compound ID through its formula.
        /// </summary>
        public void InitialiseWith(double volume, System.Collections.Specialized.StringCollection names, List<Simulation.Quantite> quantites, List<bool> caches)
        {
            Effacer();
            Volume = volume;
            for (int i = 0; i < names.Count; i++)
            {
                var s = new Selection(names[i], quantites[i], caches[i]);
                Add(s);
            }
        }

        /// <summary>
        /// Becomes true once any item uses a unit other than molar concentration and never goes
        /// back to false. An empty list gives false.
        /// </summary>
        public bool ContientQuantiteAutreQueC()
        {
            var x = false;
            Simulation.UNITE unite;
            bool cache;
            double q1, q2;
            foreach (var s in this)
            {
                s.GetQuantite(out unite, out q1, out q2, out cache);
                if (unite != Simulation.UNITE.CONCENTRATION_MOLAIRE) x = true;
            }

            return x;
        }

        /// <summary>
        /// Resets vInterne to 0, then adds quantite1 of every VOLUME item to it. For example, items
        /// of 2 and 3 give vInterne 5 and true.
        /// </summary>
        public bool ContientQuantiteVolume(ref double vInterne)
        {
            var x = false;
            vInterne = 0.0;
            Simulation.UNITE unite;
            bool cache;
            double q1, q2;
            foreach (var s in this)
            {
                s.GetQuantite(out unite, out q1, out q2, out cache);
                if (unite == Simulation.UNITE.VOLUME)
                {
                    x = true;
                    vInterne += q1;
                }
            }

            return x;
        }

        public string GetFormule(int item)
        {
            return this[item].Formule;
        }

        /// <summary>
        /// Uses the list's Volume as the container volume for the item.
        /// </summary>
        public double GetC(int item, int numEsp = 0)
        {
            return this[item].GetC(numEsp, Volume);
        }

        /// <summary>
        /// Derived from the concentration rather than from Selection.GetN: for example, 0.1 with
        /// Volume 10 gives 0.1 × 10 / 1000 = 0.001.
        /// </summary>
        public double GetN(int item, int numEsp = 0) // n (mmol)!
        {
            return GetC(item, numEsp) * Volume / 1000.0;
        }

        public int GetComposeID(int item)
        {
            return this[item].IDx;
        }

        public void GetQuantite(int item, out Simulation.UNITE unite, out double quantite1, out double quantite2, out bool cache)
        {
            this[item].GetQuantite(out unite, out quantite1, out quantite2, out cache);
        }

        public void SetQuantite(int item, Simulation.UNITE unite, double quantite1, double quantite2 = 0, bool cache = false)
        {
            this[item].SetQuantite(unite, quantite1, quantite2, cache);
        }

        public void SetCache(int item, bool aCacher = true)
        {
            this[item].Cache = aCacher;
        }

        public bool GetCache(int item)
        {
            return this[item].Cache;
        }

        /// <summary>
        /// True if at least one item is hidden.
        /// </summary>
        public bool GetCache()
        {
            var c = false;
            foreach (var s in this)
            {
                if (s.Cache) c = true;
            }
            return c;
        }

        /// <summary>
        /// Turns the incoming quantity into a concentration for this list's Volume where its unit
        /// allows. An item with the same IDx is merged instead of added twice. uneSelection itself
        /// is not changed.
        /// </summary>
        public void AddSelectionWithCalcul(Selection uneSelection)
        {
            // l'ajoute à la fin de la liste
            Simulation.UNITE unite, mainUnite;
            var idx = 0;
            bool cache;

            double q1;
            double q2;
            double q4;
            double q5;

            // Index of an existing item with the same IDx, or -1 when there is none. If several
            // items share that IDx, the last one wins because the loop does not stop early.
            var vMaintenant = -1;

            foreach (var s in this)
            {
                if (s.IDx == uneSelection.IDx)
                {
                    vMaintenant = idx;
                }
                idx += 1;
            }

            uneSelection.GetQuantite(out unite, out q1, out q2, out cache);
            // n copies the unit and values of uneSelection but starts with cache false. Only the
            // MOLE and VOLUME branches pass the incoming cache flag on.
            var n = new Selection(uneSelection.IDx, unite, q1, q2);

            // en fait c'est un upgrade, on garde les concs mais on y ajoute le compose

            // a ce stade chaque compose a une quantite dans this
            // le nouveau aussi (en a)

            // comme le nouveau a le dernier id, on rajoute en dernier

            switch (unite)
            {
                // Amount divided by Volume, e.g. 0.5 into Volume 10 becomes a concentration of
                // 0.05.
                case Simulation.UNITE.MOLE:
                    n.SetQuantite(Simulation.UNITE.CONCENTRATION_MOLAIRE, q1 / Volume, 0, cache);
                    break;

                case Simulation.UNITE.VOLUME:
                    // ajoute du volume, donc diminue les c par rapport a la reference, et on met la c du nouveau
                    foreach (var s in this)
                    {
                        s.GetC(0, Volume); // met a jour la masse molaire
                        var c = s.Quantite.GetC(Volume);
                        // Dilutes each existing item, including one with the same IDx, e.g. 0.1 in
                        // Volume 10 with 5 added gives 0.1 × 10 / 15 ≈ 0.0667.
                        c = c * Volume / (Volume + q1);
                        s.SetQuantite(Simulation.UNITE.CONCENTRATION_MOLAIRE, c);
                    }
                    n.SetQuantite(Simulation.UNITE.CONCENTRATION_MOLAIRE, (q1 * q2) / (Volume + q1), 0, cache); // on ajoute la c du nouveau, c'est a partir de la
                    // Volume grows only after every concentration above was computed with the old
                    // value. With 5 added at 0.2 into Volume 10, n gets 5 × 0.2 / 15 ≈ 0.0667.
                    Volume += q1;
                    break;

                // Concentration, mass and DIVERS quantities are kept as given, and the list volume
                // does not change.
                case Simulation.UNITE.CONCENTRATION_MOLAIRE:
                    break;

                case Simulation.UNITE.MASSE:
                    break;

                case Simulation.UNITE.DIVERS:
                    break;
            }

            // A compound already present is not added twice. Its quantity is increased by that of
            // n, converted to a concentration when the units differ.
            if (vMaintenant < 0)
            {
                Add(n);
            }
            else
            {
                // The second call overwrites cache, so the merged item keeps the existing item's
                // flag.
                n.GetQuantite(out unite, out q1, out q2, out cache);
                this[vMaintenant].GetQuantite(out mainUnite, out q4, out q5, out cache);
                // With the same unit the first values add, e.g. 0.05 + 0.02 = 0.07, and the second
                // value is reset to 0.
                if (mainUnite == unite)
                    this[vMaintenant].SetQuantite(mainUnite, q1 + q4, 0, cache);
                else
                {
                    this[vMaintenant].GetC(0, Volume); // met a jour la masse molaire
                    // n's molar mass is loaded as well. Both concentrations are then read at the
                    // current Volume, which the VOLUME branch has already enlarged, and their sum
                    // is stored as a molar concentration.
                    n.GetC(0, Volume);
                    this[vMaintenant].SetQuantite(Simulation.UNITE.CONCENTRATION_MOLAIRE, this[vMaintenant].Quantite.GetC(Volume) + n.Quantite.GetC(Volume), 0, cache);
                }
            }
        }

        private bool ContientMelange()
        {
            var r = false;
            foreach (var s in this)
            {
                if (s.Grandeur == SELECTION.MELANGE) r = true;
            }
            return r;
        }

        /// <summary>
        /// Replaces each MELANGE item with the compounds packed in its ContenuStr, using the
        /// CompileStr format, and copies the other items. Returns at once when there is no mix.
        /// </summary>
        public void Expand(double volume)
        {
            if (!ContientMelange())
                return;

            var newSL = new SelectionListe();
            foreach (var s in this)
            {
                if (s.Grandeur == SELECTION.MELANGE)
                {
                    var str = s.ContenuStr;
                    var vol = s.VolumeMelange;
                    // A mix volume of 0 counts as 1000, and a volume argument of 0 takes the mix
                    // volume, which makes the scale factor volume / vol equal to 1. Once volume is
                    // set from the first mix, it stays for the mixes that follow.
                    if (vol == 0.0) vol = 1000;
                    if (volume == 0) volume = vol; // il faut une coherence pour le facteur multiplicatif, quel que soit les volumes en reference
                    // mais en général vol est 1000, c'est la concentration 1 mol/L !
                    var ss = str.Split('$'); // element liste
                    foreach (var sss in ss)
                    {
                        var _ss = sss.Split('#'); // quantité
                        // Entries whose formula the database does not know are skipped without
                        // notice.
                        var i_c = ChimSolDB.GetComposeIDByFormule(_ss[0]);
                        if (i_c >= 0)
                        {
                            // il ne peut y avoir de melange dans un melange
                            if (_ss.Count() <= 2)
                            {
                                // Two-field form formula#value, read as a molar concentration.
                                // double.Parse follows the current culture, as does the number
                                // formatting in CompileStr. An entry without '#' throws here.
                                var a = double.Parse(_ss[1]);
                                newSL.Add(new Selection(i_c, Simulation.UNITE.CONCENTRATION_MOLAIRE, a));
                            }
                            else
                            {
                                // Five-field form as written by CompileStr. An entry with three or
                                // four fields throws when index 3 or 4 is read.
                                var u = Simulation.QuantiteUtil.UniteFromInt(int.Parse(_ss[1]));
                                var b = double.Parse(_ss[2]);
                                var cb = double.Parse(_ss[3]);
                                var vb = int.Parse(_ss[4]) > 0;
                                // An amount, a mass or a volume is given for vol mL of the mix and
                                // is brought to the list's volume; a concentration stays as it is.
                                if (u == Simulation.UNITE.MOLE || u == Simulation.UNITE.MASSE || u == Simulation.UNITE.VOLUME) b *= volume / vol;

                                // For example, a mass of 2 from a mix of vol 1000 into volume 10
                                // becomes 2 × 10 / 1000 = 0.02.
                                newSL.Add(new Selection(i_c, u, b, cb, vb));
                            }
                        }
                    }
                }
                else
                {
                    // Non-mix items are copied, so the rebuilt list holds new Selection objects.
                    newSL.Add(new Selection(s));
                }
            }

            // push in *this
            Clear();
            // Refills this list from newSL after clearing it, copying each item once more.
            foreach (var s in newSL)
            {
                Add(new Selection(s));
            }
        }

        /// <summary>
        /// A list counts as a mix only by having a non-empty Etiquette. A null Etiquette throws
        /// here.
        /// </summary>
        public bool IsMelange
        {
            get
            {
                return Etiquette.Length > 0;
            }
        }

        /// <summary>
        /// Writes each item as formula#unit-as-int#quantite1#quantite2#cache, with cache as 1 or 0.
        /// Entries are joined by '$', with none after the last. Numbers use default current-culture
        /// formatting.
        /// </summary>
        public string CompileStr
        {
            get
            {
                var str = "";
                var i = 0;
                foreach (var s in this)
                {
                    var idx = s.IDx;
                    var t = s.Formule;
                    t += "#";
                    Simulation.UNITE unite;
                    bool cache;
                    double q1, q2;
                    s.GetQuantite(out unite, out q1, out q2, out cache);
                    t += (int)unite;
                    t += "#";
                    t += q1;
                    t += "#";
                    t += q2;
                    t += "#";
                    t += cache == true ? "1" : "0";
                    if (i < Count - 1) t += "$";
                    str += t;
                    i += 1;
                }
                return str;
            }
            set
            {
                // Clears the list and then parses the same format as Expand, but with no volume
                // scaling. A concentration-only two-field entry is also accepted.
                var str = value;
                Clear();
                var ss = str.Split('$'); // element liste
                foreach (var sss in ss)
                {
                    var _ss = sss.Split('#'); // quantité
                    var i_c = ChimSolDB.GetComposeIDByFormule(_ss[0]);
                    if (i_c >= 0)
                    {
                        // il ne peut y avoir de melange dans un melange
                        if (_ss.Count() <= 2)
                        {
                            var a = double.Parse(_ss[1]);
                            Add(new Selection(i_c, Simulation.UNITE.CONCENTRATION_MOLAIRE, a));
                        }
                        else
                        {
                            var u = Simulation.QuantiteUtil.UniteFromInt(int.Parse(_ss[1]));
                            var b = double.Parse(_ss[2]);
                            var cb = double.Parse(_ss[3]);
                            var vb = int.Parse(_ss[4]) > 0;

                            Add(new Selection(i_c, u, b, cb, vb));
                        }
                    }
                }
            }
        }


        /* Données */
        public RECIPIENT Recipient { get; set; }   // becher, burette
        public double Volume { get; set; }   // volume de l'echantillon (volume reference)
        public int IDx { get; set; }   // dans la DB

        // info supplementaires
        public string Etiquette { get; set; }

        public string Info { get; set; }
        public double VolumeRef { get; set; }
    }

    //----------------------------------------------------------------------------

    public class SystemeRedox
    {
        /// <summary>
        /// Strings start empty rather than null.
        /// </summary>
        public SystemeRedox()
        {
            Formule = "";
            Symbole = "";
            EspeceRefID = "";
        }

        public SystemeRedox(SystemeRedox other)
        {
            Formule = other.Formule;
            Symbole = other.Symbole;
            EspeceRefID = other.EspeceRefID;
        }

        public SystemeRedox(string formule, string symbole, string especeRefID)
        {
            Formule = formule;
            Symbole = symbole;
            EspeceRefID = especeRefID;
        }

        public string Formule { get; set; }

        public string Symbole { get; set; }

        public string EspeceRefID { get; set; }
    }
}
