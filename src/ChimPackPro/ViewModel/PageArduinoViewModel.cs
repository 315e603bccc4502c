/*
 * Drives an Arduino board over a serial port for a WPF page. It connects, starts and stops
 * acquisition, sends settings as short text commands, and turns each received measurement into
 * bound display values. Commands from the view call the execute methods, which write single-letter
 * or key=value commands through arduinoConnection. The board's replies raise ArduinoDataReceived,
 * which is moved onto the UI dispatcher and handled by traiteData. traiteData checks two shared
 * fields in turn: waitProgram for the reply to the "i" request sent on connect, then waitTampon
 * for a running buffer calibration; anything else is a normal measurement. Settings live in
 * arduinoDriver, which the properties read and write directly, while received values are copied
 * into separate bound fields.
 */
using JalteNex;
using Arduino;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ChimPackPro.ViewModel
{
    public class PageArduinoViewModel : PageBaseGrapheViewModel
    {
        /// <summary>
        /// Set true each time acquisition starts. The first measurement after that decides which
        /// temperature displays are shown and their names, then clears it.
        /// </summary>
        bool firstAcquisition = true;

        public PageArduinoViewModel() : base("")
        {
            // Setting Connected through the property also runs the AcquisitionFlag setter, so both
            // buttons get their text and colour before the view first reads them.
            Connected = false;
            // COM3 is only a default choice; it is not checked against the ports found by
            // executeCheckUSBPorts.
            selectedUSBPort = "COM3";
            arduinoProgram = "?";
            acquisitionFlag = false;

            initCommands();

            pHMeter = new PHMeter();
            arduinoConnection = new ArduinoConnection();
            // The handler is attached once, for the life of the view model, so every message from
            // the board goes through traiteData.
            arduinoConnection.ArduinoDataReceived += arduinoConnection_ArduinoDataReceived;
            // The port list is created here and is cleared and refilled by executeCheckUSBPorts on
            // each check.
            ListeHelper.ListeUSBPorts = new StringCollection();
            data = new ObservableCollection<ArduinoDataItem>();
            arduinoDriver = new ArduinoDriver();
            // All six inputs start selectable; the A setters then lock whichever side conflicts
            // with a selection.
            canA0 = true; canA1 = true; canA2 = true; canA3 = true; canA01 = true; canA23 = true;
            // Zero means no buffer calibration is running, so received data is treated as
            // measurements.
            waitTampon = 0;
        }

        public override void OnLoaded()
        {
            // Ports are listed each time the page is loaded, so a board plugged in meanwhile
            // appears.
            executeCheckUSBPorts();
        }

        #region Commandes

        public ICommand OpenConnection
        {
            get { return executeOpenConnectionImpl; }
        }

        public ICommand CheckUSBPorts
        {
            get { return executeCheckUSBPortsImpl; }
        }

        public ICommand Acquisition
        {
            get { return executeAcquisitionImpl; }
        }

        public ICommand EffacerData
        {
            get { return executeEffacerDataImpl; }
        }

        public ICommand Tampon4
        {
            get { return executeTampon4Impl; }
        }

        public ICommand Tampon7
        {
            get { return executeTampon7Impl; }
        }

        public ICommand Enregistrer
        {
            get { return executeEnregistrerImpl; }
        }

        #endregion

        #region Initialisation des commandes

        /// <summary>
        /// Each command wraps one execute method, and the ICommand properties only return these
        /// fields, so this must run before the view binds to them.
        /// </summary>
        private void initCommands()
        {
            executeOpenConnectionImpl = new RelayCommand(executeOpenConnection);
            executeCheckUSBPortsImpl = new RelayCommand(executeCheckUSBPorts);
            executeAcquisitionImpl = new RelayCommand(executeAcquisition);
            executeEffacerDataImpl = new RelayCommand(executeEffacerData);
            executeTampon4Impl = new RelayCommand(executeTampon4);
            executeTampon7Impl = new RelayCommand(executeTampon7);
            executeEnregistrerImpl = new RelayCommand(executeEnregistrer);
        }

        #endregion

        #region Exécution des commandes

        /// <summary>
        /// Tente d'ouvrir une connexion avec le microcontrôleur de l'Arduino
        /// </summary>
        private void executeOpenConnection()
        {
            // The same command toggles: when connected it disconnects, otherwise it connects to
            // SelectedUSBPort.
            if (connected)
            {
                // Déconnexion de l'Arduino par la liaison série
                try
                {
                    arduinoConnection.CloseArduinoConnection();
                    // Connected is cleared only after a successful close; its setter also clears
                    // AcquisitionFlag.
                    Connected = false;
                }
                catch
                {
                    MessageBox.Show("Déconnexion immpossible !");
                }
            }
            else
            {
                // Connexion à l'Arduino par la liaison série
                try
                {
                    // OpenArduinoConnection returns a pair: Item1 tells whether the port opened,
                    // and Item2 carries the message shown when it did not.
                    var result = arduinoConnection.OpenArduinoConnection(SelectedUSBPort);
                    if(result.Item1)
                    {
                        Connected = true;
                        // waitProgram makes traiteData treat the next received item as the reply
                        // to the "i" request rather than as a measurement.
                        waitProgram = true;
                        arduinoConnection.SendData("i");
                    }
                    else
                    {
                        MessageBox.Show(result.Item2);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Connexion impossible. Vérifiez si la carte est bien connectée et si le bon port USB est sélectionné");
                }
            }
        }

        /// <summary>
        /// Recherche les cartes connectées sur les ports USB
        /// </summary>
        private void executeCheckUSBPorts()
        {
            // GetPortNames gives the serial port names currently known to the system, such as
            // "COM3"; the list is cleared first so ports that have vanished disappear.
            var portnames = SerialPort.GetPortNames();
            ListeHelper.ListeUSBPorts.Clear();
            foreach (var item in portnames)
            {
                ListeHelper.ListeUSBPorts.Add(item);
            }
        }

        /// <summary>
        /// Envoie la commande d'acquisition à la carte Arduino
        /// </summary>
        private void executeAcquisition()
        {
            // The bound command passes false, so the flag alone decides: a running acquisition is
            // stopped and a stopped one is started.
            executeAcquisition(false);
        }

        /// <summary>
        /// With force true the stop branch is taken whatever the flag, as traiteData does after
        /// reading the program description.
        /// </summary>
        private void executeAcquisition(bool force = true)
        {
            if (AcquisitionFlag | force)
            {
                //Message d'arrêt
                arduinoConnection.SendData("s");
                AcquisitionFlag = false;
            }
            else
            {
                //Message de départ
                arduinoConnection.SendData("g");

                // Starting resets firstAcquisition so the temperature displays are rebuilt from
                // the first new item, and replaces arduinoTempData so earlier lines are dropped.
                firstAcquisition = true;
                AcquisitionFlag = true;

                arduinoTempData = new List<string>();
            }
        }

        private void executeEffacerData()
        {
            // Only the bound collection is cleared; arduinoTempData keeps its lines.
            Data.Clear();
        }

        private void executeTampon4()
        {
            // waitTampon records which buffer is being measured before regle_tampon(true) starts a
            // new series of ten samples; regle_tampon reads it back once the series is complete.
            waitTampon = 4; regle_tampon(true);
        }

        private void executeTampon7()
        {
            // Same sequence as executeTampon4, with the result stored as Tampon7.
            waitTampon = 7; regle_tampon(true);
        }

        private void executeEnregistrer()
        {
            // The save is only announced through the MVVM Light messenger, tagged
            // dlogArduinoSaveData, to whatever recipients are registered; nothing is written here.
            Messenger.Default.Send(new GenericMessage<DlogMessage>(this, DlogMessage.dlogArduinoSaveData));
        }

        #endregion

        #region Binding des propriétés handled

        /// <summary>
        /// Gère l'état connecté (lorsque la connexion avec l'Arduino est établie)
        /// </summary>
        public bool Connected
        {
            get { return connected; }
            set 
            { 
                connected = value;
                RaisePropertyChanged("Connected");
                // Text and colour follow the state: true gives "Déconnexion" on green, false gives
                // "Connexion" on red.
                BtnConnectionString = connected ? "Déconnexion" : "Connexion";
                BtnConnectionColor = new SolidColorBrush(connected ? Colors.Green : Colors.Red);
                // Losing the connection also resets the acquisition state, so the acquisition
                // button does not stay on "Stopper".
                if(!connected)
                {
                    AcquisitionFlag = false;
                }
            }
        }
        /// <summary>
        /// Texte du bouton de connexion/déconnexion
        /// </summary>
        public string BtnConnectionString
        {
            get { return btnConnectionString; }
            set { btnConnectionString = value; RaisePropertyChanged("BtnConnectionString"); }
        }
        /// <summary>
        /// Texte du bouton d'acquisition
        /// </summary>
        public string BtnAcquisitionString
        {
            get { return btnAcquisitionString; }
            set { btnAcquisitionString = value; RaisePropertyChanged("BtnAcquisitionString"); }
        }
        /// <summary>
        /// Couleur du bandeau d'état de la connexion
        /// </summary>
        public SolidColorBrush BtnConnectionColor
        {
            get { return btnConnectionColor; }
            set { btnConnectionColor = value; RaisePropertyChanged("BtnConnectionColor"); }
        }
        /// <summary>
        /// Couleur du bandeau d'état de l'acquisition
        /// </summary>
        public SolidColorBrush BtnAcquisitionColor
        {
            get { return btnAcquisitionColor; }
            set { btnAcquisitionColor = value; RaisePropertyChanged("BtnAcquisitionColor"); }
        }
        /// <summary>
        /// Port USB sélectionné pour se connecter avec l'Arduino
        /// </summary>
        public string SelectedUSBPort
        {
            get { return selectedUSBPort; }
            set { selectedUSBPort = value; RaisePropertyChanged("SelectedUSBPort"); }
        }
        /// <summary>
        /// Information relative au programme chargé dans l'Arduino
        /// </summary>
        public string ArduinoProgram
        {
            get { return arduinoProgram; }
            set { arduinoProgram = value; RaisePropertyChanged("ArduinoProgram"); }
        }
        /// <summary>
        /// Flag d'acquisition
        /// </summary>
        public bool AcquisitionFlag
        {
            get { return acquisitionFlag; }
            set 
            { 
                acquisitionFlag = value; RaisePropertyChanged("AcquisitionFlag");
                // Colour and text follow the flag: true shows green and "Stopper", false shows red
                // and "Acquisition".
                BtnAcquisitionColor = new SolidColorBrush(acquisitionFlag ? Colors.Green : Colors.Red);
                BtnAcquisitionString = acquisitionFlag ? "Stopper" : "Acquisition";
            }
        }
        /// <summary>
        /// Datas
        /// </summary>
        public ObservableCollection<ArduinoDataItem> Data
        {
            get { return data; }
            set { data = value; RaisePropertyChanged("Data"); }
        }

        public bool AcquisitionAuto
        {
            // Only AUTO reads as true; any other mode, including SEUIL set by SeuilTemperature,
            // reads as false.
            get { return arduinoDriver.ModeAcquisition == MODE_ACQUISITION.AUTO; }
            // Switching between AUTO and ONE also sends "s" to the board.
            set { arduinoDriver.ModeAcquisition = value ? MODE_ACQUISITION.AUTO : MODE_ACQUISITION.ONE; RaisePropertyChanged("AcquisitionAuto"); arduinoConnection.SendData("s"); }
        }

        public int Delai
        {
            get { return arduinoDriver.Delai; }
            // The new value is stored, then sent as text: a delay of 500 goes out as "D=500".
            set { arduinoDriver.Delai = value; RaisePropertyChanged("Delai"); arduinoConnection.SendData("D=" + arduinoDriver.Delai.ToString()); }
        }

        public double SeuilTemperature
        {
            get { return arduinoDriver.SeuilTemperature; }
            // A non-zero threshold switches the driver to SEUIL mode; zero stores the value but
            // leaves the mode as it was. Nothing is sent to the board here.
            set { arduinoDriver.SeuilTemperature = value; if (value != 0) { arduinoDriver.ModeAcquisition = MODE_ACQUISITION.SEUIL; } RaisePropertyChanged("SeuilTemperature"); }
        }

        public bool FlagPH
        {
            get { return arduinoDriver.FlagPH; }
            set { arduinoDriver.FlagPH = value; RaisePropertyChanged("FlagPH"); arduinoConnection.SendData(arduinoDriver.FlagPH ? "H" : "H"); }
        }

        public double PumpCycle
        {
            get { return arduinoDriver.PumpCycle; }
            set { arduinoDriver.PumpCycle = value; RaisePropertyChanged("PumpCycle"); }
        }

        public bool FlagConductivite
        {
            get { return arduinoDriver.FlagConductivite; }
            set { arduinoDriver.FlagConductivite = value; RaisePropertyChanged("FlagConductivite"); arduinoConnection.SendData(arduinoDriver.FlagConductivite ? "C" : "C"); }
        }

        public bool FlagPotentiostat
        {
            get { return arduinoDriver.FlagPotentiostat; }
            set { arduinoDriver.FlagPotentiostat = value; RaisePropertyChanged("FlagPotentiostat"); arduinoConnection.SendData(arduinoDriver.FlagPotentiostat ? "P" : "P"); }
        }

        public bool FlagTemperature
        {
            get { return arduinoDriver.FlagTemperature; }
            // Enabling temperature forces NbTemperature back to 1 before "T=1" is sent; disabling
            // sends "T=0" and leaves the count unchanged.
            set { arduinoDriver.FlagTemperature = value; RaisePropertyChanged("FlagTemperature"); if (value) { NbTemperature = 1; } arduinoConnection.SendData(arduinoDriver.FlagTemperature ? "T=1" : "T=0"); }
        }

        public int NbTemperature
        {
            get { return arduinoDriver.NbTemperature; }
            set { arduinoDriver.NbTemperature = value; RaisePropertyChanged("NbTemperature"); }
        }

        public bool A0
        {
            get { return arduinoDriver.A0; }
            // A0 and A1 exclude the pair A01: selecting either one clears and locks A01, which is
            // unlocked again only when both A0 and A1 are off.
            set { arduinoDriver.A0 = value; if (value) { A01 = false; CanA01 = false; } else if (!arduinoDriver.A1) { CanA01 = true; } RaisePropertyChanged("A0"); }
        }

        public bool A1
        {
            get { return arduinoDriver.A1; }
            set { arduinoDriver.A1 = value; if (value) { A01 = false; CanA01 = false; } else if (!arduinoDriver.A0) { CanA01 = true; } RaisePropertyChanged("A1"); }
        }

        public bool A2
        {
            get { return arduinoDriver.A2; }
            // A2 and A3 lock A23 in the same way that A0 and A1 lock A01.
            set { arduinoDriver.A2 = value; if (value) { A23 = false; CanA23 = false; } else if (!arduinoDriver.A3) { CanA23 = true; } RaisePropertyChanged("A2"); }
        }

        public bool A3
        {
            get { return arduinoDriver.A3; }
            set { arduinoDriver.A3 = value; if (value) { A23 = false; CanA23 = false; } else if (!arduinoDriver.A2) { CanA23 = true; } RaisePropertyChanged("A3"); }
        }

        public bool A01
        {
            get { return arduinoDriver.A01; }
            // Trace for A01 = true: it sets A0 = false and A1 = false, whose setters set CanA01 to
            // true, and then CanA0 and CanA1 become false. The pair stays selectable while the
            // single inputs are locked. Clearing A01 unlocks A0 and A1.
            set { arduinoDriver.A01 = value; if (value) { A0 = false; A1 = false; CanA0 = false; CanA1 = false; } else { CanA0 = true; CanA1 = true; } RaisePropertyChanged("A01"); }
        }

        public bool A23
        {
            get { return arduinoDriver.A23; }
            // Same exclusion as A01, applied to A2 and A3.
            set { arduinoDriver.A23 = value; if (value) { A2 = false; A3 = false; CanA2 = false; CanA3 = false; } else { CanA2 = true; CanA3 = true; } RaisePropertyChanged("A23"); }
        }

        public bool CanA0
        {
            get { return canA0; }
            set { canA0 = value; RaisePropertyChanged("CanA0"); }
        }

        public bool CanA1
        {
            get { return canA1; }
            set { canA1 = value; RaisePropertyChanged("CanA1"); }
        }

        public bool CanA2
        {
            get { return canA2; }
            set { canA2 = value; RaisePropertyChanged("CanA2"); }
        }

        public bool CanA3
        {
            get { return canA3; }
            set { canA3 = value; RaisePropertyChanged("CanA3"); }
        }

        public bool CanA01
        {
            get { return canA01; }
            set { canA01 = value; RaisePropertyChanged("CanA01"); }
        }

        public bool CanA23
        {
            get { return canA23; }
            set { canA23 = value; RaisePropertyChanged("CanA23"); }
        }

        public double U0
        {
            get { return u0; }
            set { u0 = value; RaisePropertyChanged("U0"); }
        }

        public double U1
        {
            get { return u1; }
            set { u1 = value; RaisePropertyChanged("U1"); }
        }

        public double U2
        {
            get { return u2; }
            set { u2 = value; RaisePropertyChanged("U2"); }
        }

        public double U3
        {
            get { return u3; }
            set { u3 = value; RaisePropertyChanged("U3"); }
        }

        public double U01
        {
            get { return u01; }
            set { u01 = value; RaisePropertyChanged("U01"); }
        }

        public double U23
        {
            get { return u23; }
            set { u23 = value; RaisePropertyChanged("U23"); }
        }

        /// <summary>
        /// pH lu sur A0 (FlagPH), d'après l'étalonnage sur les tampons 4 et 7
        /// </summary>
        public double PH
        {
            get { return pH; }
            set { pH = value; RaisePropertyChanged("PH"); }
        }

        public double Time
        {
            get { return time; }
            set { time = value; RaisePropertyChanged("Time"); }
        }

        public bool ResetTime
        {
            get { return arduinoDriver.ResetTime; }
            set { arduinoDriver.ResetTime = value; RaisePropertyChanged("ResetTime"); }
        }

        public bool FlagT1
        {
            get { return flagT1; }
            set { flagT1 = value; RaisePropertyChanged("FlagT1"); }
        }

        public string NameT1
        {
            get { return nameT1; }
            set { nameT1 = value; RaisePropertyChanged("NameT1"); }
        }

        public double T1
        {
            get { return t1; }
            set { t1 = value; RaisePropertyChanged("T1"); }
        }

        public bool FlagT2
        {
            get { return flagT2; }
            set { flagT2 = value; RaisePropertyChanged("FlagT2"); }
        }

        public string NameT2
        {
            get { return nameT2; }
            set { nameT2 = value; RaisePropertyChanged("NameT2"); }
        }

        public double T2
        {
            get { return t2; }
            set { t2 = value; RaisePropertyChanged("T2"); }
        }

        public bool FlagT3
        {
            get { return flagT3; }
            set { flagT3 = value; RaisePropertyChanged("FlagT3"); }
        }

        public string NameT3
        {
            get { return nameT3; }
            set { nameT3 = value; RaisePropertyChanged("NameT3"); }
        }

        public double T3
        {
            get { return t3; }
            set { t3 = value; RaisePropertyChanged("T3"); }
        }

        public bool FlagT4
        {
            get { return flagT4; }
            set { flagT4 = value; RaisePropertyChanged("FlagT4"); }
        }

        public string NameT4
        {
            get { return nameT4; }
            set { nameT4 = value; RaisePropertyChanged("NameT4"); }
        }

        public double T4
        {
            get { return t4; }
            set { t4 = value; RaisePropertyChanged("T4"); }
        }

        public bool FlagT5
        {
            get { return flagT5; }
            set { flagT5 = value; RaisePropertyChanged("FlagT5"); }
        }

        public string NameT5
        {
            get { return nameT5; }
            set { nameT5 = value; RaisePropertyChanged("NameT5"); }
        }

        public double T5
        {
            get { return t5; }
            set { t5 = value; RaisePropertyChanged("T5"); }
        }

        #endregion

        #region Binding des propriétés

        // Si vrai, la connexion avec l'Arduino est établie
        private bool connected;
        // Texte du bouton de connexion
        private string btnConnectionString;
        // Couleur du texte du bouton de connexion
        private SolidColorBrush btnConnectionColor;
        // Texte du bouton d'acquisition
        private string btnAcquisitionString;
        // Couleur du texte du bouton d'acquisition
        private SolidColorBrush btnAcquisitionColor;
        private PHMeter pHMeter;
        //Objet ArduinoConnection permettant de gérer les communications avec la carte
        private ArduinoConnection arduinoConnection;
        //Nom du port USB sur lequel on cherche à se connecter
        private string selectedUSBPort;
        //Nom du programme incorporé dans l'Arduino
        private string arduinoProgram;
        // Flag d'Acquisition pour afficher
        private bool acquisitionFlag;
        //Datas acquises par l'Arduino
        private ObservableCollection<ArduinoDataItem> data;
        /// <summary>
        /// Holds the acquisition settings and channel choices and converts readings (sensor names,
        /// pH); the bound properties read and write it directly.
        /// </summary>
        private ArduinoDriver arduinoDriver;
        /// <summary>
        /// Samples of U0 collected during a buffer calibration; recreated at the start of each
        /// calibration.
        /// </summary>
        private DoubleCollection dataTampon;
        /// <summary>
        /// Text of every measurement received since acquisition last started, in the form
        /// ProcessWrite takes.
        /// </summary>
        private List<string> arduinoTempData = new List<string>();
        /// <summary>
        /// True between sending "i" on connect and receiving the board's reply.
        /// </summary>
        private bool waitProgram;
        /// <summary>
        /// Buffer being calibrated, 4 or 7, or 0 when none. It is stored as a double and compared
        /// with exact whole values.
        /// </summary>
        private double waitTampon;

        #endregion

        #region Commandes gérées

        private RelayCommand executeOpenConnectionImpl;
        private RelayCommand executeCheckUSBPortsImpl;
        private RelayCommand executeAcquisitionImpl;
        private RelayCommand executeEffacerDataImpl;
        private RelayCommand executeTampon4Impl;
        private RelayCommand executeTampon7Impl;
        private RelayCommand executeEnregistrerImpl;

        #endregion

        /// <summary>
        /// Enable states for the channel choices, kept in step by the A setters.
        /// </summary>
        private bool canA0;

        private bool canA1;

        private bool canA2;

        private bool canA3;

        private bool canA01;

        private bool canA23;
        /// <summary>
        /// Last values received for each input; an input that is not selected keeps its previous
        /// value.
        /// </summary>
        private double u0;
        private double u1;
        private double u2;
        private double u3;
        private double u01;
        private double u23;
        private double time;
        private double pH;
        /// <summary>
        /// Visibility, label and last value of up to five temperature displays, set from incoming
        /// measurements.
        /// </summary>
        private bool flagT1;
        private bool flagT2;
        private bool flagT3;
        private bool flagT4;
        private bool flagT5;
        private string nameT1;
        private string nameT2;
        private string nameT3;
        private string nameT4;
        private string nameT5;
        private double t1;
        private double t2;
        private double t3;
        private double t4;
        private double t5;

        #region Traitement des données reçues par l'Arduino

        /// <summary>
        /// Writes the header of the first item once, then one line of StringData per item; with
        /// no data the file is written empty.
        /// </summary>
        public override void Save(string fileName)
        {
            StringBuilder sb = new StringBuilder();
            bool flagWriteHeader = true;

            // The loop variable hides the field only inside the loop body, so the collection
            // iterated is the field data.
            foreach (var data in data)
            {
                if(flagWriteHeader)
                {
                    sb.AppendLine(data.Header);
                    flagWriteHeader = false;
                }
                sb.AppendLine(data.StringData);
            }

            // StreamWriter without append replaces any existing file of that name.
            using (StreamWriter sr = new StreamWriter(fileName))
            {
                sr.Write(sb.ToString());
            }
        }

        /// <summary>
        /// Réception de la donnée et traitement
        /// </summary>
        private void traiteData()
        {
            // The first line after connecting is the board's answer to "i", its program
            // description (the connection's Info); it is shown and then a stop is sent so the
            // board is not left acquiring.
            if (waitProgram)
            {
                ArduinoProgram = arduinoConnection.Info;
                waitProgram = false;
                executeAcquisition(true);
            }
            else
            {
                // A non-zero waitTampon diverts every received item into the calibration series
                // instead of the measurement list.
                if(waitTampon == 0)
                {
                    // On récupère la donnée envoyée par l'Arduino, et on rafraichit la liste de datas
                    var lastData = arduinoConnection.LastItem();
                    // The handler runs on the dispatcher, which lets it change the bound
                    // collection directly.
                    Data.Add(lastData);
                    // The board's time is divided by 1000 for display: 2500 becomes 2.5.
                    Time = lastData.Time / 1000.0;

                    // nb tells how many temperature values this item carries; only the first five
                    // are shown.
                    int nb = lastData.NbTemperature;

                    // Example: with nb = 3 on the first item, T1 to T3 are shown with names from
                    // the driver, while T4 and T5 stay hidden until acquisition is restarted.
                    if (firstAcquisition)
                    {
                        FlagT1 = false; FlagT2 = false; FlagT3 = false; FlagT4 = false;  FlagT5 = false;
                        if (nb > 0)
                        {
                            FlagT1 = true;
                            NameT1 = arduinoDriver.GetName(lastData.GetTemperatureName(0));
                        }
                        if(nb > 1)
                        {
                            FlagT2 = true;
                            NameT2 = arduinoDriver.GetName(lastData.GetTemperatureName(1));
                        }
                        if(nb > 2)
                        {
                            FlagT3 = true;
                            NameT3 = arduinoDriver.GetName(lastData.GetTemperatureName(2));
                        }
                        if(nb > 3)
                        {
                            FlagT4 = true;
                            NameT4 = arduinoDriver.GetName(lastData.GetTemperatureName(3));
                        }
                        if(nb > 4)
                        {
                            FlagT5 = true;
                            NameT5 = arduinoDriver.GetName(lastData.GetTemperatureName(4));
                        }
                        firstAcquisition = false;
                    }
                    // Later items refresh only the values, not the flags or names, so a change of
                    // nb during acquisition adds no displays.
                    if(nb > 0) { T1 = lastData.GetTemperature(0); }
                    if(nb > 1) { T2 = lastData.GetTemperature(1); }
                    if(nb > 2) { T3 = lastData.GetTemperature(2); }
                    if(nb > 3) { T4 = lastData.GetTemperature(3); }
                    if(nb > 4) { T5 = lastData.GetTemperature(4); }
                    if (arduinoDriver.A0) { U0 = lastData.U0; }
                    // The pH probe is read on A0, through the line of the two buffers.
                    if (arduinoDriver.FlagPH) { PH = arduinoDriver.PH(lastData.U0); }
                    if (arduinoDriver.A1) { U1 = lastData.U1; }
                    if (arduinoDriver.A2) { U2 = lastData.U2; }
                    if (arduinoDriver.A3) { U3 = lastData.U3; }
                    if (arduinoDriver.A01) { U01 = lastData.U01; }
                    if (arduinoDriver.A23) { U23 = lastData.U23; }
                    // arduinoTempData is created with the view model and again when acquisition
                    // starts.
                    arduinoTempData.Add(lastData.StringData);
                }
                else
                {
                    // A buffer calibration is running: the A0 reading is one more sample of it.
                    dataTampon.Add(arduinoConnection.LastItem().U0);
                    // regle_tampon(false) either asks for one more sample or, at ten, stores the
                    // average and ends the calibration.
                    regle_tampon(false);
                }
            }
        }
        private void arduinoConnection_ArduinoDataReceived(object sender, EventArgs e)
        {
            // traiteData is queued on the UI dispatcher because it changes bound properties and
            // the collection. BeginInvoke returns without waiting for it to run.
            Application.Current.Dispatcher.BeginInvoke(new System.Threading.ThreadStart(traiteData));
        }

        #endregion

        /// <summary>
        /// Collects ten A0 samples for one buffer. Each call with fewer than ten sends "o" to
        /// request another reading, which comes back through traiteData and calls this again with
        /// first false. At ten the average is stored: samples summing to 25.0 give 2.5 as Tampon4.
        /// waitTampon then returns to 0, so further items are measurements again.
        /// </summary>
        private void regle_tampon(bool first)
        {
            if(first)
            {
                // A new series starts empty; without first set, samples are added to the current
                // series.
                dataTampon = new DoubleCollection();
            }
            if(dataTampon.Count() < 10)
            {
                arduinoConnection.SendData("o");
            }
            else
            {
                double moyenne = dataTampon.Sum() / dataTampon.Count();
                if(waitTampon == 4)
                {
                    arduinoDriver.Tampon4 = moyenne;
                }
                else if(waitTampon == 7)
                {
                    arduinoDriver.Tampon7 = moyenne;
                }
                waitTampon = 0;
            }
        }

        /// <summary>
        /// Appends the given strings to ArduinoAcquisition.txt, relative to the current working
        /// directory; the caller does not wait for the write to finish.
        /// </summary>
        public async void ProcessWrite(List<string> data)
        {
            string filePath = "ArduinoAcquisition.txt";
            await WriteTextAsync(filePath, data);
        }

        private async Task WriteTextAsync(string filePath, List<string> data)
        {
            // Append creates the file if needed and adds to its end; FileShare.None blocks other
            // opens while it is being written.
            using (FileStream sourceStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.None, 4096, useAsync: true))
            {
                foreach(var s in data)
                {
                    // Each string is written in UTF-16 (Encoding.Unicode), with no separator added
                    // between strings.
                    byte[] encodedText = Encoding.Unicode.GetBytes(s);
                    await sourceStream.WriteAsync(encodedText, 0, encodedText.Length);
                }
            };
        }
    }
}
