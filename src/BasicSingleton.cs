/// <summary>
/// Singleton of a plain class, created on first use.
/// </summary>
public class BasicSingleton<T> where T : class, new()
{
    private static T s_Instance;

    public static T Instance
    {
        get { return s_Instance ?? (s_Instance = new T()); }
    }
}
