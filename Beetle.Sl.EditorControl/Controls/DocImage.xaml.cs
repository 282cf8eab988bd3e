/*
 * Shows an image held as bytes inside the editor and lets the user resize it by dragging a handle.
 * SetBytes and SetXaml store the bytes and decode them into mainImage, and Serialize writes the
 * same bytes out as Base64 in ResString, which is the form SetXaml reads back. A drag begins with
 * a left-button press on dragEllipse, which hooks MouseMove to size a preview frame. Releasing the
 * button unhooks it and applies the final size. ResourceLoaded attaches the editor, and from then
 * on the handle is shown only in Designer status.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Beetle.Sl.EditorControl.Core;

namespace Beetle.Sl.EditorControl.Controls
{
    public partial class DocImage : UserControl, IEditorControl
    {
        /// <summary>
        /// Drag positions are measured relative to this control. startPoint and endPoint hold
        /// values only between a press and a release on the handle.
        /// </summary>
        private Point? startPoint = null;
        private Point? endPoint = null;
        private Point? currentPoint = null;

        private byte[] imageBytes = null;

        public DocImage()
        {
            InitializeComponent();
            dragEllipse.MouseLeftButtonDown += new MouseButtonEventHandler(dragEllipse_MouseLeftButtonDown);
            dragEllipse.MouseLeftButtonUp += new MouseButtonEventHandler(dragEllipse_MouseLeftButtonUp);
        }

        void dragEllipse_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps move and release events coming while the pointer is
            // outside the small handle.
            dragEllipse.CaptureMouse();

            // The preview frame starts at the control's current rendered size, and MouseMove then
            // grows or shrinks it.
            frameEllipse.Width = this.ActualWidth;
            frameEllipse.Height = this.ActualHeight;
            frameEllipse.Visibility = Visibility.Visible;
            popup.IsOpen = true;

            startPoint = e.GetPosition(this);
            this.MouseMove += new MouseEventHandler(DocImage_MouseMove);
        }

        private void DocImage_MouseMove(object sender, MouseEventArgs e)
        {
            currentPoint = e.GetPosition(this);

            // The new size is the current size plus the pointer's offset from the drag start. For
            // example, a width of 200 with the pointer moved from X 190 to X 240 gives 250.
            // Math.Abs keeps the result positive when the pointer is dragged back past the
            // opposite edge.
            frameEllipse.Width = Math.Abs(this.ActualWidth + currentPoint.Value.X - startPoint.Value.X);
            frameEllipse.Height = Math.Abs(this.ActualHeight + currentPoint.Value.Y - startPoint.Value.Y);
        }

        private void dragEllipse_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.MouseMove -= new MouseEventHandler(DocImage_MouseMove);

            dragEllipse.ReleaseMouseCapture();
            endPoint = e.GetPosition(this);

            frameEllipse.Visibility = Visibility.Collapsed;
            popup.IsOpen = false;

            // Without a recorded start point the release did not follow a press on the handle, so
            // the size is left unchanged.
            if (startPoint.HasValue && endPoint.HasValue)
            {
                this.Width = Math.Abs(this.ActualWidth + endPoint.Value.X - startPoint.Value.X);
                this.Height = Math.Abs(this.ActualHeight + endPoint.Value.Y - startPoint.Value.Y);

                // With Stretch None the image keeps its natural size, so it is switched to Fill to
                // follow the new control size.
                if (mainImage.Stretch == System.Windows.Media.Stretch.None)
                {
                    mainImage.Stretch = System.Windows.Media.Stretch.Fill;
                }
            }

            startPoint = null;
            endPoint = null;
        }

        private Editor EditorInst { get; set; }

        public void ResourceLoaded(Editor editorInst)
        {
            this.EditorInst = editorInst;
            this.EditorInst.EditorStatusChanged+=new EventHandler(EditorInst_EditorStatusChanged);

            // An unset Width or Height is NaN, and double.Equals treats NaN as equal to NaN. The
            // image is stretched to Fill only when both have explicit values.
            if (!double.NaN.Equals(this.Width) && !double.NaN.Equals(this.Height))
            {
                mainImage.Stretch = System.Windows.Media.Stretch.Fill;
            }
        }

        void EditorInst_EditorStatusChanged(object sender, EventArgs e)
        {
            // Only Designer status shows the resize handle. Edit and View hide it, and any other
            // status leaves it as it was.
            switch (EditorInst.EditorStatus)
            {
                case EditorStatusEnum.Edit:
                    dragEllipse.Visibility= Visibility.Collapsed;
                    break;
                case EditorStatusEnum.Designer:
                    dragEllipse.Visibility = Visibility.Visible;
                    break;
                case EditorStatusEnum.View:
                    dragEllipse.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        public bool HasResources()
        {
            return true;
        }

        public string ResId { get; set; }

        public byte[] GetBytes()
        {
            return this.imageBytes;
        }

        public void SetBytes(string resId, byte[] bytes)
        {
            ResId = resId;
            imageBytes = bytes;
            ShowImage(bytes);
        }

        private void ShowImage(byte[] bytes)
        {
            // Null or empty bytes clear the shown image instead of being decoded.
            if (bytes != null && bytes.Length > 0)
            {
                // The stream is rewound to 0 after writing so that SetSource reads from the first
                // byte.
                MemoryStream tempStream = new MemoryStream();
                tempStream.Write(bytes, 0, bytes.Length);
                tempStream.Position = 0;

                System.Windows.Media.Imaging.BitmapImage tempImage = new System.Windows.Media.Imaging.BitmapImage();
                tempImage.SetSource(tempStream);
                this.mainImage.Source = tempImage;
            }
            else
            {
                this.mainImage.Source = null;
            }
        }

        public string ResString { get; set; }

        public void Serialize()
        {
            if (imageBytes != null)
            {
                ResString = Convert.ToBase64String(imageBytes);
            }
            else
            {
                ResString = string.Empty;
            }
        }
        public void SetXaml(string xaml)
        {
            // The argument is Base64 text as produced by Serialize. Each call assigns a new Guid
            // as ResId, so the id does not survive a round trip.
            SetBytes(Guid.NewGuid().ToString(), Convert.FromBase64String(xaml));
        }
    }
}
