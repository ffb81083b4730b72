namespace Messenger.UserControls.Inbox
{
    /// <summary>
    /// The wait form the inbox shows through its SplashScreenManager while messages are deleted.
    /// </summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        public WaitForm1()
        {
            Name = "WaitForm1";
            SetCaption("Bitte warten");
            SetDescription("Nachrichten werden gelöscht ...");
        }
    }
}
