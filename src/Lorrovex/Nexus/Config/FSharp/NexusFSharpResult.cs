/*
 * Converts a Result into an FSharpChoice, with success as Choice1Of2 and error as Choice2Of2, so
 * F# callers and the config parser can match on the two cases.
 */
using Microsoft.FSharp.Core;
using Robotico.Result;
using Robotico.Result.Errors;

namespace Lorrovex.Nexus.Config.FSharp
{
    /// <summary>FSharpChoice interop for Nexus non-C# callers.</summary>
    public static class NexusFSharpResult
    {
        public static FSharpChoice<T, IError> unwrap<T>(Result<T> result)
        {
            if (result.IsSuccess(out T value, out IError error))
            {
                return FSharpChoice<T, IError>.NewChoice1Of2(value);
            }
            return FSharpChoice<T, IError>.NewChoice2Of2(error);
        }
    }
}
