/*
 * Maps an EngineProfile's tag to the fixed lowercase label shown on admin surfaces; RelationalOnly
 * and any tag not listed share the relational-only label.
 */
namespace Lorrovex.Nexus.Config.FSharp
{
    /// <summary>Human-readable engine profile label for admin surfaces and config echo.</summary>
    public static class EngineProfileLabels
    {
        public static string toAdminLabel(EngineProfile profile)
        {
            switch (profile.Tag)
            {
                case EngineProfile.Tags.DocumentOnly:
                    return "document-only";
                case EngineProfile.Tags.Both:
                    return "both";
                case EngineProfile.Tags.GraphOnly:
                    return "graph-only";
                // Other is what parseEngines gives when only the time or vector engines are
                // enabled.
                case EngineProfile.Tags.Other:
                    return "multi-engine";
                case EngineProfile.Tags.RelationalOnly:
                default:
                    return "relational-only";
            }
        }
    }
}
