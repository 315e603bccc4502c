// Stand-in for the outside CalcEngine expression evaluator (namespace CalcEngine), which no registry
// serves. Only the members the program calls: Variables, Evaluate(string), Parse(string) whose result
// converts to double. The parsing and evaluation are handed on to NCalc (NCalcSync package).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CalcEngine
{
    public class CalcEngine
    {
        /// <summary>Values of the variables the formulas name (names are case-sensitive).</summary>
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>();

        /// <summary>Parses a formula; its value is taken when the result is evaluated or cast to double.</summary>
        public Expression Parse(string expression)
        {
            return new Expression(this, expression);
        }

        /// <summary>Evaluates a formula with the current Variables; numbers come back as double.</summary>
        public object Evaluate(string expression)
        {
            return Parse(expression).Evaluate();
        }

        internal object Calcule(string texte)
        {
            // '^' is the power operator of the formulas; NCalc writes it '**' ('^' is its xor).
            var e = new NCalc.Expression(texte.Replace("^", "**"),
                NCalc.ExpressionOptions.IgnoreCaseAtBuiltInFunctions | NCalc.ExpressionOptions.NoCache);
            foreach (var v in Variables) e.Parameters[v.Key] = v.Value;
            e.EvaluateFunction += Fonction;
            object r = e.Evaluate();
            return (r is IConvertible && !(r is string) && !(r is bool) && !(r is DateTime))
                ? Convert.ToDouble(r, CultureInfo.InvariantCulture) : r;
        }

        // Functions of the formulas that NCalc names otherwise: ln(x), log(x) in base 10 or log(x, base),
        // power(x, y), pi().
        static void Fonction(string nom, NCalc.Handlers.FunctionEventArgs args)
        {
            var p = args.Parameters;
            Func<int, double> a = i => Convert.ToDouble(p.Evaluate(i), CultureInfo.InvariantCulture);
            switch (nom.ToLowerInvariant())
            {
                case "ln": args.Result = Math.Log(a(0)); break;
                case "log": args.Result = p.Count > 1 ? Math.Log(a(0), a(1)) : Math.Log10(a(0)); break;
                case "power": args.Result = Math.Pow(a(0), a(1)); break;
                case "pi": args.Result = Math.PI; break;
            }
        }
    }

    /// <summary>A parsed formula of a CalcEngine.</summary>
    public class Expression
    {
        readonly CalcEngine moteur;
        readonly string texte;

        internal Expression(CalcEngine moteur, string texte)
        {
            this.moteur = moteur;
            this.texte = texte;
        }

        public object Evaluate()
        {
            return moteur.Calcule(texte);
        }

        public static explicit operator double(Expression x)
        {
            return Convert.ToDouble(x.Evaluate(), CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return texte;
        }
    }
}
