// Stand-in for the acquisition board (an Arduino with its program: a device that can't be had): a
// plain console program that opens a pseudo-terminal (Linux), prints the port name to give the
// page, answers the commands the page sends ("i", "g", "s", "o", "1#", "D=ms", "H", "C", "P",
// "T=0/1") and emits the data lines Time$ms$Temperatures$n$adresse$T...$A0$mV. The voltage on A0
// is the one typed on the console (mV), as when the probe is put in a buffer or a sample.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace ArduinoBoard
{
    public static class Program
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr n);

        static int maitre;
        static readonly object verrou = new object();
        static readonly DateTime debut = DateTime.Now;
        static volatile bool acquisition, temperature = true;
        static volatile int delai = 1000;
        static double a0 = 1540;

        public static void Main()
        {
            maitre = posix_openpt(2 | 0x100);          // O_RDWR | O_NOCTTY
            grantpt(maitre); unlockpt(maitre);
            string port = Marshal.PtrToStringAnsi(ptsname(maitre));
            byte[] termios = new byte[256];
            int esclave = open(port, 2 | 0x100);
            tcgetattr(esclave, termios); cfmakeraw(termios); tcsetattr(esclave, 0, termios);
            Console.WriteLine("Port : " + port + "  (tapez une tension A0 en mV, vide pour quitter)");
            new Thread(ecoute) { IsBackground = true }.Start();
            new Thread(acquiert) { IsBackground = true }.Start();
            string ligne;
            while (!string.IsNullOrEmpty(ligne = Console.ReadLine()))
            {
                double mV;
                if (double.TryParse(ligne.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out mV)) a0 = mV;
            }
        }

        static void envoie(string ligne)
        {
            byte[] octets = Encoding.ASCII.GetBytes(ligne + "\r\n");
            lock (verrou) write(maitre, octets, (IntPtr)octets.Length);
        }

        static void mesure()
        {
            var sb = new StringBuilder("Time$" + (int)(DateTime.Now - debut).TotalMilliseconds);
            sb.Append(temperature ? "$Temperatures$1$28bd7f520005f$21.5" : "$Temperatures$0");
            sb.Append("$A0$" + a0.ToString(CultureInfo.InvariantCulture));
            envoie(sb.ToString());
        }

        static void acquiert()
        {
            while (true)
            {
                Thread.Sleep(delai);
                if (acquisition) mesure();
            }
        }

        static void ecoute()
        {
            byte[] buf = new byte[256];
            string recu = "";
            while (true)
            {
                int n = (int)read(maitre, buf, (IntPtr)buf.Length);
                if (n <= 0) { Thread.Sleep(50); continue; }
                recu += Encoding.ASCII.GetString(buf, 0, n);
                recu = traite(recu);
            }
        }

        /// <summary>
        /// Exécute les commandes complètes reçues et renvoie le reste (une commande coupée).
        /// </summary>
        static string traite(string recu)
        {
            while (recu.Length > 0)
            {
                char c = recu[0];
                if (c == 'D' || c == 'T')
                {
                    // "D=" suivi du délai en ms jusqu'au premier autre caractère, "T=" d'un chiffre.
                    int fin = 2;
                    while (fin < recu.Length && char.IsDigit(recu[fin]) && (c == 'D' || fin < 3)) fin++;
                    if (fin == 2) return recu;
                    if (c == 'D') delai = Math.Max(10, int.Parse(recu.Substring(2, fin - 2)));
                    else temperature = recu[2] == '1';
                    recu = recu.Substring(fin);
                    continue;
                }
                if (c == '1' && recu.Length == 1) return recu;
                switch (c)
                {
                    case 'i': envoie("Info$Carte de mesure (stand-in) : pH sur A0, temperatures"); break;
                    case 'g': acquisition = true; break;
                    case 's': acquisition = false; break;
                    case 'o': mesure(); break;
                    case '1': mesure(); recu = recu.Substring(1); break;   // "1#"
                }
                recu = recu.Substring(1);
            }
            return recu;
        }
    }
}
