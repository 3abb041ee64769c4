/*
 * Drives NexusConfigParser.parse through a helper whose defaults form a valid config, overriding a
 * few arguments per test to hit one rule. It then unwraps the Result with errorOf or configOf,
 * which also assert the expected outcome. The tests pin down trimming, case-insensitive keywords,
 * engine-profile priority, exact error texts with their code prefixes, and which blank field is
 * reported first.
 */
using Lorrovex.Nexus.Config.FSharp;
using Robotico.Result;
using Robotico.Result.Errors;
using Xunit;

namespace Lorrovex.Nexus.Config.FSharp.Tests
{
    public class NexusConfigParserTests
    {
        /// <summary>
        /// The defaults are standalone, lab, relational only, composition lab, blank operator
        /// fields and a blank audit path; lab composition and lab profile make those blanks
        /// acceptable.
        /// </summary>
        private static Result<NexusConfig> parse(string mode = "standalone", string profile = "lab", bool relational = true, bool document = false, bool graph = false, bool time = false, bool vector = false,
            string dataDirectory = "/data", string composition = "lab", string clientId = "", string organization = "", string slug = "", string plan = "", string audit = "")
        {
            // The wire URL and schema carry stray spaces and the quota is fixed at 10, so results
            // show which inputs get trimmed.
            return NexusConfigParser.parse(mode, profile, relational, document, graph, time, vector, dataDirectory, "tcp://wire ", "http://admin", false, composition,
                " schema.sql ", clientId, organization, slug, plan, 10L, audit);
        }

        private static string errorOf(Result<NexusConfig> result)
        {
            // Fails the test when parse succeeded, so the message read next comes from a real
            // error.
            Assert.False(result.IsSuccess(out NexusConfig _, out IError error));
            return error.Message;
        }

        private static NexusConfig configOf(Result<NexusConfig> result)
        {
            Assert.True(result.IsSuccess(out NexusConfig config, out IError _));
            return config;
        }

        [Fact]
        public void ParsesALiveProductionClusterConfig()
        {
            // Keywords are trimmed and case-insensitive, "prod" counts as production, and document
            // together with the default relational engine gives Both.
            NexusConfig config = configOf(parse(" Cluster ", "prod", document: true, dataDirectory: "/data/", composition: "live",
                clientId: " id ", organization: " org ", slug: " slug ", plan: " plan ", audit: " /audit.log "));
            Assert.Same(DeploymentMode.Cluster, config.DeploymentMode);
            Assert.Same(DeploymentProfile.Production, config.DeploymentProfile);
            Assert.Same(EngineProfile.Both, config.EngineProfile);
            Assert.Same(AdminComposition.Live, config.AdminComposition);
            // The trailing slash is dropped, and each engine path is the directory plus the engine
            // name, even for engines left off.
            Assert.Equal("/data", config.DataDirectory);
            Assert.Equal("/data/relational", config.RelationalDataPath);
            Assert.Equal("/data/document", config.DocumentDataPath);
            Assert.Equal("/data/graph", config.GraphDataPath);
            Assert.Equal("/data/time", config.TimeDataPath);
            Assert.Equal("/data/vector", config.VectorDataPath);
            Assert.Equal("schema.sql", config.RelationalSchemaFilePath);
            Assert.Equal("/audit.log", config.AuditLogPath);
            Assert.Equal(new[] { "id", "org", "slug", "plan" }, new[] { config.OperatorClientId, config.OperatorOrganizationName, config.OperatorSlug, config.OperatorPlan });
            // The wire URL keeps its trailing space, while the schema path is trimmed.
            Assert.Equal("tcp://wire ", config.WireListenUrl);
            Assert.Equal("http://admin", config.AdminListenUrl);
            Assert.Equal(10L, config.OperatorStorageQuotaBytes);
        }

        [Fact]
        public void RejectsUnknownModeAndEmptyOrUnknownProfile()
        {
            // Unknown values are echoed trimmed and lowercased, so " Edge " becomes 'edge'; a
            // blank profile gets its own required message.
            Assert.Equal("NXS_CONFIG_INVALID: unknown deployment.mode 'edge'", errorOf(parse(mode: " Edge ")));
            Assert.Equal("NXS_CONFIG_INVALID: deployment.profile is required (lab|production)", errorOf(parse(profile: "  ")));
            Assert.Equal("NXS_CONFIG_INVALID: unknown deployment.profile 'staging'", errorOf(parse(profile: "staging")));
        }

        /// <summary>
        /// The rows show precedence: document outranks graph, graph outranks time, and time or
        /// vector alone gives Other.
        /// </summary>
        [Theory]
        [InlineData(true, false, false, false, false, EngineProfile.Tags.RelationalOnly)]
        [InlineData(false, true, true, false, false, EngineProfile.Tags.DocumentOnly)]
        [InlineData(false, false, true, true, false, EngineProfile.Tags.GraphOnly)]
        [InlineData(false, false, false, true, false, EngineProfile.Tags.Other)]
        [InlineData(false, false, false, false, true, EngineProfile.Tags.Other)]
        public void EnginesPickTheProfileInPriorityOrder(bool relational, bool document, bool graph, bool time, bool vector, int tag)
        {
            Assert.Equal(tag, configOf(parse(relational: relational, document: document, graph: graph, time: time, vector: vector)).EngineProfile.Tag);
        }

        [Fact]
        public void RejectsNoEnginesUnknownCompositionAndBlankDataDirectory()
        {
            // Turning relational off leaves every engine disabled, since the helper defaults the
            // rest to false.
            Assert.Equal("NXS_CONFIG_INVALID: at least one engine must be enabled", errorOf(parse(relational: false)));
            Assert.Equal("NXS_CONFIG_INVALID: unknown admin.composition 'cloud'", errorOf(parse(composition: "Cloud")));
            Assert.Equal("NXS_CONFIG_INVALID: data.directory is required", errorOf(parse(dataDirectory: " ")));
        }

        [Fact]
        public void LiveCompositionReportsTheFirstBlankOperatorField()
        {
            // With all four operator fields blank, client_id is reported. Each later case fills
            // the fields before one blank field, which fixes the order client_id,
            // organization_name, slug, plan.
            Assert.Equal("NXS_CONFIG_INVALID: operator.client_id is required when admin.composition is live", errorOf(parse(composition: "live")));
            Assert.Equal("NXS_CONFIG_INVALID: operator.organization_name is required when admin.composition is live",
                errorOf(parse(composition: "live", clientId: "id", slug: "slug", plan: "plan")));
            // A whitespace-only slug counts as blank.
            Assert.Equal("NXS_CONFIG_INVALID: operator.slug is required when admin.composition is live",
                errorOf(parse(composition: "live", clientId: "id", organization: "org", slug: " ", plan: "plan")));
            Assert.Equal("NXS_CONFIG_INVALID: operator.plan is required when admin.composition is live",
                errorOf(parse(composition: "live", clientId: "id", organization: "org", slug: "slug")));
        }

        [Fact]
        public void ProductionNeedsAnAuditPathAndLabDoesNot()
        {
            // Audit failures carry their own NXS_SEC prefix, and a whitespace path counts as
            // missing; the lab call must succeed with an empty path.
            Assert.Equal("NXS_SEC_AUDIT_PATH_REQUIRED: audit.log_path is required when deployment.profile is production", errorOf(parse(profile: "production", audit: " ")));
            configOf(parse(profile: "lab", audit: ""));
        }
    }
}
