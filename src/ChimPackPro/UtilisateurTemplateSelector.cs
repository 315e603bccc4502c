using System.Windows;
using System.Windows.Controls;
using JalteNex;

namespace ChimPackPro
{
    /// <summary>
    /// TemplateSelector pour différencier les données dans les DataGrid :
    /// - Prof affiché en jaune
    /// - Eleve affiché en vert
    /// - données du logiciels en blanc
    /// </summary>
    public class UtilisateurTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TemplateAD { set; get; }
        public DataTemplate TemplateProf { set; get; }
        public DataTemplate TemplateEleve { set; get; }

        /// <summary>
        /// Items that are not ADSelectRow, null included, fall back to the default template.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            ADSelectRow s = item as ADSelectRow;
            if (s == null)
                return base.SelectTemplate(item, container);
            // Matching is exact and case-sensitive; any other Auteur, null included, gets
            // TemplateAD.
            if (s.Auteur == "PROF") return TemplateProf;
            if (s.Auteur == "ELEVE") return TemplateEleve;
            return TemplateAD;
        }
    }
}
