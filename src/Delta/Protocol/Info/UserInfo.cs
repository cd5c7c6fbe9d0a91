namespace Delta.Protocol
{
    /// <summary>
    /// The player's own info, as the UserInfo answer carries it.
    /// </summary>
    public class UserInfo
    {
        public string UID;
        public int Level;
        public int VipLevel;
        public int Gold;
        public int Cash;
        public int Stamina;
        public FishBookInfo[] FishBook = new FishBookInfo[0];
    }
}
