using System;
using System.Net;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

public class HttpStatusException : Exception
{
  public HttpStatusCode StatusCode;
  /// <summary>
  /// Static, so one value is shared by every instance of this exception.
  /// </summary>
  public static object LastPayload;
}
