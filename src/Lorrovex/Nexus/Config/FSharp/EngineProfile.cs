/*
 * Defines five cases with tags 0 to 4, in declaration order. Each static property returns the
 * single instance built in a static field, so cases can be checked by reference as well as by tag.
 * Comparison, equality and hashing read only the tag and ignore the comparer passed in.
 */
using System;

namespace Lorrovex.Nexus.Config.FSharp;

/// <summary>
/// Which storage engines a configuration enables, as parsed from its engine flags.
/// An F# union of nullary cases: one shared instance per case, compared, equal and hashed by tag.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class EngineProfile : System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    /// <summary>
    /// Constants let tests name a case in attribute arguments; the parser tests expect Other when
    /// only time or only vector storage is on.
    /// </summary>
    public static class Tags
    {
        public const int RelationalOnly = 0;
        public const int DocumentOnly = 1;
        public const int Both = 2;
        public const int GraphOnly = 3;
        public const int Other = 4;
    }

    internal readonly int tag;

    internal static readonly EngineProfile uniqueRelationalOnly = new EngineProfile(Tags.RelationalOnly);
    internal static readonly EngineProfile uniqueDocumentOnly = new EngineProfile(Tags.DocumentOnly);
    internal static readonly EngineProfile uniqueBoth = new EngineProfile(Tags.Both);
    internal static readonly EngineProfile uniqueGraphOnly = new EngineProfile(Tags.GraphOnly);
    internal static readonly EngineProfile uniqueOther = new EngineProfile(Tags.Other);

    private EngineProfile(int tag)
    {
        this.tag = tag;
    }

    public int Tag
    {
        get
        {
            return this.tag;
        }
    }

    public static EngineProfile RelationalOnly
    {
        get
        {
            return uniqueRelationalOnly;
        }
    }

    public static EngineProfile DocumentOnly
    {
        get
        {
            return uniqueDocumentOnly;
        }
    }

    public static EngineProfile Both
    {
        get
        {
            return uniqueBoth;
        }
    }

    public static EngineProfile GraphOnly
    {
        get
        {
            return uniqueGraphOnly;
        }
    }

    public static EngineProfile Other
    {
        get
        {
            return uniqueOther;
        }
    }

    /// <summary>Orders by tag, so cases sort in declaration order; null sorts first.</summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        // A non-null object of another type makes this cast throw InvalidCastException instead of
        // returning a result.
        EngineProfile that = (EngineProfile)obj;
        if (that is null)
        {
            return 1;
        }
        // Example: Both (2) against GraphOnly (3) gives a negative result.
        return this.tag.CompareTo(that.tag);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        // False for null or for any other type, since the pattern then fails.
        return obj is EngineProfile that && this.tag == that.tag;
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        // The hash equals the tag, 0 to 4, so equal cases hash alike.
        return this.tag;
    }
}
