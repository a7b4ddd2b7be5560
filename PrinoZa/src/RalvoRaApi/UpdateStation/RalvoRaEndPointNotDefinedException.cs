/*
 * Defines an exception type that only forwards an optional message and inner exception to
 * Exception.
 */
using System;

namespace PrinoZa.RalvoRaApi.UpdateStation
{
  public class RalvoRaEndPointNotDefinedException : Exception
  {
    public RalvoRaEndPointNotDefinedException() { }
    public RalvoRaEndPointNotDefinedException(string message) : base(message) { }
    /// <summary>
    /// The inner exception becomes InnerException, which keeps the underlying failure attached.
    /// </summary>
    public RalvoRaEndPointNotDefinedException(string message, Exception inner) : base(message, inner) { }
  }
}
