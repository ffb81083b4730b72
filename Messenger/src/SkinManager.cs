using DevExpress.Skins;
using DevExpress.UserSkins;
using System.ComponentModel;

namespace Messenger
{
    /// <summary>
    /// Creating this component registers the OblaFen skin assembly with the default
    /// manager.
    /// </summary>
    public class SkinManager : Component
    {
        public SkinManager()
        {
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(OblaFen).Assembly);
        }
    }
}
