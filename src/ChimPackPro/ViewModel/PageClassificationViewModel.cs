/*
 * Holds the display settings for the classification page: which classification is chosen, whether
 * it is drawn in 3D, and which legend shows. Setting AffichageClassificationString drives the
 * rest. It turns on exactly one legend flag, or none, and fills the gradient label and bounds.
 * Each change is raised to bindings and also broadcast through the MVVM Light messenger. The base
 * class reads Affichage3D through the possedeClassification3D override.
 */
using JalteNex;
using EvroZa;


using TelbeTra;

using System;

using Simulation;
using Thermo;
using ChimSol;
using HelixToolkit.Wpf;
using System.Windows;
using ChimPackPro.DataBase;
using PythonConsoleControl;
using System.Windows.Controls;
using DotNumerics.LinearAlgebra;
using WF = System.Windows.Forms;
using Composants;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System.Windows.Threading;
using Classification;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Command;

namespace ChimPackPro.ViewModel
{
    public class PageClassificationViewModel : PageBaseViewModel
    {
        // LEGENDES
        private String affichageClassificationString;
        /// <summary>
        /// Read by possedeClassification3D, so the base class sees the current 3D choice.
        /// </summary>
        private bool affichage3D;

        /// <summary>
        /// The three legend flags start false and stay mutually exclusive, since the classification
        /// setter rewrites all three together.
        /// </summary>
        private bool affichageLegendeBloc = false;
        private bool affichageLegendeEtat = false;
        private bool affichageLegendeGradient = false;
        private String labelGradient = null;
        /// <summary>
        /// Display strings for the ends of the gradient legend; they stay null until a gradient
        /// classification is first chosen.
        /// </summary>
        private String minGradient = null;
        private String maxGradient = null;

        public PageClassificationViewModel()
            : base("")
        {
            // Set through the properties, not the fields, so bindings and messenger listeners get
            // the initial values.
            Affichage3D = false;
            AffichageClassificationString = "Standard";
        }

        public String AffichageClassificationString
        {
            get { return affichageClassificationString; }
            set
            {
                // A null choice is ignored, so the previous classification and legend state stay
                // in place.
                if (value == null)
                    return;

                affichageClassificationString = value;
                AffichageLegendeBloc = value.Equals("Bloc");
                AffichageLegendeEtat = value.Equals("Etat");
                // Both "Electronégativité" and "Rayon" use the gradient legend; any other value,
                // such as "Standard", turns all three legend flags off.
                AffichageLegendeGradient = value.Equals("Electronégativité") ||
                    value.Equals("Rayon");
                // The label is set for every choice, but it only shows while the gradient legend
                // is visible.
                LabelGradient = value;
                // Only the two gradient choices rewrite the bounds; any other choice leaves the
                // last bounds in place, hidden with the gradient legend.
                if (value.Equals("Electronégativité"))
                {
                    MinGradient = "0,0";
                    MaxGradient = "4,0";
                }
                else if (value.Equals("Rayon"))
                {
                    MinGradient = "50 pm";
                    MaxGradient = "350 pm";
                }


                RaisePropertyChanged("AffichageClassificationString");
                // The MVVM Light overload with broadcast true also sends a PropertyChangedMessage
                // through the messenger; the old value is passed as null.
                RaisePropertyChanged<string>("AffichageClassificationString", null, value, true);
            }
        }

        public bool Affichage3D { get { return affichage3D; }
            set
            {
                affichage3D = value;
                RaisePropertyChanged("Affichage3D");
                // A bool can only flip, so !value is passed as the old value in the broadcast
                // message.
                RaisePropertyChanged("Affichage3D", !value, value, true);
            } }

        public bool AffichageLegendeBloc
        {
            get { return affichageLegendeBloc; }
            set { affichageLegendeBloc = value; RaisePropertyChanged("AffichageLegendeBloc"); }
        }

        public bool AffichageLegendeEtat
        {
            get { return affichageLegendeEtat; }
            set { affichageLegendeEtat = value; RaisePropertyChanged("AffichageLegendeEtat"); }
        }
        public bool AffichageLegendeGradient
        {
            get { return affichageLegendeGradient; }
            set { affichageLegendeGradient = value; RaisePropertyChanged("AffichageLegendeGradient"); }
        }
        public String LabelGradient
        {
            get { return labelGradient; }
            set { labelGradient = value; RaisePropertyChanged("LabelGradient"); }
        }
        public String MinGradient
        {
            get { return minGradient; }
            set { minGradient = value; RaisePropertyChanged("MinGradient"); }
        }
        public String MaxGradient
        {
            get { return maxGradient; }
            set { maxGradient = value; RaisePropertyChanged("MaxGradient"); }
        }
        /// <summary>
        /// Lets the base class ask whether the classification is currently shown in 3D.
        /// </summary>
        protected override bool possedeClassification3D()
        {
            return Affichage3D;
        }
    }
}
