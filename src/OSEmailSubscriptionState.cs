/// <summary>
/// Plain data holder for an email subscription: user id, address and subscribed flag.
/// </summary>
public class OSEmailSubscriptionState
{
   public string emailUserId;
   public string emailAddress;
   public bool subscribed;
}
