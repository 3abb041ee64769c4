/*
 * Turns raw configuration strings and flags into a NexusConfig, or into the first validation error
 * met. parse checks deployment mode, profile and engine set. Each check's Result goes through
 * NexusFSharpResult.unwrap, so the error case can be matched by type and its IError returned
 * unchanged. BuildNexusConfig then parses the admin composition, requires a data directory,
 * applies the live-operator and production-audit rules, and derives one data path per engine under
 * a single root. Every failure is a SimpleError whose message starts with an NXS_ code, so callers
 * see one error even when several inputs are wrong.
 */
using Microsoft.FSharp.Core;
using Robotico.Result;
using Robotico.Result.Errors;

namespace Lorrovex.Nexus.Config.FSharp
{
    /// <summary>
    /// Result-flow boundary for Nexus configuration.
    ///
    /// Parser behavior MUST remain deterministic and side-effect free.
    /// </summary>
    public static class NexusConfigParser
    {
        /// <summary>
        /// Matches after trimming and lowercasing, so ' Cluster ' gives Cluster. The error message
        /// quotes the normalized text, not the raw input. value must not be null, since Trim is
        /// called on it.
        /// </summary>
        internal static Result<DeploymentMode> parseDeployment(string value)
        {
            string normalized = value.Trim().ToLowerInvariant();
            if (string.Equals(normalized, "standalone"))
            {
                return Result.Success<DeploymentMode>(DeploymentMode.Standalone);
            }
            if (string.Equals(normalized, "cluster"))
            {
                return Result.Success<DeploymentMode>(DeploymentMode.Cluster);
            }
            return Result.Error<DeploymentMode>(new SimpleError("NXS_CONFIG_INVALID: unknown deployment.mode '" + normalized + "'", "NXS_CONFIG", ErrorSeverity.Error));
        }

        internal static Result<DeploymentProfile> parseDeploymentProfile(string value)
        {
            string normalized = value.Trim().ToLowerInvariant();
            // An empty or whitespace-only value is empty after Trim and gets a required-field
            // error instead of the unknown-profile one.
            if (string.Equals(normalized, ""))
            {
                return Result.Error<DeploymentProfile>(new SimpleError("NXS_CONFIG_INVALID: deployment.profile is required (lab|production)", "NXS_CONFIG", ErrorSeverity.Error));
            }
            if (string.Equals(normalized, "lab"))
            {
                return Result.Success<DeploymentProfile>(DeploymentProfile.Lab);
            }
            // Both the full 'production' and the short 'prod' map to Production.
            if (string.Equals(normalized, "production") || string.Equals(normalized, "prod"))
            {
                return Result.Success<DeploymentProfile>(DeploymentProfile.Production);
            }
            return Result.Error<DeploymentProfile>(new SimpleError("NXS_CONFIG_INVALID: unknown deployment.profile '" + normalized + "'", "NXS_CONFIG", ErrorSeverity.Error));
        }

        /// <summary>
        /// Collapses five engine flags into one EngineProfile by checking, in order: relational
        /// with document, relational, document, graph. Relational plus document gives Both whatever
        /// else is set. Relational with graph gives RelationalOnly, and graph with time gives
        /// GraphOnly. Time or vector, alone or together, gives Other. The flags themselves are
        /// stored separately in NexusConfig by BuildNexusConfig.
        /// </summary>
        internal static Result<EngineProfile> parseEngines(bool relational, bool document, bool graph, bool time, bool vector)
        {
            // Having all five flags false is the one case rejected.
            if (!relational && !document && !graph && !time && !vector)
            {
                return Result.Error<EngineProfile>(new SimpleError("NXS_CONFIG_INVALID: at least one engine must be enabled", "NXS_CONFIG", ErrorSeverity.Error));
            }
            if (relational && document)
            {
                return Result.Success<EngineProfile>(EngineProfile.Both);
            }
            if (relational)
            {
                return Result.Success<EngineProfile>(EngineProfile.RelationalOnly);
            }
            if (document)
            {
                return Result.Success<EngineProfile>(EngineProfile.DocumentOnly);
            }
            if (graph)
            {
                return Result.Success<EngineProfile>(EngineProfile.GraphOnly);
            }
            return Result.Success<EngineProfile>(EngineProfile.Other);
        }

        /// <summary>
        /// Only 'lab' and 'live' are accepted after trimming and lowercasing; the result decides
        /// whether liveOperatorError applies its checks.
        /// </summary>
        internal static Result<AdminComposition> parseAdminComposition(string value)
        {
            string normalized = value.Trim().ToLowerInvariant();
            if (string.Equals(normalized, "lab"))
            {
                return Result.Success<AdminComposition>(AdminComposition.Lab);
            }
            if (string.Equals(normalized, "live"))
            {
                return Result.Success<AdminComposition>(AdminComposition.Live);
            }
            return Result.Error<AdminComposition>(new SimpleError("NXS_CONFIG_INVALID: unknown admin.composition '" + normalized + "'", "NXS_CONFIG", ErrorSeverity.Error));
        }

