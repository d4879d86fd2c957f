/*
 * Files each object into the matching collection of one PgCatalog, choosing the collection by the
 * object's runtime type. Rows with their own identity go into Oid-keyed dictionaries, where a
 * repeated key replaces the earlier row. Child rows such as attributes, enum labels and
 * inheritance links are appended to per-parent lists through AddTo, and a few kinds are simply
 * added to a collection. Constraints are split by their type code into check, unique and
 * foreign-key lists, and an object of an unlisted type throws.
 */
using Catalogs;
using System;
using System.Collections.Generic;

/// <summary>Puts each row that an ObjectReader reads into its collection of the catalog.</summary>
public class ObjectAdder
{
    /// <summary>
    /// Set once by the constructor; every AddObject call mutates this catalog in place.
    /// </summary>
    private PgCatalog Catalog { get; }

    public ObjectAdder(PgCatalog catalog)
    {
        Catalog = catalog;
    }

    /// <summary>
    /// Matches the Action&lt;object&gt; shape of IObjectReader's objectCreated callback. The switch
    /// takes the first case that matches, so the order of cases matters.
    /// </summary>
    public void AddObject(object createdObject)
    {
        switch (createdObject)
        {
            // Keyed by the row's own Oid; a later row with the same Oid replaces the earlier one.
            case Catalogs.V2.PgClassOrdinaryTable o: Catalog.PgClassOrdinaryTables[o.Oid] = o; break;
            case Catalogs.V2.PgOrdinaryTableAttribute o: AddTo(Catalog.PgOrdinaryTableAttributes, o.AttRelId, o); break;
            case PgForeignTableInheritance o: AddTo(Catalog.PgForeignTableInheritances, o.InhRelId, o); break;
            case PgInheritance o: AddTo(Catalog.PgInheritances, o.InhRelId, o); break;
            case PgConstraint o: AddConstraint(o); break;
            case PgFkReferencedColumn o: AddTo(Catalog.PgFkReferencedColumns, o.AttRelId, o); break;
            case ViewDependency o: AddTo(Catalog.ViewDependencies, o.Oid, o); break;
            case Catalogs.V2.PgClassView o: Catalog.PgClassViews[o.Oid] = o; break;
            case Catalogs.V2.PgViewAttribute o: AddTo(Catalog.PgViewAttributes, o.AttRelId, o); break;
            case Catalogs.V2.PgClassMaterializedView o: Catalog.PgClassMaterializedViews[o.Oid] = o; break;
            case Catalogs.V2.PgTrigger o: Catalog.PgTriggers[o.Oid] = o; break;
            case PgFunctionArgumentType o: Catalog.PgFunctionArgumentTypes[o.Oid] = o; break;
            // The guarded case must stay ahead of the plain PgProc case: a ProKind of 'p' goes to
            // PgProcedures, and every other PgProc goes to PgFunctions.
            case Catalogs.V2.PgProc o when o.ProKind == 'p': Catalog.PgProcedures[o.Oid] = o; break;
            case Catalogs.V2.PgProc o: Catalog.PgFunctions[o.Oid] = o; break;
            case Catalogs.V2.PgClassIndex o: Catalog.PgClassIndexes[o.Oid] = o; break;
            case Catalogs.V2.PgClassIndexAttribute o: AddTo(Catalog.PgClassIndexAttributes, o.IndexOid, o); break;
            case PgOpClass o: Catalog.PgOpClasses[o.Oid] = o; break;
            case Catalogs.V2.PgClassCompositeType o: Catalog.PgClassCompositeTypes[o.Oid] = o; break;
            case Catalogs.V2.PgClassCompositeTypeAttribute o: AddTo(Catalog.PgCompositeTypeAttributes, o.AttRelId, o); break;
            case Catalogs.V2.PgEnumType o: Catalog.PgEnumTypes[o.Oid] = o; break;
            case PgEnumLabel o: AddTo(Catalog.PgEnumLabels, o.EnumTypId, o); break;
            case Catalogs.V2.PgDomainType o: Catalog.PgDomains[o.Oid] = o; break;
            case Catalogs.V2.PgDomainCheckConstraint o: AddTo(Catalog.PgDomainCheckConstraints, o.ConTypId, o); break;
            case PgConversion o: Catalog.PgConversions[o.Oid] = o; break;
            case PgOpFamily o: Catalog.PgOpFamilies[o.Oid] = o; break;
            case PgTsParser o: Catalog.PgTsParsers[o.Oid] = o; break;
            case PgTsTemplate o: Catalog.PgTsTemplates[o.Oid] = o; break;
            case Catalogs.V2.PgTsDict o: Catalog.PgTsDicts[o.Oid] = o; break;
            case Catalogs.V2.PgTsConfig o: Catalog.PgTsConfigs[o.Oid] = o; break;
            case Catalogs.V2.PgStatisticsTableAttribute o: AddTo(Catalog.PgStatisticsTableAttributes, o.AttRelId, o); break;
            case Catalogs.V2.PgStatisticExt o: Catalog.PgStatisticExts.Add(o); break;
            // Policy roles are grouped under their Oid, so one key can hold several roles.
            case Catalogs.V2.PgPolicyRole o: AddTo(Catalog.PgPolicyRoles, o.Oid, o); break;
            case Catalogs.V2.PgPolicy o: Catalog.PgPolicies[o.Oid] = o; break;
            case PgCollation o: Catalog.PgCollations[o.Oid] = o; break;
            // Sequences are keyed by SeqRelId, foreign tables by FtRelId and user mappings by
            // UmId, rather than by an Oid property.
            case Catalogs.V2.PgSequence o: Catalog.PgSequences[o.SeqRelId] = o; break;
            case PgOperator o: Catalog.PgOperators[o.Oid] = o; break;
            case Catalogs.V2.PgForeignTable o: Catalog.PgForeignTables[o.FtRelId] = o; break;
            case Catalogs.V2.PgOrdinaryForeignTableAttribute o: AddTo(Catalog.PgOrdinaryForeignTableAttributes, o.AttRelId, o); break;
            case PgAggregate o: Catalog.PgAggregates.Add(o); break;
            case PgRange o: Catalog.PgRanges.Add(o); break;
            case PgExtension o: Catalog.PgExtensions[o.Oid] = o; break;
            case PgRole o: Catalog.PgRoles[o.Oid] = o; break;
            case PgAuthMember o: Catalog.PgAuthMembers.Add(o); break;
            case PgDatabase o: Catalog.PgDatabases[o.Oid] = o; break;
            case PgUserMapping o: Catalog.PgUserMappings[o.UmId] = o; break;
            case PgPublication o: Catalog.PgPublications[o.Oid] = o; break;
            case PgPublicationRel o: AddTo(Catalog.PgPublicationRels, o.PrPubId, o); break;
            case PgSubscription o: Catalog.PgSubscriptions[o.Oid] = o; break;
            case PgTablespace o: Catalog.PgTablespaces[o.Oid] = o; break;
            case PgForeignServer o: Catalog.PgForeignServers[o.Oid] = o; break;
            case PgEventTrigger o: Catalog.PgEventTriggers.Add(o); break;
            case PgForeignDataWrapper o: Catalog.PgForeignDataWrappers[o.Oid] = o; break;
            case PgAm o: Catalog.PgAccessMethods[o.Oid] = o; break;
            case PgNamespace o: Catalog.PgNamespaces[o.Oid] = o; break;
            case PgCast o: Catalog.PgCasts[o.Oid] = o; break;
            // A null object also lands here because type patterns never match null; its message
            // then has an empty type name.
            default: throw new ArgumentException($"No catalog collection for {createdObject?.GetType().Name}");
        }
    }

    /// <summary>
    /// Only type codes 'c', 'u' and 'f' are kept; a constraint with any other code is dropped
    /// without error.
    /// </summary>
    private void AddConstraint(PgConstraint constraint)
    {
        switch (constraint.ConType)
        {
            case 'c': AddTo(Catalog.PgCheckConstraints, constraint.ConRelId, constraint); break;
            case 'u': AddTo(Catalog.PgUniqueConstraints, constraint.ConRelId, constraint); break;
            case 'f': AddTo(Catalog.PgFkConstraints, constraint.ConRelId, constraint); break;
        }
    }

    /// <summary>
    /// Creates the list the first time a key is seen and then appends, so each list keeps the order
    /// in which rows arrived: attributes read as 1, 2, 3 for one table stay 1, 2, 3.
    /// </summary>
    private static void AddTo<T>(Dictionary<Oid, List<T>> collection, Oid key, T row)
    {
        if (!collection.TryGetValue(key, out var rows))
        {
            rows = new List<T>();
            collection[key] = rows;
        }
        rows.Add(row);
    }
}
