// Stand-in for the Robotico.Result package, which no registry here serves: only the members that
// the Nexus configuration library calls.
using Robotico.Result.Errors;

namespace Robotico.Result
{
    /// <summary>Holds either a value or the error that stopped it.</summary>
    public sealed class Result<T>
    {
        private readonly T value;
        private readonly IError error;

        internal Result(T value, IError error)
        {
            this.value = value;
            this.error = error;
        }

        /// <summary>True with the value when this is a success; false with the error otherwise.</summary>
        public bool IsSuccess(out T value, out IError error)
        {
            value = this.value;
            error = this.error;
            return this.error == null;
        }
    }

    /// <summary>Makes results.</summary>
    public static class Result
    {
        public static Result<T> Success<T>(T value)
        {
            return new Result<T>(value, null);
        }

        public static Result<T> Error<T>(IError error)
        {
            return new Result<T>(default, error);
        }
    }
}
