/*
 * Base for every request/reply exchange with the camera. A frame is the op byte, then the send
 * model's payload, then an XOR checksum chosen so that the XOR of all frame bytes is zero. Send
 * builds such a frame and records the send time. IsPackageComplete judges whether the received
 * bytes form a whole frame. CreateReturnPackage checks the op and checksum, strips both, lets the
 * subclass decode the payload through GetReturnPackage, and stamps the result with both
 * timestamps. Subclasses override Timeout and ValidReturnOps as needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages
{
    public abstract class PackageHandler<TSendModel, TReceiveModel> : IPackageHandler where TSendModel : IPackageSendModel where TReceiveModel : IPackageReceiveModel
    {
        /// <summary>
        /// Ticks of the most recent Send; every decoded reply is stamped with this value, so a
        /// reply is timed against the last frame sent.
        /// </summary>
        private long _timestampSend;

        protected abstract TReceiveModel GetReturnPackage(byte[] data, byte op);
        protected TSendModel SendModel { get; }


        protected PackageHandler(byte op, TSendModel sendModel)
        {
            Op = op;
            ValidReturnOps = new [] { Op };
            Timeout = 500;
            SendModel = sendModel;
        }

        public long Timeout { get; set; }

        public byte Op { get; }

        public IList<byte> ValidReturnOps { get; protected set; }

        public byte[] Send()
        {
            // Two extra bytes hold the op and the checksum; the loop assumes ToBytes yields
            // exactly RequiredSendLength bytes.
            var send = new byte[PackageLength() + 2];
            var index = 1;

            send[0] = Op;
            var checksum = Op;

            foreach (var b in GetSendData())
            {
                send[index] = b;
                index++;
                // Running XOR of op and payload. For op 0x14 with payload 0x01 the checksum is
                // 0x15, and 0x14 ^ 0x01 ^ 0x15 = 0, which is what the receive checks test for.
                checksum ^= b;
            }

            send[index] = checksum;
            _timestampSend = DateTime.UtcNow.Ticks;
            return send;
        }

        public byte[] GetSendData()
        {
            return SendModel.ToBytes();
        }

        public int PackageLength()
        {
            return SendModel.RequiredSendLength();
        }

        public IPackageReceiveModel CreateReturnPackage(byte[] data)
        {
            // Expects a whole frame of at least the op byte and the checksum byte.
            var op = data[0];
            var receiveData = new byte[data.Length - 2];
            if (ValidReturnOps.IsMissing(op))
                return null;

            // XOR over the whole frame, checksum included, is zero only if the frame passes the
            // checksum; otherwise no model is produced.
            if ((data.Aggregate<byte, byte>(0, (current, d) => (byte) (current ^ d))) != 0)
                return null;

            // Drops the op and the trailing checksum, so subclasses index the payload from zero.
            Array.Copy(data, 1, receiveData, 0, data.Length - 2);

            var receiveModel = GetReturnPackage(receiveData, op);
            if (receiveModel == null)
                return null;

            receiveModel.TimeStampSent = _timestampSend;
            receiveModel.TimeStampReceived = DateTime.UtcNow.Ticks;
            return receiveModel;
        }

        public virtual bool IsPackageComplete(byte[] data, out int length)
        {
            // Base completeness only checks the checksum and reports the whole buffer as the
            // length. Subclasses first require their own minimum length before calling this.
            var calcChecksum = (data.Aggregate<byte, byte>(0, (current, t) => (byte)(current ^ t)));
            length = data.Length;
            return calcChecksum == 0;
        }
    }
}
