public enum WSResponseCodeEnum
{
	Null = 0,
	Error = 1,
	OK = 2,
	Multipart = 3,
	ServerError = 4,
	// A fetch is answered with a multipart reply, so its success is that code.
	Success = Multipart,
	/// <summary>
	/// Success shares the value 3 with Multipart, so a switch cannot list both.
	/// </summary>
	Unknown = 5,
	NotAuthenticated = 6,
	Dublicate = 7,
	NotFound = 8,
	Exception = 9
}
