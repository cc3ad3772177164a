/*
 * Wraps the Goodjob service layer for the HR module: it reads the MelviriaZhanghao account from an
 * ObjectSpace, turns it into authentication headers for the user and resume services, logs in,
 * fetches résumé parts, and builds and opens web pages. The service objects are static and shared,
 * and each Create call writes a fresh header onto the same instance and returns it, so that header
 * stays in effect for later calls until the next Create replaces it. Every call to the user or
 * resume service comes after a Create call, which throws when the account is missing or lacks a
 * login or password.
 */
using System;
using System.Collections.Generic;
using Goodjob.Software.ServiceLayer.ResumeService;
using Goodjob.Software.ServiceLayer.UserService;
using Goodjob.Software.ServiceLayer;
using Goodjob.Software.ServiceLayer.SoftService;
using DevExpress.Xpo;
using DevExpress.ExpressApp;
using HR.Module.Melviria;
using HR.Module.Info;

namespace HR.Module
{
    public class MelviriaHelper
    {
        /// <summary>
        /// Shared by all callers; CreateUserServiceDal replaces its AuthenticatedHeaderValue on
        /// each call, and UpdateSoftLogin reads from it after IsLoggedIn has set that header.
        /// </summary>
        static UserService UserServiceDal = new UserService();
        /// <summary>
        /// Supplies AccountID and Pin for both kinds of header and builds the page URLs.
        /// </summary>
        static Header HeaderBLL = new Header();
        static ResumeService ResumeServiceDal = new ResumeService();
        static SoftService SoftServiceDal = new SoftService();

        /// <summary>
        /// A null username or password becomes an empty string before the call, but
        /// CreateUserServiceDal still requires a complete stored account and takes the header key
        /// from it, not from these arguments.
        /// </summary>
        public static int Login(string username, string password, ObjectSpace os)
        {
            return CreateUserServiceDal(os).UserLogin(username ?? "",password ?? "");
        }

        public static int Login(ObjectSpace os)
        {
            MelviriaZhanghao melviria = GetMelviriaZhanghao(os);
            // Returned unchanged when no usable account is stored, in which case the service is
            // not called; any other value comes from UserLogin.
            int retval = 3;

            if (melviria != null && !string.IsNullOrEmpty(melviria.Login) && !string.IsNullOrEmpty(melviria.Password))
            {
                retval = CreateUserServiceDal(os).UserLogin(melviria.Login, melviria.Password);
            }

            return retval;
        }

        public static UserService CreateUserServiceDal(ObjectSpace os)
        {
            string macAddress = "";
            MelviriaZhanghao melviria = MelviriaZhanghao.GetMelviriaZhanghao(os);

            // The empty branch is the passing case: only a null account, an empty Login or an
            // empty Password reaches the throw.
            if (melviria != null && !string.IsNullOrEmpty(melviria.Login) && !string.IsNullOrEmpty(melviria.Password))
            { }
            else
            {
                throw new Exception("尚未正确设置俊才账号！");
            }
            // The stored EncryptedKey goes into the header's EncryptedMacAddress as it is, with no
            // further processing here.
            macAddress = melviria.EncryptedKey;

            // Fully qualified because each service namespace declares its own AuthenticatedHeader;
            // the resume version below has the same fields but is a different type.
            Goodjob.Software.ServiceLayer.UserService.AuthenticatedHeader ah = new Goodjob.Software.ServiceLayer.UserService.AuthenticatedHeader();
            ah.AccountID = HeaderBLL.AccountID;
            ah.Pin = HeaderBLL.Pin;
            ah.EncryptedMacAddress = macAddress;

            UserServiceDal.AuthenticatedHeaderValue = ah;

            return UserServiceDal;
        }

        public static ResumeService CreateResumeServiceDal(ObjectSpace os)
        {
            string macAddress = "";
            MelviriaZhanghao melviria = MelviriaZhanghao.GetMelviriaZhanghao(os);

            if (melviria != null && !string.IsNullOrEmpty(melviria.Login) && !string.IsNullOrEmpty(melviria.Password))
            { }
            else
            {
                throw new Exception("尚未正确设置俊才账号！");
            }
            macAddress = melviria.EncryptedKey;

            Goodjob.Software.ServiceLayer.ResumeService.AuthenticatedHeader ah = new Goodjob.Software.ServiceLayer.ResumeService.AuthenticatedHeader();
            ah.AccountID = HeaderBLL.AccountID;
            ah.Pin = HeaderBLL.Pin;
            ah.EncryptedMacAddress = macAddress;

            ResumeServiceDal.AuthenticatedHeaderValue = ah;

            return ResumeServiceDal;
        }

        /// <summary>
        /// Only a UserLogin result of 1 counts as logged in; the 3 returned for a missing account,
        /// every other result and any exception all give false. When the account is usable, the
        /// call also leaves the shared user service's header set for this ObjectSpace.
        /// </summary>
        public static bool IsLoggedIn(ObjectSpace os)
        {
            try
            {
                int result = Login(os);
                if (result == 1)
                    return true;
            }
            catch
            {
                return false;
            }
            return false;
        }

        public static void FabuZhaopin(ObjectSpace os)
        {
            // CreateUserServiceDal first refuses a missing or incomplete account with its message.
            int memId = CreateUserServiceDal(os).GetMemID();
            MelviriaZhanghao melviria = GetMelviriaZhanghao(os);
            string username = melviria.Login;
            string password = melviria.Password;

            // Passes a fixed jianliKu of 1 and myUserId of -1; only memId comes from the service.
            FabuZhaopin(username, password, memId, 1, -1);
        }

