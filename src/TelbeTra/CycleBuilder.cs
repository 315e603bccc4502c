/*
 * Keeps the CycleViewModel passed to its constructor, plus a fixed radius constant of 6.
 */
using System.Windows.Controls;
using EvroZa;
using GalaSoft.MvvmLight.Messaging;

namespace TelbeTra
{
    public class CycleBuilder
    {
        const int rAncre = 6;
        CycleViewModel vm;

        public CycleBuilder(CycleViewModel viewModel)
        {
            vm = viewModel;
        }

    }
}
