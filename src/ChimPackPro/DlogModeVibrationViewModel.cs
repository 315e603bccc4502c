/*
 * Animates a molecular vibration mode, either one computed for the molecule passed to SetDefault
 * or one read from the library database. Selecting a frequency or a library mode sets mol and
 * vibration, then starts the BackgroundWorker, or cancels it when busy. RunWorkerCompleted renders
 * and restarts the worker while an index is still selected, so cancelling is how a new choice
 * takes effect. DoWork moves the atoms of mol step by step and reports progress, which redraws mol
 * into MolVM. Extinction clears both indexes before cancelling, so the loop stops for good.
 */
using System;
using System.Linq;
using TelbeTra;
using Composants;
using GalaSoft.MvvmLight;
using System.ComponentModel;
using System.Threading;
using System.Collections.Specialized;
using ChimPackPro.DataBase;

namespace ChimPackPro
{
	public class DlogModeVibrationViewModel : DlogBaseViewModel
	{
		public MolViewModel MolVM { get; set; }
        private StringCollection frequences;
        private BackgroundWorker worker;
        private Mol defaultMol;
        private Mol mol;
        private bool avecMol = false;
        /// <summary>
        /// Index into Frequences and vibrations for the molecule's own modes; -1 means none
        /// selected.
        /// </summary>
        private int indexVibration;
        private int indiceModeVibration;
        private Vibrations vibrations;
        private Vibration vibration;
        /// <summary>
        /// 0 while a molecule frequency is the active choice, 1 while a library mode is; the
        /// selection setters switch it and clear the other index.
        /// </summary>
        private int tabModes;
        private string nameMol = @"Molécule en cours";
        private string selectedFrequence;
        private string selectedMode;

		public DlogModeVibrationViewModel()
		{
			MolVM = new MolViewModel("Vibration");
			worker = new BackgroundWorker();
			worker.WorkerSupportsCancellation = true;

			worker.WorkerReportsProgress = true;
			worker.DoWork += new DoWorkEventHandler(worker_DoWork);
			worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
			worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
			indexVibration = -1;
            indiceModeVibration = -1;
            ModesVibration = ChimPackDB.ListeVibrations;
            tabModes = 0;
		}

		public StringCollection Frequences
		{
			get
			{
				return frequences;
			}
			set
			{
				frequences = value;
				RaisePropertyChanged("Frequences");
			}
		}
        public StringCollection ModesVibration { get; set; }

		public Mol DefaultMol
		{
			get { return defaultMol; }
			set
			{
				defaultMol = value;
			}
		}

		public bool AvecMol
		{
			get { return avecMol; }
			set
			{
				avecMol = value;
				RaisePropertyChanged("AvecMol");
			}
		}
		public void Extinction()
		{
			indexVibration = -1;
			indiceModeVibration = -1;
			worker.CancelAsync();
			worker.Dispose();
		}
		public void SetDefault(Mol ml)
		{
            // Without a molecule the dialog offers the library examples only.
			if (ml == null)
			{
				AvecMol = false;
				message("Choisissez un des exemples de mode de vibration dans la bibliothèque.", HelpIdentifier.DlogVibration, 0);
			}
			else
			{
				AvecMol = true;
				message("Choisissez : \r - une des fréquences de vibration de la molécule étudiée ou \r - un des exemples de mode de vibration dans la bibliothèque.", HelpIdentifier.DlogVibration, 0);
                DefaultMol = new Mol(ml);
				NameMol = ml.Geometrie.Name;
                // VibrationMopac receives the defaultMol field by reference, and the first item of
                // its result decides whether a frequency list is built; when false nothing is
                // animated.
                Tuple<bool, string> err = MopacUtil.VibrationMopac(ref defaultMol);
                if (err.Item1)
                {
                    frequences = new StringCollection();
                    vibrations = new Vibrations(DefaultMol.Geometrie.Vibrations);
                    foreach (Vibration vib in vibrations)
                    {
                        // Frequencies are listed rounded to whole numbers, e.g. 1519.6 becomes
                        // "1520"; if two modes round to the same text, IndexOf later returns the
                        // first of them.
                        frequences.Add(vib.Frequence.ToString(@"0"));
                    }
                    mol = new Mol(DefaultMol);
                    Frequences = frequences;
                    go();
                }
			}
		}
		public string SelectedFrequence
		{
			get { return selectedFrequence; }
			set
			{
				if (worker.IsBusy)
				{
					worker.CancelAsync();
				}

                selectedFrequence = value;
                RaisePropertyChanged("SelectedFrequence");
                // Coming from the library tab, the molecule is restored from DefaultMol and the
                // library selection cleared before switching to tab 0.
                if (tabModes == 1)
                {
                    mol = new Mol(DefaultMol);
                    indiceModeVibration = -1;
                    tabModes = 0;
                }
                // Null or empty means no selection; otherwise the position of the text in
                // Frequences, which is also the index into vibrations.
                indexVibration = string.IsNullOrEmpty(value) ? -1 : Frequences.IndexOf(value);
                resetVibration();
            }
		}

        public string SelectedMode
        {
            get { return selectedMode; }
            set
            {
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }

                selectedMode = value;
                RaisePropertyChanged("SelectedMode");
                // Switching to the library tab only clears the frequency index; mol is replaced
                // from the database in resetModeVibration.
                if (tabModes == 0)
                {
                    indexVibration = -1;
                    tabModes = 1;
                }
                indiceModeVibration = string.IsNullOrEmpty(value) ? -1 : ModesVibration.IndexOf(selectedMode);
                resetModeVibration();
            }
        }

