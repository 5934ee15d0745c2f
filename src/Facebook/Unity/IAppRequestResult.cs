namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a result for a App request dialog session.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        string RequestID { get; }

        /// <summary>
        /// Only an enumerable is exposed, so counting recipients means walking the sequence.
        /// </summary>
        IEnumerable<string> To { get; }
    }
}
