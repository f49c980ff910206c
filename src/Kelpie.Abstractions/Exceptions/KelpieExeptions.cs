/*
 * Four exception types that carry only a message and are told apart by their type, plus
 * AuthorizeResult. AuthorizeResult pairs a success flag with a deferred exception factory, so a
 * check can report its failure without throwing.
 */
namespace Kelpie.Abstractions.Exceptions;

public class FatalErrorKelpieException : Exception
{
    public FatalErrorKelpieException()
    {
        
    }
    public FatalErrorKelpieException(string message):base(message)
    {
        
    }
}

public class ForbiddenKelpieException : Exception
{
    public ForbiddenKelpieException()
    {
        
    }
    public ForbiddenKelpieException(string message) : base(message)
    {
    }

}

public class BadRequestKelpieException : Exception
{
    public BadRequestKelpieException()
    {
        
    }
    public BadRequestKelpieException(string message):base(message)
    {
        
    }
}

public class UnauthorizedKelpieException : Exception
{
    public UnauthorizedKelpieException()
    {
        
    }
    public UnauthorizedKelpieException(string message):base(message)
    {
        
    }
}

public class AuthorizeResult
{
    /// <summary>
    /// The factory is stored as given, so a null getException yields a failed result with no way to
    /// build an exception.
    /// </summary>
    public static AuthorizeResult Unauthorized(Func<Exception> getException) {
        return new AuthorizeResult
        {
            Success = false,
            GetException = getException
        };
    }
    /// <summary>
    /// Authorized leaves GetException null, so callers must test Success before invoking it.
    /// </summary>
    public static AuthorizeResult Authorized() {
        return new AuthorizeResult
        {
            Success =true
        };
    }
    public bool Success { get; set; }
    public Func<Exception> GetException { get; set; }
}
