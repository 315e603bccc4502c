/*
 * Parses one received line into a message, a time, temperature sensor addresses with their
 * readings, and up to six named analog values. It renders them back as semicolon-separated Header
 * and StringData rows. Parse replaces every field, so one item holds one line. Analog values left
 * at -100 count as absent in both rows, which keeps the header and data columns aligned.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Arduino
{
    public class ArduinoDataItem
    {
        private string message;
        private double time;
        private List<double> temperatures = new List<double>();
        private StringCollection adressesTemperature = new StringCollection();
          

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
        public double Time
        {
            get { return time; }
            set { time = value; }
        }
       
        public void Parse(string arduinoDataItemString)
        {
            // Points become commas before parsing, so double.Parse below relies on the current
            // culture reading a comma as the decimal separator.
            arduinoDataItemString = arduinoDataItemString.Replace(".", ",");
            // Fields are split on the STX character and on "$", and empty entries are dropped, so
            // a doubled separator does not shift later fields.
            string[] items = arduinoDataItemString.Split(new string[] { "\u0002", "$" }, StringSplitOptions.RemoveEmptyEntries);
            
            int indice = 0;
            if (items.Count() > indice) Message = items[indice++];
            if (items.Count() > indice) Time = double.Parse(items[indice++]);
            temperatures = new List<double>();
            adressesTemperature = new StringCollection();
            int nbTemp = 0;
            // The field after the time is skipped unread, and the next one gives the sensor count.
            // For example, fields Time$1500$X$2$a$20$b$21$A0$512 give Time 1500, sensors a=20 and
            // b=21, and U0 512.
            indice++; //Temperatures
            if (items.Count() > indice) nbTemp = int.Parse(items[indice++]);
            // If the fields run out inside this loop, fewer addresses or readings are stored than
            // nbTemp announced.
            for (int i = 0; i < nbTemp; i++)
            {
                if (items.Count() > indice) adressesTemperature.Add(items[indice++]);
                if (items.Count() > indice) temperatures.Add(double.Parse(items[indice++]));
            }
            // -100 marks an analog channel as absent; any channel not named in the trailing pairs
            // keeps that value.
            U0 = U1 = U2 = U3 = U01 = U23 = -100D;
            // The remaining fields are read as name/value pairs. Values with unknown names are
            // parsed and then ignored, and a final name with no value is dropped.
            while (items.Count() > indice)
            {
                string mesure = items[indice++];
                if (items.Count() > indice)
                {
                    double valeur = double.Parse(items[indice++]);
                    switch (mesure)
                    {
                        case "A0": U0 = valeur; break;
                        case "A1": U1 = valeur; break;
                        case "A2": U2 = valeur; break;
                        case "A3": U3 = valeur; break;
                        case "A01": U01 = valeur; break;
                        case "A23": U23 = valeur; break;
                    }
                }
            }
        }

        public int NbTemperature { get { return temperatures.Count; } }

        public string GetTemperatureName(int indice)
        {
            string name="";
            if (indice >= 0 && indice < adressesTemperature.Count) name = adressesTemperature[indice];
            return name;
        }
        public double GetTemperature(int indice)
        {
            // Out-of-range indexes return -273, so T1 to T5 give that value when fewer sensors
            // were reported.
            double V = -273.0;
            if(indice>=0 && indice<temperatures.Count) V = temperatures[indice];
            return V;
        }       
        public double T1 { get { return GetTemperature(0); } }
        public double T2 { get { return GetTemperature(1); } }
        public double T3{ get { return GetTemperature(2); } }
        public double T4{ get { return GetTemperature(3); } }
        public double T5{ get { return GetTemperature(4); } }

        public double U0 { get; private set; }
          public double U1 { get; private set; }
        public double U2 { get; private set; }
        public double U3 { get; private set; }
        public double U01 { get; private set; }
        public double U23 { get; private set; }

        /// <summary>
        /// The column order matches StringData: time first, then one column per sensor address,
        /// then each present channel in the order A0, A1, A2, A3, A01, A23.
        /// </summary>
        public string Header
        {
            get
            {
                string str = "Temps (s)";
                foreach (string adresse in adressesTemperature)
                {
                    str += ";";
                    str += adresse;
                }
                if(U0 != -100) str += ";A0 (mV)";
                if(U1 != -100) str += ";A1 (mV)";
                if(U2 != -100) str += ";A2 (mV)";
                if(U3 != -100) str += ";A3 (mV)";
                if (U01 != -100)  str += ";A1-A0 (mV)";
                if (U23 != -100) str += ";A3-A2 (mV)";
                return str;
            }
          }

        public string StringData
        {
            get
            {
                // Time is divided by 1000 to match the seconds column in Header; for example, 1500
                // becomes 1.5 and is formatted with the current culture.
                string str = (Time / 1000.0).ToString();
                foreach (double V in temperatures)
                {
                    str += ";";
                    str += V.ToString();
                }
                if (U0 != -100) str +=  ";"+ U0.ToString();
                if (U1 != -100) str += ";" + U1.ToString();
                if (U2 != -100) str += ";" + U2.ToString();
                if (U3 != -100) str += ";" + U3.ToString();
                if (U01 != -100) str += ";" + U01.ToString();
                if (U23 != -100) str += ";" + U23.ToString();
                return str;
            }
        }
      }
    }
