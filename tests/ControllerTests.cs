/*
 * Tests drive CaoManagedProvController through the host calls of its base class: Connect,
 * AddVariable(...).Value, get_VariableNames, Disconnect and Dispose. The stub location watcher
 * takes its fix from the GEO_POSITION environment variable, so each test sets that variable and
 * then connects. The last test also reads variables before Connect and after Disconnect, and
 * reconnects after Dispose.
 */
using System;
using System.Globalization;
using System.Threading;
using ORiN2.ManagedCaoProvBase;
using Xunit;

namespace CaoProv.GeoCoordinateWatcher.Tests
{
    /// <summary>
    /// Drives the controller as the CAO engine does. Every test that sets GEO_POSITION is in this
    /// class, so none of them runs at the same time as another.
    /// </summary>
    public class ControllerTests : IDisposable
    {
        public void Dispose()
        {
            // xUnit makes a new instance for each test and disposes it afterwards, so clearing the
            // variable here keeps one test's setting from reaching the next. A null value removes
            // the variable, which the stub reads as no device.
            Environment.SetEnvironmentVariable("GEO_POSITION", null);
        }

        private static CaoManagedProvController Connect(string geoPosition)
        {
            // This must come before Connect, because the stub watcher reads the setting only when
            // it is started.
            Environment.SetEnvironmentVariable("GEO_POSITION", geoPosition);
            CaoManagedProvController controller = new CaoManagedProvController();
            controller.Connect("GPS", "");
            return controller;
        }

        private static object Read(CaoManagedProvController controller, string name)
        {
            return controller.AddVariable(name, "").Value;
        }

        [Fact]
        public void AFixReachesTheControllerVariables()
        {
            // The expected text "35.5, 139.25" needs a decimal point. Under a culture that writes
            // decimal commas it would read "35,5, 139,25".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            CaoManagedProvController controller = Connect("35.5,139.25");

            // 35.5 and 139.25 are exact in binary, so comparing the doubles for equality is exact.
            Assert.Equal(35.5, Read(controller, "Location_Latitude"));
            Assert.Equal(139.25, Read(controller, "Location_Longitude"));
            Assert.Equal("35.5, 139.25", Read(controller, "Location"));
            Assert.Equal("Latitude: 35.5, Longitude: 139.25", Read(controller, "FormatLocation"));
            controller.Disconnect();
        }

        [Fact]
        public void SystemVariablesGiveVersionAndMakerInAnyLetterCase()
        {
            CaoManagedProvController controller = Connect("0,0");
            Version version = typeof(CaoManagedProvController).Assembly.GetName().Version;

            Assert.Equal(string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build), Read(controller, "@VERSION"));
            Assert.Equal("VALNETO", Read(controller, "@MAKER_NAME"));
            // The lowercase name gives the same value, so system variable names are expected to
            // match in any letter case.
            Assert.Equal("VALNETO", Read(controller, "@maker_name"));
        }

        [Fact]
        public void VariableNamesListsTheSixVariables()
        {
            CaoManagedProvController controller = Connect("0,0");

            string[] names = (string[])controller.get_VariableNames("");
            // The order from get_VariableNames is not checked. Ordinal sorting puts '@' (0x40)
            // ahead of the capital letters, and "Location" ahead of the names it is a prefix of.
            Array.Sort(names, StringComparer.Ordinal);
            Assert.Equal(new[] { "@MAKER_NAME", "@VERSION", "FormatLocation", "Location", "Location_Latitude", "Location_Longitude" }, names);
        }

        [Fact]
        public void UnknownNamesAndWritesAreRefused()
        {
            CaoManagedProvController controller = Connect("0,0");

            // Both an unknown user name and an unknown '@' name are expected to fail when the
            // variable is added, not when it is read.
            Assert.Throws<NotImplementedException>(() => controller.AddVariable("Altitude", ""));
            Assert.Throws<NotImplementedException>(() => controller.AddVariable("@ALTITUDE", ""));
            foreach (string name in (string[])controller.get_VariableNames(""))
            {
                CaoManagedProvVariableBase variable = controller.AddVariable(name, "");
                // Every listed variable is read-only: setting Value throws.
                Assert.Throws<NotImplementedException>(() => variable.Value = 1.0);
            }
        }

        [Theory]
        [InlineData(null, "Can not start location services")]
        [InlineData("disabled", "GPS is disabled")]
        [InlineData("denied", "No permission for Applications to access GPS")]
        public void ConnectRefusesWithoutAUsableDevice(string geoPosition, string message)
        {
            // Each row matches a case of the stub watcher. Unset means TryStart returns false,
            // "disabled" gives Status Disabled and "denied" gives Permission Denied. Connect is
            // expected to turn each of these into this exception and message.
            NotSupportedException error = Assert.Throws<NotSupportedException>(() => Connect(geoPosition));
            Assert.Equal(message, error.Message);
        }

        [Fact]
        public void TextReadsNotAcquiredBeforeAFixKeepsTheLastFixAfterDisconnectAndDisposeReleasesTheDevice()
        {
            CaoManagedProvController controller = new CaoManagedProvController();
            // A controller that was never connected still answers, with the text used before any
            // fix.
            Assert.Equal("Not acquired yet", Read(controller, "Location"));
            Assert.Equal("Not acquired yet", Read(controller, "FormatLocation"));

            Environment.SetEnvironmentVariable("GEO_POSITION", "-33.5,151.25");
            controller.Connect("GPS", "");
            controller.Disconnect();
            // -33.5 and 151.25 are exact in binary. They are read after Disconnect, so the last
            // fix is expected to stay, as the stub's Stop keeps Position.
            Assert.Equal(-33.5, Read(controller, "Location_Latitude"));
            Assert.Equal(151.25, Read(controller, "Location_Longitude"));

            controller.Dispose();
            // The stub watcher throws ObjectDisposedException from TryStart once it is disposed.
            // This test therefore expects Dispose to release the watcher that Connect would start
            // again.
            Assert.Throws<ObjectDisposedException>(() => controller.Connect("GPS", ""));
        }
    }
}
