using System;
using System.Windows.Controls;
using Silverlight.Views;

namespace Jalrafen
{
    /// <summary>
    /// 视频播放框（教学资源）：播放 GlobalState.BasePath 指向的视频文件
    /// </summary>
    public class ChildWindow_jyzy_spbf : ChildWindow
    {
        public ChildWindow_jyzy_spbf(ClassificationPage ck_wjsh)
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
