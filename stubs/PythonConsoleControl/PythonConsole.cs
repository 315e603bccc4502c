// Stand-in for the engine side of the PythonConsoleControl library (an outside WPF control, served
// by no registry): an IronPython engine and one scope; each line typed is run as interactive code,
// so an expression prints its value, and what the engine writes is handed back as text.
using System;
using System.IO;
using System.Text;
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;

namespace PythonConsoleControl
{
    public class PythonConsole
    {
        readonly ScriptEngine engine = Python.CreateEngine();
        readonly ScriptScope scope;
        readonly MemoryStream sortie = new MemoryStream();
        readonly StringBuilder bloc = new StringBuilder();

        public PythonConsole()
        {
            scope = engine.CreateScope();
            engine.Runtime.IO.SetOutput(sortie, Encoding.UTF8);
            engine.Runtime.IO.SetErrorOutput(sortie, Encoding.UTF8);
        }

        /// <summary>
        /// Vrai quand les lignes reçues forment une instruction encore incomplète (bloc def, for...).
        /// </summary>
        public bool Suite { get { return bloc.Length > 0; } }

        public string Prompt { get { return Suite ? "... " : ">>> "; } }

        /// <summary>
        /// Exécute une ligne ; une instruction incomplète attend les lignes suivantes (une ligne
        /// vide termine le bloc). Renvoie ce que le moteur a écrit.
        /// </summary>
        public string Execute(string ligne)
        {
            bloc.AppendLine(ligne);
            ScriptSource source = engine.CreateScriptSourceFromString(bloc.ToString(), SourceCodeKind.InteractiveCode);
            ScriptCodeParseResult etat = source.GetCodeProperties();
            if (etat == ScriptCodeParseResult.IncompleteStatement && ligne.Trim().Length > 0)
            {
                return "";
            }
            bloc.Clear();
            sortie.SetLength(0);
            try
            {
                source.Execute(scope);
            }
            catch (Exception ex)
            {
                byte[] message = Encoding.UTF8.GetBytes(engine.GetService<ExceptionOperations>().FormatException(ex));
                sortie.Write(message, 0, message.Length);
            }
            return Encoding.UTF8.GetString(sortie.ToArray());
        }
    }
}
