/*
 * Holds Simplified Chinese prompt texts as constants named by number, which skip from _6 to _98
 * and _104; _1 and _104 hold the same text.
 */
namespace Jalrafen.fanyi
{
    /// <summary>
    /// 登录窗口（LoginWindow）的提示文字：简体中文
    /// </summary>
    public static class _1简体中文
    {
        public const string _0 = "用户名不能为空!";
        public const string _1 = "提示";
        public const string _2 = "密码不能为空!";
        public const string _3 = "验证码不能为空或者输入错误!";
        public const string _4 = "程序正在运行，请等待！";
        public const string _5 = "用户名或者密码错误！请重试！";
        public const string _6 = "试用户数超额程序已经关闭！";
        public const string _98 = "出现错误：";
        public const string _104 = "提示";
    }
}
