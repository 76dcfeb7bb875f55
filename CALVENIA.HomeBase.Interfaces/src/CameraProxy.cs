/*
 * Forwards camera messages from a device service only for chosen target types: the constructor
 * subscribes OnMessage to the service's event, and OnMessage re-raises a message when any parsed
 * target matches one given at construction, dropping messages without parsed data or targets.
 */
using System;
using System.Linq;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.HomeBase.Interfaces
{
    public class CameraProxy
    {
        private readonly TargetType[] _targets;

        public event EventHandler<CameraMessage> CameraMessage;

        public CameraProxy(ITCDeviceService service, params TargetType[] targets)
        {
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            // An empty list is rejected as well, since no message could then pass the filter.
            if (targets == null || !targets.Any())
            {
                throw new ArgumentNullException(nameof(targets));
            }

            service.CameraMessage += OnMessage;

            _targets = targets;
        }

        public void RemoveSubscriptions()
        {
            CameraMessage = null;
        }

        private void OnMessage(object sender, CameraMessage e)
        {
            if (e?.ParsedData?.Targets == null)
            {
                return;
            }

            if (e.ParsedData.Targets.Any(x => _targets.Contains(x.Target)))
            {
                CameraMessage?.Invoke(this, e);
            }
        }
    }
}
