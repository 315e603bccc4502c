/*
 * Keeps one shared main view model and one shared view model per page in static fields, which
 * every locator object shares. Each page property creates its instance on first read and returns
 * that same instance afterwards. No member here sets a page field back to null, so a page view
 * model keeps its state for the rest of the process. The main view model is created by the
 * constructor or by MainStatic, and it can be dropped by ClearMain or Cleanup, after which the
 * next read builds a new one.
 */
using System.Windows;
using EvroZa;
using TelbeTra;
using JalteNex;
using ChimPackPro.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Spectrosopie;

namespace ChimPackPro.ViewModel
{
    public class ViewModelLocator
    {
        /// <summary>
        /// Creating a locator creates the main view model only when none exists, so later locators
        /// reuse the same one.
        /// </summary>
        public ViewModelLocator()
        {
            CreateMain();
        }

        // Main
        private static MainViewModel mainVM;
        /// <summary>
        /// Rebuilds the main view model after ClearMain has dropped it.
        /// </summary>
        public static MainViewModel MainStatic
        {
            get
            {
                if (mainVM == null) CreateMain();
                return mainVM;
            }
        }
        /// <summary>
        /// Gives instance access for code that holds a locator object, returning the very object
        /// MainStatic returns.
        /// </summary>
        public MainViewModel Main
        {
            get { return MainStatic; }
        }
        /// <summary>
        /// Requires an existing main view model, because Cleanup is called on the field without a
        /// null check. Calling ClearMain twice in a row throws NullReferenceException on the second
        /// call.
        /// </summary>
        public static void ClearMain()
        {
            mainVM.Cleanup();
            mainVM = null;
        }
        /// <summary>
        /// Does nothing when a main view model already exists.
        /// </summary>
        public static void CreateMain()
        {
            if (mainVM == null)
            {
                mainVM = new MainViewModel();
            }
        }

        /// <summary>
        /// Releases only the main view model, and the page view models stay cached.
        /// </summary>
        public static void Cleanup()
        {
            ClearMain();
        }

        /// <summary>
        /// Each field stays null until its page property is first read. Page constructors therefore
        /// run on demand, not when the locator is built.
        /// </summary>
        private static PageAccueilViewModel pageAccueilVM;
        private static PageDosageViewModel pageDosageVM;
        private static PageRepartitionViewModel pageRepartitionVM;
        private static PageEpHViewModel pageEpHVM;
        private static PageCinRedoxViewModel pageCinRedoxVM;
        private static PageEquilibreViewModel pageEquilibreVM;
        private static PageEllinghamViewModel pageEllinghamVM;
        private static PageStabilityViewModel pageStabilityVM;
        private static PageMelangeViewModel pageMelangeVM;
        private static PageBinaireViewModel pageBinaireVM;
        private static PageOMViewModel pageOMVM;
        private static PageOAViewModel pageOAVM;
        private static PageOFViewModel pageOFVM;
        private static PageFragmentsViewModel pageFragmentsVM;
        private static PageCycleViewModel pageCycleVM;
        private static PageStereochimieViewModel pageStereochimieVM;
        private static PageEpotCRViewModel pageEpotCRVM;
        private static PageRMNViewModel pageRMNVM;
        private static PageIRViewModel pageIRVM;
        private static PageUVViewModel pageUVVM;
        private static PageClassificationViewModel pageClassificationVM;
        private static PageCinetiqueViewModel pageCinetiqueVM;
        private static PageMecanismeViewModel pageMecanismeVM;
        private static PageReacteurViewModel pageReacteurVM;
        private static PageAutomateViewModel pageAutomateVM;
        private static PageCristalViewModel pageCristalVM;
        private static PageDocumentsViewModel pageDocumentsVM;
        private static PageCalculateurViewModel pageCalculateurVM;
        private static PageTableurViewModel pageTableurVM;
        private static PageGrapheurViewModel pageGrapheurVM;
        private static PageArduinoViewModel pageArduinoVM;

