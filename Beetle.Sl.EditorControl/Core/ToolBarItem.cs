/*
 * Defines the view-model base for toolbar entries, plus a group that collects them and two empty
 * class-only marker attributes. A subclass supplies Name and may override the visual type,
 * content, popup content and command handlers. Load attaches the Editor. Command and PopupCommand
 * are built on first read and cached, and both are gated by CanExecuteCommand. The default popup
 * handler flips IsSelected and IsOpenPopup together. Content turns ImageButtonUri into a 16x16
 * image through a bitmap owned by each item.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace Beetle.Sl.EditorControl.Core
{
    /// <summary>
    /// Carries no data, may appear once per class and is not inherited by subclasses.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class ToolBarItemAttribute : System.Attribute { }


    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class CommandAttribute : System.Attribute { }


    public class ToolBarGroup : ViewModel
    {
        System.Collections.ObjectModel.ObservableCollection<IToolBarItem> _items;
        /// <summary>
        /// Created on first read, so it is never null. With no setter, the same collection instance
        /// serves the group for its lifetime.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IToolBarItem> Items
        {
            get
            {
                if (_items == null)
                {
                    _items = new System.Collections.ObjectModel.ObservableCollection<IToolBarItem>();
                }
                return _items;
            }
        }
    }

    public abstract class ToolBarItem : ViewModel, IToolBarItem
    {
        bool _isEnabled = true;
        bool _isSelected = false;
        UIElement _content = null;
        ICommand _Command;
        ICommand _popupCommand;
        Uri _imageButtonUri;
        bool _isOpenPopup;
        object _toolTip;

        /// <summary>
        /// One bitmap per item, created up front. ImageButtonUri only changes its UriSource, so the
        /// Image cached by Content keeps showing the latest URI.
        /// </summary>
        BitmapImage buttonBmp = new BitmapImage();
        Editor _editor;

        #region IToolBarItem Members

        public abstract string Name { get; }

        /// <summary>
        /// Assigned only through Load, so it stays null until Load runs.
        /// </summary>
        public Editor Editor { get { return _editor; } private set { _editor = value; } }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                RaisePropertyChanged("IsEnabled");
            }
        }

        public object ToolTip
        {
            get
            {
                return _toolTip;
            }
            set
            {
                _toolTip = value;
                RaisePropertyChanged("ToolTip");
            }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsOpenPopup
        {
            get { return _isOpenPopup; }
            set
            {
                _isOpenPopup = value;
                RaisePropertyChanged("IsOpenPopup");
            }
        }

        public ICommand Command
        {
            // Created once and cached. Both commands use CanExecuteCommand, so IsEnabled gates the
            // main and popup actions alike.
            get
            {
                if (_Command == null)
                {
                    _Command = new DelegateCommand(OnCommand, CanExecuteCommand);
                }
                return _Command;
            }
        }

        public ICommand PopupCommand
        {
            get
            {
                if (_popupCommand == null)
                {
                    _popupCommand = new DelegateCommand(OnPopupCommand, CanExecuteCommand);
                }
                return _popupCommand;
            }
        }

        /// <summary>
        /// The base returns Button; subclasses override this to pick another presentation.
        /// </summary>
        public virtual ToolBarItemVisualTypeEnum ToolBarItemVisualType
        {
            get { return ToolBarItemVisualTypeEnum.Button; }
        }

        public virtual UIElement Content
        {
            get
            {
                // Returns null until a URI is set, then builds the Image once. Clearing the URI
                // later makes this getter return null again but keeps the cached Image for reuse.
                if (ImageButtonUri == null) { return null; }

                if (_content == null)
                {
                    _content = new Image()
                    {
                        Source = buttonBmp,
                        Width = 16,
                        Height = 16
                    };
                }
                return _content;
            }
        }

        public virtual UIElement PopupContent
        {
            get { return null; }
        }

        public virtual Uri ImageButtonUri
        {
            get { return _imageButtonUri; }
            set
            {
                _imageButtonUri = value;
                // No change notification is raised here for ImageButtonUri or Content, so bindings
                // learn of a new image only through the shared bitmap.
                buttonBmp.UriSource = value;
            }
        }

        public virtual void UpdateVisual() { }

        #endregion

        #region Public Method

        /// <summary>
        /// The base only stores the editor. An override that skips base.Load leaves Editor null.
        /// </summary>
        public virtual void Load(Editor editor) { this.Editor = editor; }

        public virtual void OnCommand(object arg) { }

        public virtual void OnPopupCommand(object arg)
        {
            // Both values toggle rather than being set. If either one was changed elsewhere,
            // repeated invocations keep them out of step.
            IsSelected = !IsSelected;
            IsOpenPopup = !IsOpenPopup;
        }

        public virtual bool CanExecuteCommand()
        {
            // This is the single gate for both cached commands, so an override changes when the
            // main and popup actions are allowed.
            return IsEnabled;
        }
        #endregion
    }
}
