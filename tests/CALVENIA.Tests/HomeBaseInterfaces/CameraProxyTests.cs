/*
 * Tests that a camera proxy passes on a device service's camera messages only when they carry one
 * of its target types, and that it refuses a missing service or an empty target list. A RealProxy
 * plays the service: when the proxy subscribes, the fake keeps the handler, and the test raises
 * messages by calling that handler directly.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CALVENIA.HomeBase.Interfaces;
using Xunit;

namespace CALVENIA.Tests.HomeBaseInterfaces
{
    public class CameraProxyTests
    {
        /// <summary>The device service as far as a proxy uses it: it hands out camera messages.</summary>
        private class DeviceService : RealProxy
        {
            /// <summary>
            /// Holds the handlers the proxy attaches; invoking it plays the service raising a
            /// message.
            /// </summary>
            public EventHandler<CameraMessage> CameraMessage;

            public DeviceService() : base(typeof(ITCDeviceService)) { }

            /// <summary>
            /// Every call on the transparent proxy ends here. Only an add of CameraMessage is acted
            /// on; any other call, a removal included, just gets a null return.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "add_CameraMessage")
                    CameraMessage += (EventHandler<CameraMessage>)call.Args[0];
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Builds one target datum per requested type; with no types, the data message gets an
        /// empty target array.
        /// </summary>
        private static CameraMessage Message(params TargetType[] targets)
        {
            // Target data as the camera device builds it (its builder is internal to the adapter).
            var builderType = typeof(TargetData).GetNestedType("TargetDataBuilder", BindingFlags.NonPublic);
            var list = new List<TargetData>();
            foreach (var target in targets)
            {
                var builder = Activator.CreateInstance(builderType, true);
                builderType.GetMethod("WithTargetType", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(builder, new object[] { target });
                list.Add((TargetData)builderType.GetMethod("Build", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(builder, null));
            }
            return new CameraMessage(1, new CameraDataMessage(1, null, list.ToArray(), null, null), null);
        }

        [Fact]
        public void CameraProxy_PassesOnOrDropsMessagesByTargetType()
        {
            var service = new DeviceService();
            var left = new CameraProxy((ITCDeviceService)service.GetTransparentProxy(), TargetType.FRONT_LEFT_OVER, TargetType.REAR_LEFT_OVER);
            var passed = new List<CameraMessage>();
            left.CameraMessage += (s, e) => passed.Add(e);

            // One matching target among others is enough, so mixed must pass, while the
            // right-only, empty and data-less messages after it are dropped.
            var mixed = Message(TargetType.FRONT_RIGHT_OVER, TargetType.REAR_LEFT_OVER);
            service.CameraMessage(service, mixed);
            service.CameraMessage(service, Message(TargetType.FRONT_RIGHT_OVER));
            service.CameraMessage(service, Message());
            service.CameraMessage(service, new CameraMessage(1, null, null));
            Assert.Equal(new[] { mixed }, passed);

            // The fake ignores removals, so the handler stays attached; the proxy itself must now
            // stop forwarding, keeping the count at one.
            left.RemoveSubscriptions();
            service.CameraMessage(service, mixed);
            Assert.Single(passed);
        }

        [Fact]
        public void CameraProxy_RefusesMissingServiceOrTargets()
        {
            var service = (ITCDeviceService)new DeviceService().GetTransparentProxy();
            // A null service and an empty target list are both refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new CameraProxy(null, TargetType.FRONT_LEFT_OVER));
            Assert.Throws<ArgumentNullException>(() => new CameraProxy(service));
        }
    }
}