        /// <summary>
        /// The first read constructs the page view model, and every later read returns the cached
        /// one.
        /// </summary>
        public static PageAccueilViewModel PageAccueilViewModel
        {
            get
            {
                if(pageAccueilVM == null) pageAccueilVM = new PageAccueilViewModel();
                return pageAccueilVM;
            }
        }
        /// <summary>
        /// The page's constructor runs on whichever thread first reads this property. No lock
        /// guards the null check.
        /// </summary>
        public static PageDosageViewModel PageDosageViewModel
        {
            get
            {
                if(pageDosageVM == null) pageDosageVM = new PageDosageViewModel();
                return pageDosageVM;
            }
        }
        public static PageRepartitionViewModel PageRepartitionViewModel
        {
            get
            {
                if(pageRepartitionVM == null) pageRepartitionVM = new PageRepartitionViewModel();
                return pageRepartitionVM;
            }
        }
        public static PageEpHViewModel PageEpHViewModel
        {
            get
            {
                if (pageEpHVM == null) pageEpHVM = new PageEpHViewModel();
                return pageEpHVM;
            }
        }
        public static PageCinRedoxViewModel PageCinRedoxViewModel
        {
            get
            {
                if (pageCinRedoxVM == null) pageCinRedoxVM = new PageCinRedoxViewModel();
                return pageCinRedoxVM;
            }
        }
        /// <summary>
        /// The properties follow a different order from the fields. The order has no effect,
        /// because each property reads and writes only its own field.
        /// </summary>
        public static PageCinetiqueViewModel PageCinetiqueViewModel
        {
            get
            {
                if (pageCinetiqueVM == null) pageCinetiqueVM = new PageCinetiqueViewModel();
                return pageCinetiqueVM;
            }
        }
        public static PageMecanismeViewModel PageMecanismeViewModel
        {
            get
            {
                if (pageMecanismeVM == null) pageMecanismeVM = new PageMecanismeViewModel();
                return pageMecanismeVM;
            }
        }
        public static PageReacteurViewModel PageReacteurViewModel
        {
            get
            {
                if (pageReacteurVM == null) pageReacteurVM = new PageReacteurViewModel();
                return pageReacteurVM;
            }
        }
        /// <summary>
        /// Reading any page property never touches another page's field, so each page is created
        /// independently of the others.
        /// </summary>
        public static PageEquilibreViewModel PageEquilibreViewModel
        {
            get
            {
                if (pageEquilibreVM == null) pageEquilibreVM = new PageEquilibreViewModel();
                return pageEquilibreVM;
            }
        }
        public static PageEllinghamViewModel PageEllinghamViewModel
        {
            get
            {
                if (pageEllinghamVM == null) pageEllinghamVM = new PageEllinghamViewModel();
                return pageEllinghamVM;
            }
        }
        public static PageStabilityViewModel PageStabilityViewModel
        {
            get
            {
                if (pageStabilityVM == null) pageStabilityVM = new PageStabilityViewModel();
                return pageStabilityVM;
            }
        }
        public static PageMelangeViewModel PageMelangeViewModel
        {
            get
            {
                if (pageMelangeVM == null) pageMelangeVM = new PageMelangeViewModel();
                return pageMelangeVM;
            }
        }
        public static PageBinaireViewModel PageBinaireViewModel
        {
            get
            {
                if (pageBinaireVM == null) pageBinaireVM = new PageBinaireViewModel();
                return pageBinaireVM;
            }
        }
        public static PageAutomateViewModel PageAutomateViewModel
        {
            get
            {
                if (pageAutomateVM == null) pageAutomateVM = new PageAutomateViewModel();
                return pageAutomateVM;
            }
        }
        public static PageCristalViewModel PageCristalViewModel
        {
            get
            {
                if (pageCristalVM == null) pageCristalVM = new PageCristalViewModel();
                return pageCristalVM;
            }
        }
        /// <summary>
        /// Reading this property twice yields one instance, so every caller shares the same page
        /// state.
        /// </summary>
        public static PageOMViewModel PageOMViewModel
        {
            get
            {
                if (pageOMVM == null) pageOMVM = new PageOMViewModel();
                return pageOMVM;
            }
        }
        public static PageCycleViewModel PageCycleViewModel
        {
            get
            {
                if (pageCycleVM == null) pageCycleVM = new PageCycleViewModel();
                return pageCycleVM;
            }
        }
        public static PageOAViewModel PageOAViewModel
        {
            get
            {
                if (pageOAVM == null) pageOAVM = new PageOAViewModel();
                return pageOAVM;
            }
        }
        public static PageOFViewModel PageOFViewModel
        {
            get
            {
                if (pageOFVM == null) pageOFVM = new PageOFViewModel();
                return pageOFVM;
            }
        }
        /// <summary>
        /// Once built, this view model stays referenced by the static field for the rest of the
        /// process.
        /// </summary>
        public static PageFragmentsViewModel PageFragmentsViewModel
        {
            get
            {
                if (pageFragmentsVM == null) pageFragmentsVM = new PageFragmentsViewModel();
                return pageFragmentsVM;
            }
        }
        public static PageStereochimieViewModel PageStereochimieViewModel
        {
            get
            {
                if (pageStereochimieVM == null) pageStereochimieVM = new PageStereochimieViewModel();
                return pageStereochimieVM;
            }
        }
        public static PageEpotCRViewModel PageEpotCRViewModel
        {
            get
            {
                if (pageEpotCRVM == null) pageEpotCRVM = new PageEpotCRViewModel();
                return pageEpotCRVM;
            }
        }
        public static PageRMNViewModel PageRMNViewModel
        {
            get
            {
                if (pageRMNVM == null) pageRMNVM = new PageRMNViewModel();
                return pageRMNVM;
            }
        }
        public static PageIRViewModel PageIRViewModel
        {
            get
            {
                if (pageIRVM == null) pageIRVM = new PageIRViewModel();
                return pageIRVM;
            }
        }
        /// <summary>
        /// The first read runs the PageUVViewModel constructor, which builds its graph and molecule
        /// view models. OnLoaded is not called here.
        /// </summary>
        public static PageUVViewModel PageUVViewModel
        {
            get
            {
                if (pageUVVM == null) pageUVVM = new PageUVViewModel();
                return pageUVVM;
            }
        }
        /// <summary>
        /// A second read does not run the constructor again.
        /// </summary>
        public static PageClassificationViewModel PageClassificationViewModel
        {
            get
            {
                if(pageClassificationVM == null) pageClassificationVM = new PageClassificationViewModel();
                return pageClassificationVM;
            }
        }
        public static PageCalculateurViewModel PageCalculateurViewModel
        {
            get
            {
                if (pageCalculateurVM == null) pageCalculateurVM = new PageCalculateurViewModel();
                return pageCalculateurVM;
            }
        }
        public static PageDocumentsViewModel PageDocumentsViewModel
        {
            get
            {
                if (pageDocumentsVM == null) pageDocumentsVM = new PageDocumentsViewModel();
                return pageDocumentsVM;
            }
        }
        /// <summary>
        /// The cached instance is still returned after ClearMain, which resets only the main view
        /// model.
        /// </summary>
        public static PageTableurViewModel PageTableurViewModel
        {
            get
            {
                if (pageTableurVM == null) pageTableurVM = new PageTableurViewModel();
                return pageTableurVM;
            }
        }
        /// <summary>
        /// Written over two lines, but it behaves the same as the other page properties.
        /// </summary>
        public static PageGrapheurViewModel PageGrapheurViewModel
        {
            get
            {
                if (pageGrapheurVM == null)
                    pageGrapheurVM = new PageGrapheurViewModel();
                return pageGrapheurVM;
            }
        }
        /// <summary>
        /// As with every page property, nothing in this class disposes of or resets the instance it
        /// creates.
        /// </summary>
        public static PageArduinoViewModel PageArduinoViewModel
        {
            get
            {
                if (pageArduinoVM == null)
                    pageArduinoVM = new PageArduinoViewModel();
                return pageArduinoVM;
            }
        }
    }
}
