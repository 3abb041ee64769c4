/*
 * Holds one deployment's settings as an F# record type with settable properties. The settings
 * cover deployment and engine profiles, a per-store enable flag and data path for each store,
 * listen URLs, an audit log path and operator account details. A record is filled either through
 * the 25-argument constructor or through the parameterless constructor followed by property
 * setters. Equality and ordering check the leading fields here in record order, then return
 * whatever NexusConfigComparer answers for the two records. The hash mixes all 25 fields directly.
 * The comparer-taking overloads serve IStructuralEquatable and IStructuralComparable; the plain
 * overloads serve IEquatable, IComparable and object equality.
 */
using System;
using NexusConfigOrdering;

namespace Lorrovex.Nexus.Config.FSharp;

/// <summary>
/// Marks the type for field-based runtime serialization, which copies the 25 backing fields below.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CLIMutable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.RecordType)]
public sealed class NexusConfig : IEquatable<NexusConfig>, System.Collections.IStructuralEquatable, IComparable<NexusConfig>, IComparable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// Backing storage for the record, declared in record field order. Neither the properties nor
    /// the constructor check anything, so null strings, empty strings and negative numbers are all
    /// stored exactly as given.
    /// </summary>
    internal DeploymentMode deploymentMode;
    internal DeploymentProfile deploymentProfile;
    internal EngineProfile engineProfile;
    internal bool relationalEnabled;
    internal bool documentEnabled;
    internal AdminComposition adminComposition;
    internal string dataDirectory;
    internal string relationalDataPath;
    internal string documentDataPath;
    internal string graphDataPath;
    /// <summary>
    /// Each store's enable flag is a field separate from its data path. Nothing in this type ties
    /// them together, so a store can be disabled while its path is set, or enabled while its path
    /// is null.
    /// </summary>
    internal bool graphEnabled;
    internal string timeDataPath;
    internal bool timeEnabled;
    internal string vectorDataPath;
    internal bool vectorEnabled;
    internal string relationalSchemaFilePath;
    internal string wireListenUrl;
    internal string adminListenUrl;
    internal bool sqlCompatEnabled;
    internal string auditLogPath;
    internal string operatorClientId;
    internal string operatorOrganizationName;
    internal string operatorSlug;
    internal string operatorPlan;
    /// <summary>
    /// A 64-bit value. The hash folds it to 32 bits before mixing, and the ordering and equality of
    /// this field are left to NexusConfigComparer.
    /// </summary>
    internal long operatorStorageQuotaBytes;

    /// <summary>
    /// The index in each CompilationMapping attribute is the field's position in the record, 0
    /// through 24, and it matches the constructor's parameter order. F# reflection and %A
    /// formatting list fields by this index, so a new field needs its own index and the matching
    /// constructor position.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 0)]
    public DeploymentMode DeploymentMode
    {
        // DebuggerNonUserCode lets the debugger step over these plain accessors when Just My Code
        // is on. The same pairing is repeated on every property below.
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.deploymentMode;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.deploymentMode = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1)]
    public DeploymentProfile DeploymentProfile
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.deploymentProfile;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.deploymentProfile = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 2)]
    public EngineProfile EngineProfile
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.engineProfile;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.engineProfile = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 3)]
    public bool RelationalEnabled
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.relationalEnabled;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.relationalEnabled = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4)]
    public bool DocumentEnabled
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.documentEnabled;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.documentEnabled = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 5)]
    public AdminComposition AdminComposition
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.adminComposition;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.adminComposition = value;
        }
    }

    /// <summary>
    /// Plain read and write of the stored string. A null value here takes part in ordering as the
    /// smallest value and in hashing as 0.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 6)]
    public string DataDirectory
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.dataDirectory;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.dataDirectory = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 7)]
    public string RelationalDataPath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.relationalDataPath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.relationalDataPath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 8)]
    public string DocumentDataPath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.documentDataPath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.documentDataPath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 9)]
    public string GraphDataPath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.graphDataPath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.graphDataPath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 10)]
    public bool GraphEnabled
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.graphEnabled;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.graphEnabled = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 11)]
    public string TimeDataPath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.timeDataPath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.timeDataPath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 12)]
    public bool TimeEnabled
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.timeEnabled;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.timeEnabled = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 13)]
    public string VectorDataPath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.vectorDataPath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.vectorDataPath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 14)]
    public bool VectorEnabled
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.vectorEnabled;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.vectorEnabled = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 15)]
    public string RelationalSchemaFilePath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.relationalSchemaFilePath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.relationalSchemaFilePath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 16)]
    public string WireListenUrl
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.wireListenUrl;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.wireListenUrl = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 17)]
    public string AdminListenUrl
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.adminListenUrl;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.adminListenUrl = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 18)]
    public bool SqlCompatEnabled
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.sqlCompatEnabled;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.sqlCompatEnabled = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 19)]
    public string AuditLogPath
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.auditLogPath;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.auditLogPath = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 20)]
    public string OperatorClientId
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.operatorClientId;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.operatorClientId = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 21)]
    public string OperatorOrganizationName
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.operatorOrganizationName;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.operatorOrganizationName = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 22)]
    public string OperatorSlug
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.operatorSlug;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.operatorSlug = value;
        }
    }

    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 23)]
    public string OperatorPlan
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.operatorPlan;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.operatorPlan = value;
        }
    }

    /// <summary>
    /// The setter stores any long, including zero and negative values. No unit conversion or range
    /// check happens here.
    /// </summary>
    [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 24)]
    public long OperatorStorageQuotaBytes
    {
        [System.Diagnostics.DebuggerNonUserCode]
        get
        {
            return this.operatorStorageQuotaBytes;
        }
        [System.Diagnostics.DebuggerNonUserCode]
        set
        {
            this.operatorStorageQuotaBytes = value;
        }
    }

    /// <summary>
    /// When trimming keeps this constructor, DynamicDependency also keeps every public and
    /// non-public field and property of NexusConfig. Reflection-based %A formatting and serializers
    /// reach those members by name.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.DynamicDependency(System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicFields | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.PublicProperties | System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.NonPublicProperties, typeof(NexusConfig))]
    public NexusConfig(DeploymentMode deploymentMode, DeploymentProfile deploymentProfile, EngineProfile engineProfile, bool relationalEnabled, bool documentEnabled, AdminComposition adminComposition, string dataDirectory, string relationalDataPath, string documentDataPath, string graphDataPath, bool graphEnabled, string timeDataPath, bool timeEnabled, string vectorDataPath, bool vectorEnabled, string relationalSchemaFilePath, string wireListenUrl, string adminListenUrl, bool sqlCompatEnabled, string auditLogPath, string operatorClientId, string operatorOrganizationName, string operatorSlug, string operatorPlan, long operatorStorageQuotaBytes)
    {
        // Each parameter is copied to its field one-to-one, in the same order as the record field
        // indexes. Any validation has to happen in the caller.
        this.deploymentMode = deploymentMode;
        this.deploymentProfile = deploymentProfile;
        this.engineProfile = engineProfile;
        this.relationalEnabled = relationalEnabled;
        this.documentEnabled = documentEnabled;
        this.adminComposition = adminComposition;
        this.dataDirectory = dataDirectory;
        this.relationalDataPath = relationalDataPath;
        this.documentDataPath = documentDataPath;
        this.graphDataPath = graphDataPath;
        this.graphEnabled = graphEnabled;
        this.timeDataPath = timeDataPath;
        this.timeEnabled = timeEnabled;
        this.vectorDataPath = vectorDataPath;
        this.vectorEnabled = vectorEnabled;
        this.relationalSchemaFilePath = relationalSchemaFilePath;
        this.wireListenUrl = wireListenUrl;
        this.adminListenUrl = adminListenUrl;
        this.sqlCompatEnabled = sqlCompatEnabled;
        this.auditLogPath = auditLogPath;
        this.operatorClientId = operatorClientId;
        this.operatorOrganizationName = operatorOrganizationName;
        this.operatorSlug = operatorSlug;
        this.operatorPlan = operatorPlan;
        this.operatorStorageQuotaBytes = operatorStorageQuotaBytes;
    }

    /// <summary>
    /// Leaves every field at its default: null strings, false flags and a quota of 0. Callers that
    /// use this constructor must set the properties they need afterwards.
    /// </summary>
    public NexusConfig()
    {
    }

    public override string ToString()
    {
        // Formats the record with F#'s %+A structural printer, which writes each field name with
        // its value. The text grows with the record and is meant for logs and debugging, not for
        // parsing back.
        return Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<Microsoft.FSharp.Core.FSharpFunc<NexusConfig, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<NexusConfig, string>, Microsoft.FSharp.Core.Unit, string, string, NexusConfig>("%+A")).Invoke(this);
    }

    /// <summary>
    /// Orders two records lexicographically in record field order: the first field whose comparison
    /// is nonzero decides, and that same sign is returned. For example, if both deployment modes,
    /// both profiles and both engine profiles tie, and this record has relationalEnabled false
    /// while the other has it true, the result is -1 without any later field being looked at.
    /// </summary>
    public int CompareTo(NexusConfig? obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // The generic comparer is passed into the union fields so their nested values are
                // ordered with F# structural rules.
                var gcmp = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;
                // Union-typed fields compare through their own structural CompareTo with the
                // generic comparer. Any nonzero result ends the whole comparison at once, so this
                // field outranks every later one.
                int c = this.deploymentMode.CompareTo(obj.deploymentMode, gcmp);
                if (c < 0)
                {
                    return c;
                }
                else if (c > 0)
                {
                    return c;
                }
                else
                {
                    int c1 = this.deploymentProfile.CompareTo(obj.deploymentProfile, gcmp);
                    if (c1 < 0)
                    {
                        return c1;
                    }
                    else if (c1 > 0)
                    {
                        return c1;
                    }
                    else
                    {
                        int c2 = this.engineProfile.CompareTo(obj.engineProfile, gcmp);
                        if (c2 < 0)
                        {
                            return c2;
                        }
                        else if (c2 > 0)
                        {
                            return c2;
                        }
                        else
                        {
                            // Booleans are turned into 0 or 1 before comparing, so false sorts
                            // before true. For example, false against true gives 0.CompareTo(1),
                            // which is -1.
                            int c3 = (this.relationalEnabled ? 1 : 0).CompareTo(obj.relationalEnabled ? 1 : 0);
                            if (c3 < 0)
                            {
                                return c3;
                            }
                            else if (c3 > 0)
                            {
                                return c3;
                            }
                            else
                            {
                                int c4 = (this.documentEnabled ? 1 : 0).CompareTo(obj.documentEnabled ? 1 : 0);
                                if (c4 < 0)
                                {
                                    return c4;
                                }
                                else if (c4 > 0)
                                {
                                    return c4;
                                }
                                else
                                {
                                    // AdminComposition is the last union-typed field checked here.
                                    // It is compared with the same generic comparer as the three
                                    // profile fields.
                                    int c5 = this.adminComposition.CompareTo(obj.adminComposition, gcmp);
                                    if (c5 < 0)
                                    {
                                        return c5;
                                    }
                                    else if (c5 > 0)
                                    {
                                        return c5;
                                    }
                                    else
                                    {
                                        // Ordinal comparison works on UTF-16 code units and
                                        // ignores culture and case rules. For example, "Data"
                                        // against "data" is negative because 'D' (68) is below 'd'
                                        // (100). A null data directory sorts before any non-null
                                        // one, and two nulls tie.
                                        int c6 = string.CompareOrdinal(this.dataDirectory, obj.dataDirectory);
                                        if (c6 < 0)
                                        {
                                            return c6;
                                        }
                                        else if (c6 > 0)
                                        {
                                            return c6;
                                        }
                                        else
                                        {
                                            // Only when every earlier field ties does the answer
                                            // come from ComparePathsAndGraph. Its result is
                                            // returned as is, with null as the third argument.
                                            return NexusConfigComparer.ComparePathsAndGraph(this, obj, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A non-null record sorts after a null argument, so null values come first in an
                // ascending sort.
                return 1;
            }
        }
        else
        {
            if (obj is not null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// The hard cast throws InvalidCastException when obj is some other type. A null obj becomes a
    /// null NexusConfig and gets 1 from the typed overload.
    /// </summary>
    public int CompareTo(object obj)
    {
        return this.CompareTo((NexusConfig)obj);
    }

    /// <summary>
    /// Structural comparison for IStructuralComparable. The supplied comparer replaces the generic
    /// one for the four union-typed fields and AdminComposition, but flags stay 0/1 comparisons and
    /// the data directory stays ordinal whatever comparer is given.
    /// </summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // Same cast rule as the object overload: a wrong type throws, and null leads to the return
        // of 1 further down.
        NexusConfig that = (NexusConfig)obj;
        if (this is not null)
        {
            if (that is not null)
            {
                // The caller's comparer flows into each union field's CompareTo, so a custom
                // comparer can change how those nested values order.
                int c = this.deploymentMode.CompareTo(that.deploymentMode, comp);
                if (c < 0)
                {
                    return c;
                }
                else if (c > 0)
                {
                    return c;
                }
                else
                {
                    int c1 = this.deploymentProfile.CompareTo(that.deploymentProfile, comp);
                    if (c1 < 0)
                    {
                        return c1;
                    }
                    else if (c1 > 0)
                    {
                        return c1;
                    }
                    else
                    {
                        int c2 = this.engineProfile.CompareTo(that.engineProfile, comp);
                        if (c2 < 0)
                        {
                            return c2;
                        }
                        else if (c2 > 0)
                        {
                            return c2;
                        }
                        else
                        {
                            // Same 0/1 mapping as the typed overload: false sorts before true.
                            int c3 = (this.relationalEnabled ? 1 : 0).CompareTo(that.relationalEnabled ? 1 : 0);
                            if (c3 < 0)
                            {
                                return c3;
                            }
                            else if (c3 > 0)
                            {
                                return c3;
                            }
                            else
                            {
                                int c4 = (this.documentEnabled ? 1 : 0).CompareTo(that.documentEnabled ? 1 : 0);
                                if (c4 < 0)
                                {
                                    return c4;
                                }
                                else if (c4 > 0)
                                {
                                    return c4;
                                }
                                else
                                {
                                    int c5 = this.adminComposition.CompareTo(that.adminComposition, comp);
                                    if (c5 < 0)
                                    {
                                        return c5;
                                    }
                                    else if (c5 > 0)
                                    {
                                        return c5;
                                    }
                                    else
                                    {
                                        // Case-sensitive ordinal comparison of the data
                                        // directories. A null directory sorts before any non-null
                                        // one.
                                        int c6 = string.CompareOrdinal(this.dataDirectory, that.dataDirectory);
                                        if (c6 < 0)
                                        {
                                            return c6;
                                        }
                                        else
                                        {
                                            // Here a positive directory result does not return at
                                            // once. A zero or positive c6 is handed to
                                            // ComparePathsAndGraphOrdinal together with the
                                            // records, and that call's return value is the final
                                            // answer. Only a negative c6 is returned directly.
                                            return NexusConfigComparer.ComparePathsAndGraphOrdinal(this, that, c6, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (that is not null)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// Hash for IStructuralEquatable. The comparer is applied only to the four union-typed fields
    /// and AdminComposition. Strings use their own GetHashCode, flags map to 0 or 1, and the long
    /// quota is folded to 32 bits.
    /// </summary>
    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        if (this is not null)
        {
            // Every step is meant to wrap on int overflow, so the arithmetic stays unchecked even
            // in a build that enables overflow checking.
            unchecked
            {
                // Starting from 0, each step computes the new value as the constant plus the
                // field's hash plus the old value shifted left by 6 and right by 2. Fields are
                // mixed in reverse of record order, so reordering these lines changes every hash
                // value.
                int hashResult = 0;
                // The quota is folded by XORing its low and high 32-bit halves. For example,
                // 5,000,000,000 is 0x12A05F200: the low half is 0x2A05F200, the high half is 1,
                // and the folded value is 0x2A05F201.
                hashResult = -1640531527 + (((int)this.operatorStorageQuotaBytes ^ (int)(this.operatorStorageQuotaBytes >> 32)) + ((hashResult << 6) + (hashResult >> 2)));
                // A null string contributes 0. Non-null strings use string.GetHashCode, which on
                // .NET Core varies between processes, so these hashes must not be stored or
                // compared across runs.
                hashResult = -1640531527 + ((this.operatorPlan == null ? 0 : this.operatorPlan.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.operatorSlug == null ? 0 : this.operatorSlug.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.operatorOrganizationName == null ? 0 : this.operatorOrganizationName.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.operatorClientId == null ? 0 : this.operatorClientId.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.auditLogPath == null ? 0 : this.auditLogPath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                // A flag contributes 1 when true and 0 when false. The shifts of the running value
                // still move earlier contributions, so the position in this chain matters.
                hashResult = -1640531527 + ((this.sqlCompatEnabled ? 1 : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.adminListenUrl == null ? 0 : this.adminListenUrl.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.wireListenUrl == null ? 0 : this.wireListenUrl.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.relationalSchemaFilePath == null ? 0 : this.relationalSchemaFilePath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.vectorEnabled ? 1 : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.vectorDataPath == null ? 0 : this.vectorDataPath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.timeEnabled ? 1 : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.timeDataPath == null ? 0 : this.timeDataPath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.graphEnabled ? 1 : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.graphDataPath == null ? 0 : this.graphDataPath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.documentDataPath == null ? 0 : this.documentDataPath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.relationalDataPath == null ? 0 : this.relationalDataPath.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.dataDirectory == null ? 0 : this.dataDirectory.GetHashCode()) + ((hashResult << 6) + (hashResult >> 2)));
                // The union-typed fields hash through the supplied comparer, matching the
                // comparer-taking Equals, which also passes comp to these fields.
                hashResult = -1640531527 + (this.adminComposition.GetHashCode(comp) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.documentEnabled ? 1 : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + ((this.relationalEnabled ? 1 : 0) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + (this.engineProfile.GetHashCode(comp) + ((hashResult << 6) + (hashResult >> 2)));
                hashResult = -1640531527 + (this.deploymentProfile.GetHashCode(comp) + ((hashResult << 6) + (hashResult >> 2)));
                // DeploymentMode is mixed last, so its hash sits in the low bits with the least
                // shifting. The right shift is arithmetic, so a negative running value spreads its
                // sign bit.
                hashResult = -1640531527 + (this.deploymentMode.GetHashCode(comp) + ((hashResult << 6) + (hashResult >> 2)));
                return hashResult;
            }
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Fixes the comparer to F#'s generic equality comparer, so the hash depends only on field
    /// values. Records that Equals treats as equal must also hash alike, and any change to the
    /// fields or their comparison has to keep that true.
    /// </summary>
    public sealed override int GetHashCode()
    {
        return this.GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
    }

    /// <summary>
    /// Structural equality with a caller-supplied comparer. It checks fields in record order and
    /// returns false at the first mismatch, so later fields are never read once an earlier one
    /// differs. A null argument gives false.
    /// </summary>
    public bool Equals(NexusConfig obj, System.Collections.IEqualityComparer comp)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // The comparer is passed into each union-typed field's Equals, so a custom
                // comparer also decides equality of nested values.
                if (this.deploymentMode.Equals(obj.deploymentMode, comp))
                {
                    if (this.deploymentProfile.Equals(obj.deploymentProfile, comp))
                    {
                        if (this.engineProfile.Equals(obj.engineProfile, comp))
                        {
                            // Flags compare directly. A mismatch in any of them ends the check
                            // with false.
                            if (this.relationalEnabled == obj.relationalEnabled)
                            {
                                if (this.documentEnabled == obj.documentEnabled)
                                {
                                    if (this.adminComposition.Equals(obj.adminComposition, comp))
                                    {
                                        // The static string.Equals is ordinal and case-sensitive.
                                        // Two nulls are equal, but null and "" are not.
                                        if (string.Equals(this.dataDirectory, obj.dataDirectory))
                                        {
                                            // Once all these leading fields match,
                                            // EqualsPathsAndTimeVector decides, called with null
                                            // as its third argument.
                                            return NexusConfigComparer.EqualsPathsAndTimeVector(this, obj, null);
                                        }
                                        else
                                        {
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        else
        {
            if (obj is not null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// The as-cast yields null both for a null argument and for any other type, so both return
    /// false instead of throwing, unlike CompareTo(object).
    /// </summary>
    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        NexusConfig that = obj as NexusConfig;
        if (that is not null)
        {
            return this.Equals(that, comp);
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Typed equality for IEquatable. Union-typed fields use their own Equals without a comparer.
    /// The data directory is not compared here but is handed on with the records to
    /// EqualsDataDirectoryAndPaths.
    /// </summary>
    public bool Equals(NexusConfig? obj)
    {
        if (this is not null)
        {
            if (obj is not null)
            {
                // A mismatch in deployment mode decides the result at once. Profiles, flags and
                // strings are not checked afterwards.
                if (this.deploymentMode.Equals(obj.deploymentMode))
                {
                    if (this.deploymentProfile.Equals(obj.deploymentProfile))
                    {
                        if (this.engineProfile.Equals(obj.engineProfile))
                        {
                            if (this.relationalEnabled == obj.relationalEnabled)
                            {
                                if (this.documentEnabled == obj.documentEnabled)
                                {
                                    if (this.adminComposition.Equals(obj.adminComposition))
                                    {
                                        // Reached only after the three profile fields, both flags
                                        // and AdminComposition all match. The helper's result,
                                        // with a null third argument, is returned as is.
                                        return NexusConfigComparer.EqualsDataDirectoryAndPaths(this, obj, null);
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A non-null record never equals a null argument.
                return false;
            }
        }
        else
        {
            if (obj is not null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Object equality goes through the typed overload. A null or foreign-typed argument returns
    /// false. The matching GetHashCode override is sealed above, so equal records give equal hash
    /// codes.
    /// </summary>
    public sealed override bool Equals(object obj)
    {
        NexusConfig that = obj as NexusConfig;
        if (that is not null)
        {
            return this.Equals(that);
        }
        else
        {
            return false;
        }
    }
}
