/*
 * Shows a 640 by 480 window whose whole content is an autoplaying MediaElement. Its source is
 * built once, at construction, as a relative URI under ../download/ from GlobalState.BasePath, so
 * that path must be set first.
 */
using System;
using System.Windows.Controls;
using Silverlight.Views;

namespace Jalrafen
{
    /// <summary>
    /// 视频播放框（资源审核，及其他资源页面的同类窗口）：播放 GlobalState.BasePath 指向的视频文件
    /// </summary>
    public class ChildWindow_spbf : ChildWindow
    {
        public ChildWindow_spbf(AuditPage ck_wjsh) : this()
        {
        }

        protected ChildWindow_spbf()
        {
            this.Width = 640;
            this.Height = 480;
            MediaElement player = new MediaElement();
            player.AutoPlay = true;
            player.Source = new Uri("../download/" + GlobalState.BasePath, UriKind.Relative);
            this.Content = player;
        }
    }
}
