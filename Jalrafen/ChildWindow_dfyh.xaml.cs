/*
 * Collects a review comment in a dialog and emails it through the Service1 WCF service to the
 * address in GlobalState.dfyhemail. The constructor copies the recipient details from GlobalState
 * into the form. OKButton_Click checks the comment, locks the submit button, builds a
 * binary-over-HTTP binding to Service1.svc and starts SendAsync. The SendCompleted handler then
 * either closes the dialog with a true result or reports failure and unlocks the button, while
 * Cancel closes it with false.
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
    public partial class ChildWindow_dfyh : ChildWindow   //定稿审核页面
    {
         UserPage ownerPage;
         /// <summary>
         /// GlobalState.dfyhemail, dfyhm and dfzsxm must already be set when the window is created,
         /// because they are copied into the text blocks only here.
         /// </summary>
         public ChildWindow_dfyh(UserPage qxmain)
        {
            this.InitializeComponent();
            this.ownerPage = qxmain;
            tbk_email.Text = GlobalState.dfyhemail;
            UserNameText.Text = GlobalState.dfyhm;
            RealNameText.Text = GlobalState.dfzsxm;
        }
         void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Because of Trim, a comment made only of spaces counts as empty, so nothing is sent
            // and the button stays enabled.
            if (ContentTextBox.Text.Trim() == string.Empty)
            {
                MessageBox.Show("审核意见不能为空", "提示框", MessageBoxButton.OK);
                return;
            }
            else
            {
                // Disabling the button before the asynchronous call keeps another click from
                // starting a second send while the first one is pending.
                SubmitButton.IsEnabled = false;
                SubmitButton.Content = "提交处理中...";
                System.ServiceModel.Channels.HttpTransportBindingElement httpBindleon = new System.ServiceModel.Channels.HttpTransportBindingElement();
                // The same limit as the buffer below, so the reply size is capped only by what an
                // Int32 can hold.
                httpBindleon.MaxReceivedMessageSize = int.MaxValue;
                httpBindleon.MaxBufferSize = int.MaxValue;
                System.ServiceModel.Channels.BinaryMessageEncodingBindingElement et = new System.ServiceModel.Channels.BinaryMessageEncodingBindingElement();
                // The encoding element is placed ahead of the HTTP transport, since a
                // CustomBinding takes its transport as the last element.
                System.ServiceModel.Channels.CustomBinding myCustomSTBinding = new System.ServiceModel.Channels.CustomBinding(new System.ServiceModel.Channels.BindingElement[] { et, httpBindleon });
                myCustomSTBinding.Name = "BasicHttpBinding_IService11";
                // The relative path is resolved against Application.Current.Host.Source, the
                // package's own URI, so a package under a ClientBin folder reaches Service1.svc
                // one folder above it.
                Service1Client proxyleon = new Service1Client(myCustomSTBinding,
                    new EndpointAddress(new Uri(Application.Current.Host.Source, "../Service1.svc")));
                // The handler runs on the UI thread, so the button can be changed directly.
                proxyleon.SendCompleted += new EventHandler<SendCompletedEventArgs>(delegate(Object sender2, SendCompletedEventArgs e2)
                {
                    // Both checks are needed, because a call can finish without an Error yet still
                    // return false from the service, and either failure takes the else branch.
                    if (e2.Error == null && e2.Result == true)
                    {
                        SubmitButton.IsEnabled = true;
                        SubmitButton.Content = "已发送成功";
                        // Setting DialogResult to true closes the ChildWindow and hands a success
                        // result back to the page that opened it.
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
                string psubject = "定稿审核通知";
                // Every value placed into the HTML body goes through HtmlEncode, including the
                // typed comment, so characters such as < or & show as text rather than markup.
                string pbody = "<p>&nbsp;&nbsp;&nbsp;&nbsp;您收到" + HttpUtility.HtmlEncode(GlobalState.dfyhm) + "提交的" + "<span style =color:red> " + HttpUtility.HtmlEncode(GlobalState.dfzsxm) + "</span> 稿件审核,请及时登录系统进行处理。</p>"
                     + "<p>&nbsp;&nbsp;&nbsp;&nbsp;处理意见为：<span style=color:blue>" + HttpUtility.HtmlEncode(ContentTextBox.Text.Trim()) + "</span></p>"
                     + "<p>示例机构</p> "
                    + "<p>" + HttpUtility.HtmlEncode(GlobalState.yhm) + "(" + HttpUtility.HtmlEncode(GlobalState.zsxm) + ")</p>" +
                    "<p>" + HttpUtility.HtmlEncode(GlobalState.email); 
                // The values go in as type, recipient, subject, body, cc, an empty string and bcc,
                // and the outcome arrives only through the SendCompleted handler attached above.
                proxyleon.SendAsync(ptype, pgeturl, psubject, pbody, pcc, "", bcc);
            }
        } 
         void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a false result and never contacts the service.
            this.DialogResult = false;
        }
    }
}
