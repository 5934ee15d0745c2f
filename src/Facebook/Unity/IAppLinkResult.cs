namespace Facebook.Unity
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines a result for a App link request
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }

        string Ref { get; }

        /// <summary>
        /// Values are untyped objects, so callers must cast each extra they read.
        /// </summary>
        IDictionary<string, object> Extras { get; }
    }
}
