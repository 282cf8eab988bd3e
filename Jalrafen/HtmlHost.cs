/*
 * Overlays HTML content on the Silverlight page at this element's position. On first load a div
 * with absolute position is created. It is filled either with SourceHtml as inner HTML or with an
 * iframe that loads SourceUri, and it is moved over the element whenever layout, size or the
 * plugin's onload changes. Changing either dependency property rebuilds the div's contents through
 * UpdateContent, which does nothing until the element has loaded. When an iframe loads, its
 * document is exposed through Document and announced by DocumentReady, and unloading detaches the
 * div and clears state so a later load rebuilds it.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;


namespace Jalrafen
{
    [ContentProperty("SourceHtml")]
    public class HtmlHost : FrameworkElement
    {
        /// <summary>
        /// Document of the loaded iframe, set only by OnFrameLoaded through the Document setter.
        /// </summary>
        private HtmlDocument document;
        /// <summary>
        /// Created lazily by FrameElement and reused for every later SourceUri.
        /// </summary>
        private HtmlElement frame;
        /// <summary>
        /// Guards OnLoaded against repeated Loaded events; UpdateContent does nothing while this is
        /// false.
        /// </summary>
        private bool isLoaded;
        /// <summary>
        /// True once the container has been appended to the page body; UpdatePosition appends it on
        /// its first visible call and OnUnloaded removes it.
        /// </summary>
        private bool isAttached;
        /// <summary>
        /// Div holding the HTML content; null before OnLoaded, after OnUnloaded, or when the HTML
        /// bridge is disabled.
        /// </summary>
        private HtmlElement container;
        public static readonly DependencyProperty SourceHtmlProperty;
        public static readonly DependencyProperty SourceUriProperty;
        static HtmlHost()
        {
            // SourceHtml defaults to an empty string and SourceUri to null; a change to either
            // rebuilds the container's contents.
            SourceHtmlProperty = DependencyProperty.Register("SourceHtml", typeof(string), typeof(HtmlHost), new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnSourceHtmlChanged)));
            SourceUriProperty = DependencyProperty.Register("SourceUri", typeof(Uri), typeof(HtmlHost), new PropertyMetadata(null, new PropertyChangedCallback(OnSourceUriChanged)));
        }
        /// <summary>
        /// Creates the iframe once as a 1-pixel element just off the left edge of the body and
        /// wires its onload to OnFrameLoaded; returns null when the HTML bridge is disabled.
        /// UpdateContent later moves it into the container.
        /// </summary>
        private HtmlElement FrameElement
        {
            get
            {
                if (frame != null)
                {
                    return frame;
                }
                if (HtmlPage.IsEnabled)
                {
                    frame = HtmlPage.Document.CreateElement("iframe");
                    frame.SetStyleAttribute("position", "absolute");
                    frame.SetStyleAttribute("width", "1px");
                    frame.SetStyleAttribute("height", "1px");
                    frame.SetStyleAttribute("left", "-5px");
                    frame.SetAttribute("left", "no");
                    frame.SetAttribute("frameBorder", "no");
                    frame.AttachEvent("onload", new EventHandler(OnFrameLoaded));
                    HtmlPage.Document.Body.AppendChild(frame);
                }
                return frame;
            }
        }
        /// <summary>
        /// Chooses the element whose two numeric properties are added to the overlay's position. It
        /// returns the plugin's parent div when the plugin is that div's only child, or when the
        /// plugin is the first of two children and the second is an iframe. In every other case it
        /// returns the plugin itself, so a div holding the plugin followed by a script element
        /// yields the plugin.
        /// </summary>
        private HtmlElement PluginHost
        {
            get
            {
                HtmlElement plugin = HtmlPage.Plugin;
                if (HtmlPage.Plugin.Parent.TagName.ToLower() != "div")
                {
                    return plugin;
                }
                if (HtmlPage.Plugin.Parent.Children.Count == 1)
                {
                    return HtmlPage.Plugin.Parent;
                }
                if (HtmlPage.Plugin.Parent.Children.Count == 2)
                {
                    if (HtmlPage.Plugin.Parent.Children[0] != HtmlPage.Plugin)
                    {
                        return plugin;
                    }
                    HtmlElement sibling = HtmlPage.Plugin.Parent.Children[1] as HtmlElement;
                    if (sibling == null)
                    {
                        return plugin;
                    }
                    if (sibling.TagName.ToLower() != "iframe")
                    {
                        return plugin;
                    }
                    return HtmlPage.Plugin.Parent;
                }
                return plugin;
            }
        }
        public HtmlDocument Document
        {
            get
            {
                return document;
            }
            private set
            {
                // DocumentReady is raised only when the value changes to a non-null document;
                // clearing it or setting the same document raises nothing.
                if (value != document)
                {
                    document = value;
                    if (document == null)
                    {
                        return;
                    }
                    OnDocumentReady(EventArgs.Empty);
                }
            }
        }
        public HtmlWindow Window
        {
            get
            {
                return frame.GetProperty("contentWindow") as HtmlWindow;
            }
        }
        public string SourceHtml
        {
            get
            {
                return (string)GetValue(SourceHtmlProperty);
            }
            set
            {
                SetValue(SourceHtmlProperty, value);
            }
        }
        public Uri SourceUri
        {
            get
            {
                return (Uri)GetValue(SourceUriProperty);
            }
            set
            {
                SetValue(SourceUriProperty, value);
            }
        }
        public event EventHandler DocumentReady;
        /// <summary>
        /// Each layout-related event repositions the overlay, while Loaded builds it and Unloaded
        /// tears it down.
        /// </summary>
        public HtmlHost()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
            LayoutUpdated += new EventHandler(OnLayoutUpdated);
        }
        protected virtual void OnDocumentReady(EventArgs e)
        {
            if (DocumentReady != null)
            {
                DocumentReady(this, e);
            }
        }
        private void UpdatePosition()
        {
            if (container == null)
            {
                return;
            }
            if (!HtmlPage.IsEnabled)
            {
                return;
            }
            // Bounds stay empty when the element has no size or is not visible, which sends
            // control to the hiding branch below.
            Rect bounds = new Rect(0, 0, 0, 0);
            Size renderSize = RenderSize;
            if (renderSize.Width > 0 && RenderSize.Height > 0 && Visibility == Visibility.Visible)
            {
                // Position is taken relative to the application's root visual and then shifted by
                // two properties read from the plugin host; values that are not doubles are
                // ignored.
                Point origin = TransformToVisual(Application.Current.RootVisual).Transform(new Point(0, 0));
                bounds = new Rect(origin, RenderSize);
                HtmlElement pluginHost = PluginHost;
                object offsetX = pluginHost.GetProperty(global::StringTable.StringTable.uMNeEhpHw9(6276));
                if (offsetX is double)
                {
                    bounds.X += (double)offsetX;
                }
                object offsetY = pluginHost.GetProperty(global::StringTable.StringTable.uMNeEhpHw9(6300));
                if (offsetY is double)
                {
                    bounds.Y += (double)offsetY;
                }
            }
            // Hiding uses both display and opacity; a container that was never attached stays out
            // of the body.
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                container.SetStyleAttribute("display", "none");
                container.SetStyleAttribute("opacity", "0");
                return;
            }
            // The first visible placement appends the container, and later placements only undo
            // the hiding styles.
            if (!isAttached)
            {
                HtmlPage.Document.Body.AppendChild(container);
                isAttached = true;
            }
            else
            {
                container.SetStyleAttribute("display", "block");
                container.SetStyleAttribute("opacity", "1");
            }
            // For example, an element 200 by 100 at root position (10, 20) with host offsets 5 and
            // 8 is placed at left 15px and top 28px, 200px wide and 100px high.
            container.SetStyleAttribute("left", bounds.X.ToString() + "px");
            container.SetStyleAttribute("top", bounds.Y.ToString() + "px");
            container.SetStyleAttribute("width", bounds.Width.ToString() + "px");
            container.SetStyleAttribute("height", bounds.Height.ToString() + "px");
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (isLoaded)
            {
                return;
            }
            isLoaded = true;
            if (HtmlPage.IsEnabled)
            {
                container = HtmlPage.Document.CreateElement("div");
                // The hash code is part of the id, so hosts with different hash codes get
                // different ids.
                container.SetAttribute("id", "div" + this.GetHashCode());
                container.SetStyleAttribute("position", "absolute");
                container.SetStyleAttribute("display", global::StringTable.StringTable.uMNeEhpHw9(6380));
                HtmlElement pluginHost = PluginHost;

                // Both the host and, if it differs, the plugin itself reposition the overlay when
                // their onload fires.
                pluginHost.AttachEvent("onload", new EventHandler(OnPluginLoaded));
                if (pluginHost != HtmlPage.Plugin)
                {
                    HtmlPage.Plugin.AttachEvent("onload", new EventHandler(OnPluginLoaded));
                }
            }
            UpdateContent();
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (container == null)
            {
                return;
            }
            HtmlElement pluginHost = PluginHost;
            // Mirrors the attachment made in OnLoaded, for the host and, if it differs, for the
            // plugin.
            pluginHost.DetachEvent("onload", new EventHandler(OnPluginLoaded));
            if (pluginHost != HtmlPage.Plugin)
            {
                HtmlPage.Plugin.DetachEvent("onload", new EventHandler(OnPluginLoaded));
            }
            if (isAttached)
            {
                HtmlPage.Document.Body.RemoveChild(container);
                isAttached = false;
            }
            // Clearing both fields lets the next Loaded event build a fresh container.
            container = null;
            isLoaded = false;
        }
        private void OnFrameLoaded(object sender, EventArgs e)
        {
            // Reads the iframe's window and then its document; if either is missing, Document
            // keeps its previous value.
            HtmlWindow contentWindow = frame.GetProperty("contentWindow") as HtmlWindow;
            if (contentWindow == null)
            {
                return;
            }
            HtmlDocument contentDocument = contentWindow.GetProperty("document") as HtmlDocument;
            if (contentDocument == null)
            {
                return;
            }
            Document = contentDocument;
        }
        private static void OnSourceUriChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HtmlHost)d).UpdateContent();
        }
        private void UpdateContent()
        {
            if (!HtmlPage.IsEnabled)
            {
                return;
            }
            if (isLoaded == false)
            {
                return;
            }
            // Old content, including a previously appended iframe, is removed before the new
            // content is added.
            while (container.Children.Count > 0)
            {
                container.RemoveChild((HtmlElement)container.Children[0]);
            }
            // SourceUri takes precedence, and SourceHtml is ignored while it is set. In the iframe
            // branch the div is hidden, and UpdatePosition sets display back to block on a visible
            // call once the container is attached.
            if (SourceUri == null)
            {
                container.SetStyleAttribute("display", "block");
                SetInnerHtml(container, SourceHtml);
            }
            else
            {
                container.SetStyleAttribute("display", "none");
                container.AppendChild(FrameElement);
                FrameElement.SetAttribute("src", SourceUri.ToString());
            }
            UpdatePosition();
        }
        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            UpdatePosition();
        }
        private void OnPluginLoaded(object sender, EventArgs e)
        {
            UpdatePosition();
        }
        private void SetInnerHtml(HtmlElement element, string html)
        {
            // Firefox gets innerHTML set as a DOM property; other browsers get it through
            // SetAttribute.
            if (HtmlPage.BrowserInformation.Name == "Firefox")
            {
                element.SetProperty("innerHTML", html);
            }
            else
            {
                element.SetAttribute("innerHTML", html);
            }
        }
        private static void OnSourceHtmlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HtmlHost)d).UpdateContent();
        }
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdatePosition();
        }
    }
}
