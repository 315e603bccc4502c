// Stand-in for OPSIN (name to structure; the .NET build of it is served by no registry): hands the name on to the
// real OPSIN, Debian's libopsin-java (/usr/share/java/opsin-cli.jar, run with java), or an opsin-cli.jar placed
// beside this assembly.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace uk.ac.cam.ch.wwmm.opsin
{
    public class NameToStructure
    {
        private static NameToStructure instance;
        private readonly string jar;

        private NameToStructure()
        {
            string local = Path.Combine(Path.GetDirectoryName(typeof(NameToStructure).Assembly.Location), "opsin-cli.jar");
            jar = File.Exists(local) ? local : "/usr/share/java/opsin-cli.jar";
        }

        public static NameToStructure getInstance()
        {
            return instance ?? (instance = new NameToStructure());
        }

        /// <summary>SMILES of the structure the (English, systematic) name describes, or null when OPSIN cannot read it.</summary>
        public string parseToSmiles(string name)
        {
            if (string.IsNullOrWhiteSpace(name) || !File.Exists(jar)) return null;
            var psi = new ProcessStartInfo("java", "-jar \"" + jar + "\" -osmi")
            {
                UseShellExecute = false, CreateNoWindow = true, RedirectStandardInput = true,
                RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8
            };
            using (var p = Process.Start(psi))
            {
                var error = p.StandardError.ReadToEndAsync();
                p.StandardInput.WriteLine(name.Replace("\n", " ").Trim());
                p.StandardInput.Close();
                string smiles = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return smiles.Length == 0 ? null : smiles;
            }
        }
    }
}