        /// <summary>
        /// Returns None (null in F#'s option representation) for any composition other than Live,
        /// or when all four operator fields have non-whitespace text. Otherwise it returns Some of
        /// the error for the first missing field, checked in order: client id, organization name,
        /// slug, plan.
        /// </summary>
        internal static FSharpOption<IError> liveOperatorError(AdminComposition composition, string clientId, string organizationName, string slug, string plan)
        {
            if (!composition.Equals(AdminComposition.Live, LanguagePrimitives.GenericEqualityComparer))
            {
                return FSharpOption<IError>.None;
            }
            if (string.IsNullOrWhiteSpace(clientId))
            {
                return FSharpOption<IError>.Some(new SimpleError("NXS_CONFIG_INVALID: operator.client_id is required when admin.composition is live", "NXS_CONFIG", ErrorSeverity.Error));
            }
            if (string.IsNullOrWhiteSpace(organizationName))
            {
                return FSharpOption<IError>.Some(new SimpleError("NXS_CONFIG_INVALID: operator.organization_name is required when admin.composition is live", "NXS_CONFIG", ErrorSeverity.Error));
            }
            if (string.IsNullOrWhiteSpace(slug))
            {
                return FSharpOption<IError>.Some(new SimpleError("NXS_CONFIG_INVALID: operator.slug is required when admin.composition is live", "NXS_CONFIG", ErrorSeverity.Error));
            }
            if (string.IsNullOrWhiteSpace(plan))
            {
                return FSharpOption<IError>.Some(new SimpleError("NXS_CONFIG_INVALID: operator.plan is required when admin.composition is live", "NXS_CONFIG", ErrorSeverity.Error));
            }
            return FSharpOption<IError>.None;
        }

        /// <summary>
        /// Only the Production profile requires an audit log path; for any other profile the path
        /// may be empty and None is returned.
        /// </summary>
        internal static FSharpOption<IError> productionAuditError(DeploymentProfile profile, string auditLogPath)
        {
            if (!profile.Equals(DeploymentProfile.Production, LanguagePrimitives.GenericEqualityComparer))
            {
                return FSharpOption<IError>.None;
            }
            if (string.IsNullOrWhiteSpace(auditLogPath))
            {
                return FSharpOption<IError>.Some(new SimpleError("NXS_SEC_AUDIT_PATH_REQUIRED: audit.log_path is required when deployment.profile is production", "NXS_SEC", ErrorSeverity.Error));
            }
            return FSharpOption<IError>.None;
        }

        /// <summary>
        /// Second stage of parse: mode, profile and the engine choice arrive already validated. The
        /// remaining checks run in order (admin composition, data directory, live operator fields,
        /// production audit path), and the first failure is returned. engineChoice must be a
        /// Choice1Of2 because it is cast without a check. The operator strings, auditLogPath and
        /// relationalSchemaFile must not be null, since Trim is called on each.
        /// </summary>
        internal static Result<NexusConfig> BuildNexusConfig(
            bool relationalEnabled,
            bool documentEnabled,
            bool graphEnabled,
            string dataDirectory,
            string wireListenUrl,
            string adminListenUrl,
            bool sqlCompatEnabled,
            string adminComposition,
            string relationalSchemaFile,
            string operatorClientId,
            string operatorOrganizationName,
            string operatorSlug,
            string operatorPlan,
            long operatorStorageQuotaBytes,
            string auditLogPath,
            bool timeEnabled,
            bool vectorEnabled,
            DeploymentMode mode,
            DeploymentProfile profile,
            FSharpChoice<EngineProfile, IError> engineChoice,
            Unit unitVar)
        {
            EngineProfile engines = ((FSharpChoice<EngineProfile, IError>.Choice1Of2)engineChoice).Item;

            // The composition is parsed here rather than in parse, so its error appears only after
            // mode, profile and engines have passed.
            FSharpChoice<AdminComposition, IError> compositionChoice = NexusFSharpResult.unwrap<AdminComposition>(parseAdminComposition(adminComposition));
            if (compositionChoice is FSharpChoice<AdminComposition, IError>.Choice2Of2 compositionError)
            {
                return Result.Error<NexusConfig>(compositionError.Item);
            }
            AdminComposition adminComp = ((FSharpChoice<AdminComposition, IError>.Choice1Of2)compositionChoice).Item;

            // A null, empty or whitespace-only directory is rejected before any path is derived
            // from it.
            if (string.IsNullOrWhiteSpace(dataDirectory))
            {
                return Result.Error<NexusConfig>(new SimpleError("NXS_CONFIG_INVALID: data.directory is required", "NXS_CONFIG", ErrorSeverity.Error));
            }

            // Operator fields are trimmed before the check, so '  ' counts as missing; the same
            // trimmed values are stored in the config below.
            FSharpOption<IError> liveError = liveOperatorError(adminComp, operatorClientId.Trim(), operatorOrganizationName.Trim(), operatorSlug.Trim(), operatorPlan.Trim());
            // A None option is null, so any non-null value means the check found an error.
            if (liveError != null)
            {
                return Result.Error<NexusConfig>(liveError.Value);
            }

            // auditLogPath is trimmed once for the check and again when stored, so both see the
            // same text.
            FSharpOption<IError> auditError = productionAuditError(profile, auditLogPath.Trim());
            if (auditError != null)
            {
                return Result.Error<NexusConfig>(auditError.Value);
            }

            // Trailing slashes and backslashes are removed so each joined path has one separator.
            // '/srv/nexus/' gives root '/srv/nexus' and relational path '/srv/nexus/relational',
            // and 'data\\' gives 'data/relational'. A lone '/' passes the check above, becomes an
            // empty root and gives '/relational'.
            string root = dataDirectory.TrimEnd('/', '\\');

            // Every engine's path is derived whether or not that engine is enabled. The listen
            // URLs are stored as given, while the schema file, audit path and operator fields are
            // trimmed.
            return Result.Success<NexusConfig>(new NexusConfig(
                mode,
                profile,
                engines,
                relationalEnabled,
                documentEnabled,
                adminComp,
                root,
                root + "/relational",
                root + "/document",
                root + "/graph",
                graphEnabled,
                root + "/time",
                timeEnabled,
                root + "/vector",
                vectorEnabled,
                relationalSchemaFile.Trim(),
                wireListenUrl,
                adminListenUrl,
                sqlCompatEnabled,
                auditLogPath.Trim(),
                operatorClientId.Trim(),
                operatorOrganizationName.Trim(),
                operatorSlug.Trim(),
                operatorPlan.Trim(),
                operatorStorageQuotaBytes));
        }

