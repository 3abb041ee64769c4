/*
 * Checks that NexusFSharpResult.unwrap turns a success into Choice1Of2 holding the value, and an
 * error into Choice2Of2 holding the error.
 */
using Lorrovex.Nexus.Config.FSharp;
using Microsoft.FSharp.Core;
using Robotico.Result;
using Robotico.Result.Errors;
using Xunit;

namespace Lorrovex.Nexus.Config.FSharp.Tests
{
    public class NexusFSharpResultTests
    {
        [Fact]
        public void UnwrapGivesChoice1ForSuccessAndChoice2ForError()
        {
            var success = NexusFSharpResult.unwrap(Result.Success("value"));
            Assert.Equal("value", Assert.IsType<FSharpChoice<string, IError>.Choice1Of2>(success).Item);

            IError error = new SimpleError("broken", "NXS_CONFIG", ErrorSeverity.Error);
            var failure = NexusFSharpResult.unwrap(Result.Error<string>(error));
            // Assert.Same requires the very error instance passed in.
            Assert.Same(error, Assert.IsType<FSharpChoice<string, IError>.Choice2Of2>(failure).Item);
        }
    }
}
