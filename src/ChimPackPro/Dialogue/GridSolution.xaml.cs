using System.Windows.Controls;

namespace ChimPackPro.Dialogue
{
    /// <summary>
    /// Left panel of the graph and molecule pages: the exercise statement, its information and,
    /// once unlocked (ShowSolutionExercice, guarded by CanDeblocExercice), its solution. It takes
    /// the page's view model as DataContext; its width is the view model's SolutionWidth (0 when
    /// the page holds no exercise).
    /// </summary>
    public partial class GridSolution : UserControl
    {
        public GridSolution()
        {
            InitializeComponent();
        }
    }
}
