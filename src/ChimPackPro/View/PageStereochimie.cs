/*
 * Page titled "Stéréochimie" with flag_afficheMol true and flag_afficheGraphe false; the
 * constructor binds four molecule views to MolVM through MolVM4 of one PageMolViewModel.
 */
using System.Windows;
using EvroZa;
namespace ChimPackPro.View
{
    public class PageStereochimie : PageBaseGrapheMol
    {
        public PageStereochimie() : base(ChimPackPro.ViewModel.ViewModelLocator.PageStereochimieViewModel, "Stéréochimie", flag_afficheMol : true, flag_afficheGraphe : false)
        {

            molView.MolIdentifier = ((ViewModel.PageMolViewModel)(this.DataContext)).MolIdentifier;
            molView.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM;

            // Each extra view reuses the base identifier with a numeric suffix, so "M" gives
            // "M_2", "M_3" and "M_4", keeping all four identifiers distinct.
            molView2.MolIdentifier = ((ViewModel.PageMolViewModel)(this.DataContext)).MolIdentifier + "_2";
            molView2.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM2;

            molView3.MolIdentifier = ((ViewModel.PageMolViewModel)(this.DataContext)).MolIdentifier + "_3";
            molView3.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM3;

            molView4.MolIdentifier = ((ViewModel.PageMolViewModel)(this.DataContext)).MolIdentifier + "_4";
            molView4.DataContext = ((ViewModel.PageMolViewModel)(this.DataContext)).MolVM4;


        }
    }
}
