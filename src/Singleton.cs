using UnityEngine;

/// <summary>
/// Lazily creates one shared instance of T on first access; double-checked locking ensures that
/// concurrent first calls still create only one instance.
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static readonly object syslock = new object();

    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (syslock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }
                }
            }
            return _instance;
        }
    }
}
