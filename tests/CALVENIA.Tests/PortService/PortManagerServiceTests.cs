using System;
using CALVENIA.PortService;
using CALVENIA.SerialInterface;
using Xunit;

namespace CALVENIA.Tests.PortService
{
    public class PortManagerServiceTests
    {
        [Fact]
        public void GetPort_HandsOutOnePortPerNameAndCloseReleasesThem()
        {
            var service = new PortManagerService();
            var first = service.GetPort(this, "TAsync");
            // Ports are kept per name across service objects: the shared Instance returns the same
            // port whatever its owner argument, even null.
            Assert.Same(first, PortManagerService.Instance.GetPort(null, "TAsync"));
            Assert.NotSame(first, service.GetPort(this, "LaserAM"));

            ((ISerialPort2)first).PortName = "/dev/ttyTEST7";
            // The lookup uses the port's current PortName, not the name it was requested under.
            Assert.Same(first, service.FindPortInstance("/dev/ttyTEST7"));
            Assert.Null(service.FindPortInstance("/dev/ttyNONE"));
            Assert.Throws<ArgumentNullException>(() => service.GetPort(this, null));

            // Close forgets every port, so the next request for a name gets a new one.
            service.Close();
            Assert.Empty(service.GetPortInstanceNames());
            Assert.NotSame(first, service.GetPort(this, "TAsync"));
            // Calling Close a second time must not throw.
            service.Close();
        }
    }
}
