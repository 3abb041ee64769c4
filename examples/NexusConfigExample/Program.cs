/*
 * Parses two configurations with NexusConfigParser.parse and prints each outcome: first a
 * standalone lab setup, whose admin label and echo are shown on success, then a production cluster
 * with a blank audit path, whose error is printed.
 */
using System;
using Lorrovex.Nexus.Config.FSharp;
using Robotico.Result.Errors;

namespace NexusConfigExample
{
    /// <summary>Parses a lab configuration and a production one that lacks its audit path.</summary>
    public static class Program
    {
        public static void Main()
        {
            // Relational and document engines are both on, so the label printed below is "both";
            // blank operator fields are allowed because composition is lab.
            var lab = NexusConfigParser.parse("standalone", "lab", true, true, false, false, false, "/var/nexus/", "tcp://127.0.0.1:7400", "http://127.0.0.1:7401", true, "lab", "schema.sql", "", "", "", "", 0L, "");
            if (lab.IsSuccess(out NexusConfig config, out IError labError))
            {
                Console.WriteLine("label: " + EngineProfileLabels.toAdminLabel(config.EngineProfile));
                Console.WriteLine(config);
            }
            else
            {
                Console.WriteLine("error: " + labError.Message);
            }

            var production = NexusConfigParser.parse("cluster", "production", true, false, false, false, false, "/var/nexus", "tcp://127.0.0.1:7400", "http://127.0.0.1:7401", false, "lab", "schema.sql", "", "", "", "", 0L, "");
            if (!production.IsSuccess(out NexusConfig _, out IError productionError))
            {
                Console.WriteLine("error: " + productionError.Message);
            }
        }
    }
}
