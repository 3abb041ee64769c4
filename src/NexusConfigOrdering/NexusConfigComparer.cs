/*
 * Orders and compares NexusConfig values field by field, using ordinal string comparison
 * throughout. Two ordering chains, entered at ComparePathsAndGraph and at
 * ComparePathsAndGraphOrdinal, each compare a group of fields and hand the rest to the next
 * method. Both visit the same fields in the same order: data paths with their engine flags, schema
 * file, listen URLs, SQL flag, audit path and operator fields. Two equality chains check those
 * fields with short-circuiting conjunctions, and one also checks dataDirectory. Mode, profile,
 * engine profile, admin composition and the relational and document flags take no part in any of
 * them.
 */
using Microsoft.FSharp.Core;
using Lorrovex.Nexus.Config.FSharp;

namespace NexusConfigOrdering
{
    internal static class NexusConfigComparer
    {
        /// <summary>
        /// Last link of the first ordering chain. It compares client id, organization name, slug
        /// and plan, returning the first non-zero result, then compares the storage quota.
        /// CompareOrdinal ranks a null string before any non-null one.
        /// </summary>
        internal static int CompareOperatorFields(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this.operatorClientId, obj.operatorClientId);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.operatorOrganizationName, obj.operatorOrganizationName);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.operatorSlug, obj.operatorSlug);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.operatorPlan, obj.operatorPlan);
            if (result != 0)
            {
                return result;
            }
            long left = @this.operatorStorageQuotaBytes;
            long right = obj.operatorStorageQuotaBytes;
            // Yields -1, 0 or 1 from two comparisons instead of a subtraction, which could
            // overflow. For left = long.MaxValue and right = -1, left - right wraps negative,
            // while this gives 1.
            return (left > right ? 1 : 0) - (left < right ? 1 : 0);
        }

        /// <summary>
        /// Only a positive previous result is returned at once. Zero or a negative value goes on to
        /// compare the listen URLs, SQL flag and audit path, then the operator fields. Its one
        /// caller passes only zero or a positive value.
        /// </summary>
        internal static int CompareWireAdminAndAudit(NexusConfig @this, NexusConfig obj, int previous, Unit unitVar)
        {
            if (previous > 0)
            {
                return previous;
            }
            int result = string.CompareOrdinal(@this.wireListenUrl, obj.wireListenUrl);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.adminListenUrl, obj.adminListenUrl);
            if (result != 0)
            {
                return result;
            }
            // Booleans order false before true: true against false gives 1 - 0 = 1.
            result = (@this.sqlCompatEnabled ? 1 : 0) - (obj.sqlCompatEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.auditLogPath, obj.auditLogPath);
            if (result != 0)
            {
                return result;
            }
            return CompareOperatorFields(@this, obj, null);
        }

        /// <summary>
        /// Continues the first chain after ComparePathsAndGraph has compared timeDataPath, whose
        /// result arrives as previous and is returned here if positive. It then compares the time
        /// flag, vector path and flag, and the schema file path.
        /// </summary>
        internal static int CompareTimeVectorAndSchema(NexusConfig @this, NexusConfig obj, int previous, Unit unitVar)
        {
            if (previous > 0)
            {
                return previous;
            }
            int result = (@this.timeEnabled ? 1 : 0) - (obj.timeEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.vectorDataPath, obj.vectorDataPath);
            if (result != 0)
            {
                return result;
            }
            result = (@this.vectorEnabled ? 1 : 0) - (obj.vectorEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.relationalSchemaFilePath, obj.relationalSchemaFilePath);
            // Only a negative schema result returns here. A positive one is returned by the first
            // check in CompareWireAdminAndAudit, and zero carries on, so the net effect matches
            // returning on any non-zero result.
            if (result < 0)
            {
                return result;
            }
            return CompareWireAdminAndAudit(@this, obj, result, null);
        }

        /// <summary>
        /// Entry to the first ordering chain: compares the relational, document and graph data
        /// paths, the graph flag and the time data path, then passes on. For two configs that
        /// differ only in audit path, every earlier step gives zero and CompareWireAdminAndAudit
        /// returns the audit path comparison.
        /// </summary>
        internal static int ComparePathsAndGraph(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this.relationalDataPath, obj.relationalDataPath);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.documentDataPath, obj.documentDataPath);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.graphDataPath, obj.graphDataPath);
            if (result != 0)
            {
                return result;
            }
            result = (@this.graphEnabled ? 1 : 0) - (obj.graphEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.timeDataPath, obj.timeDataPath);
            // A negative time path result returns here; zero or a positive result is handed on as
            // previous and resolved by CompareTimeVectorAndSchema's first check.
            if (result < 0)
            {
                return result;
            }
            return CompareTimeVectorAndSchema(@this, obj, result, null);
        }

        /// <summary>
        /// Last link of the second chain; compares the same operator fields in the same order as
        /// CompareOperatorFields.
        /// </summary>
        internal static int CompareOperatorFieldsOrdinal(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this.operatorClientId, obj.operatorClientId);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.operatorOrganizationName, obj.operatorOrganizationName);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.operatorSlug, obj.operatorSlug);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.operatorPlan, obj.operatorPlan);
            if (result != 0)
            {
                return result;
            }
            long left = @this.operatorStorageQuotaBytes;
            long right = obj.operatorStorageQuotaBytes;
            return (left > right ? 1 : 0) - (left < right ? 1 : 0);
        }

        /// <summary>
        /// Like CompareWireAdminAndAudit, but it ends in CompareOperatorFieldsOrdinal. Only a
        /// positive previous returns at once, and its caller passes only zero or a positive value.
        /// </summary>
        internal static int CompareWireAdminAndAuditOrdinal(NexusConfig @this, NexusConfig obj, int previous, Unit unitVar)
        {
            if (previous > 0)
            {
                return previous;
            }
            int result = string.CompareOrdinal(@this.wireListenUrl, obj.wireListenUrl);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.adminListenUrl, obj.adminListenUrl);
            if (result != 0)
            {
                return result;
            }
            result = (@this.sqlCompatEnabled ? 1 : 0) - (obj.sqlCompatEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.auditLogPath, obj.auditLogPath);
            if (result != 0)
            {
                return result;
            }
            return CompareOperatorFieldsOrdinal(@this, obj, null);
        }

        /// <summary>
        /// Unlike CompareTimeVectorAndSchema, it compares timeDataPath itself and takes no previous
        /// result, because ComparePathsAndGraphOrdinal stops before the time path.
        /// </summary>
        internal static int CompareTimeVectorAndSchemaOrdinal(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            int result = string.CompareOrdinal(@this.timeDataPath, obj.timeDataPath);
            if (result != 0)
            {
                return result;
            }
            result = (@this.timeEnabled ? 1 : 0) - (obj.timeEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.vectorDataPath, obj.vectorDataPath);
            if (result != 0)
            {
                return result;
            }
            result = (@this.vectorEnabled ? 1 : 0) - (obj.vectorEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            // As in the first chain, a negative result returns here and a positive one is returned
            // by the first check in CompareWireAdminAndAuditOrdinal.
            result = string.CompareOrdinal(@this.relationalSchemaFilePath, obj.relationalSchemaFilePath);
            if (result < 0)
            {
                return result;
            }
            return CompareWireAdminAndAuditOrdinal(@this, obj, result, null);
        }

        /// <summary>
        /// Entry to the second chain. A positive previous is returned unchanged, while zero or a
        /// negative previous is ignored. The relational, document and graph paths and the graph
        /// flag are then compared, and the rest goes to CompareTimeVectorAndSchemaOrdinal. With
        /// previous = -1 and two equal configs, the result is 0.
        /// </summary>
        internal static int ComparePathsAndGraphOrdinal(NexusConfig @this, NexusConfig obj, int previous, Unit unitVar)
        {
            if (previous > 0)
            {
                return previous;
            }
            int result = string.CompareOrdinal(@this.relationalDataPath, obj.relationalDataPath);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.documentDataPath, obj.documentDataPath);
            if (result != 0)
            {
                return result;
            }
            result = string.CompareOrdinal(@this.graphDataPath, obj.graphDataPath);
            if (result != 0)
            {
                return result;
            }
            result = (@this.graphEnabled ? 1 : 0) - (obj.graphEnabled ? 1 : 0);
            if (result != 0)
            {
                return result;
            }
            return CompareTimeVectorAndSchemaOrdinal(@this, obj, null);
        }

        /// <summary>
        /// Equality on listen URLs, SQL flag, audit path and operator fields. It uses ordinal
        /// string equality, under which two nulls are equal, and &amp;&amp; stops at the first
        /// mismatch.
        /// </summary>
        internal static bool EqualsWireAdminAndOperator(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            return string.Equals(@this.wireListenUrl, obj.wireListenUrl)
                && string.Equals(@this.adminListenUrl, obj.adminListenUrl)
                && @this.sqlCompatEnabled == obj.sqlCompatEnabled
                && string.Equals(@this.auditLogPath, obj.auditLogPath)
                && string.Equals(@this.operatorClientId, obj.operatorClientId)
                && string.Equals(@this.operatorOrganizationName, obj.operatorOrganizationName)
                && string.Equals(@this.operatorSlug, obj.operatorSlug)
                && string.Equals(@this.operatorPlan, obj.operatorPlan)
                && @this.operatorStorageQuotaBytes == obj.operatorStorageQuotaBytes;
        }

        /// <summary>
        /// Compares the data paths, engine flags and schema file, then defers to
        /// EqualsWireAdminAndOperator. Together they check the same fields the ordering chains
        /// compare.
        /// </summary>
        internal static bool EqualsPathsAndTimeVector(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            return string.Equals(@this.relationalDataPath, obj.relationalDataPath)
                && string.Equals(@this.documentDataPath, obj.documentDataPath)
                && string.Equals(@this.graphDataPath, obj.graphDataPath)
                && @this.graphEnabled == obj.graphEnabled
                && string.Equals(@this.timeDataPath, obj.timeDataPath)
                && @this.timeEnabled == obj.timeEnabled
                && string.Equals(@this.vectorDataPath, obj.vectorDataPath)
                && @this.vectorEnabled == obj.vectorEnabled
                && string.Equals(@this.relationalSchemaFilePath, obj.relationalSchemaFilePath)
                && EqualsWireAdminAndOperator(@this, obj, null);
        }

        /// <summary>
        /// Checks the schema file path, then the same fields as EqualsWireAdminAndOperator; it
        /// finishes EqualsDataDirectoryAndPaths.
        /// </summary>
        internal static bool EqualsSchemaWireAndOperator(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            return string.Equals(@this.relationalSchemaFilePath, obj.relationalSchemaFilePath)
                && string.Equals(@this.wireListenUrl, obj.wireListenUrl)
                && string.Equals(@this.adminListenUrl, obj.adminListenUrl)
                && @this.sqlCompatEnabled == obj.sqlCompatEnabled
                && string.Equals(@this.auditLogPath, obj.auditLogPath)
                && string.Equals(@this.operatorClientId, obj.operatorClientId)
                && string.Equals(@this.operatorOrganizationName, obj.operatorOrganizationName)
                && string.Equals(@this.operatorSlug, obj.operatorSlug)
                && string.Equals(@this.operatorPlan, obj.operatorPlan)
                && @this.operatorStorageQuotaBytes == obj.operatorStorageQuotaBytes;
        }

        /// <summary>
        /// Checks dataDirectory, then the same fields as EqualsPathsAndTimeVector, so two configs
        /// equal here are also equal under that method.
        /// </summary>
        internal static bool EqualsDataDirectoryAndPaths(NexusConfig @this, NexusConfig obj, Unit unitVar)
        {
            return string.Equals(@this.dataDirectory, obj.dataDirectory)
                && string.Equals(@this.relationalDataPath, obj.relationalDataPath)
                && string.Equals(@this.documentDataPath, obj.documentDataPath)
                && string.Equals(@this.graphDataPath, obj.graphDataPath)
                && @this.graphEnabled == obj.graphEnabled
                && string.Equals(@this.timeDataPath, obj.timeDataPath)
                && @this.timeEnabled == obj.timeEnabled
                && string.Equals(@this.vectorDataPath, obj.vectorDataPath)
                && @this.vectorEnabled == obj.vectorEnabled
                && EqualsSchemaWireAndOperator(@this, obj, null);
        }
    }
}
