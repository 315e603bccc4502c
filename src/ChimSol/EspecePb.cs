using System;
using System.Collections.Generic;

namespace ChimSol
{
    /// <summary>
    /// Une espèce libre du problème de dosage : l'espèce de la table et ses quantités apportées
    /// par le bécher (N0) et par la burette (Nt).
    /// </summary>
    public class EspecePb : Espece
    {
        public double N0 { get; set; }          // quantité apportée par le bécher
        public double Nt { get; set; }          // quantité (concentration) apportée par la burette
        public int IndexDebut { get; set; }     // premier index de l'espèce parmi les résultats
        public int IndexAcide { get; set; }     // index de la première forme acide parmi les complexes
        public bool BadPoint1 { get; set; }     // vrai si le premier et le dernier point sont ignorés pour min/max

        // ------------------ Constructeurs  ------------
        public EspecePb() : base()
        {
            N0 = Nt = 0;
            IndexDebut = IndexAcide = -1;
            BadPoint1 = false;
        }
        public EspecePb(Espece espece) : base(espece)
        {
            N0 = Nt = 0;
            IndexDebut = IndexAcide = -1;
            BadPoint1 = false;
        }
        public EspecePb(EspecePb other) : base(other)
        {
            N0 = other.N0;
            Nt = other.Nt;
            IndexDebut = other.IndexDebut;
            IndexAcide = other.IndexAcide;
            BadPoint1 = other.BadPoint1;
        }
        /// <summary>
        /// Le bécher écrit dans N0, la burette dans Nt ; un autre récipient ne change rien.
        /// </summary>
        public void SetN(RECIPIENT recipient, double valeur)
        {
            if (recipient == RECIPIENT.BECHER) N0 = valeur;
            else if (recipient == RECIPIENT.BURETTE) Nt = valeur;
        }
        public void AddN(RECIPIENT recipient, double valeur)
        {
            if (recipient == RECIPIENT.BECHER) N0 += valeur;
            else if (recipient == RECIPIENT.BURETTE) Nt += valeur;
        }
    }

    /// <summary>
    /// Liste des espèces libres du problème. Comme les autres listes du problème, un index hors
    /// de la liste est ignoré par les Set et donne 0 ou "" aux Get.
    /// </summary>
    public class EspecePbListe : List<EspecePb>
    {
        public EspecePbListe() : base()
        {
        }
        public EspecePbListe(EspecePbListe other) : base()
        {
            foreach (EspecePb item in other)
            {
                this.Add(new EspecePb(item));
            }
        }
        public void Effacer()
        {
            this.Clear();
        }
        /// <summary>
        /// Index de l'espèce de formule formule, -1 si elle est absente.
        /// </summary>
        public int VerifieExiste(string formule)
        {
            return this.FindIndex(e => e.Formule == formule);
        }
        bool valide(int index)
        {
            return (index >= 0) && (index < this.Count);
        }
        public void SetN(int index, RECIPIENT recipient, double valeur)
        {
            if (valide(index)) this[index].SetN(recipient, valeur);
        }
        public void AddN(int index, RECIPIENT recipient, double valeur)
        {
            if (valide(index)) this[index].AddN(recipient, valeur);
        }
        public void SetN0(double valeur, int index)
        {
            if (valide(index)) this[index].N0 = valeur;
        }
        public void SetNt(double valeur, int index)
        {
            if (valide(index)) this[index].Nt = valeur;
        }
        public double GetN0(int index)
        {
            return valide(index) ? this[index].N0 : 0;
        }
        public double GetNt(int index)
        {
            return valide(index) ? this[index].Nt : 0;
        }
        public void SetGamma(int index, double valeur)
        {
            if (valide(index)) this[index].Gamma0 = valeur;
        }
        public double GetGamma(int index)
        {
            return valide(index) ? this[index].Gamma0 : 0;
        }
        public void SetIndexDebut(int index, int indexDebut)
        {
            if (valide(index)) this[index].IndexDebut = indexDebut;
        }
        public void SetIndexAcide(int indexAcide, int index)
        {
            if (valide(index)) this[index].IndexAcide = indexAcide;
        }
        public int GetIndexAcide(int index)
        {
            return valide(index) ? this[index].IndexAcide : 0;
        }
        public string GetID(int index)
        {
            return valide(index) ? this[index].Formule : "";
        }
        public string GetFormule(int index, int indice)
        {
            return valide(index) ? this[index].GetFormule(indice) : "";
        }
        public string GetFormuleRef(int index)
        {
            return valide(index) ? this[index].FormuleRef : "";
        }
        public bool GetBadPoint1(int index)
        {
            return valide(index) && this[index].BadPoint1;
        }
    }
}
