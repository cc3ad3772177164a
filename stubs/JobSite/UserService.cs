// Stand-in for the job site's web service: members' sign-in, contact and company details.
using System.Linq;
using System.Xml.Linq;

namespace Goodjob.Software.ServiceLayer.UserService
{
    public partial class AuthenticatedHeader
    {
        public string AccountID, Pin, EncryptedMacAddress;
    }

    public partial class UserInfo
    {
        public string ServiceSalerName, ServiceSalerPhone, Fax, HotPhone, HomePhone;
    }

    public partial class HrBasicInfo
    {
        public string MemName, LicenceNumber, Address, ContactPerson, ProperityName, RegisterFundName, CallingName, HomePage, CompanyIntroduction, ContactTel;
        public System.DateTime RegisterDate, FoundDate;
    }

    public partial class UserService
    {
        public AuthenticatedHeader AuthenticatedHeaderValue { get; set; }

        XElement Member(XElement root)
        {
            var h = AuthenticatedHeaderValue;
            return h == null ? null : Site.Member(root, h.AccountID, h.Pin, h.EncryptedMacAddress);
        }

        // 1 signed in; 0 no such login or a wrong password; 2 the header's key or partner account doesn't fit that member.
        public int UserLogin(string login, string password) => Site.Use(r =>
        {
            var m = r.Elements("Member").FirstOrDefault(x => (string)x.Attribute("Login") == login && (string)x.Attribute("Password") == password);
            return m == null ? 0 : m == Member(r) ? 1 : 2;
        });

        public int GetMemID() => Site.Use(r => Site.Int(Member(r), "MemID"));

        public UserInfo GetUserList() => Site.Use(r => Site.Read<UserInfo>(Member(r)?.Element("User")));

        // The member's n-th registered company (1 = the first).
        public HrBasicInfo GetCompanyRegisterList(int n) => Site.Use(r => Site.Read<HrBasicInfo>(Member(r)?.Elements("Company").ElementAtOrDefault(n - 1)));
    }
}
