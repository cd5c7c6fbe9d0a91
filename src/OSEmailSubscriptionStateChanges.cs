/// <summary>
/// Pairs two email subscription states, labelled to and from, with no behaviour.
/// </summary>
public class OSEmailSubscriptionStateChanges
{
   public OSEmailSubscriptionState to;
   public OSEmailSubscriptionState from;
}
