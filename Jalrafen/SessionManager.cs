/*
 * Keeps one static, string-keyed dictionary of objects that any code can read, add to or replace.
 */
using System.Collections.Generic;

namespace Jalrafen
{
    /// <summary>
    /// Session状态管理类，用于获取或设置Session
    /// </summary>
    public static class SessionManager
    {
        /// <summary>
        /// 各种Session集合，以Key/Value形式存储
        /// </summary>
        public static Dictionary<string,object> Session { get; set; }

        static SessionManager() {
            // The static constructor runs before first access, so Session starts as an empty
            // dictionary rather than null.
            SessionManager.Session = new Dictionary<string,object>();
        }
    }
}
