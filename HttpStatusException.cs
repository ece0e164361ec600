/*
 * Exception subclass that carries an HTTP status code in a public field.
 */
using System;
using System.Net;

public class HttpStatusException : Exception
{
  public HttpStatusCode StatusCode;
  public static object LastPayload;
}
