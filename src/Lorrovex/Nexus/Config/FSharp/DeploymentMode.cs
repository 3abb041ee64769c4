using System;

namespace Lorrovex.Nexus.Config.FSharp;

/// <summary>
/// Whether the server runs on its own or as a member of a cluster.
/// An F# union of nullary cases: one shared instance per case, compared, equal and hashed by tag.
/// </summary>
[Serializable]
[Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
public sealed class DeploymentMode : System.Collections.IStructuralEquatable, System.Collections.IStructuralComparable
{
    public static class Tags
    {
        public const int Standalone = 0;
        public const int Cluster = 1;
    }

    internal readonly int tag;

    internal static readonly DeploymentMode uniqueStandalone = new DeploymentMode(Tags.Standalone);
    internal static readonly DeploymentMode uniqueCluster = new DeploymentMode(Tags.Cluster);

    private DeploymentMode(int tag)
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

    public static DeploymentMode Standalone
    {
        get
        {
            return uniqueStandalone;
        }
    }

    public static DeploymentMode Cluster
    {
        get
        {
            return uniqueCluster;
        }
    }

    /// <summary>Orders by tag, so cases sort in declaration order; null sorts first.</summary>
    public int CompareTo(object obj, System.Collections.IComparer comp)
    {
        DeploymentMode that = (DeploymentMode)obj;
        if (that is null)
        {
            return 1;
        }
        return this.tag.CompareTo(that.tag);
    }

    public bool Equals(object obj, System.Collections.IEqualityComparer comp)
    {
        return obj is DeploymentMode that && this.tag == that.tag;
    }

    public int GetHashCode(System.Collections.IEqualityComparer comp)
    {
        return this.tag;
    }
}
