using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ServiceModel.DomainServices.Client;
using System.ServiceModel.DomainServices.Client.ApplicationServices;
using System.ComponentModel.DataAnnotations;
namespace Jalrafen
{
    /// <summary>
    /// Static fields shared by the whole application, so only one user's session is held at a time.
    /// </summary>
    public class GlobalState
    {
        /// <summary>
        /// glyMainPage reads this in its constructor and again in its first timer tick.
        /// </summary>
        public static bool IsLogin = false;
        public static string jmmy = "YOUR_SECRET_KEY";
        public static string salt = "YOUR_SALT";
        /// <summary>
        /// 获取到的盐值 加密器
        /// </summary>
        public static string hqjqm="";
        /// <summary>
        /// 是否允许注册
        /// </summary>
        public static bool isrjzc = false;
        /// <summary>
        /// 用户名
        /// </summary>
        public static string yhm="";
        /// <summary>
        /// 用户权限
        /// </summary>
        public static string yhqx="";
        /// <summary>
        /// 真实姓名
        /// </summary>
        public static string zsxm="";
        /// <summary>
        /// E-mail
        /// </summary>
        public static string email="";
        /// <summary>
        /// 部门编号
        /// </summary>
        public static string ssbm="";

        /// <summary>
        /// 多方验收，验收用户邮箱地址
        /// </summary>
        public static string dfyhemail="";
        /// <summary>
        /// 多方验收，验收用户的用户名
        /// </summary>
        public static string dfyhm="";
        /// <summary>
        /// 验收用户的权限
        /// </summary>
        public static string OtherUserRight="";
        /// <summary>
        /// 多方验收，验收用户的真实姓名
        /// </summary>
        public static string dfzsxm="";
        /// <summary>
        /// 获取系统中设置的审批方式
        /// </summary>
        public static int hqxzsf=0;
        /// <summary>
        /// 获取系统中设置的生成方式
        /// </summary>
        public static int hqscfs=0;
        public static string BasePath = "";
        /// <summary>
        /// WCF服务地址
        /// </summary>
        public static string WCFfwdz = "";
        /// <summary>
        /// 网站地址
        /// </summary>
        public static string URLPath = "";
    }
}
