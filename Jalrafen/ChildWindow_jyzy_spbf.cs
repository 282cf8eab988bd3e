/*
 * Takes a ClassificationPage and, through the implicit call to the protected ChildWindow_spbf
 * constructor, gets the same autoplaying player.
 */
using System.Windows.Controls;
using Silverlight.Views;

namespace Jalrafen
{
    /// <summary>
    /// 视频播放框（教学资源）：播放 GlobalState.BasePath 指向的视频文件
    /// </summary>
    public class ChildWindow_jyzy_spbf : ChildWindow_spbf
    {
        public ChildWindow_jyzy_spbf(ClassificationPage ck_wjsh)
        {
        }
    }
}
