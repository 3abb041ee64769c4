using System;

namespace Lorrovex.Nexus.Config.FSharp;

/// <summary>
/// How the admin surface is composed: lab, or live, which needs the operator fields.
/// An F# union of nullary cases: one shared instance per case, compared, equal and hashed by tag.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class AdminComposition : System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    public static class Tags
    {
        public const int Lab = 0;
        public const int Live = 1;
    }

    internal readonly int tag;

    internal static readonly AdminComposition uniqueLab = new AdminComposition(Tags.Lab);
    internal static readonly AdminComposition uniqueLive = new AdminComposition(Tags.Live);

    private AdminComposition(int tag)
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

    public static AdminComposition Lab
    {
        get
        {
            return uniqueLab;
        }
    }

    public static AdminComposition Live
    {
        get
        {
            return uniqueLive;
        }
    }

    /// <summary>Orders by tag, so cases sort in declaration order; null sorts first.</summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        AdminComposition that = (AdminComposition)obj;
        if (that is null)
        {
            return 1;
        }
        return this.tag.CompareTo(that.tag);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        return obj is AdminComposition that && this.tag == that.tag;
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        return this.tag;
    }
}
