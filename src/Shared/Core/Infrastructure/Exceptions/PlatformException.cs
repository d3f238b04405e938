using System;

namespace Shared.Core.Infrastructure.Exceptions
{
    public enum PlatformExceptionCode
    {
        InvalidConfigurationFile,
        InvalidDataSource,
        NetworkError
    }

    /// <summary>
    /// A failure of the platform layer (configuration or network) rather than of the app's logic.
    /// </summary>
    public class PlatformException : Exception
    {
        public PlatformException(PlatformExceptionCode code, string message = null, Exception innerException = null)
            : base(message ?? code.ToString(), innerException)
        {
            Code = code;
        }

        public PlatformExceptionCode Code { get; }
    }
}
