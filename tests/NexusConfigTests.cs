/*
 * Checks NexusConfig directly. A make helper builds one fixed value through the positional
 * constructor, and each test sets fields on fresh copies to probe admin labels, the field-by-field
 * text echo, equality and hashing, and ordering. Each comparison pair differs so that only one
 * field, or an earlier field, decides the result.
 */
using System;
using System.Collections.Generic;
using Lorrovex.Nexus.Config.FSharp;
using Microsoft.FSharp.Core;
using Xunit;

namespace Lorrovex.Nexus.Config.FSharp.Tests
{
    public class NexusConfigTests
    {
        private static NexusConfig make()
        {
            // Every call builds an equal but separate object, so a change to one copy does not
            // reach another.
            return new NexusConfig(DeploymentMode.Standalone, DeploymentProfile.Lab, EngineProfile.Both, true, true, AdminComposition.Lab,
                "/d", "/d/relational", "/d/document", "/d/graph", false, "/d/time", false, "/d/vector", false,
                "schema.sql", "tcp://localhost:7000", "http://localhost:7001", false, "", "client", "org", "slug", "plan", 5L);
        }

        [Fact]
        public void ProfileLabels()
        {
            Assert.Equal("relational-only", EngineProfileLabels.toAdminLabel(EngineProfile.RelationalOnly));
            Assert.Equal("document-only", EngineProfileLabels.toAdminLabel(EngineProfile.DocumentOnly));
            Assert.Equal("both", EngineProfileLabels.toAdminLabel(EngineProfile.Both));
            Assert.Equal("graph-only", EngineProfileLabels.toAdminLabel(EngineProfile.GraphOnly));
            // Other is labelled multi-engine rather than after its case name.
            Assert.Equal("multi-engine", EngineProfileLabels.toAdminLabel(EngineProfile.Other));
        }

        [Fact]
        public void EchoNamesEveryFieldWithItsValue()
        {
            string echo = make().ToString();
            // The echo names each field, writes union cases bare, quotes strings and gives int64
            // values an L suffix.
            Assert.Contains("DeploymentMode = Standalone", echo);
            Assert.Contains("EngineProfile = Both", echo);
            Assert.Contains("DataDirectory = \"/d\"", echo);
            Assert.Contains("OperatorStorageQuotaBytes = 5L", echo);
        }

        [Fact]
        public void SameValuesAreEqualAndHashAlikeOneLateFieldDiffers()
        {
            NexusConfig a = make();
            NexusConfig b = make();
            Assert.True(a.Equals(b));
            Assert.True(a.Equals((object)b));
            // Structural equality with the F# generic comparer must agree with the plain Equals
            // overloads.
            Assert.True(((System.Collections.IStructuralEquatable)a).Equals(b, LanguagePrimitives.GenericEqualityComparer));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());
            // The set lookup passes only because equal configs also hash alike.
            Assert.Contains(b, new HashSet<NexusConfig> { a });

            NexusConfig otherPlan = make();
            otherPlan.OperatorPlan = "other";
            Assert.False(a.Equals(otherPlan));
            Assert.False(((System.Collections.IStructuralEquatable)a).Equals(otherPlan, LanguagePrimitives.GenericEqualityComparer));

            NexusConfig small = make();
            small.OperatorStorageQuotaBytes = 1L;
            NexusConfig large = make();
            // 4294967297 is 2^32 + 1, so its low 32 bits equal 1; equality must compare all 64
            // bits to tell it from small.
            large.OperatorStorageQuotaBytes = 4294967297L;
            Assert.False(small.Equals(large));
            Assert.False(small.Equals((object)large));
        }

        [Fact]
        public void OrderingGoesFieldByFieldAndBothFormsAgree()
        {
            // DeploymentMode is compared before DataDirectory, so Standalone sorts below Cluster
            // even though "/z" sorts above "/a".
            NexusConfig standalone = make();
            standalone.DataDirectory = "/z";
            NexusConfig cluster = make();
            cluster.DeploymentMode = DeploymentMode.Cluster;
            cluster.DataDirectory = "/a";

            NexusConfig pathA = make();
            pathA.RelationalDataPath = "/d/a";
            NexusConfig pathB = make();
            pathB.RelationalDataPath = "/d/b";

            NexusConfig flagOff = make();
            NexusConfig flagOn = make();
            // For booleans, false sorts below true.
            flagOn.SqlCompatEnabled = true;

            NexusConfig small = make();
            small.OperatorStorageQuotaBytes = 1L;
            NexusConfig large = make();
            // Again 1 against 2^32 + 1, so ordering must use the full 64-bit value.
            large.OperatorStorageQuotaBytes = 4294967297L;

            var pairs = new[] { (standalone, cluster), (pathA, pathB), (flagOff, flagOn), (small, large) };
            foreach (var (lower, higher) in pairs)
            {
                Assert.True(lower.CompareTo(higher) < 0);
                Assert.True(higher.CompareTo(lower) > 0);
                // The non-generic form with the F# comparer must give the same sign as the typed
                // CompareTo.
                Assert.True(lower.CompareTo((object)higher, LanguagePrimitives.GenericComparer) < 0);
                Assert.True(higher.CompareTo((object)lower, LanguagePrimitives.GenericComparer) > 0);
            }
            Assert.Equal(0, make().CompareTo(make()));
            Assert.Equal(0, make().CompareTo((object)make(), LanguagePrimitives.GenericComparer));

            // Null sorts below any config, while a non-config object throws InvalidCastException.
            Assert.True(make().CompareTo(null) > 0);
            Assert.Throws<InvalidCastException>(() => make().CompareTo((object)"not a config"));
        }
    }
}