        public static void FabuZhaopin(string username, string password, int memId, int jianliKu, int myUserId)
        {
            string url = HeaderBLL.Url(username, password, 0, 1, memId, -1, "", jianliKu, myUserId);
            OpenPage(url);
        }

        /// <summary>
        /// Opens the page in the default browser: through the desktop's opener xdg-open on Unix,
        /// where Mono doesn't hand a URL to it, and through the shell elsewhere.
        /// </summary>
        public static void OpenPage(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
            else
                System.Diagnostics.Process.Start(url);
        }

        public static void OpenMelviriaJianliDetailWebLink(ObjectSpace os, MelviriaJianli jl)
        {
            // CreateUserServiceDal first refuses a missing or incomplete account with its message.
            int memId = CreateUserServiceDal(os).GetMemID();
            MelviriaZhanghao melviria = GetMelviriaZhanghao(os);
            string username = melviria.Login;
            string password = melviria.Password;

            // The résumé's Leixing is cast to int for the URL, and JianliID is passed as jlID,
            // which the overload sends both as the first argument and as the last one.
            OpenMelviriaJianliDetailWebLink(username, password, memId, jl.JianliID, (int)jl.Leixing, jl.Zhiwei, jl.JianliKu);
        }

        public static void OpenMelviriaJianliDetailWebLink(string username, string password, int memId, int jlID, int leixing, string zhiwei, int jianliKu)
        {
            string url = HeaderBLL.Url(username, password, jlID, 2, memId, leixing, zhiwei, jianliKu, jlID);
            OpenPage(url);
        }

        public static MelviriaZhanghao GetMelviriaZhanghao(ObjectSpace os)
        {
            return MelviriaZhanghao.GetMelviriaZhanghao(os);
        }

        /// <summary>
        /// Each of these getters builds the resume service with a fresh header and forwards its ids
        /// unchanged; an incomplete account throws before any request is made.
        /// </summary>
        public static HrResumeInfo GetResume(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetHrResumeInfo(myUserID, jianliKu);
        }

        public static HrResumeInfo GetResumeStatus(int jianlID, MelviriaJianliLeixing leixin, ObjectSpace os)
        {
            return CreateResumeServiceDal(os).GetMemFlag(jianlID, (int)leixin);
        }

        public static BaseInfo GetBaseInfo(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetBaseInfoList(myUserID, jianliKu);
        }

        public static ContactInfo GetContactInfo(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetContactInfoList(myUserID, jianliKu);
        }

        public static IList<EducationInfo> GetEducationInfoList(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetEducationInfoList(myUserID, jianliKu);
        }

        public static IList<FulfilInfo> GetFulfilInfoList(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetFulfilInfoList(myUserID, jianliKu);
        }

        public static SkillInfo GetSkillInfo(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetSkillInfoList(myUserID, jianliKu);
        }

        public static IList<TrainingInfo> GetTrainingInfoList(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetTrainingInfoList(myUserID, jianliKu);
        }

        public static IList<WorkExpInfo> GetWorkExpInfoList(int myUserID, ObjectSpace os, int jianliKu)
        {
            return CreateResumeServiceDal(os).GetWorkExpInfoList(myUserID, jianliKu);
        }

        public static int GetDownloadResumeStatus(int myUserID, ObjectSpace os)
        {
            return CreateResumeServiceDal(os).GetDownloadResume(myUserID);
        }

        public static HrResumeInfo GetOneDownloadResumeInfo(int myUserID, ObjectSpace os)
        {
            return CreateResumeServiceDal(os).GetOneDowResumeInfo(myUserID);
        }

        /// <summary>
        /// These use the shared SoftService with no header and no ObjectSpace, so they need no
        /// stored account here.
        /// </summary>
        public static IList<DocsInfo> GetDocsInfoList()
        {
            return SoftServiceDal.GetDocsInfoList();
        }

        public static IList<ArticleInfo> GetArticleInfoList()
        {
            return SoftServiceDal.GetArticleInfoList();
        }

        /// <summary>
        /// Reports the company or account to the soft service and never lets an exception escape:
        /// any failure in the lookups, the login or the call itself is swallowed.
        /// </summary>
        public static void UpdateSoftLogin(ObjectSpace os)
        {
            try
            {
                string name = "";
                int memid = 0;
                string mac = "";

                QiyeXinxi qiyexinxi = os.FindObject<QiyeXinxi>(null);
                if (qiyexinxi != null)
                {
                    name = qiyexinxi.Name;
                    mac = qiyexinxi.GongsiDianhua;
                }
                
                MelviriaZhanghao Zhanghao = os.FindObject<MelviriaZhanghao>(null);
                if (Zhanghao != null)
                {
                    // On a successful login, the account values replace the company ones and memid
                    // is read from the shared UserServiceDal, whose header IsLoggedIn has just
                    // set; calling GetMemID before IsLoggedIn would use whatever header an earlier
                    // call left.
                    if (IsLoggedIn(os))
                    {
                        memid = UserServiceDal.GetMemID();
                        name = Zhanghao.Login;
                        mac = Zhanghao.EncryptedKey;
                    }
                }
                // Sends unless both name and mac are empty; for example, a company with a name, no
                // phone and no account sends its name, memid 0 and an empty mac.
                if (!(string.IsNullOrEmpty(name) && string.IsNullOrEmpty(mac)))
                {
                    SoftServiceDal.UpdateSoftLogin(name, memid, mac);
                }
            }
            catch
            { }
        }
    }
}
