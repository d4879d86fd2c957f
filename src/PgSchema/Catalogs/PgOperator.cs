/*
 * One operator where each referenced object comes as a name paired with its schema name, so the
 * same name in two schemas stays distinct.
 */
namespace Catalogs
{
    public class PgOperator
    {
        public Oid Oid { get; set; }
        public string OprName { get; set; }
        public string OprNamespace { get; set; }
        public string OprOwner { get; set; }
        /// <summary>
        /// One-character code telling infix from prefix; a prefix operator has no left operand
        /// type.
        /// </summary>
        public char OprKind { get; set; }
        public bool OprCanMerge { get; set; }
        public bool OprCanHash { get; set; }
        public string OprLeft { get; set; }
        public string OprLeftNspName { get; set; }
        public string OprRight { get; set; }
        public string OprRightNspName { get; set; }
        /// <summary>
        /// The only reference here with no schema-name partner.
        /// </summary>
        public string OprResult { get; set; }
        public string OprCom { get; set; }
        public string OprComNspName { get; set; }
        public string OprNegate { get; set; }
        public string OprNegateNspName { get; set; }
        public string OprCode { get; set; }
        public string OprCodeNspName { get; set; }
        public string OprRest { get; set; }
        public string OprRestNspName { get; set; }
        public string OprJoin { get; set; }
        public string OprJoinNspName { get; set; }
    }
}
