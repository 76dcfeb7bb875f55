/*
 * Pairs a device id with its parsed CameraDataMessage and a SegmentImageCoordinatesFactory stored
 * as PictureData, all fixed at construction and exposed read-only.
 */
using CallaRio.CameraController.Adapter.Factories;
using CallaRio.CameraController.Adapter.Messages;

namespace CallaRio.CameraController.Controller.Api
{
    public class CameraMessage
    {
        public CameraMessage(int id, CameraDataMessage parsed, SegmentImageCoordinatesFactory picture)
        {
            Id = id;
            ParsedData = parsed;
            PictureData = picture;
        }

        public int Id { get; }

        public CameraDataMessage ParsedData { get; }

        public SegmentImageCoordinatesFactory PictureData { get; }
    }
}
