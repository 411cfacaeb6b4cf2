/*
 * Declares two callback delegates taking an output, an input and a value.
 */
namespace zalveren
{
    public delegate void DEL_Collection_For<T_out, T_val>(T_out pOUT, object pIN, T_val pVal);
    public delegate void DEL_Collection_For2<T_out, T_in, T_val>(T_out pOUT, T_in pIN, T_val pVal);
}
