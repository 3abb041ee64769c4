// Stand-in for the Robotico.Result package, which no registry here serves: only the members that
// the Nexus configuration library calls.
namespace Robotico.Result.Errors
{
    /// <summary>An error that a result can carry.</summary>
    public interface IError
    {
        string Message { get; }

        string Code { get; }

        ErrorSeverity Severity { get; }
    }

    /// <summary>How serious an error is.</summary>
    public enum ErrorSeverity
    {
        Error
    }

    /// <summary>An error made of its message, code and severity.</summary>
    public sealed class SimpleError : IError
    {
        public SimpleError(string message, string code, ErrorSeverity severity)
        {
            this.Message = message;
            this.Code = code;
            this.Severity = severity;
        }

        public string Message { get; }

        public string Code { get; }

        public ErrorSeverity Severity { get; }
    }
}
