/// <summary>
/// The answer to a look-up by key: whether it succeeded and what was found.
/// </summary>
public class RequestData<K, V>
{
	public readonly K key;
	readonly V info;
	readonly bool succeed;

	public RequestData(K key, V info, bool succeed)
	{
		this.key = key;
		this.info = info;
		this.succeed = succeed;
	}

	public bool IsRequestSucceed()
	{
		return succeed;
	}

	public V GetInfo()
	{
		return info;
	}
}
