/*
 * A single callback contract for passing exceptions to a handler.
 */
using System;

namespace QuaroRix.Helpers;

public interface IErrorHandler
{
    void HandleError(Exception ex);
}
