/*
 * Asks for revision requirements in a dialog opened from an AuditPage and emails them through the
 * Service1 WCF service to the address in GlobalState.dfyhemail. The constructor shows the
 * recipient details taken from GlobalState. OKButton_Click checks the text, locks the submit
 * button, builds a binary HTTP binding to Service1.svc and calls SendAsync. The SendCompleted
 * handler closes the window on success, or shows an error and unlocks the button.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Browser;
using Silverlight.Views;
using System.ServiceModel;
using Jalrafen.ServiceReference_wcfhs;
namespace Jalrafen
{
    public partial class ChildWindow_dfzyfb : ChildWindow
    {
        AuditPage ownerPage;
        /// <summary>
        /// The recipient fields in GlobalState must be filled before this constructor runs, because
        /// the form reads them only once, here.
        /// </summary>
        public ChildWindow_dfzyfb(AuditPage qxmain)
        {
            this.InitializeComponent();
            this.ownerPage = qxmain;
            tbk_email.Text = GlobalState.dfyhemail;
            UserNameText.Text = GlobalState.dfyhm;
            RealNameText.Text = GlobalState.dfzsxm;
        }
         void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input is rejected the same way as empty input, and the method
            // returns before any binding or proxy is created.
            if (ContentTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("反馈意见不能为空", "提示框", MessageBoxButton.OK);
                return;
            }
            else
            {
                // The button is locked before the request starts and is unlocked only in the
                // completion handler, whichever way the call ends.
                SubmitButton.IsEnabled = false;
                SubmitButton.Content = "提交处理中...";
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindleon = new System.ServiceModel.Channels.HttpTransportBindingElement();
                // The same limit as MaxBufferSize.
                httpBindleon.MaxReceivedMessageSize = int.MaxValue;
                httpBindleon.MaxBufferSize = int.MaxValue;
                System.ServiceModel.Channels.BinaryMessageEncodingBindingElement et = new System.ServiceModel.Channels.BinaryMessageEncodingBindingElement();
                // The binary encoder comes first and the HTTP transport last, which is the order a
                // CustomBinding expects.
                System.ServiceModel.Channels.CustomBinding myCustomSTBinding = new System.ServiceModel.Channels.CustomBinding(new System.ServiceModel.Channels.BindingElement[] { et, httpBindleon });
                myCustomSTBinding.Name = "BasicHttpBinding_IService11";
                // The endpoint address is built relative to the URI of the hosting package, so the
                // client follows wherever the site is deployed.
                Service1Client proxyleon = new Service1Client(myCustomSTBinding,
                    new EndpointAddress(new Uri(Application.Current.Host.Source, "../Service1.svc")));
                // The handler is attached before SendAsync is called, and it is the only place
                // where the result of the send is handled.
                proxyleon.SendCompleted += new EventHandler<SendCompletedEventArgs>(delegate(Object sender2, SendCompletedEventArgs e2)
                {
                    // A call that finished without an error but returned false from the service is
                    // treated as a failure too.
                    if (e2.Error == null && e2.Result == true)
                    {
                        SubmitButton.IsEnabled = true;
                        SubmitButton.Content = "已发送成功";
                        // A true DialogResult closes the ChildWindow and tells the opening page
                        // that the request went out.
                        this.DialogResult = true;
                        System.Threading.Thread.Sleep(200);
                        SubmitButton.Content = "发送邮件";
                    }
                    else
                    {
                        SubmitButton.IsEnabled = true;
                        SubmitButton.Content = "发送处理失败";
                        MessageBox.Show("发送处理失败！", "提示框", MessageBoxButton.OK);
                        System.Threading.Thread.Sleep(200);
                        SubmitButton.Content = "发送邮件";
                    }
                });
                string ptype = "sendemail";
                string pgeturl = GlobalState.dfyhemail;//收件人
                string pcc = "";
                string bcc = "notify@mail.example";
                string psubject = "定稿修改通知";
                // Sender, title, comment and signature values are all HtmlEncoded before they are
                // joined into the HTML mail body.
                string pbody = "<p>&nbsp;&nbsp;&nbsp;&nbsp;您收到" + HttpUtility.HtmlEncode(GlobalState.dfyhm) + "提交的" + "<span style =color:red> " + HttpUtility.HtmlEncode(GlobalState.dfzsxm) + "</span> 修改要求,请及时登录系统进行处理。</p>"
                     + "<p>&nbsp;&nbsp;&nbsp;&nbsp;修改要求为：<span style=color:blue>" + HttpUtility.HtmlEncode(ContentTextBox.Text.Trim()) + "</span></p>"
                     + "<p>示例机构</p> "
                    + "<p>" + HttpUtility.HtmlEncode(GlobalState.yhm) + "(" + HttpUtility.HtmlEncode(GlobalState.zsxm) + ")</p>" +
                    "<p>" + HttpUtility.HtmlEncode(GlobalState.email);
                // Sends to GlobalState.dfyhemail with an empty cc, an empty sixth argument and a
                // fixed bcc, and only starts the call without waiting for it.
                proxyleon.SendAsync(ptype, pgeturl, psubject, pbody, pcc, "", bcc);
            }
        }
         void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result and sends nothing.
            this.DialogResult = false;
        }
    }
}
