namespace Delta.Protocol
{
    /// <summary>
    /// Another player's profile.
    /// </summary>
    public class UserInfoBrief
    {
        public string UID;
        public string NickName;
        public int Level;
        public string ProfileImgUrl;
    }
}
