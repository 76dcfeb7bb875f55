using System.Collections.Generic;
using CALVENIA.HomeBase.Interfaces;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.HomeBase.Services.TCDevice;

public partial class TCDeviceService
{
    /// <summary>
    /// One proxy per default camera: a side camera sees the front and rear targets of its side,
    /// a corner camera the targets of its corner, each target (over and under) as the camera sends it.
    /// </summary>
    private void GenerateDefaultProxies()
    {
        _defaultCameraProxies = new Dictionary<DefaultCameraProxy, CameraProxy>
        {
            { DefaultCameraProxy.LeftCamera, new CameraProxy(this, TargetType.FRONT_LEFT_OVER, TargetType.FRONT_LEFT_UNDER, TargetType.REAR_LEFT_OVER, TargetType.REAR_LEFT_UNDER) },
            { DefaultCameraProxy.RightCamera, new CameraProxy(this, TargetType.FRONT_RIGHT_OVER, TargetType.FRONT_RIGHT_UNDER, TargetType.REAR_RIGHT_OVER, TargetType.REAR_RIGHT_UNDER) },
            { DefaultCameraProxy.LeftFrontCamera, new CameraProxy(this, TargetType.FRONT_LEFT_OVER, TargetType.FRONT_LEFT_UNDER) },
            { DefaultCameraProxy.RightFrontCamera, new CameraProxy(this, TargetType.FRONT_RIGHT_OVER, TargetType.FRONT_RIGHT_UNDER) },
            { DefaultCameraProxy.LeftRearCamera, new CameraProxy(this, TargetType.REAR_LEFT_OVER, TargetType.REAR_LEFT_UNDER) },
            { DefaultCameraProxy.RightRearCamera, new CameraProxy(this, TargetType.REAR_RIGHT_OVER, TargetType.REAR_RIGHT_UNDER) },
        };
    }
}
