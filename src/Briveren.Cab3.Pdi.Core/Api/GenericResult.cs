/*
 * Holds an operation's outcome. A null error message means success; any other message marks
 * failure and is wrapped in a new exception.
 */
using System;

namespace Briveren.Cab3.Pdi.Core.Api;

public class GenericResult
{
    public GenericResult(string errorMessage)
    {
        Succeeded = errorMessage == null;
        ErrorMessage = errorMessage;
        ExceptionObject = errorMessage == null ? null : new Exception(errorMessage);
    }

    public GenericResult(Exception exception) : this(exception.Message)
    {
        // Replaces the wrapper exception from the chained constructor with the caller's own
        // exception.
        ExceptionObject = exception;
    }

    public GenericResult()
    {
        Succeeded = true;
    }

    public string ErrorMessage { get; set; }

    public Exception ExceptionObject { get; set; }

    public bool Succeeded { get; set; }

    public bool HasError => !Succeeded;
}