		public string NameMol
		{
			get { return nameMol; }
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					nameMol = value;
					RaisePropertyChanged("NameMol");
				}
			}
		}
		private void go()
		{
			mol.Geometrie.Render(MolVM);
            // The worker runs only when a vibration exists and the active tab has a selection;
            // otherwise the prompt matching AvecMol is shown again.
            if (vibration != null && ((tabModes == 0 && indexVibration >= 0) || (tabModes == 1 && indiceModeVibration >= 0)))
			{
				if (worker != null)
				{
					worker.WorkerSupportsCancellation = true;
					// A busy worker is cancelled rather than started; RunWorkerCompleted then
					// restarts it, picking up the new mol and vibration.
					if (worker.IsBusy)
					{
						worker.CancelAsync();
					}
					else
					{
						worker.RunWorkerAsync();
					}
				}
			}
			else
			{
                if (avecMol)
                {
                    message("Choisissez : \r - une des fréquences de vibration de la molécule étudiée ou \r- un des exemples de mode de vibration dans la bibliothèque.", HelpIdentifier.DlogVibration, 0);
                }
                else
                {
                    message("Choisissez un des exemples de mode de vibration dans la bibliothèque.", HelpIdentifier.DlogVibration, 0);
                }
			}
		}

		private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				mol.Geometrie.Render(MolVM);
			}
			catch (System.OutOfMemoryException)
			{
				message("Processus arrêté...", HelpIdentifier.DlogVibration, 2);
				if (worker.IsBusy)
				{
					worker.CancelAsync();
				}
			}
			catch
			{
				message("Problème d'interprétation de géométrie...", HelpIdentifier.DlogVibration, 2);
				if (worker.IsBusy)
				{
					worker.CancelAsync();
				}
			}
		}

		private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			mol.Geometrie.Render(MolVM);

			// Keeps the animation looping: after every cancellation it starts again unless both
			// indexes are -1, as Extinction leaves them.
			if (indexVibration >= 0 || indiceModeVibration >= 0)
			{
				worker.RunWorkerAsync();
			}
		}
		private void worker_DoWork(object sender, DoWorkEventArgs e)
		{
			int dir = 1;
			int pos = 0;
			const int MAXPOS = 10;
			const int MINPOS = -10;
			const double FREQ = 0.005;
			Mol m;
			Vibration vib;
			// mol and vibration are read together under the same lock that resetModeVibration
			// takes when replacing them, so one run animates a matching pair.
			lock (worker)
			{
				m = mol;
				vib = vibration;
			}
			while (!worker.CancellationPending)
			{
				pos += dir;
				if ((pos == MAXPOS) || (pos == MINPOS))
					dir *= -1;

                // Atom i uses displacements 3i, 3i+1 and 3i+2 as its x, y and z components, so
                // Deplacements needs three entries per atom.
                for (int i = 0; i < m.Geometrie.Atoms.Count; i++)
                {
                    double x = m.Geometrie.Atoms[i].Position.X + pos * FREQ * vib.Deplacements[3 * i];
                    double y = m.Geometrie.Atoms[i].Position.Y + pos * FREQ * vib.Deplacements[3 * i + 1];
                    double z = m.Geometrie.Atoms[i].Position.Z + pos * FREQ * vib.Deplacements[3 * i + 2];
                    // Positions are overwritten in place, so offsets add up: the running sum of
                    // pos climbs to 55 as pos reaches 10, peaks at 100 when pos is back at 0, and
                    // returns to 0 once pos comes back up from -10, so each atom swings between
                    // its start and start plus 0.5 times its displacement (100 × 0.005).
                    m.Geometrie.Atoms[i].Position = new System.Windows.Media.Media3D.Point3D(x, y, z);
                }
				worker.ReportProgress(0);
				Thread.Sleep(40);
			}
			e.Cancel = true;
		}
		private void resetVibration()
		{
            if (indexVibration >= 0)
            {
                // Picks the selected computed mode and starts again from an unmoved copy of
                // DefaultMol, discarding the displaced atoms.
                vibration = vibrations[indexVibration];
                mol = new Mol(DefaultMol);
                worker.WorkerSupportsCancellation = true;
                if (worker.IsBusy)
                {
                    worker.CancelAsync();
                }
                else
                {
                    worker.RunWorkerAsync();
                }
                message("", HelpIdentifier.DlogVibration, 0);
            }
		}
        private void resetModeVibration()
        {
            if (indiceModeVibration >= 0 && indiceModeVibration < ModesVibration.Count)
            {
                // The title from ModesVibration keys the database lookup; a null entry leaves the
                // current animation unchanged.
                VibrationEntryDB v = ChimPackDB.VibrationByTitre(ModesVibration[indiceModeVibration]);
                if (v != null)
                {
                    message("", HelpIdentifier.DlogVibration, 0);
                    Mol newMol = Mol.DeSerialise(v.MolDef);
                    Vibration newVib = Vibration.DeSerialise(v.VibrationDef);
                    lock (worker)
                    {
                        mol = newMol;
                        vibration = newVib;
                    }
                    go();
                }
            }
        }
	}
}
