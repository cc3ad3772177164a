// Stand-in for the job site's web service: the résumés a member received, downloaded or was recommended.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Goodjob.Software.ServiceLayer.ResumeService
{
    public partial class AuthenticatedHeader
    {
        public string AccountID, Pin, EncryptedMacAddress;
    }

    // One of a member's résumé entries; DateID is the résumé library (jianliKu), MemFlag the member's handling status.
    public partial class HrResumeInfo
    {
        public int ID, MyUserID, DateID, MemFlag;
        public DateTime ImportDate;
        public string PosName;
    }

    public partial class BaseInfo
    {
        public string PerName, SexCN, NationalityName, CardNum, MaritalName, Hometown, Location, DegreeName;
        public DateTime Birthday;
        public int Age;
    }

    public partial class ContactInfo
    {
        public string ContactPhone, MobileNum, Email, ZipCode, IMNum;
    }

    // Dates are text ("2012-07-01"); EndDateName is "至今" while it goes on.
    public partial class EducationInfo
    {
        public string SchoolName, Speciality, BeginDate, EndDate, EndDateName, Certificate, DegreeName, SpecialityMemo;
    }

    public partial class WorkExpInfo
    {
        public string CompanyName, PosName, BeginDate, EndDate, EndDateName, WorkMemo;
    }

    public partial class TrainingInfo
    {
        public string CourseName, OrganName, BeginDate, EndDate, EndDateName, Certificate, TrainingMemo;
    }

    public partial class SkillInfo
    {
        public string SkillName, SkillLevel, GetWayName, GetDate, SkillMemo;
    }

    public partial class FulfilInfo { }

    public partial class ResumeService
    {
        public AuthenticatedHeader AuthenticatedHeaderValue { get; set; }

        XElement Member(XElement root)
        {
            var h = AuthenticatedHeaderValue;
            return h == null ? null : Site.Member(root, h.AccountID, h.Pin, h.EncryptedMacAddress);
        }

        IEnumerable<XElement> Entries(XElement root, int kind = 0) =>
            (Member(root)?.Elements("Entry") ?? Enumerable.Empty<XElement>()).Where(e => kind == 0 || Site.Int(e, "Kind") == kind)
            .OrderByDescending(e => Site.Date(e, "ImportDate"));

        static XElement Resume(XElement root, int myUserID, int jianliKu = 0) =>
            root.Elements("Resume").FirstOrDefault(x => Site.Int(x, "MyUserID") == myUserID && (jianliKu == 0 || Site.Int(x, "DateID") == jianliKu));

        // A résumé's details are open to a member who holds an entry of it.
        XElement Open(XElement root, int myUserID, int jianliKu) =>
            Entries(root).Any(e => Site.Int(e, "MyUserID") == myUserID) ? Resume(root, myUserID, jianliKu) : null;

        T One<T>(int myUserID, int jianliKu) where T : class, new() =>
            Site.Use(r => Site.Read<T>(Open(r, myUserID, jianliKu)?.Element(typeof(T).Name.Replace("Info", ""))));

        T[] All<T>(int myUserID, int jianliKu) where T : class, new() =>
            Site.Use(r => Open(r, myUserID, jianliKu)?.Elements(typeof(T).Name.Replace("Info", "")).Select(Site.Read<T>).ToArray());

        public HrResumeInfo GetHrResumeInfo(int myUserID, int jianliKu) =>
            Site.Use(r => Site.Read<HrResumeInfo>(Entries(r).FirstOrDefault(e => Site.Int(e, "MyUserID") == myUserID && Site.Int(e, "DateID") == jianliKu)));

        public HrResumeInfo GetMemFlag(int id, int kind) =>
            Site.Use(r => Site.Read<HrResumeInfo>(Entries(r, kind).FirstOrDefault(e => Site.Int(e, "ID") == id)));

        public HrResumeInfo GetOneDowResumeInfo(int myUserID) =>
            Site.Use(r => Site.Read<HrResumeInfo>(Entries(r, 2).FirstOrDefault(e => Site.Int(e, "MyUserID") == myUserID)));

        // The member's entries of the kind (1 application, 2 download, 3 recommendation) dated from..to, newest first.
        public HrResumeInfo[] GetMyUserIDLListString(DateTime from, DateTime to, int kind) =>
            Site.Use(r => Entries(r, kind).Where(e => Site.Date(e, "ImportDate").Date >= from.Date && Site.Date(e, "ImportDate").Date <= to.Date)
                .Select(Site.Read<HrResumeInfo>).ToArray());

        public BaseInfo GetBaseInfoList(int myUserID, int jianliKu)
        {
            var b = One<BaseInfo>(myUserID, jianliKu);
            if (b != null && b.Birthday != DateTime.MinValue)
            {
                b.Age = DateTime.Today.Year - b.Birthday.Year;
                if (b.Birthday.AddYears(b.Age) > DateTime.Today) b.Age--;
            }
            return b;
        }

        public ContactInfo GetContactInfoList(int myUserID, int jianliKu) => One<ContactInfo>(myUserID, jianliKu);
        public SkillInfo GetSkillInfoList(int myUserID, int jianliKu) => One<SkillInfo>(myUserID, jianliKu);
        public EducationInfo[] GetEducationInfoList(int myUserID, int jianliKu) => All<EducationInfo>(myUserID, jianliKu);
        public FulfilInfo[] GetFulfilInfoList(int myUserID, int jianliKu) => All<FulfilInfo>(myUserID, jianliKu);
        public TrainingInfo[] GetTrainingInfoList(int myUserID, int jianliKu) => All<TrainingInfo>(myUserID, jianliKu);
        public WorkExpInfo[] GetWorkExpInfoList(int myUserID, int jianliKu) => All<WorkExpInfo>(myUserID, jianliKu);

        // 1 success (a résumé downloaded before costs nothing), 2 expired member, 3 newly registered member,
        // 4 today's quota used, 5 total quota used, 6 no such résumé; 0 when the header names no member.
        public int GetDownloadResume(int myUserID) => Site.Use(r =>
        {
            var m = Member(r);
            if (m == null) return 0;
            if ((DateTime?)m.Attribute("Expires") < DateTime.Today) return 2;
            if ((bool?)m.Attribute("New") == true) return 3;
            var res = Resume(r, myUserID);
            if (res == null) return 6;
            var downs = Entries(r, 2).ToList();
            if (downs.Any(e => Site.Int(e, "MyUserID") == myUserID)) return 1;
            if (downs.Count(e => Site.Date(e, "ImportDate").Date == DateTime.Today) >= ((int?)m.Attribute("DayQuota") ?? int.MaxValue)) return 4;
            if (downs.Count >= ((int?)m.Attribute("TotalQuota") ?? int.MaxValue)) return 5;
            m.Add(new XElement("Entry", new XAttribute("ID", r.Descendants("Entry").Select(e => Site.Int(e, "ID")).DefaultIfEmpty().Max() + 1),
                new XAttribute("Kind", 2), new XAttribute("MyUserID", myUserID), new XAttribute("DateID", Math.Max(1, Site.Int(res, "DateID"))),
                new XAttribute("ImportDate", DateTime.Now.ToString("s")), new XAttribute("PosName", (string)res.Attribute("PosName") ?? ""), new XAttribute("MemFlag", 0)));
            return 1;
        });
    }
}
