/*
 * Checks two behaviours of RemoteLoaderFactory: its remoting lease has a zero initial lease time,
 * so it never expires, and CreateAxProxy with null fails with a FileNotFoundException.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Lifetime;
using lanleRa.PelroTec.RemoteLoader;
using Xunit;

namespace lanleRa.PelroTec.Tests
{
    public class RemoteLoaderTests
    {
        [Fact]
        public void FactoryLeaseNeverExpires()
        {
            var lease = (ILease)new RemoteLoaderFactory().InitializeLifetimeService();
            Assert.Equal(TimeSpan.Zero, lease.InitialLeaseTime);
        }

        [Fact]
        public void MissingPluginAssemblyThrows()
        {
            Assert.ThrowsAny<FileNotFoundException>(() => new RemoteLoaderFactory().CreateAxProxy(null));
        }
    }
}
