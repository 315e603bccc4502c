/*
 * Exposes a long set of named string lists as dependency properties of type StringCollection, on a
 * DependencyObject that also implements INotifyPropertyChanged. Each list pairs a public static
 * registration, whose metadata holds one default StringCollection, with a wrapper property. The
 * wrapper's getter reads the value through GetValue. Its setter stores the value through SetValue
 * and then calls RaisePropertyChangedEvent with the wrapper's own name. RaisePropertyChangedEvent
 * raises PropertyChanged only when ExistProperty finds a property of that name through
 * TypeDescriptor and a handler is attached; setters catch and drop every exception, while getters
 * let theirs propagate.
 */
using System;
using System.Windows;
using System.Collections.Specialized;
using System.ComponentModel;

using GalaSoft.MvvmLight;

namespace ChimPackPro
{
	/// <summary>
	/// Values stored here belong to each instance. A list that was never assigned reads the single
	/// default StringCollection created at registration, and every instance shares that default. As
	/// a DependencyObject, an instance must be read and written from the thread that created it,
	/// because GetValue and SetValue throw InvalidOperationException on any other thread.
	/// </summary>
	public class ListeHelper : DependencyObject, INotifyPropertyChanged
	{
		#region METHODES DEPENDANCY PROPERTIES (PUBLIC API)

