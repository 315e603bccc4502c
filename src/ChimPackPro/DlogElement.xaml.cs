/*
 * Shows one chemical element, found by atomic number through ClassificationDB: symbol, name,
 * rounded molar mass and Z go into labels, and radius, electronegativity, ionisation potential,
 * electron affinity and configuration go into a list of LigneInfoClassification rows. If no
 * element matches Z, nothing is filled in.
 */
using System.Windows;
using System.Windows.Controls;
using Classification;

namespace ChimPackPro
{
    /// <summary>
    /// Logique d'interaction pour DlogElement.xaml
    /// </summary>
    public partial class DlogElement : Window
    {
        /// <summary>
        /// Créer une dialog avec les information de l'élément dont le numéro atomique est passé en param
        /// </summary>
        /// <param name="Z"></param>
        public DlogElement(int Z)
        {
            InitializeComponent();

            ElementDB element = ClassificationDB.ElementByZ(Z);
            if (element != null)
            {
                labelElement.Content = element.Symbole;
                labelNom.Content = element.Nom;
                // Rounds to one decimal, parses it back and prints it again, which drops a
                // trailing zero: 12.011 becomes "12.0", then 12, then "12 g/mol".
                labelMasse.Content = (double.Parse(element.Masse.ToString("0.0"))).ToString() + " g/mol";
                labelZ.Content = Z.ToString();

                double d;
                d = element.Rayon_atomique;
                // Scaled by 1000 to show under the pm unit, with default formatting rather than
                // one decimal.
                d = d * 1000;
                listBox.Items.Add(new LigneInfoClassification("Rayon atomique : ", d.ToString(), "pm"));
                listBox.Items.Add(new LigneInfoClassification("Electronégativité (Pauling) : ", element.Electroneg.ToString("0.0"), ""));
                listBox.Items.Add(new LigneInfoClassification("Potentiel ionisation : ", element.PI.ToString("0.0"),"eV"));
                listBox.Items.Add(new LigneInfoClassification("Affinité électronique : ", element.AE.ToString("0.0"), "eV"));

                listBox.Items.Add(new LigneInfoClassification("Configuration électronique : ", element.Configuration, ""));
            }

            
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
