/*
 * Groups the eleven fields of a ntuplerec into an internal mutable struct, so each assignment
 * copies every field and unset strings are null.
 */
namespace JalteNex
{
    internal struct ntuplerec
    {
        public string var_name;
        public string symbol;
        public string var_type;
        public int var_form;
        public int var_dim;
        public string units;
        public double first;
        public double last;
        public double min;
        public double max;
        public double factor;
    };
}
