namespace Facebook.Unity
{
    /// <summary>
    /// Possible Http Methods
    /// </summary>
    public enum HttpMethod
    {
        /// <summary>
        /// GET is the zero value, so an unset HttpMethod means GET.
        /// </summary>
        GET,
        POST,
        DELETE,
    }
}
