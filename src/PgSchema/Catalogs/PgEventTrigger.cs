namespace Catalogs
{
    /// <summary>
    /// One event trigger with no oid of its own; owner and function appear both as oids and as
    /// names.
    /// </summary>
    public class PgEventTrigger
    {
        public string EvtName { get; set; }
        public string EvtEvent { get; set; }
        public Oid EvtOwner { get; set; }
        public Oid EvtFoid { get; set; }
        public char EvtEnabled { get; set; }
        public string[] EvtTags { get; set; }
        public string Owner { get; set; }
        public string FunctionName { get; set; }
    }
}
