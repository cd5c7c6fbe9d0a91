namespace Delta.Protocol
{
    /// <summary>
    /// The kinds of goods a mail or a reward carries.
    /// </summary>
    public enum eMailType
    {
        Gold = 1,
        Item,
        Cash,
        BattleCoin,
        EcoPoint,
    }
}
