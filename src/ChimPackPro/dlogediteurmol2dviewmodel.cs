/*
 * View model for the 2D molecule editor. It owns the Mol2DViewModel that the dialog draws in,
 * loads a molecule into that model's builder with Prepare, and returns the first molecule of the
 * builder's list with Finalise2D. It also exposes Undo and Redo commands backed by two stacks of
 * molecules.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;
using System.Windows.Input;
using System.Windows;
using System.Windows.Resources;
using System.Windows.Markup;
using System.Windows.Controls;

namespace ChimPackPro
{
    public class DlogEditeurMol2DViewModel : DlogBaseViewModel
    {
        #region membres
        private Stack<TelriTia.TelbeTra> undoStack;
        private Stack<TelriTia.TelbeTra> redoStack;
        private TelriTia.Mol2DViewModel mol2DVM;
        private RelayCommand doUndoImpl;
        private RelayCommand doRedoImpl;
        #endregion
        #region constructeurs
        public DlogEditeurMol2DViewModel()
        {
            this.undoStack = new Stack<TelriTia.TelbeTra>();
            this.redoStack = new Stack<TelriTia.TelbeTra>();
            // Each command is enabled only while its stack holds at least one molecule.
            this.doUndoImpl = new RelayCommand(doUndo, () => { return (undoStack.Count > 0); });
            this.doRedoImpl = new RelayCommand(doRedo, () => { return (redoStack.Count > 0); });
            this.Mol2DVM = new TelriTia.Mol2DViewModel("Editeur2D");
            // The editor starts with "O" and Z = 8 selected, and with the default cycle "C6"
            // executed.
            this.Mol2DVM.SelectAtom("O", 8);
            this.Mol2DVM.ExecuteDefaultCycle("C6");
        }
        #endregion
        #region proprietes
        public TelriTia.Mol2DViewModel Mol2DVM
        {
            get
            {
                return mol2DVM;
            }
            set
            {
                mol2DVM = value;
            }
        }
        #endregion
        #region methodes
        public void Prepare(TelriTia.TelbeTra mol)
        {
            Mol2DVM.Mol2DBuilder.Update2DFrom(mol);
        }
        /// <summary>
        /// Requires the builder's molecule list to be a TelbeTraArray holding at least one entry;
        /// only the first molecule is returned.
        /// </summary>
        public TelriTia.TelbeTra Finalise2D()
        {
            return ((TelriTia.TelbeTraArray)Mol2DVM.Mol2DBuilder._mInfo._mol_list)[0];
        }
        #endregion
        #region commandes
        public ICommand Undo
        {
            get
            {
                return doUndoImpl;
            }
        }
        public ICommand Redo
        {
            get
            {
                return doRedoImpl;
            }
        }


        private void doUndo()
        {
        }
        private void doRedo()
        {
        }


        #endregion
        #region accesseurs


        #endregion
        #region mise a a jour des vues


        #endregion
        #region getters et setters



        #endregion
    }
}
