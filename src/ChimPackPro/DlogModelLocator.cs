
/*
 * Keeps one shared instance of each Dlog view model type in a private static field and hands it
 * out through a public static property named after the type with a lowercase first letter. Each
 * getter checks its field and, while it is null, builds the instance with the parameterless
 * constructor. Every later read returns that same cached object, so all callers share it and any
 * state it holds. Each setter replaces the cached instance, and assigning null makes the next read
 * build a new one. No property touches another property's field, so they can be read or assigned
 * in any order.
 */
namespace ChimPackPro
{
    /// <summary>
    /// Every member is static, so every instance of this class, and every caller that reads the
    /// properties through the type name, sees the same set of cached view models.
    /// </summary>
    public class DlogModelLocator
    {
        #region DlogEditeurDosageViewModel
        /// <summary>
        /// A static field without an access modifier is private, so it can be reached only through
        /// the property below. It holds null until that property is first read or a value is
        /// assigned. The same field, property, getter and setter pattern repeats for every view
        /// model type in the class.
        /// </summary>
        static DlogEditeurDosageViewModel _dlogEditeurDosageViewModel;

        /// <summary>
        /// Returns the shared DlogEditeurDosageViewModel. The getter never returns null, because a
        /// null field is always replaced by a new instance before the return statement runs.
        /// </summary>
        public static DlogEditeurDosageViewModel dlogEditeurDosageViewModel
        {
            get
            {
                // The field is null both at start-up and after a caller assigns null, and either
                // case leads to construction here. If the constructor throws, the field stays null
                // and the next read tries again.
                if (_dlogEditeurDosageViewModel == null)
                {
                    // The constructor runs on the first read of the property, not when the class
                    // is loaded. Building this view model costs nothing until something asks for
                    // it.
                    _dlogEditeurDosageViewModel = new DlogEditeurDosageViewModel();
                }
                return _dlogEditeurDosageViewModel;
            }
            // Stores the given instance with no check and no notification. Callers that already
            // fetched the previous instance keep their own reference to it.
            set
            {
                _dlogEditeurDosageViewModel = value;
            }
        }
        #endregion
        #region DlogResultatsDosageViewModel
        /// <summary>
        /// Cache for DlogResultatsDosageViewModel. It is separate from the editor field above, so
        /// the two Dosage view models never share an instance.
        /// </summary>
        static DlogResultatsDosageViewModel _dlogResultatsDosageViewModel;

