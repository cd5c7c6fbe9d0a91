/// <summary>
/// The answer to a look-up by a key of type K: whether it succeeded and what was found.
/// </summary>
public class RequestData<K, V>
{
	readonly V info;
	readonly bool succeed;

	public RequestData(V info, bool succeed)
	{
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
