using System;
using System.Windows.Controls;

namespace Silverlight.Views
{
    /// <summary>
    /// The download element of ClassificationPage (DownLoadFile2): it holds the address of the file
    /// handler the page gives it.
    /// </summary>
    public class DownLoadFile : Control
    {
        public Uri ServiceUri { get; set; }
    }
}
