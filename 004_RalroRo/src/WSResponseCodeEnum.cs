public enum WSResponseCodeEnum
{
	Null = 0,
	Error = 1,
	OK = 2,
	Multipart = 3,
	ServerError = 4
}
