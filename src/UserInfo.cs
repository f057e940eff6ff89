namespace FT
{
    /// <summary>
    /// The signed-in user, kept in the session by the sign-in. The pages write its values into
    /// their inline script.
    /// </summary>
    public class UserInfo
    {
        public string UserId { get; set; }
        public string VendorId { get; set; }
        public string CipherValidity { get; set; }
        public bool IsTransLevel { get; set; }
        public bool IsPGLevel { get; set; }
        public bool IsDPLevel { get; set; }
        public bool IsPGFundWLevel { get; set; }
        public bool IsPGFundWCANLevel { get; set; }
        public bool IsPosConverion { get; set; }
        public bool IsCipherLnkEnabled { get; set; }
    }
}
