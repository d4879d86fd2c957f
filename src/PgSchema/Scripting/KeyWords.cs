/*
 * Defines the SQL keywords the scripts can name as fixed instances of an Enumeration-based class.
 * Each instance pairs an integer value with display text, which in all 71 entries equals the
 * field's own name. They cover statement words, object kinds and clause words, and
 * CommentDifference uses an instance to say what kind of object a comment is on.
 */
using Utils;

namespace Scripting
{
    /// <summary>SQL keywords, written as their display names.</summary>
    public class KeyWords : Enumeration<KeyWords>
    {
        /// <summary>
        /// The values start at 0 but are not positions in this list: 3, 5, 7, 19 and 37 are not
        /// used, so ALTER is 2 while AS is 4.
        /// </summary>
        public static readonly KeyWords ADD = new KeyWords(0, "ADD");
        public static readonly KeyWords ALL = new KeyWords(1, "ALL");
        public static readonly KeyWords ALTER = new KeyWords(2, "ALTER");
        public static readonly KeyWords AS = new KeyWords(4, "AS");
        public static readonly KeyWords BY = new KeyWords(6, "BY");
        public static readonly KeyWords CHECK = new KeyWords(8, "CHECK");
        public static readonly KeyWords COLLATE = new KeyWords(9, "COLLATE");
        public static readonly KeyWords COLUMN = new KeyWords(10, "COLUMN");
        /// <summary>
        /// COMMENT starts the COMMENT ON ... IS statement that CommentDifference describes, and IS
        /// is defined further down.
        /// </summary>
        public static readonly KeyWords COMMENT = new KeyWords(11, "COMMENT");
        public static readonly KeyWords CONNECTION = new KeyWords(12, "CONNECTION");
        public static readonly KeyWords CONSTRAINT = new KeyWords(13, "CONSTRAINT");
        public static readonly KeyWords CREATE = new KeyWords(14, "CREATE");
        public static readonly KeyWords DATABASE = new KeyWords(15, "DATABASE");
        public static readonly KeyWords DEFAULT = new KeyWords(16, "DEFAULT");
        public static readonly KeyWords DEFERRABLE = new KeyWords(17, "DEFERRABLE");
        public static readonly KeyWords DELETE = new KeyWords(18, "DELETE");
        public static readonly KeyWords DOMAIN = new KeyWords(20, "DOMAIN");
        public static readonly KeyWords DROP = new KeyWords(21, "DROP");
        public static readonly KeyWords EXECUTE = new KeyWords(22, "EXECUTE");
        public static readonly KeyWords EXISTS = new KeyWords(23, "EXISTS");
        public static readonly KeyWords EXTENSION = new KeyWords(24, "EXTENSION");
        public static readonly KeyWords FOR = new KeyWords(25, "FOR");
        public static readonly KeyWords FOREIGN = new KeyWords(26, "FOREIGN");
        public static readonly KeyWords FROM = new KeyWords(27, "FROM");
        public static readonly KeyWords FUNCTION = new KeyWords(28, "FUNCTION");
        public static readonly KeyWords GRANT = new KeyWords(29, "GRANT");
        public static readonly KeyWords IF = new KeyWords(30, "IF");
        public static readonly KeyWords IN = new KeyWords(31, "IN");
        public static readonly KeyWords INCLUDE = new KeyWords(32, "INCLUDE");
        public static readonly KeyWords INDEX = new KeyWords(33, "INDEX");
        public static readonly KeyWords INHERITS = new KeyWords(34, "INHERITS");
        /// <summary>
        /// INIT and LEXIZE name the functions in a CREATE TEXT SEARCH TEMPLATE statement.
        /// </summary>
        public static readonly KeyWords INIT = new KeyWords(35, "INIT");
        public static readonly KeyWords INITIALLY = new KeyWords(36, "INITIALLY");
        public static readonly KeyWords IS = new KeyWords(38, "IS");
        public static readonly KeyWords KEY = new KeyWords(39, "KEY");
        public static readonly KeyWords LANGUAGE = new KeyWords(40, "LANGUAGE");
        public static readonly KeyWords LEXIZE = new KeyWords(41, "LEXIZE");
        /// <summary>
        /// Only single words are defined, so a phrase such as MATERIALIZED VIEW, PRIMARY KEY or IF
        /// NOT EXISTS has to be built from several members.
        /// </summary>
        public static readonly KeyWords MATERIALIZED = new KeyWords(42, "MATERIALIZED");
        public static readonly KeyWords NOT = new KeyWords(43, "NOT");
        public static readonly KeyWords NULL = new KeyWords(44, "NULL");
        public static readonly KeyWords OF = new KeyWords(45, "OF");
        public static readonly KeyWords ON = new KeyWords(46, "ON");
        public static readonly KeyWords OPTIONS = new KeyWords(47, "OPTIONS");
        public static readonly KeyWords OR = new KeyWords(48, "OR");
        public static readonly KeyWords OWNER = new KeyWords(49, "OWNER");
        public static readonly KeyWords PARSER = new KeyWords(50, "PARSER");
        public static readonly KeyWords POLICY = new KeyWords(51, "POLICY");
        public static readonly KeyWords PRIMARY = new KeyWords(52, "PRIMARY");
        public static readonly KeyWords PROCEDURE = new KeyWords(53, "PROCEDURE");
        /// <summary>
        /// PUBLIC is the name SQL uses for the all-roles grantee, the one NewPrivilegesDifference
        /// marks with an empty Grantee.
        /// </summary>
        public static readonly KeyWords PUBLIC = new KeyWords(54, "PUBLIC");
        public static readonly KeyWords REFERENCES = new KeyWords(55, "REFERENCES");
        public static readonly KeyWords RENAME = new KeyWords(56, "RENAME");
        public static readonly KeyWords RETURNS = new KeyWords(57, "RETURNS");
        public static readonly KeyWords REVOKE = new KeyWords(58, "REVOKE");
        public static readonly KeyWords ROLE = new KeyWords(59, "ROLE");
        public static readonly KeyWords SCHEMA = new KeyWords(60, "SCHEMA");
        public static readonly KeyWords SELECT = new KeyWords(61, "SELECT");
        public static readonly KeyWords SEQUENCE = new KeyWords(62, "SEQUENCE");
        public static readonly KeyWords SERVER = new KeyWords(63, "SERVER");
        public static readonly KeyWords SET = new KeyWords(64, "SET");
        public static readonly KeyWords TABLE = new KeyWords(65, "TABLE");
        public static readonly KeyWords TABLESPACE = new KeyWords(66, "TABLESPACE");
        public static readonly KeyWords TEMPLATE = new KeyWords(67, "TEMPLATE");
        public static readonly KeyWords TO = new KeyWords(68, "TO");
        public static readonly KeyWords TRIGGER = new KeyWords(69, "TRIGGER");
        public static readonly KeyWords TYPE = new KeyWords(70, "TYPE");
        public static readonly KeyWords UNIQUE = new KeyWords(71, "UNIQUE");
        public static readonly KeyWords UPDATE = new KeyWords(72, "UPDATE");
        public static readonly KeyWords USING = new KeyWords(73, "USING");
        public static readonly KeyWords VIEW = new KeyWords(74, "VIEW");
        /// <summary>
        /// WITH has the highest value, 75, so 76 is the first value above all those in use.
        /// </summary>
        public static readonly KeyWords WITH = new KeyWords(75, "WITH");

        /// <summary>
        /// The constructor is public, so instances can also be made outside this class. It only
        /// forwards the value and display name to the Enumeration base, and nothing here checks
        /// that a value or name is unique.
        /// </summary>
        public KeyWords(int value, string displayName) : base(value, displayName)
        {
        }
    }
}
