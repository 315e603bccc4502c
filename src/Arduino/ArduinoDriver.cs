/*
 * Holds the acquisition settings for the board: mode, delay, temperature sensors and resolution,
 * pH, conductivity and potentiometer values, and switches for the analog channels. The constructor
 * sets the defaults. Two helpers use these settings: a linear pH conversion from the two buffer
 * voltages, and a column name built from a sensor's position in Adresses. Nothing here sends the
 * settings anywhere; the class only stores them and computes from them.
 */
using System;
using System.Collections.Specialized;

namespace Arduino
{
    public enum RESOLUTION_TEMPERATURE {RES_9, RES_10, RES_11, RES_12, RES_DEFAUT}
    public enum MODE_ACQUISITION {AUTO,ONE,SEUIL}
  
    public class ArduinoDriver
    {
        public ArduinoDriver()
        {
            SeuilTemperature = 0.0;
            TemperatureResolution = RESOLUTION_TEMPERATURE.RES_DEFAUT;
            // With both buffers at 0, PH has no slope (NaN) until they are set.
            FlagPH = false; PumpCycle = 0.0; Tampon4 = 0.0; Tampon7 = 0.0;
            ModeAcquisition = MODE_ACQUISITION.AUTO;
            Delai = 1000;
            FlagTemperature = true;
            NbTemperature = 1;
            A0 = false;
            A1 = false;
            A2 = false;
            A3 = false;
            A01 = false;
            A23 = false;
            ResetTime = true;
            // The order of this list fixes the sensor numbers that GetName produces.
            Adresses = new StringCollection()
            {"28bd7f520005f", "28fec1000062","2820ed370002a","28a1ef36000fb","101ef5db0008f","1019d5db000f2","10dde6db0007b"};
        }
        public MODE_ACQUISITION ModeAcquisition { get; set; }
        public int Delai { get; set; }
        public double SeuilTemperature { get; set; }
        public bool FlagTemperature {get; set;}
        public int NbTemperature {get; set;}
        public RESOLUTION_TEMPERATURE TemperatureResolution { get; set; }
        public bool FlagPH { get; set; }
        public double  PumpCycle { get; set; }
        
        public double Tampon4 { get; set; }
        public double Tampon7 { get; set; }
        public bool FlagConductivite { get; set; }
        public double SigmaRef { get; set; }
        public bool FlagPotentiostat { get; set; }
        public int PotarMin { get; set; }
        public int PotarMax { get; set; }
        public int PotarPos { get; set; }
        public int DeltaPotar { get; set; }
        public int DelaiPotar { get; set; }
        public int WaitPotar { get; set; }
        public bool CyclePotar { get; set; }

        /// <summary>
        /// A is the pH change per volt across the 3 units from pH 4 to pH 7, and B makes
        /// A*Tampon7 + B equal 7. For example, Tampon4 1.54 and Tampon7 2.02 give A 6.25 and B
        /// -5.625.
        /// </summary>
        public double PH(double u)
        {
            double A = (3.0 / (Tampon7 - Tampon4));
            double B = 7.0 - (A * Tampon7);
            return A * u + B;
        }
        
        public bool A0 { get; set; }
        public bool A1 { get; set; }
        public bool A2 { get; set; }
        public bool A3 { get; set; }
        public bool A01 { get; set; }
        public bool A23 { get; set; }
        public bool ResetTime { get; set; }
        public StringCollection Adresses { get; }
        public string GetName(string adresse)
        {
            // The first entry gives T_1(°C); an address not in the list gives IndexOf -1 and so
            // the name T_0(°C).
            return "T_" + (Adresses.IndexOf(adresse)+1).ToString()+"(°C)";
        }
      }
    }
