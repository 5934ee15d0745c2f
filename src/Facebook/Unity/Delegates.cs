using System;

namespace Facebook.Unity
{
    /// <summary>
    /// Delegate for Facebook call results.
    ///
    /// This is preferred over UnityEvents as it allows lambdas.
    /// </summary>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
}
