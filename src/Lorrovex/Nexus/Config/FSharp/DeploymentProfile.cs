using System;

namespace Lorrovex.Nexus.Config.FSharp;

/// <summary>
/// The deployment profile: a lab setup, or production, which needs an audit log path.
/// An F# union of nullary cases: one shared instance per case, compared, equal and hashed by tag.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class DeploymentProfile : System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    public static class Tags
    {
        public const int Lab = 0;
        public const int Production = 1;
    }

    internal readonly int tag;

    internal static readonly DeploymentProfile uniqueLab = new DeploymentProfile(Tags.Lab);
    internal static readonly DeploymentProfile uniqueProduction = new DeploymentProfile(Tags.Production);

    private DeploymentProfile(int tag)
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

    public static DeploymentProfile Lab
    {
        get
        {
            return uniqueLab;
        }
    }

    public static DeploymentProfile Production
    {
        get
        {
            return uniqueProduction;
        }
    }

    /// <summary>Orders by tag, so cases sort in declaration order; null sorts first.</summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        DeploymentProfile that = (DeploymentProfile)obj;
        if (that is null)
        {
            return 1;
        }
        return this.tag.CompareTo(that.tag);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        return obj is DeploymentProfile that && this.tag == that.tag;
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        return this.tag;
    }
}
