/*
 * Contract for a crontab entry that supplies a command string and a separate arguments string.
 */
namespace Messenger.UserControls.Crontab
{
    interface ICrontabCommand
    {
        string GetCommand();
        string GetArguments();
    }
}
