/*
 * Holds a size value that starts at 8 and a Visibility. Both go through ViewModel's
 * RaisePropertyChanged, so bindings update.
 */
using System.Windows;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.Controls
{
    public class SizeInfo : ViewModel
    {
        private int _size = 8;
        private Visibility _visibility;

        public int Size
        {
            get { return _size; }
            set
            {
                // There is no equality check, so assigning the current value still raises a change
                // notification.
                _size = value;
                RaisePropertyChanged("Size");
            }
        }

        public Visibility Visibility
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                RaisePropertyChanged("Visibility");
            }
        }
    }
}
