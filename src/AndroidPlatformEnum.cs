/// <summary>
/// Names the Android platform variant: Google or Amazon.
/// </summary>
public enum AndroidPlatformEnum  {
	Google,
	Amazon
}
