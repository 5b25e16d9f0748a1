/// <summary>
/// Holds one T, created on first use and handed back after.
/// </summary>
public static class Singleton<T> where T : class, new()
{
    static T instance;

    public static T Instance
    {
        get { return instance ?? (instance = new T()); }
    }
}
