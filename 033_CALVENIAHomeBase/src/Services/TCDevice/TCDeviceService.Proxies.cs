using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.HomeBase.Services.TCDevice;

public partial class TCDeviceService
{
    /// <summary>
    /// One proxy per default camera: a side camera sees the front and rear targets of its side,
    /// a corner camera the target of its corner.
    /// </summary>
    private void GenerateDefaultProxies()
    {
        _defaultCameraProxies = new Dictionary<DefaultCameraProxy, CameraProxy>
        {
            { DefaultCameraProxy.LeftCamera, new CameraProxy(this, TargetType.LeftFront, TargetType.LeftRear) },
            { DefaultCameraProxy.RightCamera, new CameraProxy(this, TargetType.RightFront, TargetType.RightRear) },
            { DefaultCameraProxy.LeftFrontCamera, new CameraProxy(this, TargetType.LeftFront) },
            { DefaultCameraProxy.RightFrontCamera, new CameraProxy(this, TargetType.RightFront) },
            { DefaultCameraProxy.LeftRearCamera, new CameraProxy(this, TargetType.LeftRear) },
            { DefaultCameraProxy.RightRearCamera, new CameraProxy(this, TargetType.RightRear) },
        };
    }
}
