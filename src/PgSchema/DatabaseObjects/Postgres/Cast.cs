namespace DatabaseObjects.Postgres
{
    /// <summary>
    /// A cast. Method and Context are the catalog's one-letter codes, and Function is null for a
    /// cast without one.
    /// </summary>
    public class Cast : ICast
    {
        public string Name { get; set; }
        public string SchemaName { get; set; }
        public uint Oid { get; set; }
        public IDataTypeName SourceType { get; set; }
        public IDataTypeName TargetType { get; set; }
        public IFunctionName Function { get; set; }
        public char Method { get; set; }
        public char Context { get; set; }
    }
}