        #region Dans diagramDesigner
        /// <summary>
        /// Registered under the string ListeDosageAcideProperty, while the wrapper and its
        /// PropertyChanged event use ListeDosageAcide, so ListeDosageAcideProperty.Name and the
        /// event's PropertyName differ. Register throws ArgumentException if ListeHelper registers
        /// the same name twice. Inside a static initializer that becomes a
        /// TypeInitializationException the first time the class is used, so any new list needs a
        /// name not used by any other registration here.
        /// </summary>
        public static DependencyProperty ListeDosageAcideProperty = DependencyProperty.Register("ListeDosageAcideProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The StringCollection passed to PropertyMetadata is built once, when the static fields
        /// initialize, and every ListeHelper returns it until that helper assigns its own
        /// ListeDosageCplx. Worked case: with helpers a and b both untouched,
        /// a.ListeDosageCplx.Add("x") makes b.ListeDosageCplx.Count equal 1, because both getters
        /// return the same object.
        /// </summary>
        public static DependencyProperty ListeDosageCplxProperty = DependencyProperty.Register("ListeDosageCplxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Only this field object keys the value in GetValue and SetValue. The registered string
        /// ListeDosageRedoxProperty is what ListeDosageRedoxProperty.Name reports and plays no part
        /// in reading or writing the value.
        /// </summary>
        public static DependencyProperty ListeDosageRedoxProperty = DependencyProperty.Register("ListeDosageRedoxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Because the default is an empty collection rather than null, a new helper reports
        /// ListeDosagePersonnel.Count as 0 without any null check. The getter returns null only
        /// after null has been assigned through the setter.
        /// </summary>
        public static DependencyProperty ListeDosagePersonnelProperty = DependencyProperty.Register("ListeDosagePersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

		/// <summary>
		/// Shows the pattern that every list wrapper below repeats. The getter asks the property
		/// system for the current value, which is the local value once the setter has stored one
		/// and the registration default before that. It then casts the value to StringCollection, a
		/// cast that holds because the registration limits the type.
		/// </summary>
		public StringCollection ListeDosageAcide
		{
			get
			{
				// The read sits outside any try block, so unlike the setter it lets exceptions
				// reach the caller. For instance, a call from a thread other than the one that
				// created the helper throws InvalidOperationException.
				return (StringCollection)GetValue(ListeDosageAcideProperty);
			}
			// Stores first and notifies second, so a PropertyChanged handler that reads
			// ListeDosageAcide back already gets the collection just assigned.
			set
			{
				// Every exception from either step is caught and dropped without a trace. If
				// SetValue throws, nothing is stored and no event goes out. If a handler throws,
				// the value stays stored and handlers later in the invocation list are not called.
				try
				{
					// Assigning null stores null, after which the getter returns null rather than
					// the default. Assigning the very collection already held is no change for the
					// property system, yet the next line still raises PropertyChanged.
					SetValue(ListeDosageAcideProperty, value);
					// The string has to equal the wrapper name exactly, because
					// RaisePropertyChangedEvent looks it up among the object's property
					// descriptors and skips the event for any name it cannot find.
					this.RaisePropertyChangedEvent("ListeDosageAcide");
				}
				catch (Exception)
				{
				}
			}
		}

        /// <summary>
        /// Only replacing the whole collection notifies anyone. StringCollection has no change
        /// notification of its own, so adding or removing strings in the collection returned by
        /// ListeDosageCplx raises nothing. A view bound to it keeps showing the old items until a
        /// new collection is assigned.
        /// </summary>
        public StringCollection ListeDosageCplx
		{
            get {
                return (StringCollection)GetValue(ListeDosageCplxProperty);
			}
			set
			{
				try
				{
					SetValue(ListeDosageCplxProperty, value);
					this.RaisePropertyChangedEvent("ListeDosageCplx");
				}
				catch (Exception)
				{
				}
			}
		}

        /// <summary>
        /// WPF bindings and XAML set a dependency property by calling SetValue directly and never
        /// call this setter, so such updates raise no PropertyChanged. Bindings still see the
        /// change through the property system itself.
        /// </summary>
        public StringCollection ListeDosageRedox
        {
            get
            {
                return (StringCollection)GetValue(ListeDosageRedoxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeDosageRedoxProperty, value);
                    this.RaisePropertyChangedEvent("ListeDosageRedox");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Calling ClearValue with ListeDosagePersonnelProperty drops the local value, and the
        /// getter goes back to the shared default collection. No PropertyChanged is raised then,
        /// since only the wrapper setter raises it.
        /// </summary>
        public StringCollection ListeDosagePersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeDosagePersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeDosagePersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeDosagePersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        #region
        /// <summary>
        /// Worked case: assigning helper.ListeExerciceDosageAcide sends PropertyChanged with
        /// PropertyName ListeExerciceDosageAcide. ListeExerciceDosageAcideProperty.Name, however,
        /// reports ListeExerciceDosageAcideProperty, eight characters longer.
        /// </summary>
        public static DependencyProperty ListeExerciceDosageAcideProperty = DependencyProperty.Register("ListeExerciceDosageAcideProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The field is a key shared by all instances, not a value. Two helpers can each hold a
        /// different ListeExerciceDosageCplx collection while both use this one object to reach it.
        /// </summary>
        public static DependencyProperty ListeExerciceDosageCplxProperty = DependencyProperty.Register("ListeExerciceDosageCplxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The metadata carries only a default, with no change callback, coercion or validation.
        /// Any StringCollection assigned to ListeExerciceDosageRedox, or null, is therefore stored
        /// as given.
        /// </summary>
        public static DependencyProperty ListeExerciceDosageRedoxProperty = DependencyProperty.Register("ListeExerciceDosageRedoxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Only the collection type is fixed and nothing filters its contents. Entries may be
        /// duplicated, empty or null, all of which StringCollection accepts.
        /// </summary>
        public static DependencyProperty ListeExerciceDosageCollectionProperty = DependencyProperty.Register("ListeExerciceDosageCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The setter keeps the caller's object rather than a copy. Worked case: with collection c
        /// assigned to both ListeExerciceDosageAcide and another list, c.Add("y") makes both lists
        /// report the new string, and neither raises PropertyChanged.
        /// </summary>
        public StringCollection ListeExerciceDosageAcide
		{
            get
            {
                return (StringCollection)GetValue(ListeExerciceDosageAcideProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceDosageAcideProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceDosageAcide");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Handlers receive this helper as sender and ListeExerciceDosageCplx as PropertyName. One
        /// handler attached to a helper can therefore tell its many lists apart by that string
        /// alone.
        /// </summary>
        public StringCollection ListeExerciceDosageCplx
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceDosageCplxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceDosageCplxProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceDosageCplx");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Through this wrapper the value is always a StringCollection or null. A direct SetValue
        /// call on ListeExerciceDosageRedoxProperty with any other type is rejected with
        /// ArgumentException, since the registration names StringCollection as the type.
        /// </summary>
        public StringCollection ListeExerciceDosageRedox
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceDosageRedoxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceDosageRedoxProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceDosageRedox");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adding items to the collection read from an untouched helper changes the registration
        /// default itself. Every helper that never assigned ListeExerciceDosageCollection,
        /// including ones created afterwards, then starts out with those items.
        /// </summary>
        public StringCollection ListeExerciceDosageCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceDosageCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceDosageCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceDosageCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Like the other Repartition registrations, the registered name ends in Property. The
        /// Repartition names differ from each other and from every other registration on
        /// ListeHelper, which Register requires for the class to initialize.
        /// </summary>
        public static DependencyProperty ListeRepartitionAcideProperty = DependencyProperty.Register("ListeRepartitionAcideProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeRepartitionCplxProperty = DependencyProperty.Register("ListeRepartitionCplxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeRepartitionRedoxProperty = DependencyProperty.Register("ListeRepartitionRedoxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeRepartitionPersonnelProperty = DependencyProperty.Register("ListeRepartitionPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        public static DependencyProperty ListeRepartitionExerciceProperty = DependencyProperty.Register("ListeRepartitionExerciceProperty",
                    typeof(StringCollection),
                    typeof(ListeHelper),
                    new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// On a helper that has never been assigned, ListeRepartitionAcide returns the shared
        /// default. Assigning a new StringCollection before adding keeps the items on this helper
        /// alone; adding first puts them in the list seen by every unassigned helper.
        /// </summary>
        public StringCollection ListeRepartitionAcide
        {
            get
            {
                return (StringCollection)GetValue(ListeRepartitionAcideProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeRepartitionAcideProperty, value);
                    this.RaisePropertyChangedEvent("ListeRepartitionAcide");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each assignment to ListeRepartitionCplx raises PropertyChanged once, even when the same
        /// collection is assigned twice in a row. A handler that rebuilds a view therefore rebuilds
        /// it both times.
        /// </summary>
        public StringCollection ListeRepartitionCplx
        {
            get
            {
                return (StringCollection)GetValue(ListeRepartitionCplxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeRepartitionCplxProperty, value);
                    this.RaisePropertyChangedEvent("ListeRepartitionCplx");
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// From a worker thread, the unguarded getter of ListeRepartitionRedox throws
        /// InvalidOperationException. The setter on that same thread fails silently instead and
        /// leaves the old value in place.
        /// </summary>
        public StringCollection ListeRepartitionRedox
        {
            get
            {
                return (StringCollection)GetValue(ListeRepartitionRedoxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeRepartitionRedoxProperty, value);
                    this.RaisePropertyChangedEvent("ListeRepartitionRedox");
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// After ListeRepartitionPersonnel = null, the getter returns null, not an empty list, so
        /// code that iterates it needs a null check. ClearValue on the field brings back the
        /// default instead.
        /// </summary>
        public StringCollection ListeRepartitionPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeRepartitionPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeRepartitionPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeRepartitionPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region
        /// <summary>
        /// Worked case: ListeExerciceRepartitionAcideProperty.Name is
        /// ListeExerciceRepartitionAcideProperty. A handler filtering PropertyChanged must compare
        /// against ListeExerciceRepartitionAcide, the string the wrapper raises.
        /// </summary>
        public static DependencyProperty ListeExerciceRepartitionAcideProperty = DependencyProperty.Register("ListeExerciceRepartitionAcideProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceRepartitionCplxProperty = DependencyProperty.Register("ListeExerciceRepartitionCplxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceRepartitionRedoxProperty = DependencyProperty.Register("ListeExerciceRepartitionRedoxProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceRepartitionCollectionProperty = DependencyProperty.Register("ListeExerciceRepartitionCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Within this class the wrapper is the only path that raises PropertyChanged for
        /// ListeExerciceRepartitionAcide. A SetValue call with the field from elsewhere updates the
        /// value and bindings but not INotifyPropertyChanged listeners.
        /// </summary>
        public StringCollection ListeExerciceRepartitionAcide
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceRepartitionAcideProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceRepartitionAcideProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceRepartitionAcide");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// If a handler throws while ListeExerciceRepartitionCplx is being set, the setter swallows
        /// the exception. The new value is kept, and the caller never learns that the notification
        /// stopped part way.
        /// </summary>
        public StringCollection ListeExerciceRepartitionCplx
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceRepartitionCplxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceRepartitionCplxProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceRepartitionCplx");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning a collection that another list already holds makes the two share it. A later
        /// Add through either property then shows up in both, with no event from either.
        /// </summary>
        public StringCollection ListeExerciceRepartitionRedox
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceRepartitionRedoxProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceRepartitionRedoxProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceRepartitionRedox");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The default is a collection, not null, so a fresh helper yields a Count of 0 for
        /// ListeExerciceRepartitionCollection and enumerates to nothing until a collection is
        /// assigned or items are added.
        /// </summary>
        public StringCollection ListeExerciceRepartitionCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceRepartitionCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceRepartitionCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceRepartitionCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
        #endregion

        #region
        /// <summary>
        /// Registered as ListeEpHProperty, keeping the Property suffix as the groups above do.
        /// ListeCinetiqueFormelle further down, by contrast, registers the plain wrapper name.
        /// </summary>
        public static DependencyProperty ListeEpHProperty = DependencyProperty.Register("ListeEpHProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The default collection is created during static initialization of ListeHelper, before
        /// any helper exists. The metadata keeps it for as long as the type is loaded, together
        /// with anything added to it through an unassigned helper.
        /// </summary>
        public static DependencyProperty ListeEpXProperty = DependencyProperty.Register("ListeEpXProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        public static DependencyProperty ListeEpHPersonnelProperty = DependencyProperty.Register("ListeEpHPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The Exercice variants are separate registrations with separate defaults. Filling
        /// ListeEpH on a helper leaves ListeExerciceEpH untouched, and filling ListeExerciceEpH
        /// leaves ListeEpH untouched.
        /// </summary>
        public static DependencyProperty ListeExerciceEpHProperty = DependencyProperty.Register("ListeExerciceEpHProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceEpXProperty = DependencyProperty.Register("ListeExerciceEpXProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceEpHCollectionProperty = DependencyProperty.Register("ListeExerciceEpHCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Reads and writes go through the property system. A binding placed on ListeEpHProperty
        /// with BindingOperations.SetBinding can therefore supply the value this getter returns, in
        /// place of the registration default.
        /// </summary>
        public StringCollection ListeEpH
        {
            get
            {
                return (StringCollection)GetValue(ListeEpHProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEpHProperty, value);
                    this.RaisePropertyChangedEvent("ListeEpH");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Worked case: h.ListeEpX = c raises one PropertyChanged with PropertyName ListeEpX. A
        /// following h.ListeEpX.Add("s") raises nothing, so a handler sees the assignment but not
        /// the new string.
        /// </summary>
        public StringCollection ListeEpX
        {
            get
            {
                return (StringCollection)GetValue(ListeEpXProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEpXProperty, value);
                    this.RaisePropertyChangedEvent("ListeEpX");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// If SetValue throws here, the exception is dropped and no event is raised. The only sign
        /// of a failed assignment is that the getter still returns the previous collection.
        /// </summary>
        public StringCollection ListeEpHPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeEpHPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEpHPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeEpHPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// On every assignment, the name passed to RaisePropertyChangedEvent is checked against
        /// this object's property descriptors. Renaming this wrapper without changing that string
        /// would quietly stop its events.
        /// </summary>
        public StringCollection ListeExerciceEpH
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEpHProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEpHProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEpH");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Setting ListeExerciceEpX from XAML or a binding bypasses this setter. Such updates reach
        /// bindings through the property system but reach no PropertyChanged handler.
        /// </summary>
        public StringCollection ListeExerciceEpX
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEpXProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEpXProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEpX");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The setter stores the caller's collection object itself. Later changes the caller makes
        /// to that object are visible through ListeExerciceEpHCollection at once, without any
        /// event.
        /// </summary>
        public StringCollection ListeExerciceEpHCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEpHCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEpHCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEpHCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered names only need to be unique for ListeHelper. ListeCinRedoxIEProperty here
        /// and ListeExerciceCinRedoxIEProperty below are distinct strings, so both registrations
        /// succeed.
        /// </summary>
        public static DependencyProperty ListeCinRedoxIEProperty = DependencyProperty.Register("ListeCinRedoxIEProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeCinRedoxDosageProperty = DependencyProperty.Register("ListeCinRedoxDosageProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeCinRedoxPersonnelProperty = DependencyProperty.Register("ListeCinRedoxPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The cast after GetValue passes a stored null through unchanged, so ListeCinRedoxIE can
        /// be null. It cannot fail with another type, since only StringCollection values can be
        /// stored under this registration.
        /// </summary>
        public StringCollection ListeCinRedoxIE
        {
            get
            {
                return (StringCollection)GetValue(ListeCinRedoxIEProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCinRedoxIEProperty, value);
                    this.RaisePropertyChangedEvent("ListeCinRedoxIE");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning ListeCinRedoxDosage on a thread other than the creating one throws inside
        /// SetValue, and the catch drops the exception. The value and the listeners stay exactly as
        /// they were.
        /// </summary>
        public StringCollection ListeCinRedoxDosage
        {
            get
            {
                return (StringCollection)GetValue(ListeCinRedoxDosageProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCinRedoxDosageProperty, value);
                    this.RaisePropertyChangedEvent("ListeCinRedoxDosage");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Even with no handler attached, the setter still runs the descriptor lookup in
        /// RaisePropertyChangedEvent before it finds PropertyChanged null and returns.
        /// </summary>
        public StringCollection ListeCinRedoxPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeCinRedoxPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCinRedoxPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeCinRedoxPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        public static DependencyProperty ListeExerciceCinRedoxIEProperty = DependencyProperty.Register("ListeExerciceCinRedoxIEProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceCinRedoxDosageProperty = DependencyProperty.Register("ListeExerciceCinRedoxDosageProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered with default metadata only, so the three ExerciceCinRedox lists have no
        /// callbacks. Reacting to their changes means subscribing to PropertyChanged or watching
        /// the property system.
        /// </summary>
        public static DependencyProperty ListeExerciceCinRedoxCollectionProperty = DependencyProperty.Register("ListeExerciceCinRedoxCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Two helpers created one after the other both return the same default for
        /// ListeExerciceCinRedoxIE. ReferenceEquals on the two getter results stays true until
        /// either helper assigns a collection.
        /// </summary>
        public StringCollection ListeExerciceCinRedoxIE
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCinRedoxIEProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCinRedoxIEProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCinRedoxIE");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each assignment replaces the stored reference wholesale and never merges with the
        /// previous collection. That earlier collection stays with whatever else still holds it.
        /// </summary>
        public StringCollection ListeExerciceCinRedoxDosage
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCinRedoxDosageProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCinRedoxDosageProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCinRedoxDosage");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reading has no side effects and only the setter notifies. In-place edits to
        /// ListeExerciceCinRedoxCollection are therefore seen only by reading the collection again.
        /// </summary>
        public StringCollection ListeExerciceCinRedoxCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCinRedoxCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCinRedoxCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCinRedoxCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered under ListeCinetiqueFormelle, the same string as the wrapper. Here
        /// DependencyProperty.Name and the PropertyName in PropertyChanged agree, unlike the
        /// suffixed registrations earlier in the class.
        /// </summary>
        public static DependencyProperty ListeCinetiqueFormelleProperty = DependencyProperty.Register("ListeCinetiqueFormelle",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Because this group registers plain wrapper names, any later registration named
        /// ListeCinetiqueExperimentale on ListeHelper would collide with this one and make type
        /// initialization fail.
        /// </summary>
        public static DependencyProperty ListeCinetiqueExperimentaleProperty = DependencyProperty.Register("ListeCinetiqueExperimentale",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeCinetiquePersonnelProperty = DependencyProperty.Register("ListeCinetiquePersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: after h.ListeCinetiqueFormelle = c, the event carries
        /// ListeCinetiqueFormelle and ListeCinetiqueFormelleProperty.Name is also
        /// ListeCinetiqueFormelle. A name taken from either side therefore matches.
        /// </summary>
        public StringCollection ListeCinetiqueFormelle
        {
            get
            {
                return (StringCollection)GetValue(ListeCinetiqueFormelleProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCinetiqueFormelleProperty, value);
                    this.RaisePropertyChangedEvent("ListeCinetiqueFormelle");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The try block around both steps means a PropertyChanged handler that throws cannot undo
        /// the assignment to ListeCinetiqueExperimentale, because the value is already stored by
        /// the time the handler runs.
        /// </summary>
        public StringCollection ListeCinetiqueExperimentale
        {
            get
            {
                return (StringCollection)GetValue(ListeCinetiqueExperimentaleProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCinetiqueExperimentaleProperty, value);
                    this.RaisePropertyChangedEvent("ListeCinetiqueExperimentale");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only ClearValue on its field returns ListeCinetiquePersonnel to the shared default.
        /// Assigning a new empty StringCollection gives this helper its own list instead.
        /// </summary>
        public StringCollection ListeCinetiquePersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeCinetiquePersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCinetiquePersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeCinetiquePersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// This is a separate registration from ListeCinetiqueFormelleProperty, with its own
        /// default. The two Formelle lists of a helper never alias unless the same collection is
        /// assigned to both.
        /// </summary>
        public static DependencyProperty ListeExerciceCinetiqueFormelleProperty = DependencyProperty.Register("ListeExerciceCinetiqueFormelle",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceCinetiqueExperimentaleProperty = DependencyProperty.Register("ListeExerciceCinetiqueExperimentale",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered under its wrapper name, ListeExerciceCinetiqueCollection. Listeners of
        /// PropertyChanged and code that reads DependencyProperty.Name therefore work with the same
        /// string.
        /// </summary>
        public static DependencyProperty ListeExerciceCinetiqueCollectionProperty = DependencyProperty.Register("ListeExerciceCinetiqueCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// From a foreign thread this getter throws, because GetValue checks thread access and no
        /// try block surrounds it. The paired setter would fail silently instead.
        /// </summary>
        public StringCollection ListeExerciceCinetiqueFormelle
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCinetiqueFormelleProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCinetiqueFormelleProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCinetiqueFormelle");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reassigning the collection already held still raises PropertyChanged with
        /// ListeExerciceCinetiqueExperimentale. The property system, for its part, sees no change,
        /// so bindings do not refresh.
        /// </summary>
        public StringCollection ListeExerciceCinetiqueExperimentale
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCinetiqueExperimentaleProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCinetiqueExperimentaleProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCinetiqueExperimentale");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Once null is assigned, ListeExerciceCinetiqueCollection stays null until another
        /// collection is assigned or ClearValue restores the shared default.
        /// </summary>
        public StringCollection ListeExerciceCinetiqueCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCinetiqueCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCinetiqueCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCinetiqueCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered under ListeMecanisme with an empty StringCollection as default. That default
        /// object is shared by every helper that has not assigned the list.
        /// </summary>
        public static DependencyProperty ListeMecanismeProperty = DependencyProperty.Register("ListeMecanisme",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Registered under ListeMecanismePersonnel, distinct from ListeMecanisme, so Register
        /// accepts both. Reusing either string for another ListeHelper registration would make type
        /// initialization fail.
        /// </summary>
        public static DependencyProperty ListeMecanismePersonnelProperty = DependencyProperty.Register("ListeMecanismePersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Worked case: a fresh helper gives ListeMecanisme.Count as 0. After another untouched
        /// helper adds two strings to its own ListeMecanisme, this one also reports 2, because both
        /// read the single default.
        /// </summary>
        public StringCollection ListeMecanisme
        {
            get
            {
                return (StringCollection)GetValue(ListeMecanismeProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeMecanismeProperty, value);
                    this.RaisePropertyChangedEvent("ListeMecanisme");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event for this wrapper carries ListeMecanismePersonnel, which is also the registered
        /// name. Either source of the name reaches the same listeners' filter.
        /// </summary>
        public StringCollection ListeMecanismePersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeMecanismePersonnelProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeMecanismePersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeMecanismePersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The Exercice registrations each get their own default collection. Items added to
        /// ListeMecanisme through an unassigned helper never appear in ListeExerciceMecanisme.
        /// </summary>
        public static DependencyProperty ListeExerciceMecanismeProperty = DependencyProperty.Register("ListeExerciceMecanisme",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered under ListeExerciceMecanismeCollection. Like every registration here, it has
        /// no validation callback, so null is stored as readily as a collection.
        /// </summary>
        public static DependencyProperty ListeExerciceMecanismeCollectionProperty = DependencyProperty.Register("ListeExerciceMecanismeCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Writes to ListeExerciceMecanisme made through a binding go straight to SetValue. For
        /// those updates PropertyChanged stays silent and only the property system reports the
        /// change.
        /// </summary>
        public StringCollection ListeExerciceMecanisme
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceMecanismeProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeExerciceMecanismeProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceMecanisme");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning the same StringCollection to ListeExerciceMecanismeCollection and to another
        /// list links them. An Add through one shows up in the other, and neither raises an event.
        /// </summary>
        public StringCollection ListeExerciceMecanismeCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceMecanismeCollectionProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeExerciceMecanismeCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceMecanismeCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered under ListeReacteur. The field holds no value itself; each helper keeps its
        /// own value, keyed by this field, once it assigns one.
        /// </summary>
        public static DependencyProperty ListeReacteurProperty = DependencyProperty.Register("ListeReacteur",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered under ListeReacteurPersonnel, with its own default separate from
        /// ListeReacteur. The two lists therefore never share items unless the same collection is
        /// assigned to both.
        /// </summary>
        public static DependencyProperty ListeReacteurPersonnelProperty = DependencyProperty.Register("ListeReacteurPersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Returns the local value when one was assigned, otherwise the shared default. Nothing in
        /// the getter creates a per-helper collection on first read.
        /// </summary>
        public StringCollection ListeReacteur
        {

            get
            {
                return (StringCollection)GetValue(ListeReacteurProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeReacteurProperty, value);
                    this.RaisePropertyChangedEvent("ListeReacteur");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A handler that reads ListeReacteurPersonnel inside its own PropertyChanged callback sees
        /// the new value, because SetValue has already run when the event goes out.
        /// </summary>
        public StringCollection ListeReacteurPersonnel
        {

            get
            {
                return (StringCollection)GetValue(ListeReacteurPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeReacteurPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeReacteurPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered under ListeExerciceReacteur. Register fails for a duplicate name on the same
        /// owner type, so this string must stay unique among the ListeHelper registrations.
        /// </summary>
        public static DependencyProperty ListeExerciceReacteurProperty = DependencyProperty.Register("ListeExerciceReacteur",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered under ListeExerciceReacteurCollection, a plain wrapper name.
        /// DependencyProperty.Name therefore matches the PropertyName the wrapper raises.
        /// </summary>
        public static DependencyProperty ListeExerciceReacteurCollectionProperty = DependencyProperty.Register("ListeExerciceReacteurCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// An exception from SetValue or from a handler is swallowed here, so callers assigning
        /// ListeExerciceReacteur get no failure signal and must read the value back to confirm it.
        /// </summary>
        public StringCollection ListeExerciceReacteur
        {

            get
            {
                return (StringCollection)GetValue(ListeExerciceReacteurProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceReacteurProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceReacteur");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only whole-collection assignment raises the event. Removing a string from
        /// ListeExerciceReacteurCollection in place leaves listeners unaware until the next
        /// assignment.
        /// </summary>
        public StringCollection ListeExerciceReacteurCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceReacteurCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceReacteurCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceReacteurCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The Equilibre registrations go back to the suffixed style:
        /// ListeEquilibreHomogeneGazProperty is the registered name, while the event carries
        /// ListeEquilibreHomogeneGaz.
        /// </summary>
        public static DependencyProperty ListeEquilibreHomogeneGazProperty = DependencyProperty.Register("ListeEquilibreHomogeneGazProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The default empty collection lives in the metadata and is handed out by reference.
        /// Anything added to it through one unassigned helper is seen by all unassigned helpers.
        /// </summary>
        public static DependencyProperty ListeEquilibreHeterogeneProperty = DependencyProperty.Register("ListeEquilibreHeterogeneProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeEquilibrePersonnelProperty, a string distinct from the Exercice
        /// registration further down, which contains CollectionPersonnel. Both therefore register
        /// without conflict.
        /// </summary>
        public static DependencyProperty ListeEquilibrePersonnelProperty = DependencyProperty.Register("ListeEquilibrePersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: h.ListeEquilibreHomogeneGaz = null stores null, raises PropertyChanged with
        /// ListeEquilibreHomogeneGaz, and from then on the getter returns null until a collection
        /// is assigned again.
        /// </summary>
        public StringCollection ListeEquilibreHomogeneGaz
        {
            get
            {
                return (StringCollection)GetValue(ListeEquilibreHomogeneGazProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEquilibreHomogeneGazProperty, value);
                    this.RaisePropertyChangedEvent("ListeEquilibreHomogeneGaz");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writing from any thread but the creating one makes SetValue throw, and the setter drops
        /// that exception. ListeEquilibreHeterogene then keeps its earlier value and no event is
        /// raised.
        /// </summary>
        public StringCollection ListeEquilibreHeterogene
        {
            get
            {
                return (StringCollection)GetValue(ListeEquilibreHeterogeneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEquilibreHeterogeneProperty, value);
                    this.RaisePropertyChangedEvent("ListeEquilibreHeterogene");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Bindings that write ListeEquilibrePersonnel call SetValue themselves, so this setter and
        /// its PropertyChanged call are skipped for those writes.
        /// </summary>
        public StringCollection ListeEquilibrePersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeEquilibrePersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEquilibrePersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeEquilibrePersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceEquilibreHomogeneGazProperty. The event raised by its wrapper
        /// uses ListeExerciceEquilibreHomogeneGaz, without the suffix.
        /// </summary>
        public static DependencyProperty ListeExerciceEquilibreHomogeneGazProperty = DependencyProperty.Register("ListeExerciceEquilibreHomogeneGazProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// A separate key with its own default, so ListeExerciceEquilibreHeterogene and
        /// ListeEquilibreHeterogene hold independent values on every helper.
        /// </summary>
        public static DependencyProperty ListeExerciceEquilibreHeterogeneProperty = DependencyProperty.Register("ListeExerciceEquilibreHeterogeneProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The registered name, ListeExerciceEquilibreCollectionPersonnelProperty, contains
        /// Personnel, while the field and the wrapper do not. Anything that looks this property up
        /// by its registered name must use that longer string. The event still carries
        /// ListeExerciceEquilibreCollection.
        /// </summary>
        public static DependencyProperty ListeExerciceEquilibreCollectionProperty = DependencyProperty.Register("ListeExerciceEquilibreCollectionPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Reads the local value or the shared default. Adding to the result on an unassigned
        /// helper changes the default for every other unassigned helper as well.
        /// </summary>
        public StringCollection ListeExerciceEquilibreHomogeneGaz
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEquilibreHomogeneGazProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEquilibreHomogeneGazProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEquilibreHomogeneGaz");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Each assignment raises exactly one PropertyChanged with
        /// ListeExerciceEquilibreHeterogene, whether or not the collection differs from the one
        /// already stored.
        /// </summary>
        public StringCollection ListeExerciceEquilibreHeterogene
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEquilibreHeterogeneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEquilibreHeterogeneProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEquilibreHeterogene");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Although registered under a name containing Personnel, this wrapper raises
        /// PropertyChanged as ListeExerciceEquilibreCollection. RaisePropertyChangedEvent matches
        /// that string to this wrapper's descriptor, not to the registered name.
        /// </summary>
        public StringCollection ListeExerciceEquilibreCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEquilibreCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEquilibreCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEquilibreCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// ListeEquilibresHomogeneGazProperty differs from ListeEquilibreHomogeneGazProperty only
        /// by the s after Equilibre. That is enough for Register to treat them as two properties
        /// with separate values and defaults.
        /// </summary>
        public static DependencyProperty ListeEquilibresHomogeneGazProperty = DependencyProperty.Register("ListeEquilibresHomogeneGazProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeEquilibresHeterogeneProperty, a different key from
        /// ListeEquilibreHeterogeneProperty. Writing one of the two lists never changes the other.
        /// </summary>
        public static DependencyProperty ListeEquilibresHeterogeneProperty = DependencyProperty.Register("ListeEquilibresHeterogeneProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeEquilibresPersonnelProperty with its own empty default, kept apart
        /// from ListeEquilibrePersonnelProperty by the single letter s.
        /// </summary>
        public static DependencyProperty ListeEquilibresPersonnelProperty = DependencyProperty.Register("ListeEquilibresPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Note the plural: listeners waiting for ListeEquilibresHomogeneGaz are not told about
        /// ListeEquilibreHomogeneGaz, because the event names differ by one letter.
        /// </summary>
        public StringCollection ListeEquilibresHomogeneGaz
        {
            get
            {
                return (StringCollection)GetValue(ListeEquilibresHomogeneGazProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEquilibresHomogeneGazProperty, value);
                    this.RaisePropertyChangedEvent("ListeEquilibresHomogeneGaz");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The getter of ListeEquilibresHeterogene throws on a foreign thread, since only the
        /// setter is wrapped in try.
        /// </summary>
        public StringCollection ListeEquilibresHeterogene
        {
            get
            {
                return (StringCollection)GetValue(ListeEquilibresHeterogeneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEquilibresHeterogeneProperty, value);
                    this.RaisePropertyChangedEvent("ListeEquilibresHeterogene");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The collection handed to this setter is stored by reference. A caller that keeps and
        /// edits it changes ListeEquilibresPersonnel directly, without notification.
        /// </summary>
        public StringCollection ListeEquilibresPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeEquilibresPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEquilibresPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeEquilibresPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceEquilibresHomogeneGazProperty. The event from its wrapper
        /// drops the Property suffix.
        /// </summary>
        public static DependencyProperty ListeExerciceEquilibresHomogeneGazProperty = DependencyProperty.Register("ListeExerciceEquilibresHomogeneGazProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The default for ListeExerciceEquilibresHeterogene is a shared empty StringCollection,
        /// separate from the default of every other registration.
        /// </summary>
        public static DependencyProperty ListeExerciceEquilibresHeterogeneProperty = DependencyProperty.Register("ListeExerciceEquilibresHeterogeneProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The registered string ends in CollectionPersonnelProperty, like the singular Equilibre
        /// one above, but with Equilibres. The two are distinct, so both registrations succeed, and
        /// lookups by registered name need the full string.
        /// </summary>
        public static DependencyProperty ListeExerciceEquilibresCollectionProperty = DependencyProperty.Register("ListeExerciceEquilibresCollectionPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Worked case: assigning c raises PropertyChanged with ListeExerciceEquilibresHomogeneGaz.
        /// Calling c.Add("z") afterwards raises nothing, yet the getter now returns a list holding
        /// z.
        /// </summary>
        public StringCollection ListeExerciceEquilibresHomogeneGaz
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEquilibresHomogeneGazProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEquilibresHomogeneGazProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEquilibresHomogeneGaz");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// If a PropertyChanged handler throws, the catch drops it after SetValue has succeeded, so
        /// ListeExerciceEquilibresHeterogene keeps the new value.
        /// </summary>
        public StringCollection ListeExerciceEquilibresHeterogene
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEquilibresHeterogeneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEquilibresHeterogeneProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEquilibresHeterogene");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// PropertyChanged for this wrapper uses ListeExerciceEquilibresCollection, which differs
        /// from the registered name that contains Personnel. Handlers should filter on the wrapper
        /// name.
        /// </summary>
        public StringCollection ListeExerciceEquilibresCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEquilibresCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEquilibresCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEquilibresCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeStabilityProperty. Like the other suffixed names, it keeps
        /// DependencyProperty.Name distinct from the event's PropertyName.
        /// </summary>
        public static DependencyProperty ListeStabilityProperty = DependencyProperty.Register("ListeStabilityProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeStabilityPersonnelProperty, distinct from ListeStabilityProperty, so
        /// the type initializes with both.
        /// </summary>
        public static DependencyProperty ListeStabilityPersonnelProperty = DependencyProperty.Register("ListeStabilityPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Before any assignment, ListeStability on every helper returns the same empty collection.
        /// After an assignment, it returns only this helper's collection.
        /// </summary>
        public StringCollection ListeStability
        {
            get
            {
                return (StringCollection)GetValue(ListeStabilityProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeStabilityProperty, value);
                    this.RaisePropertyChangedEvent("ListeStability");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning the collection already held stores nothing new, but PropertyChanged with
        /// ListeStabilityPersonnel is raised regardless.
        /// </summary>
        public StringCollection ListeStabilityPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeStabilityPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeStabilityPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeStabilityPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceStabilityProperty, a separate key and default from
        /// ListeStabilityProperty.
        /// </summary>
        public static DependencyProperty ListeExerciceStabilityProperty = DependencyProperty.Register("ListeExerciceStabilityProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExerciceStabilityCollectionProperty. No callbacks or coercion are
        /// attached, so any StringCollection or null is accepted.
        /// </summary>
        public static DependencyProperty ListeExerciceStabilityCollectionProperty = DependencyProperty.Register("ListeExerciceStabilityCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Updates through a binding bypass this wrapper and raise no PropertyChanged for
        /// ListeExerciceStability, although bound targets still update through the property system.
        /// </summary>
        public StringCollection ListeExerciceStability
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceStabilityProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceStabilityProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceStability");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ClearValue on ListeExerciceStabilityCollectionProperty restores the shared default
        /// silently. Only assignments through this setter produce an event.
        /// </summary>
        public StringCollection ListeExerciceStabilityCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceStabilityCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceStabilityCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceStabilityCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The three registrations of this group use suffixed names, so each one's
        /// DependencyProperty.Name is its field name and not the name its wrapper raises.
        /// </summary>
        public static DependencyProperty ListeEllinghamO2Property = DependencyProperty.Register("ListeEllinghamO2Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Its default empty collection is a separate object from its neighbours' defaults, but it
        /// is one object for all helpers that leave this list unassigned.
        /// </summary>
        public static DependencyProperty ListeEllinghamCl2Property = DependencyProperty.Register("ListeEllinghamCl2Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The registered name ends in PersonnelProperty and differs from the Exercice
        /// registrations below, which insert Exercice after Liste.
        /// </summary>
        public static DependencyProperty ListeEllinghamPersonnelProperty = DependencyProperty.Register("ListeEllinghamPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The getter returns the stored reference itself. Mutating the result changes this
        /// helper's list, or the shared default if nothing was assigned.
        /// </summary>
        public StringCollection ListeEllinghamO2
        {
            get
            {
                return (StringCollection)GetValue(ListeEllinghamO2Property);
            }
            set
            {
                try
                {
                    SetValue(ListeEllinghamO2Property, value);
                    this.RaisePropertyChangedEvent("ListeEllinghamO2");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// An exception in SetValue, for example from a wrong thread, is dropped here. The previous
        /// collection stays and no listener hears about the attempt.
        /// </summary>
        public StringCollection ListeEllinghamCl2
        {
            get
            {
                return (StringCollection)GetValue(ListeEllinghamCl2Property);
            }
            set
            {
                try
                {
                    SetValue(ListeEllinghamCl2Property, value);
                    this.RaisePropertyChangedEvent("ListeEllinghamCl2");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event name passed along equals this wrapper's name. RaisePropertyChangedEvent would
        /// skip the event if the two ever differed.
        /// </summary>
        public StringCollection ListeEllinghamPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeEllinghamPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEllinghamPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeEllinghamPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// A separate registration from the non-Exercice one above, with its own default, so the
        /// two lists never share items by default.
        /// </summary>
        public static DependencyProperty ListeExerciceEllinghamO2Property = DependencyProperty.Register("ListeExerciceEllinghamO2Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        public static DependencyProperty ListeExerciceEllinghamCl2Property = DependencyProperty.Register("ListeExerciceEllinghamCl2Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered with the Collection suffix before Property. Like every name here it must stay
        /// unique for ListeHelper, or Register fails during type initialization.
        /// </summary>
        public static DependencyProperty ListeExerciceEllinghamCollectionProperty = DependencyProperty.Register("ListeExerciceEllinghamCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Reading from a thread other than the creator throws, since the getter, unlike the
        /// setter, catches nothing.
        /// </summary>
        public StringCollection ListeExerciceEllinghamO2
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEllinghamO2Property);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEllinghamO2Property, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEllinghamO2");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Worked case: assigning null raises PropertyChanged and makes later reads return null, so
        /// binding consumers receive null rather than an empty list.
        /// </summary>
        public StringCollection ListeExerciceEllinghamCl2
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEllinghamCl2Property);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEllinghamCl2Property, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEllinghamCl2");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Replacing the collection is the only change that produces PropertyChanged here. In-place
        /// edits to the stored StringCollection stay silent.
        /// </summary>
        public StringCollection ListeExerciceEllinghamCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEllinghamCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEllinghamCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEllinghamCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeBinaireLiquideVapeurIsoTProperty. This Binaire list stands alone in
        /// its region, with no Personnel or Exercice sibling next to it.
        /// </summary>
        public static DependencyProperty ListeBinaireLiquideVapeurIsoTProperty = DependencyProperty.Register("ListeBinaireLiquideVapeurIsoTProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The event carries ListeBinaireLiquideVapeurIsoT while DependencyProperty.Name reports
        /// the suffixed string. Listeners filtering on either name must pick the matching one.
        /// </summary>
        public StringCollection ListeBinaireLiquideVapeurIsoT
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireLiquideVapeurIsoTProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireLiquideVapeurIsoTProperty, value);
                    this.RaisePropertyChangedEvent("ListeBinaireLiquideVapeurIsoT");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Distinct from ListeBinaireLiquideVapeurIsoTProperty by the missing IsoT, so both
        /// registrations succeed and hold separate values.
        /// </summary>
        public static DependencyProperty ListeBinaireLiquideVapeurProperty = DependencyProperty.Register("ListeBinaireLiquideVapeurProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Reads the value stored by the property system. Before any assignment, that is the one
        /// default collection shared by all helpers.
        /// </summary>
        public StringCollection ListeBinaireLiquideVapeur
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireLiquideVapeurProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireLiquideVapeurProperty, value);
                    this.RaisePropertyChangedEvent("ListeBinaireLiquideVapeur");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeBinaireSolideLiquideProperty with an empty default. No validation
        /// applies, so null assignments are stored as null.
        /// </summary>
        public static DependencyProperty ListeBinaireSolideLiquideProperty = DependencyProperty.Register("ListeBinaireSolideLiquideProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Assigning a collection that is also stored in another list lets edits made through
        /// either list show up in both.
        /// </summary>
        public StringCollection ListeBinaireSolideLiquide
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireSolideLiquideProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireSolideLiquideProperty, value);
                    this.RaisePropertyChangedEvent("ListeBinaireSolideLiquide");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeBinaireComplexeProperty. Its default collection is built once, during
        /// static initialization of ListeHelper.
        /// </summary>
        public static DependencyProperty ListeBinaireComplexeProperty = DependencyProperty.Register("ListeBinaireComplexeProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Exceptions from SetValue or from any handler are swallowed, so callers of
        /// ListeBinaireComplexe cannot detect a failed assignment except by reading back.
        /// </summary>
        public StringCollection ListeBinaireComplexe
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireComplexeProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireComplexeProperty, value);
                    this.RaisePropertyChangedEvent("ListeBinaireComplexe");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The registered name follows the trailing-underscore form of its field, ending in
        /// _Property. It is unique among the registrations here, which Register requires.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_Al_Property = DependencyProperty.Register("ListeBinaireFactSage_Al_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The event name passed along drops the trailing underscore and Property, matching the
        /// wrapper exactly. That match is what RaisePropertyChangedEvent checks before raising.
        /// </summary>
        public StringCollection ListeBinaireFactSage_Al
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_Al_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_Al_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_Al");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Another trailing-underscore registration with its own default collection, separate from
        /// the _Al one above.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_Cu_Property = DependencyProperty.Register("ListeBinaireFactSage_Cu_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Before any assignment, this getter returns a collection shared with every helper that
        /// has also left this list unassigned.
        /// </summary>
        public StringCollection ListeBinaireFactSage_Cu
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_Cu_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_Cu_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_Cu");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered with its own key and default. No change callback exists, so changes are
        /// observed only through PropertyChanged or the property system.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_Pb_Property = DependencyProperty.Register("ListeBinaireFactSage_Pb_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// An assignment from a foreign thread is silently lost, because SetValue throws and the
        /// catch discards the exception.
        /// </summary>
        public StringCollection ListeBinaireFactSage_Pb
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_Pb_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_Pb_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_Pb");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered with the _Noble_ name form, unique for ListeHelper. Its default is an empty
        /// StringCollection, so Count is 0 on a fresh helper.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_Noble_Property = DependencyProperty.Register("ListeBinaireFactSage_Noble_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Assigning the same collection twice raises two PropertyChanged events, while the
        /// property system sees no change on the second assignment.
        /// </summary>
        public StringCollection ListeBinaireFactSage_Noble
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_Noble_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_Noble_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_Noble");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The registration restricts values to StringCollection. A direct SetValue with another
        /// type through this field throws ArgumentException.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_H2O_Property = DependencyProperty.Register("ListeBinaireFactSage_H2O_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Bindings that write this property call SetValue directly and skip the setter, so they
        /// raise no PropertyChanged here.
        /// </summary>
        public StringCollection ListeBinaireFactSage_H2O
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_H2O_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_H2O_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_H2O");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered with the _Sels_ name form and a default that is shared across instances until
        /// each one assigns its own list.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_Sels_Property = DependencyProperty.Register("ListeBinaireFactSage_Sels_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// After null is assigned, reads return null. ClearValue on the field, not a null
        /// assignment, restores the shared empty default.
        /// </summary>
        public StringCollection ListeBinaireFactSage_Sels
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_Sels_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_Sels_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_Sels");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered with the _Divers_ name form. Its name is distinct from ListeDivers and
        /// ListeCristauxDivers, so the three coexist.
        /// </summary>
        public static DependencyProperty ListeBinaireFactSage_Divers_Property = DependencyProperty.Register("ListeBinaireFactSage_Divers_Property",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Strings can be duplicated or null inside this list, because StringCollection accepts
        /// both and no check is made on assignment.
        /// </summary>
        public StringCollection ListeBinaireFactSage_Divers
        {
            get
            {
                return (StringCollection)GetValue(ListeBinaireFactSage_Divers_Property);
            }
            set
            {
                try
                {
                    SetValue(ListeBinaireFactSage_Divers_Property, value);
                    this.RaisePropertyChangedEvent("ListeBinaireFactSage_Divers");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The Exercice variant of the IsoT list, with its own key and default. Filling one list on
        /// a helper leaves the other as it was.
        /// </summary>
        public static DependencyProperty ListeExerciceBinaireLiquideVapeurIsoTProperty = DependencyProperty.Register("ListeExerciceBinaireLiquideVapeurIsoTProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The event carries ListeExerciceBinaireLiquideVapeurIsoT. Handlers comparing against the
        /// registered suffixed name would never match it.
        /// </summary>
        public StringCollection ListeExerciceBinaireLiquideVapeurIsoT
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceBinaireLiquideVapeurIsoTProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceBinaireLiquideVapeurIsoTProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceBinaireLiquideVapeurIsoT");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceBinaireLiquideVapeurProperty, distinct by the missing IsoT
        /// from the registration above.
        /// </summary>
        public static DependencyProperty ListeExerciceBinaireLiquideVapeurProperty = DependencyProperty.Register("ListeExerciceBinaireLiquideVapeurProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// A handler throwing during this assignment is swallowed, and the value assigned remains
        /// stored, since SetValue ran first.
        /// </summary>
        public StringCollection ListeExerciceBinaireLiquideVapeur
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceBinaireLiquideVapeurProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceBinaireLiquideVapeurProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceBinaireLiquideVapeur");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceBinaireSolideLiquideProperty with an independent empty
        /// default.
        /// </summary>
        public static DependencyProperty ListeExerciceBinaireSolideLiquideProperty = DependencyProperty.Register("ListeExerciceBinaireSolideLiquideProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Edits made to the returned collection of an unassigned helper change the registration
        /// default, and with it every other unassigned helper's view of this list.
        /// </summary>
        public StringCollection ListeExerciceBinaireSolideLiquide
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceBinaireSolideLiquideProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceBinaireSolideLiquideProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceBinaireSolideLiquide");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceBinaireCollectionProperty. Only the Binaire Exercice group
        /// uses a separate region for each list, with one registration in each.
        /// </summary>
        public static DependencyProperty ListeExerciceBinaireCollectionProperty = DependencyProperty.Register("ListeExerciceBinaireCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Replacing the collection notifies listeners once. Adding strings to it notifies nobody,
        /// since StringCollection raises no change events.
        /// </summary>
        public StringCollection ListeExerciceBinaireCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceBinaireCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceBinaireCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceBinaireCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceBinaireExerciceProperty, whose name repeats Exercice. It is
        /// distinct from every other registered string and so registers without conflict.
        /// </summary>
        public static DependencyProperty ListeExerciceBinaireExerciceProperty = DependencyProperty.Register("ListeExerciceBinaireExerciceProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// From a foreign thread the getter throws while the setter fails silently, so the same
        /// mistake shows up differently on read and on write.
        /// </summary>
        public StringCollection ListeExerciceBinaireExercice
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceBinaireExerciceProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceBinaireExerciceProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceBinaireExercice");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The Cristaux registrations keep the Property suffix. Each has its own default
        /// StringCollection, shared by all helpers that leave that list unassigned.
        /// </summary>
        public static DependencyProperty ListeCristauxReseauProperty = DependencyProperty.Register("ListeCristauxReseauProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeCristauxMetalliqueProperty, a key independent of the Exercice variant
        /// further down.
        /// </summary>
        public static DependencyProperty ListeCristauxMetalliqueProperty = DependencyProperty.Register("ListeCristauxMetalliqueProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The default is created once for the type. Adding ions to it through one unassigned
        /// helper makes them appear for all unassigned helpers.
        /// </summary>
        public static DependencyProperty ListeCristauxIoniqueProperty = DependencyProperty.Register("ListeCristauxIoniqueProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeCristauxCovalentProperty. No validation callback exists, so null is
        /// accepted and stored.
        /// </summary>
        public static DependencyProperty ListeCristauxCovalentProperty = DependencyProperty.Register("ListeCristauxCovalentProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Its registered name differs from the Exercice registration only by the missing Exercice,
        /// which is enough for Register to keep them apart.
        /// </summary>
        public static DependencyProperty ListeCristauxMoleculaireProperty = DependencyProperty.Register("ListeCristauxMoleculaireProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Distinct from ListeDivers and from the Binaire _Divers_ registration, so all three
        /// register on ListeHelper without conflict.
        /// </summary>
        public static DependencyProperty ListeCristauxDiversProperty = DependencyProperty.Register("ListeCristauxDiversProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeCristauxPersonnelProperty with its own empty default. This group has
        /// no Exercice counterpart for it.
        /// </summary>
        public static DependencyProperty ListeCristauxPersonnelProperty = DependencyProperty.Register("ListeCristauxPersonnelProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered with a suffixed name and its own default. This group has no Exercice
        /// counterpart for it, just as for the Personnel list.
        /// </summary>
        public static DependencyProperty ListeCristauxCambridgeProperty = DependencyProperty.Register("ListeCristauxCambridgeProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: h.ListeCristauxReseau = c raises PropertyChanged with ListeCristauxReseau,
        /// while ListeCristauxReseauProperty.Name reads ListeCristauxReseauProperty.
        /// </summary>
        public StringCollection ListeCristauxReseau
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxReseauProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxReseauProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxReseau");
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// Getter exceptions are not caught. Reading ListeCristauxMetallique off the creating
        /// thread throws InvalidOperationException to the caller.
        /// </summary>
        public StringCollection ListeCristauxMetallique
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxMetalliqueProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxMetalliqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxMetallique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The setter stores the caller's collection by reference. Edits the caller makes
        /// afterwards show up here with no event.
        /// </summary>
        public StringCollection ListeCristauxIonique
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxIoniqueProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxIoniqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxIonique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning the same StringCollection again still fires PropertyChanged, even though the
        /// property system sees no change.
        /// </summary>
        public StringCollection ListeCristauxCovalent
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxCovalentProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxCovalentProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxCovalent");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binding writes go through SetValue directly and skip this setter, so no PropertyChanged
        /// is raised for them.
        /// </summary>
        public StringCollection ListeCristauxMoleculaire
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxMoleculaireProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxMoleculaireProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxMoleculaire");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ClearValue on ListeCristauxDiversProperty returns the list to the shared default without
        /// any PropertyChanged event.
        /// </summary>
        public StringCollection ListeCristauxDivers
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxDiversProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxDiversProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxDivers");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// After null is assigned, reads return null rather than an empty collection, so consumers
        /// must handle null.
        /// </summary>
        public StringCollection ListeCristauxPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event name equals the wrapper name exactly, as RaisePropertyChangedEvent requires
        /// before it raises anything.
        /// </summary>
        public StringCollection ListeCristauxCambridge
        {
            get
            {
                return (StringCollection)GetValue(ListeCristauxCambridgeProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCristauxCambridgeProperty, value);
                    this.RaisePropertyChangedEvent("ListeCristauxCambridge");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        
        /// <summary>
        /// The Exercice Cristaux registrations mirror the list ones with separate keys and
        /// defaults. They hold six lists where the list group holds eight.
        /// </summary>
        public static DependencyProperty ListeExerciceCristauxReseauProperty = DependencyProperty.Register("ListeExerciceCristauxReseauProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExerciceCristauxMetalliqueProperty, unique for ListeHelper, as
        /// Register requires.
        /// </summary>
        public static DependencyProperty ListeExerciceCristauxMetalliqueProperty = DependencyProperty.Register("ListeExerciceCristauxMetalliqueProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Its default is an empty collection distinct from ListeCristauxIonique's default, so the
        /// two never share items by default.
        /// </summary>
        public static DependencyProperty ListeExerciceCristauxIoniqueProperty = DependencyProperty.Register("ListeExerciceCristauxIoniqueProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// No coercion or validation applies, so ListeExerciceCristauxCovalent accepts any
        /// StringCollection or null.
        /// </summary>
        public static DependencyProperty ListeExerciceCristauxCovalentProperty = DependencyProperty.Register("ListeExerciceCristauxCovalentProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExerciceCristauxMoleculaireProperty with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeExerciceCristauxMoleculaireProperty = DependencyProperty.Register("ListeExerciceCristauxMoleculaireProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExerciceCristauxCollectionProperty. Its default stays shared until
        /// each helper assigns its own collection.
        /// </summary>
        public static DependencyProperty ListeExerciceCristauxCollectionProperty = DependencyProperty.Register("ListeExerciceCristauxCollectionProperty",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// A PropertyChanged handler that throws is swallowed, and the value assigned to
        /// ListeExerciceCristauxReseau remains stored.
        /// </summary>
        public StringCollection ListeExerciceCristauxReseau
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCristauxReseauProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCristauxReseauProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCristauxReseau");
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// Items added to the result of an unassigned helper land in the shared default and appear
        /// for every other unassigned helper.
        /// </summary>
        public StringCollection ListeExerciceCristauxMetallique
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCristauxMetalliqueProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCristauxMetalliqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCristauxMetallique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Worked case: with no subscribers, assigning this list stores the value, passes the
        /// descriptor check, finds PropertyChanged null and returns.
        /// </summary>
        public StringCollection ListeExerciceCristauxIonique
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCristauxIoniqueProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCristauxIoniqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCristauxIonique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writing from a thread other than the creating one is silently dropped by the catch, so
        /// the previous value stays.
        /// </summary>
        public StringCollection ListeExerciceCristauxCovalent
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCristauxCovalentProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCristauxCovalentProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCristauxCovalent");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only whole-collection replacement raises PropertyChanged. In-place edits to
        /// ListeExerciceCristauxMoleculaire are invisible to listeners.
        /// </summary>
        public StringCollection ListeExerciceCristauxMoleculaire
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCristauxMoleculaireProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCristauxMoleculaireProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCristauxMoleculaire");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning the same collection here and to another list aliases them, so an Add through
        /// either is seen by both without events.
        /// </summary>
        public StringCollection ListeExerciceCristauxCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCristauxCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCristauxCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCristauxCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        #endregion

        #region
        /// <summary>
        /// Registered under the plain wrapper name ListeCollection, so DependencyProperty.Name and
        /// the event's PropertyName are the same string.
        /// </summary>
        public static DependencyProperty ListeCollectionProperty = DependencyProperty.Register("ListeCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListePersonnel. The name is distinct from every suffixed Personnel
        /// registration such as ListeDosagePersonnelProperty.
        /// </summary>
        public static DependencyProperty ListePersonnelProperty = DependencyProperty.Register("ListePersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeEleve with an empty default, shared by all helpers that leave the
        /// list unassigned.
        /// </summary>
        public static DependencyProperty ListeEleveProperty = DependencyProperty.Register("ListeEleve",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: reading ListeCollection on two fresh helpers returns the same object, so
        /// ReferenceEquals holds until one of them is assigned.
        /// </summary>
        public StringCollection ListeCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeCollection");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A failed SetValue, for example on a foreign thread, is discarded, and ListePersonnel
        /// keeps its old value without notice.
        /// </summary>
        public StringCollection ListePersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListePersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListePersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListePersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binding writes skip this setter, so PropertyChanged for ListeEleve is raised only by
        /// assignments made through the wrapper.
        /// </summary>
        public StringCollection ListeEleve
        {
            get
            {
                return (StringCollection)GetValue(ListeEleveProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEleveProperty, value);
                    this.RaisePropertyChangedEvent("ListeEleve");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExerciceCollection. It is a separate key from ListeCollection, with
        /// its own default.
        /// </summary>
        public static DependencyProperty ListeExerciceCollectionProperty = DependencyProperty.Register("ListeExerciceCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExercicePersonnel, distinct from ListePersonnel, so the two lists
        /// hold separate values.
        /// </summary>
        public static DependencyProperty ListeExercicePersonnelProperty = DependencyProperty.Register("ListeExercicePersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExerciceEleve with no callbacks, so any StringCollection or null is
        /// accepted.
        /// </summary>
        public static DependencyProperty ListeExerciceEleveProperty = DependencyProperty.Register("ListeExerciceEleve",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// After null is assigned, reads of ListeExerciceCollection return null until a collection
        /// is assigned or ClearValue runs.
        /// </summary>
        public StringCollection ListeExerciceCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceCollectionProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceCollection");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The setter keeps the caller's collection object, so later edits by the caller show up
        /// here without notification.
        /// </summary>
        public StringCollection ListeExercicePersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicePersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExercicePersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicePersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event carries ListeExerciceEleve, the same string as the registered name, so either
        /// name can be used to filter.
        /// </summary>
        public StringCollection ListeExerciceEleve
        {
            get
            {
                return (StringCollection)GetValue(ListeExerciceEleveProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExerciceEleveProperty, value);
                    this.RaisePropertyChangedEvent("ListeExerciceEleve");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region Dans SpectroHelper
        #region
        /// <summary>
        /// The registrations in this region all use plain wrapper names, so each
        /// DependencyProperty.Name equals the name its wrapper raises.
        /// </summary>
        public static DependencyProperty ListeMoleculesProperty = DependencyProperty.Register("ListeMolecules",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAlcane. Its default collection is shared by every helper that has not
        /// assigned ListeAlcane.
        /// </summary>
        public static DependencyProperty ListeAlcaneProperty = DependencyProperty.Register("ListeAlcane",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAlcaneCyclique, distinct from ListeAlcane, so Register keeps the two
        /// apart.
        /// </summary>
        public static DependencyProperty ListeAlcaneCycliqueProperty = DependencyProperty.Register("ListeAlcaneCyclique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAlcene. It is independent of ListeRMNAlcene, which registers its own
        /// key and default further down.
        /// </summary>
        public static DependencyProperty ListeAlceneProperty = DependencyProperty.Register("ListeAlcene",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAlcyne with an empty default. Nothing validates the strings later
        /// placed in it.
        /// </summary>
        public static DependencyProperty ListeAlcyneProperty = DependencyProperty.Register("ListeAlcyne",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeCycle. Names like ListeCyclesMecanismes further down differ by more
        /// than the plural, so no collision arises.
        /// </summary>
        public static DependencyProperty ListeCycleProperty = DependencyProperty.Register("ListeCycle",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAromatique. The name is unique for ListeHelper, which Register
        /// requires.
        /// </summary>
        public static DependencyProperty ListeAromatiqueProperty = DependencyProperty.Register("ListeAromatique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRX with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeRXProperty = DependencyProperty.Register("ListeRX",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAlcool. No validation applies, so null can be stored.
        /// </summary>
        public static DependencyProperty ListeAlcoolProperty = DependencyProperty.Register("ListeAlcool",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Registered as ListeAmine, a key separate from ListeRMNAmine.
        /// </summary>
        public static DependencyProperty ListeAmineProperty = DependencyProperty.Register("ListeAmine",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Registered as ListeCarbonyle. Its default is created when the static fields initialize.
        /// </summary>
        public static DependencyProperty ListeCarbonyleProperty = DependencyProperty.Register("ListeCarbonyle",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAcide. The string differs from ListeDosageAcideProperty, so both
        /// registrations succeed.
        /// </summary>
        public static DependencyProperty ListeAcideProperty = DependencyProperty.Register("ListeAcide",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeBio. It is independent of ListeRMNBio.
        /// </summary>
        public static DependencyProperty ListeBioProperty = DependencyProperty.Register("ListeBio",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeMine, with a default shared across helpers until each one assigns a
        /// list.
        /// </summary>
        public static DependencyProperty ListeMineProperty = DependencyProperty.Register("ListeMine",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeComplexes, distinct from ListeBinaireComplexeProperty.
        /// </summary>
        public static DependencyProperty ListeComplexesProperty = DependencyProperty.Register("ListeComplexes",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeIons, unique for ListeHelper.
        /// </summary>
        public static DependencyProperty ListeIonsProperty = DependencyProperty.Register("ListeIons",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeDiatomiques with an empty default collection.
        /// </summary>
        public static DependencyProperty ListeDiatomiquesProperty = DependencyProperty.Register("ListeDiatomiques",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeFragments. No callbacks are attached, so changes surface only through
        /// PropertyChanged or the property system.
        /// </summary>
        public static DependencyProperty ListeFragmentsProperty = DependencyProperty.Register("ListeFragments",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAnhydrideAcides, distinct from ListeChlorureAcides and ListeAcide.
        /// </summary>
        public static DependencyProperty ListeAnhydrideAcidesProperty = DependencyProperty.Register("ListeAnhydrideAcides",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAromatiquesPolycycliques, distinct from ListeComposesPolycycliques.
        /// </summary>
        public static DependencyProperty ListeAromatiquesPolycycliquesProperty = DependencyProperty.Register("ListeAromatiquesPolycycliques",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeBasesNucleiques with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeBasesNucleiquesProperty = DependencyProperty.Register("ListeBasesNucleiques",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeCetones, a separate key from ListeCarbonyle.
        /// </summary>
        public static DependencyProperty ListeCetonesProperty = DependencyProperty.Register("ListeCetones",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeDerivesSoufres. Its name is unique, as Register requires.
        /// </summary>
        public static DependencyProperty ListeDerivesSoufresProperty = DependencyProperty.Register("ListeDerivesSoufres",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeDrogues with an empty default.
        /// </summary>
        public static DependencyProperty ListeDroguesProperty = DependencyProperty.Register("ListeDrogues",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeEsters. Nothing checks the strings it will hold.
        /// </summary>
        public static DependencyProperty ListeEstersProperty = DependencyProperty.Register("ListeEsters",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeEthers, with a default shared by all helpers that leave it
        /// unassigned.
        /// </summary>
        public static DependencyProperty ListeEthersProperty = DependencyProperty.Register("ListeEthers",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeHalogenoalcanes, independent of ListeRX.
        /// </summary>
        public static DependencyProperty ListeHalogenoalcanesProperty = DependencyProperty.Register("ListeHalogenoalcanes",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeHeteroaromatiques, distinct from ListeAromatique.
        /// </summary>
        public static DependencyProperty ListeHeteroaromatiquesProperty = DependencyProperty.Register("ListeHeteroaromatiques",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeHydrateCarbone with an empty default.
        /// </summary>
        public static DependencyProperty ListeHydrateCarboneProperty = DependencyProperty.Register("ListeHydrateCarbone",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeMacrocycles. Its key and default are independent of ListeCycle.
        /// </summary>
        public static DependencyProperty ListeMacrocyclesProperty = DependencyProperty.Register("ListeMacrocycles",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeNitriles, unique for ListeHelper.
        /// </summary>
        public static DependencyProperty ListeNitrilesProperty = DependencyProperty.Register("ListeNitriles",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeChlorureAcides with its own default collection.
        /// </summary>
        public static DependencyProperty ListeChlorureAcidesProperty = DependencyProperty.Register("ListeChlorureAcides",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeNitroalcanes, distinct from ListeAlcane.
        /// </summary>
        public static DependencyProperty ListeNitroalcanesProperty = DependencyProperty.Register("ListeNitroalcanes",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListePeptides, separate from ListeAcidesAmines.
        /// </summary>
        public static DependencyProperty ListePeptidesProperty = DependencyProperty.Register("ListePeptides",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeProduitsNaturels with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeProduitsNaturelsProperty = DependencyProperty.Register("ListeProduitsNaturels",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeComposesPolycycliques. Its wrapper appears before
        /// ListeBasesNucleiques, though its registration comes later, and that order has no effect.
        /// </summary>
        public static DependencyProperty ListeComposesPolycycliquesProperty = DependencyProperty.Register("ListeComposesPolycycliques",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAldehydes, a key separate from ListeCarbonyle.
        /// </summary>
        public static DependencyProperty ListeAldehydesProperty = DependencyProperty.Register("ListeAldehydes",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAmides, distinct from ListeAmine.
        /// </summary>
        public static DependencyProperty ListeAmidesProperty = DependencyProperty.Register("ListeAmides",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAcidesGras, unique among the registrations.
        /// </summary>
        public static DependencyProperty ListeAcidesGrasProperty = DependencyProperty.Register("ListeAcidesGras",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeAcidesAmines, the last list of this region, with its own default.
        /// </summary>
        public static DependencyProperty ListeAcidesAminesProperty = DependencyProperty.Register("ListeAcidesAmines",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: h.ListeMolecules = c raises PropertyChanged with ListeMolecules, and
        /// ListeMoleculesProperty.Name is also ListeMolecules.
        /// </summary>
        public StringCollection ListeMolecules
        {
            get
            {
                return (StringCollection)GetValue(ListeMoleculesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeMoleculesProperty, value);
                    this.RaisePropertyChangedEvent("ListeMolecules");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// On a helper never assigned, ListeAlcane returns the shared default, so adding to it
        /// fills ListeAlcane for every such helper.
        /// </summary>
        public StringCollection ListeAlcane
        {
            get
            {
                return (StringCollection)GetValue(ListeAlcaneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAlcaneProperty, value);
                    this.RaisePropertyChangedEvent("ListeAlcane");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The getter throws on a foreign thread. The setter, wrapped in try, fails silently there
        /// instead.
        /// </summary>
        public StringCollection ListeAlcaneCyclique
        {
            get
            {
                return (StringCollection)GetValue(ListeAlcaneCycliqueProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAlcaneCycliqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeAlcaneCyclique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reassigning the collection already held still raises PropertyChanged for ListeAlcene.
        /// </summary>
        public StringCollection ListeAlcene
        {
            get
            {
                return (StringCollection)GetValue(ListeAlceneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAlceneProperty, value);
                    this.RaisePropertyChangedEvent("ListeAlcene");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binding writes call SetValue directly, so this setter, and its event, is skipped for
        /// them.
        /// </summary>
        public StringCollection ListeAlcyne
        {
            get
            {
                return (StringCollection)GetValue(ListeAlcyneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAlcyneProperty, value);
                    this.RaisePropertyChangedEvent("ListeAlcyne");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ClearValue on ListeCycleProperty restores the shared default without an event.
        /// </summary>
        public StringCollection ListeCycle
        {
            get
            {
                return (StringCollection)GetValue(ListeCycleProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCycleProperty, value);
                    this.RaisePropertyChangedEvent("ListeCycle");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning null makes ListeAromatique return null until another collection is assigned.
        /// </summary>
        public StringCollection ListeAromatique
        {
            get
            {
                return (StringCollection)GetValue(ListeAromatiqueProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAromatiqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeAromatique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The collection assigned is kept by reference, so edits the caller makes later show up
        /// here silently.
        /// </summary>
        public StringCollection ListeRX
        {
            get
            {
                return (StringCollection)GetValue(ListeRXProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeRXProperty, value);
                    this.RaisePropertyChangedEvent("ListeRX");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Exceptions from a PropertyChanged handler are swallowed after the value has been stored.
        /// </summary>
        public StringCollection ListeAlcool
        {
            get
            {
                return (StringCollection)GetValue(ListeAlcoolProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAlcoolProperty, value);
                    this.RaisePropertyChangedEvent("ListeAlcool");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only replacing the collection notifies listeners. Adding strings to ListeAmine in place
        /// raises nothing.
        /// </summary>
        public StringCollection ListeAmine
        {
            get
            {
                return (StringCollection)GetValue(ListeAmineProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAmineProperty, value);
                    this.RaisePropertyChangedEvent("ListeAmine");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning one collection to both ListeCarbonyle and ListeCetones links them, so an Add
        /// through either appears in both.
        /// </summary>
        public StringCollection ListeCarbonyle
        {
            get
            {
                return (StringCollection)GetValue(ListeCarbonyleProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCarbonyleProperty, value);
                    this.RaisePropertyChangedEvent("ListeCarbonyle");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Before assignment, ListeAcide returns an empty collection, so a fresh helper reports
        /// Count 0.
        /// </summary>
        public StringCollection ListeAcide
        {
            get
            {
                return (StringCollection)GetValue(ListeAcideProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAcideProperty, value);
                    this.RaisePropertyChangedEvent("ListeAcide");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event name equals the wrapper name, which RaisePropertyChangedEvent checks through
        /// the property descriptors.
        /// </summary>
        public StringCollection ListeBio
        {
            get
            {
                return (StringCollection)GetValue(ListeBioProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeBioProperty, value);
                    this.RaisePropertyChangedEvent("ListeBio");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A failed assignment leaves ListeMine unchanged and raises no event, with no error
        /// reaching the caller.
        /// </summary>
        public StringCollection ListeMine
        {
            get
            {
                return (StringCollection)GetValue(ListeMineProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeMineProperty, value);
                    this.RaisePropertyChangedEvent("ListeMine");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reading ListeComplexes off the creating thread throws InvalidOperationException, since
        /// the getter catches nothing.
        /// </summary>
        public StringCollection ListeComplexes
        {
            get
            {
                return (StringCollection)GetValue(ListeComplexesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeComplexesProperty, value);
                    this.RaisePropertyChangedEvent("ListeComplexes");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reassigning ListeIons with the same reference raises PropertyChanged each time, although
        /// the property system sees no change.
        /// </summary>
        public StringCollection ListeIons
        {
            get
            {
                return (StringCollection)GetValue(ListeIonsProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeIonsProperty, value);
                    this.RaisePropertyChangedEvent("ListeIons");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writes from bindings bypass the setter, so listeners of PropertyChanged miss them.
        /// </summary>
        public StringCollection ListeDiatomiques
        {
            get
            {
                return (StringCollection)GetValue(ListeDiatomiquesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeDiatomiquesProperty, value);
                    this.RaisePropertyChangedEvent("ListeDiatomiques");
                }
                catch (Exception)
                {
                }
            }
        }
 
        /// <summary>
        /// Adding to ListeFragments on an unassigned helper changes the shared default for all
        /// unassigned helpers.
        /// </summary>
        public StringCollection ListeFragments
        {
            get
            {
                return (StringCollection)GetValue(ListeFragmentsProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeFragmentsProperty, value);
                    this.RaisePropertyChangedEvent("ListeFragments");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// After null is assigned, reads return null, and ClearValue brings back the shared
        /// default.
        /// </summary>
        public StringCollection ListeAnhydrideAcides
        {
            get
            {
                return (StringCollection)GetValue(ListeAnhydrideAcidesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAnhydrideAcidesProperty, value);
                    this.RaisePropertyChangedEvent("ListeAnhydrideAcides");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Replacing the whole collection raises one event. Edits inside the collection raise none.
        /// </summary>
        public StringCollection ListeAromatiquesPolycycliques
        {
            get
            {
                return (StringCollection)GetValue(ListeAromatiquesPolycycliquesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAromatiquesPolycycliquesProperty, value);
                    this.RaisePropertyChangedEvent("ListeAromatiquesPolycycliques");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The setter keeps the given object itself, so later changes by the caller appear here
        /// without notice.
        /// </summary>
        public StringCollection ListeComposesPolycycliques
        {
            get
            {
                return (StringCollection)GetValue(ListeComposesPolycycliquesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeComposesPolycycliquesProperty, value);
                    this.RaisePropertyChangedEvent("ListeComposesPolycycliques");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A throwing handler is caught by the setter, and ListeBasesNucleiques keeps the assigned
        /// value.
        /// </summary>
        public StringCollection ListeBasesNucleiques
        {
            get
            {
                return (StringCollection)GetValue(ListeBasesNucleiquesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeBasesNucleiquesProperty, value);
                    this.RaisePropertyChangedEvent("ListeBasesNucleiques");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Writing from another thread is silently lost, because SetValue throws and the catch
        /// discards it.
        /// </summary>
        public StringCollection ListeCetones
        {
            get
            {
                return (StringCollection)GetValue(ListeCetonesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeCetonesProperty, value);
                    this.RaisePropertyChangedEvent("ListeCetones");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Worked case: two fresh helpers share one default here, so ReferenceEquals on their
        /// ListeDerivesSoufres is true until either assigns.
        /// </summary>
        public StringCollection ListeDerivesSoufres
        {
            get
            {
                return (StringCollection)GetValue(ListeDerivesSoufresProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeDerivesSoufresProperty, value);
                    this.RaisePropertyChangedEvent("ListeDerivesSoufres");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning the same collection twice raises two events, even though only the first stores
        /// anything new.
        /// </summary>
        public StringCollection ListeDrogues
        {
            get
            {
                return (StringCollection)GetValue(ListeDroguesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeDroguesProperty, value);
                    this.RaisePropertyChangedEvent("ListeDrogues");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only whole-collection replacement is announced. Adding an ester string to the held list
        /// is not.
        /// </summary>
        public StringCollection ListeEsters
        {
            get
            {
                return (StringCollection)GetValue(ListeEstersProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEstersProperty, value);
                    this.RaisePropertyChangedEvent("ListeEsters");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binding writes skip this setter, so PropertyChanged for ListeEthers comes only from code
        /// that assigns the wrapper.
        /// </summary>
        public StringCollection ListeEthers
        {
            get
            {
                return (StringCollection)GetValue(ListeEthersProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeEthersProperty, value);
                    this.RaisePropertyChangedEvent("ListeEthers");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ClearValue restores the shared default for ListeHalogenoalcanes without an event.
        /// </summary>
        public StringCollection ListeHalogenoalcanes
        {
            get
            {
                return (StringCollection)GetValue(ListeHalogenoalcanesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeHalogenoalcanesProperty, value);
                    this.RaisePropertyChangedEvent("ListeHalogenoalcanes");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A null assignment is stored, after which the getter returns null rather than an empty
        /// list.
        /// </summary>
        public StringCollection ListeHeteroaromatiques
        {
            get
            {
                return (StringCollection)GetValue(ListeHeteroaromatiquesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeHeteroaromatiquesProperty, value);
                    this.RaisePropertyChangedEvent("ListeHeteroaromatiques");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The stored collection is the caller's object, so aliasing across lists happens whenever
        /// one collection is assigned twice.
        /// </summary>
        public StringCollection ListeHydrateCarbone
        {
            get
            {
                return (StringCollection)GetValue(ListeHydrateCarboneProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeHydrateCarboneProperty, value);
                    this.RaisePropertyChangedEvent("ListeHydrateCarbone");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A handler exception during this assignment is swallowed, and the new value is kept.
        /// </summary>
        public StringCollection ListeMacrocycles
        {
            get
            {
                return (StringCollection)GetValue(ListeMacrocyclesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeMacrocyclesProperty, value);
                    this.RaisePropertyChangedEvent("ListeMacrocycles");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reading on a foreign thread throws InvalidOperationException from GetValue.
        /// </summary>
        public StringCollection ListeNitriles
        {
            get
            {
                return (StringCollection)GetValue(ListeNitrilesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeNitrilesProperty, value);
                    this.RaisePropertyChangedEvent("ListeNitriles");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Adding to ListeChlorureAcides before assigning it changes the shared default seen by
        /// other unassigned helpers.
        /// </summary>
        public StringCollection ListeChlorureAcides
        {
            get
            {
                return (StringCollection)GetValue(ListeChlorureAcidesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeChlorureAcidesProperty, value);
                    this.RaisePropertyChangedEvent("ListeChlorureAcides");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning fires PropertyChanged even when the same collection is assigned again.
        /// </summary>
        public StringCollection ListeNitroalcanes
        {
            get
            {
                return (StringCollection)GetValue(ListeNitroalcanesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeNitroalcanesProperty, value);
                    this.RaisePropertyChangedEvent("ListeNitroalcanes");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Updates from bindings go through SetValue and skip the event raised here.
        /// </summary>
        public StringCollection ListePeptides
        {
            get
            {
                return (StringCollection)GetValue(ListePeptidesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListePeptidesProperty, value);
                    this.RaisePropertyChangedEvent("ListePeptides");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only ClearValue, not a null assignment, restores the shared default.
        /// </summary>
        public StringCollection ListeProduitsNaturels
        {
            get
            {
                return (StringCollection)GetValue(ListeProduitsNaturelsProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeProduitsNaturelsProperty, value);
                    this.RaisePropertyChangedEvent("ListeProduitsNaturels");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Worked case: h.ListeAldehydes = c, then c.Add("w"), leaves one PropertyChanged raised
        /// and a list holding w.
        /// </summary>
        public StringCollection ListeAldehydes
        {
            get
            {
                return (StringCollection)GetValue(ListeAldehydesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAldehydesProperty, value);
                    this.RaisePropertyChangedEvent("ListeAldehydes");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A failed SetValue is swallowed, so ListeAmides keeps its old collection silently.
        /// </summary>
        public StringCollection ListeAmides
        {
            get
            {
                return (StringCollection)GetValue(ListeAmidesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAmidesProperty, value);
                    this.RaisePropertyChangedEvent("ListeAmides");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event carries ListeAcidesGras, which equals the registered name here.
        /// </summary>
        public StringCollection ListeAcidesGras
        {
            get
            {
                return (StringCollection)GetValue(ListeAcidesGrasProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAcidesGrasProperty, value);
                    this.RaisePropertyChangedEvent("ListeAcidesGras");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only replacing the collection notifies listeners, because StringCollection raises no
        /// events of its own.
        /// </summary>
        public StringCollection ListeAcidesAmines
        {
            get
            {
                return (StringCollection)GetValue(ListeAcidesAminesProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeAcidesAminesProperty, value);
                    this.RaisePropertyChangedEvent("ListeAcidesAmines");
                }
                catch (Exception)
                {
                }
            }
        }
        
        #endregion

        #region
        /// <summary>
        /// Registered as ListeCyclesMecanismes, distinct from ListeCycle and ListeMecanisme.
        /// </summary>
        public static DependencyProperty ListeCyclesMecanismesProperty = DependencyProperty.Register("ListeCyclesMecanismes",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// On an unassigned helper, ListeCyclesMecanismes returns the shared default, so adding to
        /// it affects every unassigned helper.
        /// </summary>
        public StringCollection ListeCyclesMecanismes
        {
            get
            {
                return (StringCollection)GetValue(ListeCyclesMecanismesProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeCyclesMecanismesProperty, value);
                    this.RaisePropertyChangedEvent("ListeCyclesMecanismes");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeCyclesImages with its own empty default.
        /// </summary>
        public static DependencyProperty ListeCyclesImagesProperty = DependencyProperty.Register("ListeCyclesImages",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Reading off the creating thread throws, while a write there fails silently, because only
        /// the setter catches exceptions.
        /// </summary>
        public StringCollection ListeCyclesImages
        {
            get
            {
                return (StringCollection)GetValue(ListeCyclesImagesProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeCyclesImagesProperty, value);
                    this.RaisePropertyChangedEvent("ListeCyclesImages");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeCyclesPersonnel, unique for ListeHelper.
        /// </summary>
        public static DependencyProperty ListeCyclesPersonnelProperty = DependencyProperty.Register("ListeCyclesPersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Assigning null stores null, and reads then return null until a collection is assigned or
        /// ClearValue runs.
        /// </summary>
        public StringCollection ListeCyclesPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeCyclesPersonnelProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeCyclesPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeCyclesPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExercicesCycles. The plural Exercices sets it apart from the singular
        /// Exercice registrations.
        /// </summary>
        public static DependencyProperty ListeExercicesCyclesProperty = DependencyProperty.Register("ListeExercicesCycles",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExercicesCyclesCollection with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeExercicesCyclesCollectionProperty = DependencyProperty.Register("ListeExercicesCyclesCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Binding writes call SetValue directly, so PropertyChanged for ListeExercicesCycles is
        /// raised only by the wrapper.
        /// </summary>
        public StringCollection ListeExercicesCycles
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesCyclesProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeExercicesCyclesProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesCycles");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event carries ListeExercicesCyclesCollection, the same string as the registered
        /// name.
        /// </summary>
        public StringCollection ListeExercicesCyclesCollection
		{
			get
			{
                return (StringCollection)GetValue(ListeExercicesCyclesCollectionProperty);
			}
			set
			{
				try
				{
                    SetValue(ListeExercicesCyclesCollectionProperty, value);
					this.RaisePropertyChangedEvent("ListeExercicesCyclesCollection");
				}
				catch (Exception)
				{
				}
			}
		}
        #endregion

        #region
        /// <summary>
        /// Registered as ListeOrbitalesFrontieres with its own empty default.
        /// </summary>
        public static DependencyProperty ListeOrbitalesFrontieresProperty = DependencyProperty.Register("ListeOrbitalesFrontieres",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeOrbitalesFrontieresPersonnel, distinct from ListeOrbitalesFrontieres.
        /// </summary>
        public static DependencyProperty ListeOrbitalesFrontieresPersonnelProperty = DependencyProperty.Register("ListeOrbitalesFrontieresPersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Adding to the list of an unassigned helper changes the default that every unassigned
        /// helper reads.
        /// </summary>
        public StringCollection ListeOrbitalesFrontieres
        {
            get
            {
                return (StringCollection)GetValue(ListeOrbitalesFrontieresProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeOrbitalesFrontieresProperty, value);
                    this.RaisePropertyChangedEvent("ListeOrbitalesFrontieres");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A handler that throws is swallowed, and the value assigned stays stored.
        /// </summary>
        public StringCollection ListeOrbitalesFrontieresPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeOrbitalesFrontieresPersonnelProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeOrbitalesFrontieresPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeOrbitalesFrontieresPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExercicesOrbitalesFrontieres, independent of the non-Exercices
        /// registration.
        /// </summary>
        public static DependencyProperty ListeExercicesOrbitalesFrontieresProperty = DependencyProperty.Register("ListeExercicesOrbitalesFrontieres",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExercicesOrbitalesFrontieresCollection with its own default.
        /// </summary>
        public static DependencyProperty ListeExercicesOrbitalesFrontieresCollectionProperty = DependencyProperty.Register("ListeExercicesOrbitalesFrontieresCollection",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Reassigning the same collection still raises PropertyChanged, while the property system
        /// sees no change.
        /// </summary>
        public StringCollection ListeExercicesOrbitalesFrontieres
		{
			get
			{
                return (StringCollection)GetValue(ListeExercicesOrbitalesFrontieresProperty);
			}
			set
			{
				try
				{
                    SetValue(ListeExercicesOrbitalesFrontieresProperty, value);
					this.RaisePropertyChangedEvent("ListeExercicesOrbitalesFrontieres");
				}
				catch (Exception)
				{
				}
			}
		}

        /// <summary>
        /// The setter stores the caller's collection, so the caller's later edits show up here
        /// silently.
        /// </summary>
        public StringCollection ListeExercicesOrbitalesFrontieresCollection
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesOrbitalesFrontieresCollectionProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeExercicesOrbitalesFrontieresCollectionProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesOrbitalesFrontieresCollection");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region 

        #region Dans Spectro
        #region
        /// <summary>
        /// Registered as ListeExercicesSpectro. It is distinct from the UV, IR, RMN, Divers and
        /// Personnel Spectro registrations further down.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroProperty = DependencyProperty.Register("ListeExercicesSpectro",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered under its wrapper name with an empty default, shared across unassigned
        /// helpers.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroNathanProperty = DependencyProperty.Register("ListeExercicesSpectroNathan",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListePersonnelInorganique, distinct from ListePersonnel and
        /// ListePersonnelOrganique.
        /// </summary>
        public static DependencyProperty ListePersonnelInorganiqueProperty = DependencyProperty.Register("ListePersonnelInorganique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Registered as ListePersonnelOrganique with its own empty default.
        /// </summary>
        public static DependencyProperty ListePersonnelOrganiqueProperty = DependencyProperty.Register("ListePersonnelOrganique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNExperimental, unique for ListeHelper.
        /// </summary>
        public static DependencyProperty ListeRMNExperimentalProperty = DependencyProperty.Register("ListeRMNExperimental",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNImage with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeRMNImageProperty = DependencyProperty.Register("ListeRMNImage",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: assigning ListeExercicesSpectro raises PropertyChanged with
        /// ListeExercicesSpectro, matching DependencyProperty.Name.
        /// </summary>
        public StringCollection ListeExercicesSpectro
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesSpectroProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeExercicesSpectroProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesSpectro");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The getter throws on a foreign thread, and the setter swallows the same failure.
        /// </summary>
        public StringCollection ListeExercicesSpectroNathan
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesSpectroNathanProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeExercicesSpectroNathanProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesSpectroNathan");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only whole-collection assignment notifies listeners. In-place edits do not.
        /// </summary>
        public StringCollection ListePersonnelInorganique
        {
            get
            {
                return (StringCollection)GetValue(ListePersonnelInorganiqueProperty);
            }

            set
            {
                try
                {
                    SetValue(ListePersonnelInorganiqueProperty, value);
                    this.RaisePropertyChangedEvent("ListePersonnelInorganique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Assigning null stores null, so later reads return null.
        /// </summary>
        public StringCollection ListePersonnelOrganique
        {
            get
            {
                return (StringCollection)GetValue(ListePersonnelOrganiqueProperty);
            }

            set
            {
                try
                {
                    SetValue(ListePersonnelOrganiqueProperty, value);
                    this.RaisePropertyChangedEvent("ListePersonnelOrganique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binding writes bypass this setter, so no PropertyChanged is raised for them.
        /// </summary>
        public StringCollection ListeRMNExperimental
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNExperimentalProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNExperimentalProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNExperimental");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ClearValue restores the shared default for ListeRMNImage silently.
        /// </summary>
        public StringCollection ListeRMNImage
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNImageProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNImageProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNImage");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// The RMN registrations use plain wrapper names and keys independent of the SpectroHelper
        /// lists such as ListeAlcane.
        /// </summary>
        public static DependencyProperty ListeRMNAlcaneProperty = DependencyProperty.Register("ListeRMNAlcane",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNAlcene with its own empty default.
        /// </summary>
        public static DependencyProperty ListeRMNAlceneProperty = DependencyProperty.Register("ListeRMNAlcene",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNAlcyne, unique for ListeHelper.
        /// </summary>
        public static DependencyProperty ListeRMNAlcyneProperty = DependencyProperty.Register("ListeRMNAlcyne",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNCycle with a shared default.
        /// </summary>
        public static DependencyProperty ListeRMNCycleProperty = DependencyProperty.Register("ListeRMNCycle",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNAromatique. No validation applies.
        /// </summary>
        public static DependencyProperty ListeRMNAromatiqueProperty = DependencyProperty.Register("ListeRMNAromatique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNRX with an empty default.
        /// </summary>
        public static DependencyProperty ListeRMNRXProperty = DependencyProperty.Register("ListeRMNRX",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNAlcool, separate from ListeAlcool.
        /// </summary>
        public static DependencyProperty ListeRMNAlcoolProperty = DependencyProperty.Register("ListeRMNAlcool",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Registered as ListeRMNAmine with its own default.
        /// </summary>
        public static DependencyProperty ListeRMNAmineProperty = DependencyProperty.Register("ListeRMNAmine",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Registered as ListeRMNCarbonyle, distinct from ListeCarbonyle.
        /// </summary>
        public static DependencyProperty ListeRMNCarbonyleProperty = DependencyProperty.Register("ListeRMNCarbonyle",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNAcide with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeRMNAcideProperty = DependencyProperty.Register("ListeRMNAcide",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNBio, independent of ListeBio.
        /// </summary>
        public static DependencyProperty ListeRMNBioProperty = DependencyProperty.Register("ListeRMNBio",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNDivers, distinct from ListeDivers.
        /// </summary>
        public static DependencyProperty ListeRMNDiversProperty = DependencyProperty.Register("ListeRMNDivers",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeRMNPersonnel with its own default.
        /// </summary>
        public static DependencyProperty ListeRMNPersonnelProperty = DependencyProperty.Register("ListeRMNPersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Adding to ListeRMNAlcane on an unassigned helper changes it for all unassigned helpers,
        /// while ListeAlcane is unaffected.
        /// </summary>
        public StringCollection ListeRMNAlcane
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAlcaneProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAlcaneProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAlcane");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A failed SetValue leaves ListeRMNAlcene unchanged with no error for the caller.
        /// </summary>
        public StringCollection ListeRMNAlcene
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAlceneProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAlceneProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAlcene");
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Reassigning the same collection raises the event again.
        /// </summary>
        public StringCollection ListeRMNAlcyne
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAlcyneProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAlcyneProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAlcyne");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reading off the creating thread throws InvalidOperationException.
        /// </summary>
        public StringCollection ListeRMNCycle
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNCycleProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNCycleProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNCycle");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The stored collection is the caller's object, so edits made later appear silently.
        /// </summary>
        public StringCollection ListeRMNAromatique
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAromatiqueProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAromatiqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAromatique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Binding writes skip this setter and its event.
        /// </summary>
        public StringCollection ListeRMNRX
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNRXProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNRXProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNRX");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// ClearValue restores the shared default without raising PropertyChanged.
        /// </summary>
        public StringCollection ListeRMNAlcool
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAlcoolProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAlcoolProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAlcool");
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Assigning null makes ListeRMNAmine return null until a new assignment.
        /// </summary>
        public StringCollection ListeRMNAmine
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAmineProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAmineProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAmine");
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// A throwing handler is swallowed after the value is stored.
        /// </summary>
        public StringCollection ListeRMNCarbonyle
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNCarbonyleProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNCarbonyleProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNCarbonyle");
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Only replacing the collection notifies listeners.
        /// </summary>
        public StringCollection ListeRMNAcide
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNAcideProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNAcideProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNAcide");
                }
                catch (Exception)
                {
                }
            }

        }

        /// <summary>
        /// Assigning one collection to ListeRMNBio and ListeBio links the two lists.
        /// </summary>
        public StringCollection ListeRMNBio
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNBioProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNBioProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNBio");
                }
                catch (Exception)
                {
                }
            }

        }
        /// <summary>
        /// Before assignment, reads return the shared empty default, with Count 0.
        /// </summary>
        public StringCollection ListeRMNDivers
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNDiversProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNDiversProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNDivers");
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// The event name ListeRMNPersonnel equals both the wrapper name and the registered name.
        /// </summary>
        public StringCollection ListeRMNPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeRMNPersonnelProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeRMNPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeRMNPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region
        /// <summary>
        /// Registered as ListeUVOrganique with its own empty default.
        /// </summary>
        public static DependencyProperty ListeUVOrganiqueProperty = DependencyProperty.Register("ListeUVOrganique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeUVInorganique, distinct from ListeUVOrganique.
        /// </summary>
        public static DependencyProperty ListeUVInorganiqueProperty = DependencyProperty.Register("ListeUVInorganique",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Adding to the list of an unassigned helper changes the shared default for all such
        /// helpers.
        /// </summary>
        public StringCollection ListeUVOrganique
        {
            get
            {
                return (StringCollection)GetValue(ListeUVOrganiqueProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeUVOrganiqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeUVOrganique");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A write from a foreign thread is dropped silently, and the previous value stays.
        /// </summary>
        public StringCollection ListeUVInorganique
        {
            get
            {
                return (StringCollection)GetValue(ListeUVInorganiqueProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeUVInorganiqueProperty, value);
                    this.RaisePropertyChangedEvent("ListeUVInorganique");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeDivers, distinct from ListeRMNDivers, ListeCristauxDivers and the
        /// Binaire _Divers_ registration.
        /// </summary>
        public static DependencyProperty ListeDiversProperty = DependencyProperty.Register("ListeDivers",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Assigning null stores null, and ClearValue restores the shared default.
        /// </summary>
        public StringCollection ListeDivers
        {
            get
            {
                return (StringCollection)GetValue(ListeDiversProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeDiversProperty, value);
                    this.RaisePropertyChangedEvent("ListeDivers");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
        #endregion

        #region
        /// <summary>
        /// Registered as ListeExercicesSpectroUV, independent of ListeUVOrganique and
        /// ListeUVInorganique.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroUVProperty = DependencyProperty.Register("ListeExercicesSpectroUV",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExercicesSpectroIR with its own default.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroIRProperty = DependencyProperty.Register("ListeExercicesSpectroIR",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Registered as ListeExercicesSpectroRMN, distinct from every ListeRMN registration.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroRMNProperty = DependencyProperty.Register("ListeExercicesSpectroRMN",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));
        /// <summary>
        /// Registered as ListeExercicesSpectroDivers with a shared empty default.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroDiversProperty = DependencyProperty.Register("ListeExercicesSpectroDivers",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Registered as ListeExercicesSpectroPersonnel, unique for ListeHelper.
        /// </summary>
        public static DependencyProperty ListeExercicesSpectroPersonnelProperty = DependencyProperty.Register("ListeExercicesSpectroPersonnel",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Worked case: assigning c raises PropertyChanged with ListeExercicesSpectroUV, while
        /// c.Add afterwards raises nothing.
        /// </summary>
        public StringCollection ListeExercicesSpectroUV
		{
			get
			{
                return (StringCollection)GetValue(ListeExercicesSpectroUVProperty);
			}
			set
			{
				try
				{
                    SetValue(ListeExercicesSpectroUVProperty, value);
					this.RaisePropertyChangedEvent("ListeExercicesSpectroUV");
				}
				catch (Exception)
				{
				}
			}
		}

        /// <summary>
        /// Binding writes skip this setter, so they raise no event for ListeExercicesSpectroIR.
        /// </summary>
        public StringCollection ListeExercicesSpectroIR
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesSpectroIRProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExercicesSpectroIRProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesSpectroIR");
                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// The getter throws off the creating thread, and the setter swallows the same failure.
        /// </summary>
        public StringCollection ListeExercicesSpectroRMN
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesSpectroRMNProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExercicesSpectroRMNProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesSpectroRMN");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Reassigning the same collection still raises PropertyChanged.
        /// </summary>
        public StringCollection ListeExercicesSpectroDivers
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesSpectroDiversProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExercicesSpectroDiversProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesSpectroDivers");
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// A throwing handler is swallowed, and the new value stays stored.
        /// </summary>
        public StringCollection ListeExercicesSpectroPersonnel
        {
            get
            {
                return (StringCollection)GetValue(ListeExercicesSpectroPersonnelProperty);
            }
            set
            {
                try
                {
                    SetValue(ListeExercicesSpectroPersonnelProperty, value);
                    this.RaisePropertyChangedEvent("ListeExercicesSpectroPersonnel");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
        #endregion

        #region
        /// <summary>
        /// Registered as ListeEpotCRReaction with its own empty default.
        /// </summary>
        public static DependencyProperty ListeEpotCRReactionProperty = DependencyProperty.Register("ListeEpotCRReaction",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Adding to the list of an unassigned helper changes the shared default for all unassigned
        /// helpers.
        /// </summary>
        public StringCollection ListeEpotCRReaction
        {
            get
            {
                return (StringCollection)GetValue(ListeEpotCRReactionProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeEpotCRReactionProperty, value);
                    this.RaisePropertyChangedEvent("ListeEpotCRReaction");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Registered as ListeEpotCRConformation, distinct from ListeEpotCRReaction.
        /// </summary>
        public static DependencyProperty ListeEpotCRConformationProperty = DependencyProperty.Register("ListeEpotCRConformation",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// Only whole-collection replacement is announced through PropertyChanged.
        /// </summary>
        public StringCollection ListeEpotCRConformation
        {
            get
            {
                return (StringCollection)GetValue(ListeEpotCRConformationProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeEpotCRConformationProperty, value);
                    this.RaisePropertyChangedEvent("ListeEpotCRConformation");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Registered as ListePDF with an empty default shared across unassigned helpers.
        /// </summary>
        public static DependencyProperty ListePDFProperty = DependencyProperty.Register("ListePDF",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Assigning null stores null, so later reads return null.
        /// </summary>
        public StringCollection ListePDF
        {
            get
            {
                return (StringCollection)GetValue(ListePDFProperty);
            }

            set
            {
                try
                {
                    SetValue(ListePDFProperty, value);
                    this.RaisePropertyChangedEvent("ListePDF");
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion

        #region

        /// <summary>
        /// Registered as ListeImages, distinct from ListeCyclesImages and ListeRMNImage.
        /// </summary>
        public static DependencyProperty ListeImagesProperty = DependencyProperty.Register("ListeImages",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));

        /// <summary>
        /// The stored collection is the caller's object, and its later edits appear here without
        /// events.
        /// </summary>
        public StringCollection ListeImages
        {
            get
            {
                return (StringCollection)GetValue(ListeImagesProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeImagesProperty, value);
                    this.RaisePropertyChangedEvent("ListeImages");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Registered as ListeDocPerso with its own default.
        /// </summary>
        public static DependencyProperty ListeDocPersoProperty = DependencyProperty.Register("ListeDocPerso",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Binding writes bypass this setter and its PropertyChanged call.
        /// </summary>
        public StringCollection ListeDocPerso
        {
            get
            {
                return (StringCollection)GetValue(ListeDocPersoProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeDocPersoProperty, value);
                    this.RaisePropertyChangedEvent("ListeDocPerso");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Registered as ListeUtil. ListeUtil2 and ListeUtil3 are separate registrations with their
        /// own defaults.
        /// </summary>
        public static DependencyProperty ListeUtilProperty = DependencyProperty.Register("ListeUtil",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Reading off the creating thread throws, while writing there fails silently.
        /// </summary>
        public StringCollection ListeUtil
        {
            get
            {
                return (StringCollection)GetValue(ListeUtilProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeUtilProperty, value);
                    this.RaisePropertyChangedEvent("ListeUtil");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Registered as ListeUtil2, distinct from ListeUtil, so the two lists never share a
        /// default.
        /// </summary>
        public static DependencyProperty ListeUtil2Property = DependencyProperty.Register("ListeUtil2",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Reassigning the same collection raises PropertyChanged again.
        /// </summary>
        public StringCollection ListeUtil2
        {
            get
            {
                return (StringCollection)GetValue(ListeUtil2Property);
            }

            set
            {
                try
                {
                    SetValue(ListeUtil2Property, value);
                    this.RaisePropertyChangedEvent("ListeUtil2");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Registered as ListeUtil3, with a default separate from ListeUtil and ListeUtil2.
        /// </summary>
        public static DependencyProperty ListeUtil3Property = DependencyProperty.Register("ListeUtil3",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// ClearValue restores the shared default without an event.
        /// </summary>
        public StringCollection ListeUtil3
        {
            get
            {
                return (StringCollection)GetValue(ListeUtil3Property);
            }

            set
            {
                try
                {
                    SetValue(ListeUtil3Property, value);
                    this.RaisePropertyChangedEvent("ListeUtil3");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Registered as ListeUSBPorts with an empty default, shared until each helper assigns its
        /// own collection.
        /// </summary>
        public static DependencyProperty ListeUSBPortsProperty = DependencyProperty.Register("ListeUSBPorts",
            typeof(StringCollection),
            typeof(ListeHelper),
            new PropertyMetadata(new StringCollection()));


        /// <summary>
        /// Only replacing the collection notifies listeners. Adding port strings in place raises
        /// nothing.
        /// </summary>
        public StringCollection ListeUSBPorts
        {
            get
            {
                return (StringCollection)GetValue(ListeUSBPortsProperty);
            }

            set
            {
                try
                {
                    SetValue(ListeUSBPortsProperty, value);
                    this.RaisePropertyChangedEvent("ListeUSBPorts");
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion
		#endregion
		#endregion

		#region  EVENTS
		/// <summary>
		/// Null until the first handler subscribes. Within this class it is raised only from
		/// RaisePropertyChangedEvent, which only the wrapper setters call, so changes made through
		/// SetValue, ClearValue or bindings never reach it.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;


        #region Dans DiagramDesigner
        /// <summary>
        /// Raises PropertyChanged for one name after two checks, in this order: the name must match
        /// a property descriptor of this object, and at least one handler must be attached. Worked
        /// case: RaisePropertyChangedEvent("ListeAlcane") reaches the handlers with PropertyName
        /// ListeAlcane, while RaisePropertyChangedEvent("ListeAlcan") returns at the first check
        /// and nobody is told.
        /// </summary>
        protected void RaisePropertyChangedEvent(string PropertyName)
        {
            // The descriptor lookup runs before the handler check, so its cost is paid on every
            // assignment, whether or not anything subscribes.
            if (!ExistProperty(PropertyName))
            {
                // Returning here sends no event and reports nothing to the caller. A mistyped name
                // in a setter shows up only as listeners that never update.
                return;
            }
			// With no subscribers the event field is null, and invoking it would throw
			// NullReferenceException. This check makes the call do nothing instead.
			if (PropertyChanged != null)
			{
				// The sender is this helper and the argument carries the exact string received.
				// Listeners compare it against wrapper names such as ListeRMNAlcane, not against
				// registered names such as ListeDosageAcideProperty.
				PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
			}
        }
        #endregion
        /// <summary>
        /// Asks TypeDescriptor for the property descriptors of this instance and indexes them by
        /// name; the indexer yields null for an unknown name, which becomes false. GetProperties is
        /// called anew on every check.
        /// </summary>
        protected bool ExistProperty(string PropertyName) { return TypeDescriptor.GetProperties(this)[PropertyName] != null; }
        #endregion
    }
}
