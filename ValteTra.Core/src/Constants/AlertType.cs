/*
 * Names the alert kinds, each with an explicit numeric value.
 */
namespace ValteTra.Core.Constants
{
    public class AlertType
    {
        public enum ALERT_TYPE
        {
            SoftwareUpdate = 1,
            WarningProxysettings = 2
        }
    }
}
