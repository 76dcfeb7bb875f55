using System;

using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.Extensions
{
	public static class ReceivePackageModelExtensions
	{
        /// <summary>
        /// Gets the round trip for this connection in microseconds (us).
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public static Int64 GetRoundTrip(this IPackageReceiveModel model) => (model.TimeStampReceived - model.TimeStampSent)/1000;
	}
}
