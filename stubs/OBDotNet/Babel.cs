// Stand-in for OBDotNet (the .NET binding of Open Babel, which no registry serves): the work is handed on to
// Open Babel's own programs (obabel, obminimize, obenergy; Debian package "openbabel"), found on the PATH.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace OpenBabel
{
    internal static class Babel
    {
        /// <summary>Runs an Open Babel program, feeding input to its standard input; returns its standard output.</summary>
        internal static string Run(string program, string arguments, string input, out string errors)
        {
            var psi = new ProcessStartInfo(program, arguments)
            {
                UseShellExecute = false, CreateNoWindow = true,
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            using (var p = Process.Start(psi))
            {
                Task<string> output = p.StandardOutput.ReadToEndAsync();
                Task<string> error = p.StandardError.ReadToEndAsync();
                if (input != null) p.StandardInput.Write(input);
                p.StandardInput.Close();
                p.WaitForExit();
                errors = error.Result;
                return output.Result;
            }
        }

        internal static string Run(string program, string arguments, string input)
        {
            string errors;
            return Run(program, arguments, input, out errors);
        }

        internal static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "ob" + Guid.NewGuid().ToString("N") + "." + extension);
        }

        internal static string Quote(string path) { return "\"" + path + "\""; }

        internal static string F(double d) { return d.ToString("0.0000", CultureInfo.InvariantCulture); }
    }
}

namespace OpenBabel
{
    /// <summary>A 3D vector (kept free of WPF so the stand-in loads wherever Open Babel runs).</summary>
    internal struct V3
    {
        public double X, Y, Z;
        public V3(double x, double y, double z) { X = x; Y = y; Z = z; }
        public static V3 operator +(V3 a, V3 b) { return new V3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static V3 operator -(V3 a, V3 b) { return new V3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static V3 operator *(double k, V3 a) { return new V3(k * a.X, k * a.Y, k * a.Z); }
        public static double Dot(V3 a, V3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
        public static V3 Cross(V3 a, V3 b) { return new V3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
        public double Length { get { return Math.Sqrt(Dot(this, this)); } }
        public V3 Unit { get { double l = Length; return l > 0 ? (1 / l) * this : this; } }
        /// <summary>Rotation of this vector by angle (radians) about the unit axis k (Rodrigues).</summary>
        public V3 Rotate(V3 k, double angle)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle);
            return c * this + s * Cross(k, this) + (Dot(k, this) * (1 - c)) * k;
        }
    }
}
