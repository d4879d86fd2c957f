namespace DatabaseObjects
{
    /// <summary>The letters of pg_proc.proargmodes: in, out, inout, variadic and table.</summary>
    public enum ArgMode
    {
        i = 'i',
        o = 'o',
        b = 'b',
        v = 'v',
        t = 't'
    }

    public enum Volatility
    {
        immutable,
        stable,
        /// <summary>
        /// volatile is a C# keyword, hence the underscore; unsafe_ below likewise.
        /// </summary>
        volatile_
    }

    public enum ParallelOption
    {
        safe,
        restricted,
        unsafe_
    }
}