        /// <summary>
        /// The public entry: parses the deployment mode, then the profile, then the engines, and
        /// returns the first error as it is; otherwise BuildNexusConfig makes the config from the
        /// parsed values and the others as given.
        /// </summary>
        public static Result<NexusConfig> parse(string deploymentMode, string deploymentProfile, bool relationalEnabled, bool documentEnabled, bool graphEnabled, bool timeEnabled, bool vectorEnabled, string dataDirectory, string wireListenUrl, string adminListenUrl, bool sqlCompatEnabled, string adminComposition, string relationalSchemaFile, string operatorClientId, string operatorOrganizationName, string operatorSlug, string operatorPlan, long operatorStorageQuotaBytes, string auditLogPath)
        {
            FSharpChoice<DeploymentMode, IError> modeChoice = NexusFSharpResult.unwrap<DeploymentMode>(parseDeployment(deploymentMode));
            if (modeChoice is FSharpChoice<DeploymentMode, IError>.Choice2Of2 modeError)
            {
                return Result.Error<NexusConfig>(modeError.Item);
            }
            FSharpChoice<DeploymentProfile, IError> profileChoice = NexusFSharpResult.unwrap<DeploymentProfile>(parseDeploymentProfile(deploymentProfile));
            if (profileChoice is FSharpChoice<DeploymentProfile, IError>.Choice2Of2 profileError)
            {
                return Result.Error<NexusConfig>(profileError.Item);
            }
            FSharpChoice<EngineProfile, IError> engineChoice = NexusFSharpResult.unwrap<EngineProfile>(parseEngines(relationalEnabled, documentEnabled, graphEnabled, timeEnabled, vectorEnabled));
            if (engineChoice is FSharpChoice<EngineProfile, IError>.Choice2Of2 engineError)
            {
                return Result.Error<NexusConfig>(engineError.Item);
            }
            // Both casts hold because the Choice2Of2 cases have already returned; engineChoice
            // stays wrapped and is unpacked in BuildNexusConfig.
            DeploymentMode mode = ((FSharpChoice<DeploymentMode, IError>.Choice1Of2)modeChoice).Item;
            DeploymentProfile profile = ((FSharpChoice<DeploymentProfile, IError>.Choice1Of2)profileChoice).Item;
            // null stands for the F# unit argument, which compiled F# represents as null.
            return BuildNexusConfig(relationalEnabled, documentEnabled, graphEnabled, dataDirectory, wireListenUrl, adminListenUrl, sqlCompatEnabled, adminComposition, relationalSchemaFile, operatorClientId, operatorOrganizationName, operatorSlug, operatorPlan, operatorStorageQuotaBytes, auditLogPath, timeEnabled, vectorEnabled, mode, profile, engineChoice, null);
        }
    }
}
