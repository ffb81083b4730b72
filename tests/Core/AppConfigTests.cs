using ValteTra.Core.Constants;
using ValteTra.Core.FileTypes;
using Xunit;

namespace ValteTra.Tests.Core
{
    public class AppConfigTests
    {
        [Fact]
        public void SavedWorkstationConfigurationLoadsBackAndUpdates()
        {
            CoreTestDatabase.Create();

            // Saved first, before this workstation was ever loaded (as the .dlsx import and the update scripts do).
            new DlAppConfig { ANFO_URL = "http://127.0.0.1/oe", BARCODE_SCANINTERVAL = 7, DELETE_INBOXFILES_AFTER_UNIT = ClearInboxUnits.Units.Weeks }.Save("WS1");
            var loaded = DlAppConfig.Load("ws1", true);

            Assert.Equal("http://127.0.0.1/oe", loaded.ANFO_URL);
            Assert.Equal(7, loaded.BARCODE_SCANINTERVAL);
            Assert.Equal(ClearInboxUnits.Units.Weeks, loaded.DELETE_INBOXFILES_AFTER_UNIT);
            Assert.Null(DlAppConfig.Load("OTHER", true).ANFO_URL);

            loaded.BARCODE_SCANINTERVAL = 9;
            loaded.Save("WS1");
            Assert.Equal(9, DlAppConfig.Load("WS1", true).BARCODE_SCANINTERVAL);
        }
    }
}