        /// <summary>
        /// Two reads in a row return the same object. For example, a value set through the
        /// reference from the first read can be seen through the reference from the second.
        /// </summary>
        public static DlogResultatsDosageViewModel dlogResultatsDosageViewModel
        {
            get
            {
                if (_dlogResultatsDosageViewModel == null)
                {
                    _dlogResultatsDosageViewModel = new DlogResultatsDosageViewModel();
                }
                return _dlogResultatsDosageViewModel;
            }
            // Assigning null here drops the cached results view model. The next read of the
            // property constructs a new one in its constructor-default state.
            set
            {
                _dlogResultatsDosageViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceDosageViewModel
        /// <summary>
        /// A third Dosage-related cache, independent of the two fields above. Resetting one of the
        /// three leaves the others as they were.
        /// </summary>
        static DlogCreateExerciceDosageViewModel _dlogCreateExerciceDosageViewModel;

        /// <summary>
        /// Builds DlogCreateExerciceDosageViewModel on first use and returns the same object on
        /// each later read.
        /// </summary>
        public static DlogCreateExerciceDosageViewModel dlogCreateExerciceDosageViewModel
        {
            get
            {
                if (_dlogCreateExerciceDosageViewModel == null)
                {
                    _dlogCreateExerciceDosageViewModel = new DlogCreateExerciceDosageViewModel();
                }
                return _dlogCreateExerciceDosageViewModel;
            }
            set
            {
                _dlogCreateExerciceDosageViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurRepartitionViewModel
        /// <summary>
        /// Starts the Repartition pair: an editor view model here and a create-exercise view model
        /// below, each cached in its own field.
        /// </summary>
        static DlogEditeurRepartitionViewModel _dlogEditeurRepartitionViewModel;

        /// <summary>
        /// Lazily creates, then reuses, a single DlogEditeurRepartitionViewModel that is shared by
        /// everything that reads this property.
        /// </summary>
        public static DlogEditeurRepartitionViewModel dlogEditeurRepartitionViewModel
        {
            get
            {
                if (_dlogEditeurRepartitionViewModel == null)
                {
                    _dlogEditeurRepartitionViewModel = new DlogEditeurRepartitionViewModel();
                }
                return _dlogEditeurRepartitionViewModel;
            }
            set
            {
                _dlogEditeurRepartitionViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceRepartitionViewModel
        /// <summary>
        /// Holds the create-exercise counterpart of the Repartition editor. It starts out null,
        /// like every field in this class.
        /// </summary>
        static DlogCreateExerciceRepartitionViewModel _dlogCreateExerciceRepartitionViewModel;

        /// <summary>
        /// If a caller assigns an instance before the first read, the getter returns that instance
        /// and never calls the constructor.
        /// </summary>
        public static DlogCreateExerciceRepartitionViewModel dlogCreateExerciceRepartitionViewModel
        {
            get
            {
                if (_dlogCreateExerciceRepartitionViewModel == null)
                {
                    _dlogCreateExerciceRepartitionViewModel = new DlogCreateExerciceRepartitionViewModel();
                }
                return _dlogCreateExerciceRepartitionViewModel;
            }
            set
            {
                _dlogCreateExerciceRepartitionViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurEpHViewModel
        /// <summary>
        /// Cache for DlogEditeurEpHViewModel. Nothing here links it to the EpH create-exercise
        /// field that follows.
        /// </summary>
        static DlogEditeurEpHViewModel _dlogEditeurEpHViewModel;

        /// <summary>
        /// Returns the cached EpH editor view model. A caller that needs a clean one can assign
        /// null first and then read again.
        /// </summary>
        public static DlogEditeurEpHViewModel dlogEditeurEpHViewModel
        {
            get
            {
                if (_dlogEditeurEpHViewModel == null)
                {
                    _dlogEditeurEpHViewModel = new DlogEditeurEpHViewModel();
                }
                return _dlogEditeurEpHViewModel;
            }
            set
            {
                // The setter accepts any instance assignable to DlogEditeurEpHViewModel, including
                // a derived type. Later reads then return that object.
                _dlogEditeurEpHViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceEpHViewModel
        /// <summary>
        /// Cache for the EpH create-exercise view model, kept separately from the EpH editor
        /// instance.
        /// </summary>
        static DlogCreateExerciceEpHViewModel _dlogCreateExerciceEpHViewModel;

        /// <summary>
        /// Returns DlogCreateExerciceEpHViewModel, building it with its parameterless constructor
        /// only when the field is null.
        /// </summary>
        public static DlogCreateExerciceEpHViewModel dlogCreateExerciceEpHViewModel
        {
            get
            {
                if (_dlogCreateExerciceEpHViewModel == null)
                {
                    _dlogCreateExerciceEpHViewModel = new DlogCreateExerciceEpHViewModel();
                }
                return _dlogCreateExerciceEpHViewModel;
            }
            set
            {
                _dlogCreateExerciceEpHViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurCinRedoxViewModel
        /// <summary>
        /// Cache for DlogEditeurCinRedoxViewModel. The value lives for as long as the static field
        /// keeps it, unless the setter replaces it.
        /// </summary>
        static DlogEditeurCinRedoxViewModel _dlogEditeurCinRedoxViewModel;

        /// <summary>
        /// Because the instance is reused, any state a previous use left on the CinRedox editor
        /// view model is still there on the next read.
        /// </summary>
        public static DlogEditeurCinRedoxViewModel dlogEditeurCinRedoxViewModel
        {
            get
            {
                if (_dlogEditeurCinRedoxViewModel == null)
                {
                    _dlogEditeurCinRedoxViewModel = new DlogEditeurCinRedoxViewModel();
                }
                return _dlogEditeurCinRedoxViewModel;
            }
            set
            {
                // Replacing the instance here affects only later reads of this property.
                // References handed out earlier still point to the old object.
                _dlogEditeurCinRedoxViewModel = value;
            }
        }

        #endregion
        #region DlogCreateExerciceCinRedoxViewModel
        /// <summary>
        /// Cache for the CinRedox create-exercise view model, separate from the CinRedox editor
        /// field above.
        /// </summary>
        static DlogCreateExerciceCinRedoxViewModel _dlogCreateExerciceCinRedoxViewModel;

        /// <summary>
        /// Lazily constructs DlogCreateExerciceCinRedoxViewModel and then returns the cached
        /// object.
        /// </summary>
        public static DlogCreateExerciceCinRedoxViewModel dlogCreateExerciceCinRedoxViewModel
        {
            get
            {
                if (_dlogCreateExerciceCinRedoxViewModel == null)
                {
                    _dlogCreateExerciceCinRedoxViewModel = new DlogCreateExerciceCinRedoxViewModel();
                }
                return _dlogCreateExerciceCinRedoxViewModel;
            }
            set
            {
                _dlogCreateExerciceCinRedoxViewModel = value;
            }
        }

        #endregion

        #region DlogEditeurCinetiqueViewModel
        /// <summary>
        /// Starts the Cinetique pair of caches: the editor view model here and the create-exercise
        /// view model after it.
        /// </summary>
        static DlogEditeurCinetiqueViewModel _dlogEditeurCinetiqueViewModel;

        /// <summary>
        /// The first read builds DlogEditeurCinetiqueViewModel. For example, a read, then an
        /// assignment of null, then another read yields two different objects.
        /// </summary>
        public static DlogEditeurCinetiqueViewModel dlogEditeurCinetiqueViewModel
        {
            get
            {
                if (_dlogEditeurCinetiqueViewModel == null)
                {
                    _dlogEditeurCinetiqueViewModel = new DlogEditeurCinetiqueViewModel();
                }
                return _dlogEditeurCinetiqueViewModel;
            }
            set
            {
                _dlogEditeurCinetiqueViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceCinetiqueViewModel
        /// <summary>
        /// Cache for the Cinetique create-exercise view model. Its field and its property are
        /// separate from the Cinetique editor's.
        /// </summary>
        static DlogCreateExerciceCinetiqueViewModel _dlogCreateExerciceCinetiqueViewModel;

        /// <summary>
        /// Returns the shared DlogCreateExerciceCinetiqueViewModel, constructing it the first time
        /// the field is found null.
        /// </summary>
        public static DlogCreateExerciceCinetiqueViewModel dlogCreateExerciceCinetiqueViewModel
        {
            get
            {
                if (_dlogCreateExerciceCinetiqueViewModel == null)
                {
                    _dlogCreateExerciceCinetiqueViewModel = new DlogCreateExerciceCinetiqueViewModel();
                }
                return _dlogCreateExerciceCinetiqueViewModel;
            }
            set
            {
                _dlogCreateExerciceCinetiqueViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurMecanismeViewModel
        /// <summary>
        /// Cache for DlogEditeurMecanismeViewModel, the editor half of the Mecanisme pair.
        /// </summary>
        static DlogEditeurMecanismeViewModel _dlogEditeurMecanismeViewModel;

        /// <summary>
        /// Getting this property always yields a non-null Mecanisme editor instance, either the
        /// cached one or one built just now.
        /// </summary>
        public static DlogEditeurMecanismeViewModel dlogEditeurMecanismeViewModel
        {
            get
            {
                if (_dlogEditeurMecanismeViewModel == null)
                {
                    _dlogEditeurMecanismeViewModel = new DlogEditeurMecanismeViewModel();
                }
                return _dlogEditeurMecanismeViewModel;
            }
            set
            {
                _dlogEditeurMecanismeViewModel = value;
            }
        }

        #endregion
        #region DlogCreateExerciceMecanismeViewModel
        /// <summary>
        /// Cache for the Mecanisme create-exercise view model, kept apart from the Mecanisme editor
        /// above.
        /// </summary>
        static DlogCreateExerciceMecanismeViewModel _dlogCreateExerciceMecanismeViewModel;

        /// <summary>
        /// Builds DlogCreateExerciceMecanismeViewModel once and serves that same object until the
        /// setter replaces it.
        /// </summary>
        public static DlogCreateExerciceMecanismeViewModel dlogCreateExerciceMecanismeViewModel
        {
            get
            {
                if (_dlogCreateExerciceMecanismeViewModel == null)
                {
                    _dlogCreateExerciceMecanismeViewModel = new DlogCreateExerciceMecanismeViewModel();
                }
                return _dlogCreateExerciceMecanismeViewModel;
            }
            set
            {
                _dlogCreateExerciceMecanismeViewModel = value;
            }
        }

        #endregion

        #region DlogEditeurEquilibreViewModel
        /// <summary>
        /// Cache for DlogEditeurEquilibreViewModel. Three more Equilibre- and Stability-related
        /// caches follow, each with its own field.
        /// </summary>
        static DlogEditeurEquilibreViewModel _dlogEditeurEquilibreViewModel;

        /// <summary>
        /// Returns the shared Equilibre editor view model, constructing it lazily on the first
        /// read.
        /// </summary>
        public static DlogEditeurEquilibreViewModel dlogEditeurEquilibreViewModel
        {
            get
            {
                if (_dlogEditeurEquilibreViewModel == null)
                {
                    _dlogEditeurEquilibreViewModel = new DlogEditeurEquilibreViewModel();
                }
                return _dlogEditeurEquilibreViewModel;
            }
            set
            {
                _dlogEditeurEquilibreViewModel = value;
            }
        }
        #endregion
        #region DlogEditeurStabilityViewModel
        /// <summary>
        /// DlogEditeurStabilityViewModel sits between the Equilibre caches in the source, but it
        /// has its own field and no tie to them.
        /// </summary>
        static DlogEditeurStabilityViewModel _dlogEditeurStabilityViewModel;

        /// <summary>
        /// Returns the single Stability editor instance, building it the first time this getter
        /// finds the field null.
        /// </summary>
        public static DlogEditeurStabilityViewModel dlogEditeurStabilityViewModel
        {
            get
            {
                if (_dlogEditeurStabilityViewModel == null)
                {
                    _dlogEditeurStabilityViewModel = new DlogEditeurStabilityViewModel();
                }
                return _dlogEditeurStabilityViewModel;
            }
            set
            {
                _dlogEditeurStabilityViewModel = value;
            }
        }
        #endregion

        #region DlogCreateExerciceEquilibresViewModel
        /// <summary>
        /// The type name ends in "Equilibres", with an s. It is a different type, with a different
        /// field, from DlogCreateExerciceEquilibreViewModel below, so changes to one cache do not
        /// touch the other.
        /// </summary>
        static DlogCreateExerciceEquilibresViewModel _dlogCreateExerciceEquilibresViewModel;

        /// <summary>
        /// Returns the cached DlogCreateExerciceEquilibresViewModel. Reading the similarly named
        /// property below gives a separate object.
        /// </summary>
        public static DlogCreateExerciceEquilibresViewModel dlogCreateExerciceEquilibresViewModel
        {
            get
            {
                if (_dlogCreateExerciceEquilibresViewModel == null)
                {
                    _dlogCreateExerciceEquilibresViewModel = new DlogCreateExerciceEquilibresViewModel();
                }
                return _dlogCreateExerciceEquilibresViewModel;
            }
            set
            {
                _dlogCreateExerciceEquilibresViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceEquilibreViewModel
        /// <summary>
        /// Cache for DlogCreateExerciceEquilibreViewModel, with no s. Only its one-letter-shorter
        /// name sets it apart from the field above.
        /// </summary>
        static DlogCreateExerciceEquilibreViewModel _dlogCreateExerciceEquilibreViewModel;

        /// <summary>
        /// Lazily creates and returns the DlogCreateExerciceEquilibreViewModel instance that all
        /// callers share.
        /// </summary>
        public static DlogCreateExerciceEquilibreViewModel dlogCreateExerciceEquilibreViewModel
        {
            get
            {
                if (_dlogCreateExerciceEquilibreViewModel == null)
                {
                    _dlogCreateExerciceEquilibreViewModel = new DlogCreateExerciceEquilibreViewModel();
                }
                return _dlogCreateExerciceEquilibreViewModel;
            }
            set
            {
                _dlogCreateExerciceEquilibreViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceEllinghamViewModel
        /// <summary>
        /// Cache for DlogCreateExerciceEllinghamViewModel. It has no editor counterpart in this
        /// class.
        /// </summary>
        static DlogCreateExerciceEllinghamViewModel _dlogCreateExerciceEllinghamViewModel;

        /// <summary>
        /// Builds the Ellingham create-exercise view model on first read and reuses it afterwards.
        /// </summary>
        public static DlogCreateExerciceEllinghamViewModel dlogCreateExerciceEllinghamViewModel
        {
            get
            {
                if (_dlogCreateExerciceEllinghamViewModel == null)
                {
                    _dlogCreateExerciceEllinghamViewModel = new DlogCreateExerciceEllinghamViewModel();
                }
                return _dlogCreateExerciceEllinghamViewModel;
            }
            set
            {
                _dlogCreateExerciceEllinghamViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurBinaireViewModel
        /// <summary>
        /// Cache for DlogEditeurBinaireViewModel. The Carre and Unifac caches between it and the
        /// Binaire create-exercise cache are unrelated fields.
        /// </summary>
        static DlogEditeurBinaireViewModel _dlogEditeurBinaireViewModel;

        /// <summary>
        /// Returns the shared Binaire editor view model and constructs it only when the field is
        /// null.
        /// </summary>
        public static DlogEditeurBinaireViewModel dlogEditeurBinaireViewModel
        {
            get
            {
                if (_dlogEditeurBinaireViewModel == null)
                {
                    _dlogEditeurBinaireViewModel = new DlogEditeurBinaireViewModel();
                }
                return _dlogEditeurBinaireViewModel;
            }
            set
            {
                _dlogEditeurBinaireViewModel = value;
            }
        }
        #endregion
        #region DlogCarreViewModel
        /// <summary>
        /// Cache for DlogCarreViewModel, the only view model whose name has neither an Editeur nor
        /// a CreateExercice part in this group.
        /// </summary>
        static DlogCarreViewModel _dlogCarreViewModel;

        /// <summary>
        /// Lazily constructs DlogCarreViewModel and returns the same instance on every later read.
        /// </summary>
        public static DlogCarreViewModel dlogCarreViewModel
        {
            get
            {
                if (_dlogCarreViewModel == null)
                {
                    _dlogCarreViewModel = new DlogCarreViewModel();
                }
                return _dlogCarreViewModel;
            }
            set
            {
                _dlogCarreViewModel = value;
            }
        }
        #endregion
        #region DlogUnifacViewModel
        /// <summary>
        /// Cache for DlogUnifacViewModel, an independent singleton-style field like all the others.
        /// </summary>
        static DlogUnifacViewModel _dlogUnifacViewModel;

        /// <summary>
        /// Returns the cached DlogUnifacViewModel. Assigning null through the setter and then
        /// reading again gives a freshly constructed one.
        /// </summary>
        public static DlogUnifacViewModel dlogUnifacViewModel
        {
            get
            {
                if (_dlogUnifacViewModel == null)
                {
                    _dlogUnifacViewModel = new DlogUnifacViewModel();
                }
                return _dlogUnifacViewModel;
            }
            set
            {
                _dlogUnifacViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceBinaireViewModel
        /// <summary>
        /// Cache for the Binaire create-exercise view model. It is kept separately from the Binaire
        /// editor field even though the names match.
        /// </summary>
        static DlogCreateExerciceBinaireViewModel _dlogCreateExerciceBinaireViewModel;

        /// <summary>
        /// Builds DlogCreateExerciceBinaireViewModel once and then keeps returning it.
        /// </summary>
        public static DlogCreateExerciceBinaireViewModel dlogCreateExerciceBinaireViewModel
        {
            get
            {
                if (_dlogCreateExerciceBinaireViewModel == null)
                {
                    _dlogCreateExerciceBinaireViewModel = new DlogCreateExerciceBinaireViewModel();
                }
                return _dlogCreateExerciceBinaireViewModel;
            }
            set
            {
                _dlogCreateExerciceBinaireViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurMolViewModel
        /// <summary>
        /// First of five Mol-related caches: editor, 2D editor, bibliotheque, create-exercise and
        /// info. Each holds a different type in its own field.
        /// </summary>
        static DlogEditeurMolViewModel _dlogEditeurMolViewModel;

        /// <summary>
        /// Returns the shared DlogEditeurMolViewModel, which is a separate object from the one
        /// returned by the Mol2D property below.
        /// </summary>
        public static DlogEditeurMolViewModel dlogEditeurMolViewModel
        {
            get
            {
                if (_dlogEditeurMolViewModel == null)
                {
                    _dlogEditeurMolViewModel = new DlogEditeurMolViewModel();
                }
                return _dlogEditeurMolViewModel;
            }
            set
            {
                _dlogEditeurMolViewModel = value;
            }
        }
        #endregion
        #region DlogEditeurMol2DViewModel
        /// <summary>
        /// Cache for DlogEditeurMol2DViewModel. Resetting it does not reset the Mol editor cache
        /// above.
        /// </summary>
        static DlogEditeurMol2DViewModel _dlogEditeurMol2DViewModel;

        /// <summary>
        /// Lazily constructs the Mol2D editor view model on first read and reuses it afterwards.
        /// </summary>
        public static DlogEditeurMol2DViewModel dlogEditeurMol2DViewModel
        {
            get
            {
                if (_dlogEditeurMol2DViewModel == null)
                {
                    _dlogEditeurMol2DViewModel = new DlogEditeurMol2DViewModel();
                }
                return _dlogEditeurMol2DViewModel;
            }
            set
            {
                _dlogEditeurMol2DViewModel = value;
            }
        }
        #endregion
        #region DlogCreateBibliothequeMolViewModel
        /// <summary>
        /// Cache for DlogCreateBibliothequeMolViewModel. IR, RMN and UV each get a matching
        /// Bibliotheque cache further down.
        /// </summary>
        static DlogCreateBibliothequeMolViewModel _dlogCreateBibliothequeMolViewModel;

        /// <summary>
        /// Returns the single DlogCreateBibliothequeMolViewModel, constructing it only while the
        /// field is null.
        /// </summary>
        public static DlogCreateBibliothequeMolViewModel dlogCreateBibliothequeMolViewModel
        {
            get
            {
                if (_dlogCreateBibliothequeMolViewModel == null)
                {
                    _dlogCreateBibliothequeMolViewModel = new DlogCreateBibliothequeMolViewModel();
                }
                return _dlogCreateBibliothequeMolViewModel;
            }
            set
            {
                _dlogCreateBibliothequeMolViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceMolViewModel
        /// <summary>
        /// Cache for the Mol create-exercise view model, kept separately from the Mol editor and
        /// bibliotheque caches.
        /// </summary>
        static DlogCreateExerciceMolViewModel _dlogCreateExerciceMolViewModel;

        /// <summary>
        /// Builds DlogCreateExerciceMolViewModel on demand. A caller-assigned instance takes
        /// priority over construction.
        /// </summary>
        public static DlogCreateExerciceMolViewModel dlogCreateExerciceMolViewModel
        {
            get
            {
                if (_dlogCreateExerciceMolViewModel == null)
                {
                    _dlogCreateExerciceMolViewModel = new DlogCreateExerciceMolViewModel();
                }
                return _dlogCreateExerciceMolViewModel;
            }
            set
            {
                _dlogCreateExerciceMolViewModel = value;
            }
        }
        #endregion
        #region DlogInfoMolViewModel
        /// <summary>
        /// Cache for DlogInfoMolViewModel, the last of the Mol-related fields.
        /// </summary>
        static DlogInfoMolViewModel _dlogInfoMolViewModel;

        /// <summary>
        /// Returns the shared info view model. State left on it by one caller is seen by the next
        /// caller, because the same instance is returned.
        /// </summary>
        public static DlogInfoMolViewModel dlogInfoMolViewModel
        {
            get
            {
                if (_dlogInfoMolViewModel == null)
                {
                    _dlogInfoMolViewModel = new DlogInfoMolViewModel();
                }
                return _dlogInfoMolViewModel;
            }
            set
            {
                _dlogInfoMolViewModel = value;
            }
        }
        #endregion
        #region DlogEditeurIRViewModel
        /// <summary>
        /// Cache for DlogEditeurIRViewModel. The IR, RMN and UV fields that follow alternate
        /// between an editor cache and a bibliotheque cache.
        /// </summary>
        static DlogEditeurIRViewModel _dlogEditeurIRViewModel;

        /// <summary>
        /// Lazily constructs the IR editor view model and returns that cached object on later
        /// reads.
        /// </summary>
        public static DlogEditeurIRViewModel dlogEditeurIRViewModel
        {
            get
            {
                if (_dlogEditeurIRViewModel == null)
                {
                    _dlogEditeurIRViewModel = new DlogEditeurIRViewModel();
                }
                return _dlogEditeurIRViewModel;
            }
            set
            {
                _dlogEditeurIRViewModel = value;
            }
        }
        #endregion
        #region DlogCreateBibliothequeIRViewModel
        /// <summary>
        /// Cache for DlogCreateBibliothequeIRViewModel, separate from the IR editor field above.
        /// </summary>
        static DlogCreateBibliothequeIRViewModel _dlogCreateBibliothequeIRViewModel;

        /// <summary>
        /// Returns the single IR bibliotheque view model, building it when the field is null.
        /// </summary>
        public static DlogCreateBibliothequeIRViewModel dlogCreateBibliothequeIRViewModel
        {
            get
            {
                if (_dlogCreateBibliothequeIRViewModel == null)
                {
                    _dlogCreateBibliothequeIRViewModel = new DlogCreateBibliothequeIRViewModel();
                }
                return _dlogCreateBibliothequeIRViewModel;
            }
            set
            {
                _dlogCreateBibliothequeIRViewModel = value;
            }
        }
        #endregion
        #region DlogEditeurRMNViewModel
        /// <summary>
        /// Cache for DlogEditeurRMNViewModel, the editor half of the RMN pair.
        /// </summary>
        static DlogEditeurRMNViewModel _dlogEditeurRMNViewModel;

        /// <summary>
        /// Builds the RMN editor view model on first read. A null assignment through the setter
        /// causes a rebuild on the next read.
        /// </summary>
        public static DlogEditeurRMNViewModel dlogEditeurRMNViewModel
        {
            get
            {
                if (_dlogEditeurRMNViewModel == null)
                {
                    _dlogEditeurRMNViewModel = new DlogEditeurRMNViewModel();
                }
                return _dlogEditeurRMNViewModel;
            }
            set
            {
                _dlogEditeurRMNViewModel = value;
            }
        }
        #endregion
        #region DlogCreateBibliothequeRMNViewModel
        /// <summary>
        /// Cache for DlogCreateBibliothequeRMNViewModel, kept apart from the RMN editor cache.
        /// </summary>
        static DlogCreateBibliothequeRMNViewModel _dlogCreateBibliothequeRMNViewModel;

        /// <summary>
        /// Returns the shared RMN bibliotheque view model, created lazily with the parameterless
        /// constructor.
        /// </summary>
        public static DlogCreateBibliothequeRMNViewModel dlogCreateBibliothequeRMNViewModel
        {
            get
            {
                if (_dlogCreateBibliothequeRMNViewModel == null)
                {
                    _dlogCreateBibliothequeRMNViewModel = new DlogCreateBibliothequeRMNViewModel();
                }
                return _dlogCreateBibliothequeRMNViewModel;
            }
            set
            {
                _dlogCreateBibliothequeRMNViewModel = value;
            }
        }
        #endregion
        #region DlogEditeurUVViewModel
        /// <summary>
        /// Cache for DlogEditeurUVViewModel, the editor half of the UV pair.
        /// </summary>
        static DlogEditeurUVViewModel _dlogEditeurUVViewModel;

        /// <summary>
        /// Returns the single UV editor instance and constructs it only the first time it is
        /// needed.
        /// </summary>
        public static DlogEditeurUVViewModel dlogEditeurUVViewModel
        {
            get
            {
                if (_dlogEditeurUVViewModel == null)
                {
                    _dlogEditeurUVViewModel = new DlogEditeurUVViewModel();
                }
                return _dlogEditeurUVViewModel;
            }
            set
            {
                _dlogEditeurUVViewModel = value;
            }
        }
        #endregion
        #region DlogCreateBibliothequeUVViewModel
        /// <summary>
        /// Cache for DlogCreateBibliothequeUVViewModel, independent of the UV editor field.
        /// </summary>
        static DlogCreateBibliothequeUVViewModel _dlogCreateBibliothequeUVViewModel;

        /// <summary>
        /// Lazily builds and then reuses the UV bibliotheque view model.
        /// </summary>
        public static DlogCreateBibliothequeUVViewModel dlogCreateBibliothequeUVViewModel
        {
            get
            {
                if (_dlogCreateBibliothequeUVViewModel == null)
                {
                    _dlogCreateBibliothequeUVViewModel = new DlogCreateBibliothequeUVViewModel();
                }
                return _dlogCreateBibliothequeUVViewModel;
            }
            set
            {
                _dlogCreateBibliothequeUVViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceSpectroViewModel
        /// <summary>
        /// Cache for DlogCreateExerciceSpectroViewModel. It is one field, separate from every IR,
        /// RMN and UV cache above.
        /// </summary>
        static DlogCreateExerciceSpectroViewModel _dlogCreateExerciceSpectroViewModel;

        /// <summary>
        /// Returns the shared Spectro create-exercise view model, constructing it when the field is
        /// null.
        /// </summary>
        public static DlogCreateExerciceSpectroViewModel dlogCreateExerciceSpectroViewModel
        {
            get
            {
                if (_dlogCreateExerciceSpectroViewModel == null)
                {
                    _dlogCreateExerciceSpectroViewModel = new DlogCreateExerciceSpectroViewModel();
                }
                return _dlogCreateExerciceSpectroViewModel;
            }
            set
            {
                _dlogCreateExerciceSpectroViewModel = value;
            }
        }
        #endregion
        #region DlogBarriereRotationViewModel
        /// <summary>
        /// Cache for DlogBarriereRotationViewModel, with no paired editor or exercise field.
        /// </summary>
        static DlogBarriereRotationViewModel _dlogBarriereRotationViewModel;

        /// <summary>
        /// Builds the BarriereRotation view model on first read and returns the same object
        /// thereafter.
        /// </summary>
        public static DlogBarriereRotationViewModel dlogBarriereRotationViewModel
        {
            get
            {
                if (_dlogBarriereRotationViewModel == null)
                {
                    _dlogBarriereRotationViewModel = new DlogBarriereRotationViewModel();
                }
                return _dlogBarriereRotationViewModel;
            }
            set
            {
                _dlogBarriereRotationViewModel = value;
            }
        }
        #endregion
        #region DlogModeVibrationViewModel
        /// <summary>
        /// Cache for DlogModeVibrationViewModel, an independent lazily built instance.
        /// </summary>
        static DlogModeVibrationViewModel _dlogModeVibrationViewModel;

        /// <summary>
        /// Returns the cached ModeVibration view model. Callers that need a new one must assign
        /// null through the setter first.
        /// </summary>
        public static DlogModeVibrationViewModel dlogModeVibrationViewModel
        {
            get
            {
                if (_dlogModeVibrationViewModel == null)
                {
                    _dlogModeVibrationViewModel = new DlogModeVibrationViewModel();
                }
                return _dlogModeVibrationViewModel;
            }
            set
            {
                _dlogModeVibrationViewModel = value;
            }
        }
        #endregion
        #region DlogGrapheOptionsViewModel
        /// <summary>
        /// Cache for DlogGrapheOptionsViewModel. The property declaration follows it directly, but
        /// the pattern is the same as elsewhere.
        /// </summary>
        static DlogGrapheOptionsViewModel _dlogGrapheOptionsViewModel;
        /// <summary>
        /// Every reader of this property gets the same graph-options view model, so a change made
        /// through one reference is seen by all.
        /// </summary>
        public static DlogGrapheOptionsViewModel dlogGrapheOptionsViewModel
        {
            get
            {
                if (_dlogGrapheOptionsViewModel == null)
                {
                    _dlogGrapheOptionsViewModel = new DlogGrapheOptionsViewModel();
                }
                return _dlogGrapheOptionsViewModel;
            }
            set
            {
                _dlogGrapheOptionsViewModel = value;
            }
        }
        #endregion

        #region DlogAboutViewModel
        /// <summary>
        /// Cache for DlogAboutViewModel, built only if the property is ever read.
        /// </summary>
        static DlogAboutViewModel _dlogAboutViewModel;

        /// <summary>
        /// Returns the single DlogAboutViewModel, lazily constructed on first access.
        /// </summary>
        public static DlogAboutViewModel dlogAboutViewModel
        {
            get
            {
                if (_dlogAboutViewModel == null)
                {
                    _dlogAboutViewModel = new DlogAboutViewModel();
                }
                return _dlogAboutViewModel;
            }
            set
            {
                _dlogAboutViewModel = value;
            }
        }
        #endregion

        #region DlogAbsorptionEmissionViewModel
        /// <summary>
        /// Cache for DlogAbsorptionEmissionViewModel, unrelated to the spectroscopy caches above.
        /// </summary>
        static DlogAbsorptionEmissionViewModel _dlogAbsorptionEmissionViewModel;

        /// <summary>
        /// Lazily creates and reuses the AbsorptionEmission view model.
        /// </summary>
        public static DlogAbsorptionEmissionViewModel dlogAbsorptionEmissionViewModel
        {
            get
            {
                if (_dlogAbsorptionEmissionViewModel == null)
                {
                    _dlogAbsorptionEmissionViewModel = new DlogAbsorptionEmissionViewModel();
                }
                return _dlogAbsorptionEmissionViewModel;
            }
            set
            {
                _dlogAbsorptionEmissionViewModel = value;
            }
        }
        #endregion

        #region DlogAutomateViewModel
        /// <summary>
        /// Cache for DlogAutomateViewModel. Like every field here, it stays null until it is first
        /// read or assigned.
        /// </summary>
        static DlogAutomateViewModel _dlogAutomateViewModel;

        /// <summary>
        /// Returns the shared Automate view model. It is constructed once and then cached until
        /// replaced.
        /// </summary>
        public static DlogAutomateViewModel dlogAutomateViewModel
        {
            get
            {
                if (_dlogAutomateViewModel == null)
                {
                    _dlogAutomateViewModel = new DlogAutomateViewModel();
                }
                return _dlogAutomateViewModel;
            }
            set
            {
                _dlogAutomateViewModel = value;
            }
        }
        #endregion

        #region DlogSetMotPasseViewModel
        /// <summary>
        /// Cache for DlogSetMotPasseViewModel. It is a separate instance from
        /// DlogAskMotPasseViewModel below, so the two share no state through this class.
        /// </summary>
        static DlogSetMotPasseViewModel _dlogSetMotPasseViewModel;

        /// <summary>
        /// Returns the cached SetMotPasse view model. Values left on it persist to the next read
        /// unless a caller resets the property by assigning null.
        /// </summary>
        public static DlogSetMotPasseViewModel dlogSetMotPasseViewModel
        {
            get
            {
                if (_dlogSetMotPasseViewModel == null)
                {
                    _dlogSetMotPasseViewModel = new DlogSetMotPasseViewModel();
                }
                return _dlogSetMotPasseViewModel;
            }
            set
            {
                _dlogSetMotPasseViewModel = value;
            }
        }
        #endregion

        #region DlogAskMotPasseViewModel
        /// <summary>
        /// Cache for DlogAskMotPasseViewModel, independent of the SetMotPasse field above.
        /// </summary>
        static DlogAskMotPasseViewModel _dlogAskMotPasseViewModel;

        /// <summary>
        /// Builds the AskMotPasse view model on first read and keeps returning that same instance.
        /// </summary>
        public static DlogAskMotPasseViewModel dlogAskMotPasseViewModel
        {
            get
            {
                if (_dlogAskMotPasseViewModel == null)
                {
                    _dlogAskMotPasseViewModel = new DlogAskMotPasseViewModel();
                }
                return _dlogAskMotPasseViewModel;
            }
            set
            {
                _dlogAskMotPasseViewModel = value;
            }
        }
        #endregion

        #region DlogPreferencesViewModel
        /// <summary>
        /// Cache for DlogPreferencesViewModel, shared by all readers of the property below.
        /// </summary>
        static DlogPreferencesViewModel _dlogPreferencesViewModel;

        /// <summary>
        /// Lazily constructs the Preferences view model and returns it on every later read.
        /// </summary>
        public static DlogPreferencesViewModel dlogPreferencesViewModel
        {
            get
            {
                if (_dlogPreferencesViewModel == null)
                {
                    _dlogPreferencesViewModel = new DlogPreferencesViewModel();
                }
                return _dlogPreferencesViewModel;
            }
            set
            {
                _dlogPreferencesViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurCalculOMViewModel
        /// <summary>
        /// Cache for DlogEditeurCalculOMViewModel. It is paired in name with the results cache
        /// below, but the two fields are separate.
        /// </summary>
        static DlogEditeurCalculOMViewModel _dlogEditeurCalculOMViewModel;

        /// <summary>
        /// Returns the shared CalculOM editor view model, constructing it when the field is null.
        /// </summary>
        public static DlogEditeurCalculOMViewModel dlogEditeurCalculOMViewModel
        {
            get
            {
                if (_dlogEditeurCalculOMViewModel == null)
                {
                    _dlogEditeurCalculOMViewModel = new DlogEditeurCalculOMViewModel();
                }
                return _dlogEditeurCalculOMViewModel;
            }
            set
            {
                _dlogEditeurCalculOMViewModel = value;
            }
        }
        #endregion
        #region DlogResultatsCalculOMViewModel
        /// <summary>
        /// Cache for DlogResultatsCalculOMViewModel, kept apart from the CalculOM editor instance.
        /// </summary>
        static DlogResultatsCalculOMViewModel _dlogResultatsCalculOMViewModel;

        /// <summary>
        /// Returns the single CalculOM results view model, built lazily with its parameterless
        /// constructor.
        /// </summary>
        public static DlogResultatsCalculOMViewModel dlogResultatsCalculOMViewModel
        {
            get
            {
                if (_dlogResultatsCalculOMViewModel == null)
                {
                    _dlogResultatsCalculOMViewModel = new DlogResultatsCalculOMViewModel();
                }
                return _dlogResultatsCalculOMViewModel;
            }
            set
            {
                _dlogResultatsCalculOMViewModel = value;
            }
        }
        #endregion

        #region DlogOutilLabelViewModel
        /// <summary>
        /// Cache for DlogOutilLabelViewModel. The OutilMassif cache that follows is a different
        /// field.
        /// </summary>
        static DlogOutilLabelViewModel _dlogOutilLabelViewModel;

        /// <summary>
        /// Builds the OutilLabel view model once and reuses it until the setter replaces it.
        /// </summary>
        public static DlogOutilLabelViewModel dlogOutilLabelViewModel
        {
            get
            {
                if (_dlogOutilLabelViewModel == null)
                {
                    _dlogOutilLabelViewModel = new DlogOutilLabelViewModel();
                }
                return _dlogOutilLabelViewModel;
            }
            set
            {
                _dlogOutilLabelViewModel = value;
            }
        }
        #endregion

        #region DlogOutilMassifViewModel
        /// <summary>
        /// Cache for DlogOutilMassifViewModel, independent of the OutilLabel cache.
        /// </summary>
        static DlogOutilMassifViewModel _dlogOutilMassifViewModel;

        /// <summary>
        /// Returns the shared OutilMassif view model and constructs it on the first read.
        /// </summary>
        public static DlogOutilMassifViewModel dlogOutilMassifViewModel
        {
            get
            {
                if (_dlogOutilMassifViewModel == null)
                {
                    _dlogOutilMassifViewModel = new DlogOutilMassifViewModel();
                }
                return _dlogOutilMassifViewModel;
            }
            set
            {
                _dlogOutilMassifViewModel = value;
            }
        }
        #endregion

        #region DlogCouplageViewModel
        /// <summary>
        /// Cache for DlogCouplageViewModel, a standalone lazily built instance.
        /// </summary>
        static DlogCouplageViewModel _dlogCouplageViewModel;

        /// <summary>
        /// Lazily creates and returns the one Couplage view model shared by all callers.
        /// </summary>
        public static DlogCouplageViewModel dlogCouplageViewModel
        {
            get
            {
                if (_dlogCouplageViewModel == null)
                {
                    _dlogCouplageViewModel = new DlogCouplageViewModel();
                }
                return _dlogCouplageViewModel;
            }
            set
            {
                _dlogCouplageViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurCycleViewModel
        /// <summary>
        /// Cache for DlogEditeurCycleViewModel, with no create-exercise counterpart in this class.
        /// </summary>
        static DlogEditeurCycleViewModel _dlogEditeurCycleViewModel;

        /// <summary>
        /// Returns the cached Cycle editor view model, building it when the field is null.
        /// </summary>
        public static DlogEditeurCycleViewModel dlogEditeurCycleViewModel
        {
            get
            {
                if (_dlogEditeurCycleViewModel == null)
                {
                    _dlogEditeurCycleViewModel = new DlogEditeurCycleViewModel();
                }
                return _dlogEditeurCycleViewModel;
            }
            set
            {
                _dlogEditeurCycleViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurOrbitalesFrontieresViewModel
        /// <summary>
        /// Cache for DlogEditeurOrbitalesFrontieresViewModel, the editor half of the
        /// OrbitalesFrontieres pair.
        /// </summary>
        static DlogEditeurOrbitalesFrontieresViewModel _dlogEditeurOrbitalesFrontieresViewModel;

        /// <summary>
        /// Builds the OrbitalesFrontieres editor view model on first read and returns the same
        /// object afterwards.
        /// </summary>
        public static DlogEditeurOrbitalesFrontieresViewModel dlogEditeurOrbitalesFrontieresViewModel
        {
            get
            {
                if (_dlogEditeurOrbitalesFrontieresViewModel == null)
                {
                    _dlogEditeurOrbitalesFrontieresViewModel = new DlogEditeurOrbitalesFrontieresViewModel();
                }
                return _dlogEditeurOrbitalesFrontieresViewModel;
            }
            set
            {
                _dlogEditeurOrbitalesFrontieresViewModel = value;
            }
        }
        #endregion
        #region DlogCreateExerciceOrbitalesFrontieresViewModel
        /// <summary>
        /// Cache for the OrbitalesFrontieres create-exercise view model, separate from the editor
        /// field above.
        /// </summary>
        static DlogCreateExerciceOrbitalesFrontieresViewModel _dlogCreateExerciceOrbitalesFrontieresViewModel;

        /// <summary>
        /// Returns the shared DlogCreateExerciceOrbitalesFrontieresViewModel, constructing it only
        /// while the field is null.
        /// </summary>
        public static DlogCreateExerciceOrbitalesFrontieresViewModel dlogCreateExerciceOrbitalesFrontieresViewModel
        {
            get
            {
                if (_dlogCreateExerciceOrbitalesFrontieresViewModel == null)
                {
                    _dlogCreateExerciceOrbitalesFrontieresViewModel = new DlogCreateExerciceOrbitalesFrontieresViewModel();
                }
                return _dlogCreateExerciceOrbitalesFrontieresViewModel;
            }
            set
            {
                _dlogCreateExerciceOrbitalesFrontieresViewModel = value;
            }
        }
        #endregion

        #region DlogEditeurComplexeViewModel
        /// <summary>
        /// Cache for DlogEditeurComplexeViewModel, the last view model cached by this class.
        /// </summary>
        static DlogEditeurComplexeViewModel _dlogEditeurComplexeViewModel;

        /// <summary>
        /// Returns the single Complexe editor view model. It is lazily built and then reused, like
        /// every other property here.
        /// </summary>
        public static DlogEditeurComplexeViewModel dlogEditeurComplexeViewModel
        {
            get
            {
                if (_dlogEditeurComplexeViewModel == null)
                {
                    _dlogEditeurComplexeViewModel = new DlogEditeurComplexeViewModel();
                }
                return _dlogEditeurComplexeViewModel;
            }
            set
            {
                _dlogEditeurComplexeViewModel = value;
            }
        }
        #endregion
    }



}
