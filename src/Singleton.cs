using System;

/// <summary>
/// One shared instance of T, made on first use. T may keep its constructor private: the instance
/// is created by reflection. A class also reached as X.Instance derives from Singleton&lt;X&gt;.
/// </summary>
public class Singleton<T> where T : class
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)Activator.CreateInstance(typeof(T), true);
            }
            return instance;
        }
    }
}
