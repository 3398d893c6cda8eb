/*
 * Adds a typed Value to GenericResult and forwards error messages and exceptions to the base
 * constructors.
 */
using System;

namespace Briveren.Cab3.Pdi.Core.Api;

public class GenericResult<T> : GenericResult
{
    public GenericResult()
    {
    }

    public GenericResult(string errorMessage) : base(errorMessage)
    {
    }

    public GenericResult(Exception exception) : base(exception)
    {
    }

    public GenericResult(T value, string errorMessage = null) : base(errorMessage)
    {
        // A value may come with an error only if it is null. For a non-nullable value type, any
        // non-empty message throws here.
        if (value is not null && !string.IsNullOrEmpty(errorMessage))
            throw new InvalidOperationException("When the error message is provided, value must be null.");
        Value = value;
    }

    public T Value { get; set; }
}
