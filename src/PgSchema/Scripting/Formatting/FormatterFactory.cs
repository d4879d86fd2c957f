/*
 * Builds one Formatter per kind of generated statement, each exposed as a static getter (and one
 * method) that pairs a StatementType with the rules for that statement. Each read constructs new
 * rule lists and a new Formatter, so callers share no state and nothing needs to be read in any
 * order. Node rules bind a FormattingRules function to a NonTerminalType, either through
 * DecoratorFormattingRule with NodeType set in an initializer or through the
 * FormattingRules.NewLine/NewLineIndent helpers. A DecoratorFormattingRule can wrap a second one,
 * applying two functions to one node type. Value rules name a literal token with optional NewLine
 * and Indent flags.
 */
using System;
using System.Collections.Generic;
using ScriptPlanning;
using Utils;

namespace Scripting.Formatting
{
    /// <summary>
    /// The class holds no fields. Every member builds and returns a fresh Formatter, so reading one
    /// member twice yields two distinct instances, and changing one of them cannot affect the next
    /// read.
    /// </summary>
    public static class FormatterFactory
    {
        /// <summary>
        /// Rules for CREATE TABLE. DropCreateTableFormatter repeats most of this list by hand
        /// rather than reusing it. That copy has TABLE_OWNER where this one has OBJECT_OWNER, lacks
        /// the TABLE_PRIVILEGES and TABLE_PRIVILEGE rules, and adds a CREATE_TABLE rule. An edit
        /// made here is not carried over there.
        /// </summary>
        public static Formatter TableFormatter
        {
            get
            {
                // The list holds 22 node rules. EXISTENCE_CHECK is bound to Ignore. TABLE_COLUMN
                // gets NewLine wrapping Indent, while OBJECT_OWNER, TABLE_CLUSTER_ON and COMMENT
                // each get NewLine wrapping a second NewLine. The three IgnoreIfValue rules each
                // pair one literal ("NULL", "WITHOUT TIME ZONE", "WITHOUT OIDS") with exactly one
                // node type: COLUMN_NULL, COLUMN_DATATYPE_TIMEZONE and TABLE_OIDS respectively.
                var sequence = new List<IFormattingRule>()
                {
                    new DecoratorFormattingRule(FormattingRules.Ignore) {NodeType = NonTerminalType.EXISTENCE_CHECK},
                    new DecoratorFormattingRule(FormattingRules.NewLine) {NodeType = NonTerminalType.TABLE_DEFINITION_OPEN_PARENTHESIS},
                    new DecoratorFormattingRule(FormattingRules.NewLine) {NodeType = NonTerminalType.TABLE_DEFINITION_CLOSE_PARENTHESIS},
                    new DecoratorFormattingRule(FormattingRules.NewLine,
                        new DecoratorFormattingRule(FormattingRules.Indent)) {NodeType = NonTerminalType.TABLE_COLUMN},
                    FormattingRules.NewLine(NonTerminalType.TABLE_TABLESPACE),
                    FormattingRules.NewLine(NonTerminalType.TABLE_PARTITION_BY),
                    FormattingRules.NewLine(NonTerminalType.TABLE_PARENT_TABLES),
                    FormattingRules.NewLine(NonTerminalType.TABLE_STORAGE_PARAMETERS),
                    FormattingRules.NewLine(NonTerminalType.COLUMN_COMMENTS),
                    FormattingRules.NewLine(NonTerminalType.COLUMN_COMMENT),
                    FormattingRules.NewLine(NonTerminalType.TABLE_PRIVILEGES),
                    FormattingRules.NewLine(NonTerminalType.TABLE_PRIVILEGE),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.OBJECT_OWNER},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.TABLE_CLUSTER_ON},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    FormattingRules.NewLineIndent(NonTerminalType.TABLE_CONSTRAINT),
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.COLUMN_DATATYPE},
                    new DecoratorFormattingRule(FormattingRules.Trim) {NodeType = NonTerminalType.CREATE_KEYWORD},
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("NULL")) {NodeType = NonTerminalType.COLUMN_NULL},
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("WITHOUT TIME ZONE")) {NodeType = NonTerminalType.COLUMN_DATATYPE_TIMEZONE},
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("WITHOUT OIDS")) {NodeType = NonTerminalType.TABLE_OIDS}
                };

                // A single value rule for the comma. Its NewLine and Indent flags are not set in
                // the initializer, so both keep whatever default ValueFormattingRule gives them.
                // Contrast AlterColumnIdentityFormatter, where the comma rule sets both flags to
                // true.
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                // Uses the three-argument constructor. CreateCompositeTypeFormatter and
                // DropCreateTableFormatter build the same comma-only value list again rather than
                // sharing this one.
                return new Formatter(StatementType.CreateTable, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for CREATE SCHEMA, built from five node rules and no value rules, so the
        /// two-argument constructor is used. SCHEMA_NAME is bound to Concat, the same pattern the
        /// table, view, function, index and extension name nodes follow elsewhere in this class.
        /// </summary>
        public static Formatter CreateSchemaFormatter
        {
            get
            {
                // PRIVILEGE and PRIVILEGES get a plain NewLine here. CreateSequenceFormatter,
                // CreateForeignTableFormatter and CreateTablespaceFormatter bind the same two node
                // types to NewLineIndent instead, so the choice is made per statement and not
                // shared.
                var sequence = new List<IFormattingRule>()
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.SCHEMA_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.SCHEMA_AUTHORIZATION),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    FormattingRules.NewLine(NonTerminalType.PRIVILEGE),
                    FormattingRules.NewLine(NonTerminalType.PRIVILEGES)
                };

                return new Formatter(StatementType.CreateSchema, sequence);
            }
        }

        /// <summary>
        /// Rules for composite types. The name node is bound to Concat, and the open and close
        /// parenthesis nodes and each column get their own rule. The owner is keyed by TYPE_OWNER
        /// with a doubled NewLine, unlike the OBJECT_OWNER key used by tables, sequences, enums and
        /// views.
        /// </summary>
        public static Formatter CreateCompositeTypeFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>()
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.COMPOSITE_TYPE_NAME},
                    FormattingRules.NewLine(NonTerminalType.COMPOSITE_TYPE_DEFINITION_OPEN_PARENTHESIS),
                    FormattingRules.NewLine(NonTerminalType.COMPOSITE_TYPE_DEFINITION_CLOSE_PARENTHESIS),
                    FormattingRules.NewLineIndent(NonTerminalType.COMPOSITE_TYPE_COLUMN),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.TYPE_OWNER},
                    FormattingRules.NewLine(NonTerminalType.PRIVILEGE),
                    FormattingRules.NewLine(NonTerminalType.PRIVILEGES)
                };

                // A comma value rule with both flags left at their defaults, identical to the one
                // in TableFormatter.
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                return new Formatter(StatementType.CreateCompositeType, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for identity column changes, with no node rules at all. The only value rule is the
        /// comma with NewLine and Indent both set to true. This is the only comma rule in this
        /// class that sets either flag.
        /// </summary>
        public static Formatter AlterColumnIdentityFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = ",",
                        NewLine = true,
                        Indent = true,
                    }
                };

                return new Formatter(StatementType.AlterColumnIdentity, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for serial column changes, keyed to StatementType.AlterColumnSerialType. The
        /// single value rule names the literal "ALTER" with NewLine set and Indent left at its
        /// default, the same flag combination the function formatters use for STRICT or WINDOW.
        /// </summary>
        public static Formatter AlterColumnSerialFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "ALTER",
                        NewLine = true,
                    }
                };

                return new Formatter(StatementType.AlterColumnSerialType, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for text search parsers. The five parser option names are given as plain string
        /// literals with NewLine and Indent set, whereas the dictionary, configuration and template
        /// formatters below take their literals from KeyWords display names. Adding a parser option
        /// here means adding another entry with the same flags.
        /// </summary>
        public static Formatter CreateTextSearchParserFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "START",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "GETTOKEN",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "END",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "LEXTYPES",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "HEADLINE",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.CreateTextSearchParser, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for range types. The five option names are given as literals, each with NewLine
        /// and Indent set. SUBTYPE and SUBTYPE_OPCLASS are separate entries even though one text
        /// begins with the other, so each literal has its own rule.
        /// </summary>
        public static Formatter CreateRangeFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "SUBTYPE",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "SUBTYPE_OPCLASS",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "COLLATION",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "CANONICAL",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "SUBTYPE_DIFF",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.CreateRange, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for publications. Its two node rules, for the parameter list and the table list,
        /// both use NewLineIndent, and there is no value list.
        /// </summary>
        public static Formatter CreatePublicationFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.PUBLICATION_PARAMETERS),
                    FormattingRules.NewLineIndent(NonTerminalType.PUBLICATION_TABLES)
                };

                return new Formatter(StatementType.CreatePublication, sequence);
            }
        }
        
        /// <summary>
        /// Rules for subscriptions. Besides the two NewLineIndent node rules, one value rule takes
        /// its text from KeyWords.CONNECTION.DisplayName. The matched literal therefore follows
        /// that keyword's display name rather than a string written here.
        /// </summary>
        public static Formatter CreateSubscriptionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.SUBSCRIPTION_PARAMETERS),
                    FormattingRules.NewLineIndent(NonTerminalType.SUBSCRIPTION_PUBLICATION),
                };

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.CONNECTION.DisplayName,
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateSubscription, sequence, valueMapping);
            }
        }
                
        /// <summary>
        /// Rules for extended statistics. It uses three NewLineIndent rules, on the column list,
        /// the kind list and the target table, and no value rules.
        /// </summary>
        public static Formatter CreateStatisticsFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.STATISTICS_COLUMNS),
                    FormattingRules.NewLineIndent(NonTerminalType.STATISTICS_KIND),
                    FormattingRules.NewLineIndent(NonTerminalType.STATISTICS_TABLE)
                };

                return new Formatter(StatementType.CreateStatistics, sequence);
            }
        }

        /// <summary>
        /// Rules for row-level security policies. It uses four NewLineIndent rules, on the check
        /// expression, command, roles and using expression, and no value rules.
        /// </summary>
        public static Formatter CreatePolicyFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.POLICY_CHECK),
                    FormattingRules.NewLineIndent(NonTerminalType.POLICY_COMMAND),
                    FormattingRules.NewLineIndent(NonTerminalType.POLICY_ROLES),
                    FormattingRules.NewLineIndent(NonTerminalType.POLICY_USING)
                };

                return new Formatter(StatementType.CreatePolicy, sequence);
            }
        }

        /// <summary>
        /// Rules for CREATE TYPE … AS ENUM. ENUM_LABELS uses NewLineIndent and OBJECT_OWNER gets a
        /// doubled NewLine. DropCreateEnumFormatter keeps the same label rule but moves the doubled
        /// NewLine onto CREATE_ENUM and drops the owner rule.
        /// </summary>
        public static Formatter CreateEnumFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.ENUM_LABELS),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) { NodeType = NonTerminalType.OBJECT_OWNER }
                };

                return new Formatter(StatementType.CreateEnum, sequence);
            }
        }
        
        /// <summary>
        /// Drop-and-recreate variant for enums. The doubled NewLine bound to the CREATE_ENUM node
        /// is the only rule that differs from CreateEnumFormatter, which binds it to OBJECT_OWNER
        /// instead.
        /// </summary>
        public static Formatter DropCreateEnumFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.ENUM_LABELS),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) { NodeType = NonTerminalType.CREATE_ENUM },
                };

                return new Formatter(StatementType.DropCreateEnum, sequence);
            }
        }
        
        /// <summary>
        /// Rules for collations. It uses two NewLineIndent rules, for locale and provider, and no
        /// value rules.
        /// </summary>
        public static Formatter CreateCollationFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.COLLATION_LOCALE),
                    FormattingRules.NewLineIndent(NonTerminalType.COLLATION_PROVIDER),
                };

                return new Formatter(StatementType.CreateCollation, sequence);
            }
        }
        
        /// <summary>
        /// Rules for sequences. There are ten node rules: nine use NewLineIndent, covering each
        /// sequence option plus PRIVILEGE and PRIVILEGES, and OBJECT_OWNER gets a doubled NewLine.
        /// Unlike tables and schemas, privileges here are bound to NewLineIndent rather than plain
        /// NewLine.
        /// </summary>
        public static Formatter CreateSequenceFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_CACHE),
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_DATATYPE),
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_INCREMENT),
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_MAX),
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_MIN),
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_START),
                    FormattingRules.NewLineIndent(NonTerminalType.SEQUENCE_CYCLE),
                    FormattingRules.NewLineIndent(NonTerminalType.PRIVILEGE),
                    FormattingRules.NewLineIndent(NonTerminalType.PRIVILEGES),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.OBJECT_OWNER}
                };

                return new Formatter(StatementType.CreateSequence, sequence);
            }
        }

        /// <summary>
        /// Rules for operators. The nine NewLineIndent rules are listed in alphabetical order of
        /// node type name, from OPERATOR_COMMUTATOR to OPERATOR_RIGHTARG, which makes a missing
        /// option easy to spot. There is no value list.
        /// </summary>
        public static Formatter CreateOperatorFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_COMMUTATOR),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_FUNCTION),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_HASHES),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_JOIN),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_LEFTARG),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_MERGES),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_NEGATOR),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_RESTRICT),
                    FormattingRules.NewLineIndent(NonTerminalType.OPERATOR_RIGHTARG),
                };

                return new Formatter(StatementType.CreateOperator, sequence);
            }
        }

        /// <summary>
        /// Rules for foreign tables. It uses four NewLineIndent rules, covering the column
        /// definition, the server and both privilege node types.
        /// </summary>
        public static Formatter CreateForeignTableFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.FOREIGN_TABLE_DEFINITION),
                    FormattingRules.NewLineIndent(NonTerminalType.FOREIGN_TABLE_SERVER),
                    FormattingRules.NewLineIndent(NonTerminalType.PRIVILEGES),
                    FormattingRules.NewLineIndent(NonTerminalType.PRIVILEGE),
                };

                return new Formatter(StatementType.CreateForeignTable, sequence);
            }
        }

        /// <summary>
        /// Rules for user mappings. USER_MAPPING_OPTIONS uses NewLineIndent, and the server keyword
        /// is handled as a value rule whose text comes from KeyWords.SERVER.DisplayName, with
        /// NewLine and Indent set.
        /// </summary>
        public static Formatter CreateUserMappingFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.USER_MAPPING_OPTIONS),
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.SERVER.DisplayName,
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateUserMapping, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for text search dictionaries. There are no node rules; one value rule, built from
        /// KeyWords.TEMPLATE.DisplayName with NewLine and Indent set, carries all of this
        /// formatter's configuration.
        /// </summary>
        public static Formatter CreateTextSearchDictionaryFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.TEMPLATE.DisplayName,
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateTextSearchDictionary, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for text search configurations, with the same shape as the dictionary formatter.
        /// An empty node list is paired with one value rule, built from
        /// KeyWords.PARSER.DisplayName.
        /// </summary>
        public static Formatter CreateTextSearchConfigurationFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.PARSER.DisplayName,
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateTextSearchConfiguration, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for text search templates. There are two value rules, from KeyWords.INIT and
        /// KeyWords.LEXIZE display names, and both set NewLine and Indent.
        /// </summary>
        public static Formatter CreateTextSearchTemplateFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.INIT.DisplayName,
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = KeyWords.LEXIZE.DisplayName,
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateTextSearchTemplate, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for dropping foreign key constraints. DropCheckConstraintFormatter and
        /// DropUniqueConstraintFormatter build the same two value rules, DROP with NewLine and
        /// Indent followed by a plain comma, and differ from this one only in StatementType. A
        /// change meant for all three has to be made three times.
        /// </summary>
        public static Formatter DropForeignKeyConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                return new Formatter(StatementType.DropFkConstraint, sequence, valueMapping);
            }
        }
        
        /// <summary>
        /// Same value rules as DropForeignKeyConstraintFormatter, keyed to
        /// StatementType.DropCheckConstraint.
        /// </summary>
        public static Formatter DropCheckConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };
                
                return new Formatter(StatementType.DropCheckConstraint, sequence, valueMapping);
            }
        }
        
        /// <summary>
        /// Same value rules as DropForeignKeyConstraintFormatter, keyed to
        /// StatementType.DropUniqueConstraint.
        /// </summary>
        public static Formatter DropUniqueConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                return new Formatter(StatementType.DropUniqueConstraint, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for changing a check constraint. It has three value rules: DROP and ADD from
        /// KeyWords with NewLine and Indent, and a plain comma. The primary key, foreign key and
        /// unique constraint alter formatters build the identical list and differ only in
        /// StatementType.
        /// </summary>
        public static Formatter AlterCheckConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.ADD.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                return new Formatter(StatementType.AlterCheckConstraint, sequence, valueMapping);
            }
        }
        
        /// <summary>
        /// Same three value rules as AlterCheckConstraintFormatter, keyed to
        /// StatementType.AlterPrimaryKeyConstraint.
        /// </summary>
        public static Formatter AlterPrimaryKeyConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.ADD.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };


                return new Formatter(StatementType.AlterPrimaryKeyConstraint, sequence, valueMapping);
            }
        }
        /// <summary>
        /// Same three value rules as AlterCheckConstraintFormatter, keyed to
        /// StatementType.AlterForeignKeyConstraint.
        /// </summary>
        public static Formatter AlterFkFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = KeyWords.ADD.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };


                return new Formatter(StatementType.AlterForeignKeyConstraint, sequence, valueMapping);
            }
        }
        
        /// <summary>
        /// Rules for domains. The domain's constraints and collation use NewLineIndent, while
        /// DOMAIN_PRIVILEGES and DOMAIN_PRIVILEGE use plain NewLine and OBJECT_OWNER gets a doubled
        /// NewLine. The existing note explains why the table constraint node type is reused here.
        /// </summary>
        public static Formatter CreateDomainFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.DOMAIN_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.TABLE_CONSTRAINT), // Domain is general holding all constraints as direct children
                    FormattingRules.NewLineIndent(NonTerminalType.DOMAIN_COLLATION),
                    FormattingRules.NewLine(NonTerminalType.DOMAIN_PRIVILEGES),
                    FormattingRules.NewLine(NonTerminalType.DOMAIN_PRIVILEGE),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.OBJECT_OWNER},
                };

                return new Formatter(StatementType.CreateDomain, sequence);
            }
        }
        
        /// <summary>
        /// Rules for foreign data wrappers. The handler and validator use NewLineIndent, and the
        /// two FDW privilege node types use plain NewLine.
        /// </summary>
        public static Formatter CreateForeignDataWrapperFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.FDW_HANDLER),
                    FormattingRules.NewLineIndent(NonTerminalType.FDW_VALIDATOR),
                    FormattingRules.NewLine(NonTerminalType.FDW_PRIVILEGES),
                    FormattingRules.NewLine(NonTerminalType.FDW_PRIVILEGE)
                };

                return new Formatter(StatementType.CreateForeignDataWrapper, sequence);
            }
        }
        
        /// <summary>
        /// Rules for foreign servers. Options, type and version use NewLineIndent, and PRIVILEGE
        /// and PRIVILEGES use plain NewLine.
        /// </summary>
        public static Formatter CreateServerFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.FOREIGN_SERVER_OPTIONS),
                    FormattingRules.NewLineIndent(NonTerminalType.FOREIGN_SERVER_TYPE),
                    FormattingRules.NewLineIndent(NonTerminalType.FOREIGN_SERVER_VERSION),
                    FormattingRules.NewLine(NonTerminalType.PRIVILEGE),
                    FormattingRules.NewLine(NonTerminalType.PRIVILEGES),
                };

                return new Formatter(StatementType.CreateServer, sequence);
            }
        }

        /// <summary>
        /// Rules for tablespaces. The only configured nodes are the two privilege node types, both
        /// bound to NewLineIndent.
        /// </summary>
        public static Formatter CreateTablespaceFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.PRIVILEGE),
                    FormattingRules.NewLineIndent(NonTerminalType.PRIVILEGES)
                };

                return new Formatter(StatementType.CreateTablespace, sequence);
            }
        }

        /// <summary>
        /// Operator families use the one-argument Formatter constructor, so no node list and no
        /// value list are supplied at all. CreateOperatorFamilyFormatter and
        /// AlterDatabaseTablespaceFormatter use the same one-argument form, as does
        /// RefreshMaterializedViewFormatter.
        /// </summary>
        public static Formatter CreateOperatorFamilyFormatter
        {
            get
            {
                return new Formatter(StatementType.CreateOperatorFamily);
            }
        }

        /// <summary>
        /// Rules for casts. It uses two NewLineIndent rules, on the cast context and the cast
        /// method.
        /// </summary>
        public static Formatter CreateCastFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.CAST_CONTEXT),
                    FormattingRules.NewLineIndent(NonTerminalType.CAST_METHOD),
                };

                return new Formatter(StatementType.CreateCast, sequence);
            }
        }

        /// <summary>
        /// Rules for conversions. There are no node rules; one value rule names the literal "FOR"
        /// directly rather than through KeyWords, with NewLine and Indent set.
        /// </summary>
        public static Formatter CreateConversionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "FOR",
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateConversion, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for event triggers. There are two value rules, the ON and EXECUTE keywords from
        /// KeyWords, each with NewLine and Indent set.
        /// </summary>
        public static Formatter CreateEventTriggerFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();
                
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.ON.DisplayName,
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = KeyWords.EXECUTE.DisplayName,
                        NewLine = true,
                        Indent = true
                    }
                };

                return new Formatter(StatementType.CreateEventTrigger, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for access methods. This formatter combines one NewLineIndent node rule, on the
        /// handler, with a value rule for the literal "TYPE".
        /// </summary>
        public static Formatter CreateAccessMethodFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.ACCESS_METHOD_HANDLER)
                };
                
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "TYPE",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.CreateAccessMethod, sequence, valueFormattingRules);
            }
        } 
        
        /// <summary>
        /// Rules for extensions. The only rule binds EXTENSION_NAME to Concat.
        /// </summary>
        public static Formatter CreateExtensionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.EXTENSION_NAME}
                };

                return new Formatter(StatementType.CreateExtension, sequence);
            }
        } 
        
        /// <summary>
        /// Rules for roles. Ten role attributes each get NewLineIndent, and ROLE_MEMBERS gets a
        /// doubled NewLine instead. Adding a new role attribute node type means adding another
        /// NewLineIndent entry here.
        /// </summary>
        public static Formatter CreateRoleFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_LOGIN),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_CREATE_DATABASE),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_CREATE_ROLE),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_INHERIT),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_BYPASS_RLS),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_CONNECTION_LIMIT),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_PASSWORD),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_REPLICATION),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_SUPER_USER),
                    FormattingRules.NewLineIndent(NonTerminalType.ROLE_VALID_UNTIL),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.ROLE_MEMBERS},
                };

                return new Formatter(StatementType.CreateRole, sequence);
            }
        }
        
        /// <summary>
        /// Rules for indexes. INDEX_NAME is bound to Concat, and the table, columns, tablespace,
        /// predicate and include list each use NewLineIndent.
        /// </summary>
        public static Formatter CreateIndexFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.INDEX_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.INDEX_ON_TABLE),
                    FormattingRules.NewLineIndent(NonTerminalType.INDEX_COLUMNS),
                    FormattingRules.NewLineIndent(NonTerminalType.INDEX_TABLESPACE),
                    FormattingRules.NewLineIndent(NonTerminalType.INDEX_PREDICATE),
                    FormattingRules.NewLineIndent(NonTerminalType.INDEX_INCLUDE),
                };

                return new Formatter(StatementType.CreateIndex, sequence);
            }
        }

        /// <summary>
        /// Rules for CREATE VIEW, with six node rules. CreateOrReplaceViewFormatter keeps only the
        /// first three: name, query and comment. DropCreateViewFormatter keeps those three and adds
        /// a doubled NewLine on CREATE_VIEW. The owner and privilege rules appear only here.
        /// </summary>
        public static Formatter CreateViewFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.VIEW_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.VIEW_QUERY),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.OBJECT_OWNER},
                    FormattingRules.NewLine(NonTerminalType.VIEW_PRIVILEGE),
                    FormattingRules.NewLine(NonTerminalType.VIEW_PRIVILEGES)
                };

                return new Formatter(StatementType.CreateView, sequence);
            }
        }
        
        /// <summary>
        /// Same name, query and comment rules as CreateViewFormatter, with no owner or privilege
        /// rules.
        /// </summary>
        public static Formatter CreateOrReplaceViewFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.VIEW_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.VIEW_QUERY),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                };

                return new Formatter(StatementType.CreateOrReplaceView, sequence);
            }
        }

        /// <summary>
        /// Drop-and-recreate variant for views. It has the name, query and comment rules of
        /// CreateViewFormatter, and the CREATE_VIEW node gets a doubled NewLine.
        /// </summary>
        public static Formatter DropCreateViewFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.VIEW_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.VIEW_QUERY),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.CREATE_VIEW}
                };

                return new Formatter(StatementType.DropCreateView, sequence);
            }
        }
        
        /// <summary>
        /// Hand-copied variant of TableFormatter for drop-and-recreate. It has 21 node rules: the
        /// 22 of TableFormatter minus the two table privilege rules, plus a final doubled NewLine
        /// on CREATE_TABLE. The owner rule is keyed to TABLE_OWNER rather than OBJECT_OWNER.
        /// </summary>
        public static Formatter DropCreateTableFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Ignore) {NodeType = NonTerminalType.EXISTENCE_CHECK},
                    new DecoratorFormattingRule(FormattingRules.NewLine) {NodeType = NonTerminalType.TABLE_DEFINITION_OPEN_PARENTHESIS},
                    new DecoratorFormattingRule(FormattingRules.NewLine) {NodeType = NonTerminalType.TABLE_DEFINITION_CLOSE_PARENTHESIS},
                    new DecoratorFormattingRule(FormattingRules.NewLine,
                        new DecoratorFormattingRule(FormattingRules.Indent)) {NodeType = NonTerminalType.TABLE_COLUMN},
                    FormattingRules.NewLine(NonTerminalType.TABLE_TABLESPACE),
                    FormattingRules.NewLine(NonTerminalType.TABLE_PARTITION_BY),
                    FormattingRules.NewLine(NonTerminalType.TABLE_PARENT_TABLES),
                    FormattingRules.NewLine(NonTerminalType.TABLE_STORAGE_PARAMETERS),
                    FormattingRules.NewLine(NonTerminalType.COLUMN_COMMENTS),
                    FormattingRules.NewLine(NonTerminalType.COLUMN_COMMENT),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.TABLE_OWNER},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.TABLE_CLUSTER_ON},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    FormattingRules.NewLineIndent(NonTerminalType.TABLE_CONSTRAINT),
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.COLUMN_DATATYPE},
                    new DecoratorFormattingRule(FormattingRules.Trim) {NodeType = NonTerminalType.CREATE_KEYWORD},
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("NULL")) {NodeType = NonTerminalType.COLUMN_NULL},
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("WITHOUT TIME ZONE")) {NodeType = NonTerminalType.COLUMN_DATATYPE_TIMEZONE},
                    new DecoratorFormattingRule(FormattingRules.IgnoreIfValue("WITHOUT OIDS")) {NodeType = NonTerminalType.TABLE_OIDS},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.CREATE_TABLE}
                };

                // The same comma-only value rule as TableFormatter.
                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                return new Formatter(StatementType.DropCreateTable, sequence, valueMapping);
            }
        }

        /// <summary>
        /// Rules for drop-and-recreate of functions. There are ten node rules: a doubled NewLine on
        /// CREATE_FUNCTION, then the nine rules AlterFunctionFormatter also uses. Unlike
        /// CreateFunctionFormatter, it has no FUNCTION_PRIVILEGE or FUNCTION_PRIVILEGES rule.
        /// </summary>
        public static Formatter DropCreateFunctionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.CREATE_FUNCTION},
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.FUNCTION_NAME},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.FUNCTION_OWNER},
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_LANGUAGE),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_VOLATILITY),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_CONFIGURATION_PARAMETER),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_COST),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_ROWS),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_PARALLEL),
                };

                // This value list is repeated in CreateFunctionFormatter and
                // AlterFunctionFormatter. The comma keeps its default flags, and STRICT,
                // LEAKPROOF, SECURITY DEFINER and WINDOW each set NewLine and leave Indent at its
                // default. "SECURITY DEFINER" shows that a single value rule can name a two-word
                // literal, as "NO FORCE" does further down.
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = ","
                    },
                    new ValueFormattingRule
                    {
                        Value = "STRICT",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "LEAKPROOF",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "SECURITY DEFINER",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "WINDOW",
                        NewLine = true
                    },
                };

                return new Formatter(StatementType.DropCreateFunction, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for materialized views. The name is bound to Concat, and the query reuses the
        /// VIEW_QUERY node type of the plain view formatters with NewLineIndent.
        /// </summary>
        public static Formatter CreateMaterializedViewFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.MATERIALIZED_VIEW_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.VIEW_QUERY),
                };

                return new Formatter(StatementType.CreateMaterializedView, sequence);
            }
        }
        
        /// <summary>
        /// Rules for triggers. The Concat rule goes on TRIGGER_TABLE rather than on a name node.
        /// Five trigger clauses use NewLineIndent, and TRIGGER_ENABLED gets a doubled NewLine.
        /// </summary>
        public static Formatter CreateTriggerFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TRIGGER_TABLE},
                    FormattingRules.NewLineIndent(NonTerminalType.TRIGGER_WHEN),
                    FormattingRules.NewLineIndent(NonTerminalType.TRIGGER_FOR_EACH),
                    FormattingRules.NewLineIndent(NonTerminalType.TRIGGER_EXECUTE),
                    FormattingRules.NewLineIndent(NonTerminalType.TRIGGER_ACTION_CONDITION),
                    FormattingRules.NewLineIndent(NonTerminalType.TRIGGER_REFERENCING_TABLE),
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.TRIGGER_ENABLED}
                };

                return new Formatter(StatementType.CreateTrigger, sequence);
            }
        }
        
        /// <summary>
        /// Rules for CREATE FUNCTION, with eleven node rules. These are the nine rules of
        /// AlterFunctionFormatter plus FUNCTION_PRIVILEGE and FUNCTION_PRIVILEGES, both with plain
        /// NewLine. The value list matches the other two function formatters.
        /// </summary>
        public static Formatter CreateFunctionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.FUNCTION_NAME},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.FUNCTION_OWNER},
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_LANGUAGE),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_VOLATILITY),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_PRIVILEGE),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_PRIVILEGES),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_CONFIGURATION_PARAMETER),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_COST),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_ROWS),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_PARALLEL),
                };

                var valueMapping = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule()
                    {
                        Value = ","
                    },
                    new ValueFormattingRule
                    {
                        Value = "STRICT",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "LEAKPROOF",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "SECURITY DEFINER",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "WINDOW",
                        NewLine = true
                    },
                };

                return new Formatter(StatementType.CreateFunction, sequence, valueMapping);
            }
        }
        
        /// <summary>
        /// Rules for dropping tables. The only rule binds TABLE_NAME to Concat.
        /// </summary>
        public static Formatter DropTableFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                return new Formatter(StatementType.DropTable, sequence);
            }
        }

        /// <summary>
        /// Built exactly like DropTableFormatter, with a single Concat on TABLE_NAME, and differs
        /// only in passing StatementType.DropFunction.
        /// </summary>
        public static Formatter DropFunctionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                return new Formatter(StatementType.DropFunction, sequence);
            }
        }

        /// <summary>
        /// Keyed to StatementType.AnyStatement rather than a specific statement. The only rule puts
        /// a doubled NewLine on OBJECT_OWNER.
        /// </summary>
        public static Formatter DefaultFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.OBJECT_OWNER},
                };

                return new Formatter(StatementType.AnyStatement, sequence);
            }
        }
        
        /// <summary>
        /// Refreshing a materialized view uses the one-argument constructor, with no node or value
        /// rules.
        /// </summary>
        public static Formatter RefreshMaterializedViewFormatter
        {
            get
            {
                return new Formatter(StatementType.RefreshMaterializedView);
            }
        }
        
        /// <summary>
        /// Although named for altering, this formatter is built with
        /// StatementType.CreateOrReplaceFunction. Its nine node rules and five value rules are
        /// those of DropCreateFunctionFormatter without the CREATE_FUNCTION rule.
        /// </summary>
        public static Formatter AlterFunctionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.FUNCTION_NAME},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COMMENT},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.FUNCTION_OWNER},
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_LANGUAGE),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_VOLATILITY),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_CONFIGURATION_PARAMETER),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_COST),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_ROWS),
                    FormattingRules.NewLine(NonTerminalType.FUNCTION_PARALLEL),
                };
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = ","
                    },
                    new ValueFormattingRule
                    {
                        Value = "STRICT",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "LEAKPROOF",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "SECURITY DEFINER",
                        NewLine = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "WINDOW",
                        NewLine = true
                    },
                };

                return new Formatter(StatementType.CreateOrReplaceFunction, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for changing table OIDs. TABLE_NAME is bound to Concat, and there is one value
        /// rule for the literal "SET" with NewLine and Indent. AlterTableTablespaceFormatter builds
        /// the identical rules and differs only in StatementType.
        /// </summary>
        public static Formatter AlterTableOidsFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };
                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "SET",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.AlterTableOids, sequence, valueFormattingRules);
            }
        }

        /// <summary>
        /// Rules for changing a table's owner. TABLE_NAME is bound to Concat, and the literal "TO"
        /// has NewLine and Indent set. Unlike most members, the property name has no Formatter
        /// suffix.
        /// </summary>
        public static Formatter AlterTableOwner
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "TO",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.AlterTableOwner, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for clustering a table on an index, keyed to
        /// StatementType.AlterTableClusteredOnIndex. TABLE_NAME is bound to Concat and
        /// TABLE_CLUSTER_ON to NewLineIndent, whereas TableFormatter gives TABLE_CLUSTER_ON a
        /// doubled NewLine.
        /// </summary>
        public static Formatter AlterTableCluster
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.TABLE_CLUSTER_ON),
                };

                return new Formatter(StatementType.AlterTableClusteredOnIndex, sequence);
            }
        }

        /// <summary>
        /// Column datatype change. This and the following column formatters share one shape: Concat
        /// on TABLE_NAME plus NewLineIndent on a single ALTER_COLUMN_* node type, with no value
        /// rules.
        /// </summary>
        public static Formatter AlterTableColumnsDatatype
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_COLUMN_DATATYPE),
                };

                return new Formatter(StatementType.AlterColumnDatatype, sequence);
            }
        }

        /// <summary>
        /// Column default change. It follows the same shape, with the NewLineIndent rule on
        /// ALTER_COLUMN_DEFAULT.
        /// </summary>
        public static Formatter AlterTableColumnsDefault
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_COLUMN_DEFAULT),
                };

                return new Formatter(StatementType.AlterColumnDefault, sequence);
            }
        }
        
        /// <summary>
        /// Column statistics change. It follows the same shape, with the NewLineIndent rule on
        /// ALTER_COLUMN_STATISTICS.
        /// </summary>
        public static Formatter AlterTableColumnsStatistics
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_COLUMN_STATISTICS),
                };

                return new Formatter(StatementType.AlterColumnStatistics, sequence);
            }
        }

        /// <summary>
        /// Adding table inheritance. This formatter and AlterTableNoInherit both bind the same
        /// ALTER_TABLE_INHERIT node type, so they differ only in StatementType.
        /// </summary>
        public static Formatter AlterTableInherit
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_TABLE_INHERIT),
                };

                return new Formatter(StatementType.AlterTableInherit, sequence);
            }
        }

        /// <summary>
        /// Removing table inheritance, with the same node rules as AlterTableInherit.
        /// </summary>
        public static Formatter AlterTableNoInherit
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_TABLE_INHERIT),
                };

                return new Formatter(StatementType.AlterTableNoInherit, sequence);
            }
        }
        
        /// <summary>
        /// Column storage change. It follows the same shape, with the NewLineIndent rule on
        /// ALTER_COLUMN_STORAGE.
        /// </summary>
        public static Formatter AlterTableColumnsStorage
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_COLUMN_STORAGE),
                };

                return new Formatter(StatementType.AlterColumnStorage, sequence);
            }
        }

        /// <summary>
        /// Enabling or disabling row-level security. ENABLE and DISABLE are separate value rules
        /// with identical flags, so whichever literal appears carries the same NewLine and Indent
        /// setting.
        /// </summary>
        public static Formatter AlterTableRLSEnabled
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "ENABLE",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "DISABLE",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.AlterTableRowLevelSecurityEnabled, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Forcing row-level security. "NO FORCE" and "FORCE" are separate value entries, and "NO
        /// FORCE" comes first in the list. Both set NewLine and Indent.
        /// </summary>
        public static Formatter AlterTableRLSForced
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "NO FORCE",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule
                    {
                        Value = "FORCE",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.AlterTableRowLevelSecurityForced, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Column nullability change. It follows the same shape, with the NewLineIndent rule on
        /// ALTER_COLUMN_NULL.
        /// </summary>
        public static Formatter AlterTableColumnsNullability
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    FormattingRules.NewLineIndent(NonTerminalType.ALTER_COLUMN_NULL)
                };

                return new Formatter(StatementType.AlterColumnNullability, sequence);
            }
        }

        /// <summary>
        /// Rules for COMMENT ON, keyed to StatementType.ObjectComment. The node rule binds
        /// TABLE_NAME to Concat, and the literal "IS" has NewLine and Indent set.
        /// </summary>
        public static Formatter CommentOnObjectFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "IS",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.ObjectComment, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for changing a table's tablespace. The rules are identical to
        /// AlterTableOidsFormatter, a Concat on TABLE_NAME and a "SET" value rule, and differ only
        /// in StatementType.
        /// </summary>
        public static Formatter AlterTableTablespaceFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "SET",
                        NewLine = true,
                        Indent = true
                    },
                };

                return new Formatter(StatementType.AlterTableTablespace, sequence, valueFormattingRules);
            }
        }

        /// <summary>
        /// Rules for adding columns. COLUMN_COMMENTS gets a doubled NewLine here but a single
        /// NewLine in TableFormatter. The value rules are "ADD" with NewLine and Indent, and a
        /// comma with default flags.
        /// </summary>
        public static Formatter AddColumnFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                    new DecoratorFormattingRule(FormattingRules.NewLine, new DecoratorFormattingRule(FormattingRules.NewLine)) {NodeType = NonTerminalType.COLUMN_COMMENTS},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "ADD",
                        NewLine = true,
                        Indent = true
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    },
                };

                return new Formatter(StatementType.AddColumn, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Rules for adding unique constraints. They are the same as the check and foreign key add
        /// formatters: Concat on TABLE_NAME, the "ADD" literal written directly rather than through
        /// KeyWords, and a plain comma.
        /// </summary>
        public static Formatter AddUniqueConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "ADD",
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    },
                };

                return new Formatter(StatementType.AddUniqueConstraint, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Same rules as AddUniqueConstraintFormatter, keyed to StatementType.AddCheckConstraint.
        /// </summary>
        public static Formatter AddCheckConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "ADD",
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    },
                };

                return new Formatter(StatementType.AddCheckConstraint, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Same three value rules as the other constraint alter formatters (DROP, ADD and a plain
        /// comma), keyed to StatementType.AlterUniqueConstraint.
        /// </summary>
        public static Formatter AlterUniqueConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>();

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = KeyWords.DROP.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule
                    {
                        Value = KeyWords.ADD.DisplayName,
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    }
                };

                return new Formatter(StatementType.AlterUniqueConstraint, sequence, valueFormattingRules);
            }
        }
        
        /// <summary>
        /// Same rules as AddUniqueConstraintFormatter, keyed to
        /// StatementType.AddForeignKeyConstraint.
        /// </summary>
        public static Formatter AddFkConstraintFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };


                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "ADD",
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    },
                };

                return new Formatter(StatementType.AddForeignKeyConstraint, sequence, valueFormattingRules);
            }
        }

        /// <summary>
        /// Rules for dropping columns. This formatter writes "DROP" as a literal, while the
        /// constraint drop formatters take it from KeyWords.DROP.DisplayName. A comma value rule
        /// with default flags follows.
        /// </summary>
        public static Formatter DropColumnFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Concat) {NodeType = NonTerminalType.TABLE_NAME},
                };

                var valueFormattingRules = new List<ValueFormattingRule>
                {
                    new ValueFormattingRule
                    {
                        Value = "DROP",
                        NewLine = true,
                        Indent = true,
                    },
                    new ValueFormattingRule()
                    {
                        Value = ","
                    },
                };

                return new Formatter(StatementType.DropColumn, sequence, valueFormattingRules);
            }
        }

        /// <summary>
        /// Changing a database's tablespace uses the one-argument constructor, with no rules of
        /// either kind.
        /// </summary>
        public static Formatter AlterDatabaseTablespaceFormatter
        {
            get
            {
                return new Formatter(StatementType.AlterDatabaseTablespace);
            }
        }
        
        /// <summary>
        /// Rules for opening a transaction. The only rule binds BEGIN_TRANSACTION to Trim.
        /// </summary>
        public static Formatter BeginTransactionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Trim) {NodeType = NonTerminalType.BEGIN_TRANSACTION},
                };

                return new Formatter(StatementType.BeginTransaction, sequence);
            }
        }
        
        /// <summary>
        /// Rules for closing a transaction. The only rule binds COMMIT_TRANSACTION to Trim,
        /// mirroring BeginTransactionFormatter.
        /// </summary>
        public static Formatter CommitTransactionFormatter
        {
            get
            {
                var sequence = new List<IFormattingRule>
                {
                    new DecoratorFormattingRule(FormattingRules.Trim) {NodeType = NonTerminalType.COMMIT_TRANSACTION},
                };

                return new Formatter(StatementType.CommitTransaction, sequence);
            }
        }

        /// <summary>
        /// Unlike the other members this is a method, but like them it builds a new list and
        /// Formatter on every call. There are nine NewLineIndent rules for database options, keyed
        /// to StatementType.CreateDatabase. The tablespace node type is referenced by its declared
        /// name, Database_TABLESPACE.
        /// </summary>
        public static Formatter GetDatabaseFormatter()
        {
            var sequence = new List<IFormattingRule>
            {
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_OPTIONS),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_OWNER),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_ENCODING),
                FormattingRules.NewLineIndent(NonTerminalType.Database_TABLESPACE),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_CTYPE),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_COLLATION),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_CONNECTION_LIMIT),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_ALLOW_CONNECTIONS),
                FormattingRules.NewLineIndent(NonTerminalType.DATABASE_IS_TEMPLATE)
            };

            return new Formatter(StatementType.CreateDatabase, sequence);
        }
    }
}
