using System.Runtime.InteropServices;
using Messenger.Api.Interfaces;
using Messenger.Api.Interfaces.Javascript;
using Newtonsoft.Json;

namespace ValteTra.Core.bridania.OrderEntry
{
    [ComVisible(true)]
    [ObjectForScriptingPluginName("TestPlugin")]
    public class TestPlugin : IObjectForScripting, IMessengerPlugin
    {
        public void Initialize(IMenuBarManager menuBarManager)
        {
            return;
        }

        public string Name()
        {
            return "TestPlugin";
        }

        public string Description()
        {
            return "Just a simple test plugin";
        }

        public string SayHello()
        {
            return JsonConvert.SerializeObject(new {Result = nameof(SayHello)});
        }

        public object Functions()
        {
            return JsonConvert.SerializeObject(new[] {nameof(SayHello)});
        }
        
        public void ApplicationStartup(IMenuBarManager menuManager)
        {
            IMenuBar testbar = (IMenuBar)menuManager.StatusBar.AddSubBarItem("Test", null, null,
                BarItemAlignment.Left);

            // Eintrag "Static 1" zum Sub Bar Item "Test" hinzufügen
            testbar.AddStaticItem("Static 1", 
                null, 
                null, 
                BarItemAlignment.Left);

            // Eintrag "Static 2" zum Sub Bar Item "Test" hinzufügen
            testbar.AddStaticItem("Static 2", 
                null, 
                null, 
                BarItemAlignment.Left);
            
            // Eintrag "Static 3" zum Sub Bar Item "Test" hinzufügen
            testbar.AddStaticItem("Static 3", 
                null, 
                null, 
                BarItemAlignment.Left);

            return;
        }
    }
}
