/// <summary>
/// A plain (not scene) singleton, made on first use.
/// </summary>
public class kSingleton<T> where T : class, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}
