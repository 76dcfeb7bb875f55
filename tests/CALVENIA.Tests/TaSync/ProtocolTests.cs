/*
 * Checks the TruckAligner serial protocol. Each request and reply is written and parsed back,
 * partial or malformed frames are refused, WatchDogManager times out unanswered requests, and
 * StreamManager.Stop flushes pending output to the line. Back and Reply perform the round trips,
 * and Order builds a small order whose XML body carries nested values that can be checked
 * afterwards. The timing tests poll with short sleeps up to a bound of about two seconds, so a
 * slow machine fails by timeout rather than by hanging.
 */
using System;
using System.Text;
using System.Threading;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.TAsync;
using Xunit;

namespace CALVENIA.Tests.TaSync
{
    public class ProtocolTests
    {
        /// <summary>
        /// Writes the request with the shared serializer and hands the text to the concrete type's
        /// own Parse. A passing test therefore checks both the writer and that type's parser.
        /// </summary>
        static T Back<T>(TruckAlignerMessage sent, Func<string, T> parse)
        {
            string s = TruckAlignerMessageHelper.Serialize(sent);
            return parse(s);
        }

        /// <summary>
        /// Reads the reply through the generic Deserialize, which has to recognise the concrete
        /// reply type from the text alone. Callers then confirm that type with Assert.IsType.
        /// </summary>
        static TruckAlignerMessage Reply(TruckAlignerMessageResponse reply)
        {
            string s = reply.ToString();
            return TruckAlignerMessageHelper.Deserialize(ref s);
        }

        /// <summary>
        /// Builds an order with one frame, one axle and one tire, so that values nested at each
        /// level (Cookie, RegNumber, TotalToe, Pressure) can be compared after passing through XML.
        /// </summary>
        internal static OrderData Order(int id, int cookie)
        {
            var order = new OrderData { DeviceOrderId = id, OrderString = "W" + id, CustomerName = "Haulage", Cookie = cookie, Status = 2, CreateTime = 132000000000000000 };
            order.Vehicle.RegNumber = "ABC" + id;
            order.Vehicle.ChassiNumber = order.Vehicle.Manufacturer = order.Vehicle.ModelYear = "";
            var frame = new CALVENIA.TAsync.Frame { FrameNumber = 1 };
            var axle = new CALVENIA.TAsync.Axle { AxleNumber = 1, TotalToe = 0.25 };
            axle.LeftWheel.Tires.Add(new CALVENIA.TAsync.Tire { TireNumber = 1, Maker = "Tyre", Model = "", Pressure = 8.5 });
            frame.Axles.Add(axle);
            order.Vehicle.Frames.Add(frame);
            return order;
        }

        [Fact]
        public void EveryCommand_IsWrittenAndParsedBack()
        {
            Assert.NotNull(Back(new TruckAlignerMessageConnect(), s => TruckAlignerMessageConnect.Parse(ref s)));
            Assert.NotNull(Back(new TruckAlignerMessageDisconnect(), s => TruckAlignerMessageDisconnect.Parse(ref s)));
            Assert.NotNull(Back(new TruckAlignerMessageSoftwareVersion(), s => TruckAlignerMessageSoftwareVersion.Parse(ref s)));
            Assert.NotNull(Back(new TruckAlignerMessageResetOrder(), s => TruckAlignerMessageResetOrder.Parse(ref s)));
            Assert.NotNull(Back(new TruckAlignerMessageDeviceID(), s => TruckAlignerMessageDeviceID.Parse(ref s)));
            Assert.NotNull(Back(new TruckAlignerMessageOrderInfo(), s => TruckAlignerMessageOrderInfo.Parse(ref s)));
            Assert.NotNull(Back(new TruckAlignerMessageAbort(), s => TruckAlignerMessageAbort.Parse(ref s)));
            // For requests that carry a field, the parsed value is compared, not just checked for
            // non-null.
            Assert.Equal(SyncAutoTransferStatusType.All, Back(new TruckAlignerMessageNextOrder { TransferStatusType = SyncAutoTransferStatusType.All }, s => TruckAlignerMessageNextOrder.Parse(ref s)).TransferStatusType);
            Assert.Equal(SyncAutoTransferStatusType.Closed, Back(new TruckAlignerMessageCountOrder(SyncAutoTransferStatusType.Closed), s => TruckAlignerMessageCountOrder.Parse(ref s)).TransferStatusType);
            Assert.Equal(7, Back(new TruckAlignerMessageDeleteByOrderId(7), s => TruckAlignerMessageDeleteByOrderId.Parse(ref s)).OrderId);
            Assert.Equal(8, Back(new TruckAlignerMessageGetOrderByOrderId(8), s => TruckAlignerMessageGetOrderByOrderId.Parse(ref s)).OrderId);
            var cookie = Back(new TruckAlignerMessageSetCookie(9, 4711), s => TruckAlignerMessageSetCookie.Parse(ref s));
            Assert.Equal(new[] { 9, 4711 }, new[] { cookie.OrderId, cookie.Cookie });
            var status = Back(new TruckAlignerMessageSetOrderStatus { OrderId = 3, OrderStatus = 2 }, s => TruckAlignerMessageSetOrderStatus.Parse(ref s));
            Assert.Equal(new[] { 3, 2 }, new[] { status.OrderId, status.OrderStatus });

            string put = new TruckAlignerMessagePutOrder(Order(5, 77)).ToString();
            // A PORD frame is the tag, a carriage return, the XML document, and a closing Ctrl-Z
            // (0x1A).
            Assert.StartsWith("PORD\r<?xml", put);
            Assert.EndsWith("</TAIIOrder>\x1a", put);
            Assert.NotNull(TruckAlignerMessagePutOrder.Parse(ref put));
            // Strips the five leading characters "PORD\r" and the trailing Ctrl-Z. For a frame of
            // length L, the body starts at index 5 and has length L - 6.
            var sent = OrderData.FromString(put.Substring(5, put.Length - 6));
            Assert.Equal(77, sent.Cookie);
            Assert.Equal(8.5, sent.Vehicle.Frames[0].Axles[0].LeftWheel.Tires[0].Pressure);
        }

        [Fact]
        public void EveryReply_OkAndError_IsParsedBack()
        {
            // Status is expected to be 0 in an OK reply.
            var connect = Assert.IsType<TruckAlignerMessageConnectResponse>(Reply(new TruckAlignerMessageConnectResponse { DeviceId = 10001 }));
            Assert.Equal(new[] { 10001, 0 }, new[] { connect.DeviceId, connect.Status });
            Assert.IsType<TruckAlignerMessageDisconnectResponse>(Reply(new TruckAlignerMessageDisconnectResponse { DeviceId = 1 }));
            // A three-part Version has no revision, yet reading it back is expected to give
            // revision 0, so the comparison uses 2.1.6.0.
            Assert.Equal(new Version(2, 1, 6, 0), Assert.IsType<TruckAlignerMessageSoftwareVersionResponse>(Reply(new TruckAlignerMessageSoftwareVersionResponse { DeviceId = 1, SoftwareVersion = new Version(2, 1, 6) })).SoftwareVersion);
            // a parsed or default version is written in the device's three parts and read back
            var version = Assert.IsType<TruckAlignerMessageSoftwareVersionResponse>(Reply(new TruckAlignerMessageSoftwareVersionResponse { DeviceId = 1, SoftwareVersion = new Version(2, 1, 6) }));
            // The OK wire form is the tag, OK, the device id, and the version in three parts,
            // ended by a carriage return.
            Assert.Equal("SVER,OK,1,2.1.6\r", version.ToString());
            Assert.Equal(new Version(2, 1, 6, 0), Assert.IsType<TruckAlignerMessageSoftwareVersionResponse>(Reply(version)).SoftwareVersion);
            Assert.Equal(new Version(0, 0, 0, 0), Assert.IsType<TruckAlignerMessageSoftwareVersionResponse>(Reply(new TruckAlignerMessageSoftwareVersionResponse { DeviceId = 1 })).SoftwareVersion);
            Assert.IsType<TruckAlignerMessageResetOrderResponse>(Reply(new TruckAlignerMessageResetOrderResponse { DeviceId = 1 }));
            Assert.IsType<TruckAlignerMessageDeviceIDResponse>(Reply(new TruckAlignerMessageDeviceIDResponse { DeviceId = 1 }));
            Assert.IsType<TruckAlignerMessagePutOrderResponse>(Reply(new TruckAlignerMessagePutOrderResponse { DeviceId = 1 }));
            Assert.IsType<TruckAlignerMessageSetCookieResponse>(Reply(new TruckAlignerMessageSetCookieResponse { DeviceId = 1 }));
            Assert.IsType<TruckAlignerMessageAbortResponse>(Reply(new TruckAlignerMessageAbortResponse()));
            var count = Assert.IsType<TruckAlignerMessageCountOrderResponse>(Reply(new TruckAlignerMessageCountOrderResponse { DeviceId = 1, OrderCount = 3 }));
            Assert.Equal(TruckAlignerMessageType.tamCountOrderResponse, count.MessageType);
            Assert.Equal(3, count.OrderCount);
            var deleted = Assert.IsType<TruckAlignerMessageDeleteByOrderIdResponse>(Reply(new TruckAlignerMessageDeleteByOrderIdResponse { DeviceId = 1, OrderId = 4, Cookie = 99 }));
            Assert.Equal(new[] { 4, 99 }, new[] { deleted.OrderId, deleted.Cookie });
            var state = Assert.IsType<TruckAlignerMessageSetOrderStatusResponse>(Reply(new TruckAlignerMessageSetOrderStatusResponse { DeviceId = 1, OrderId = 4, OrderStatus = 2 }));
            Assert.Equal(new[] { 4, 2 }, new[] { state.OrderId, state.OrderStatus });

            // the XML bodies, closed by Ctrl-Z
            var info = new OrdersInfoData { Orders = new OrderCollection() };
            info.Orders.Add(new CALVENIA.TAsync.Order { DeviceOrderId = 5, OrderString = "W5", Status = 1 });
            Assert.Equal("W5", Assert.IsType<TruckAlignerMessageOrderInfoResponse>(Reply(new TruckAlignerMessageOrderInfoResponse { DeviceId = 1, OrderData = info })).OrderData.Orders[0].OrderString);
            Assert.Equal(0.25, Assert.IsType<TruckAlignerMessageGetOrderByOrderIdResponse>(Reply(new TruckAlignerMessageGetOrderByOrderIdResponse { DeviceId = 1, OrderData = Order(5, 0) })).OrderData.Vehicle.Frames[0].Axles[0].TotalToe);
            Assert.Equal("ABC6", Assert.IsType<TruckAlignerMessageNextOrderResponse>(Reply(new TruckAlignerMessageNextOrderResponse { DeviceId = 1, OrderData = Order(6, 0) })).OrderData.Vehicle.RegNumber);

            // every reply also has its ERROR form, which carries the device's error code
            foreach (var reply in new TruckAlignerMessageResponse[] { new TruckAlignerMessageConnectResponse(), new TruckAlignerMessageDisconnectResponse(), new TruckAlignerMessageSoftwareVersionResponse(),
                new TruckAlignerMessageResetOrderResponse(), new TruckAlignerMessageDeviceIDResponse(), new TruckAlignerMessagePutOrderResponse(), new TruckAlignerMessageSetCookieResponse(),
                new TruckAlignerMessageCountOrderResponse(), new TruckAlignerMessageDeleteByOrderIdResponse(), new TruckAlignerMessageSetOrderStatusResponse(),
                new TruckAlignerMessageOrderInfoResponse(), new TruckAlignerMessageGetOrderByOrderIdResponse(), new TruckAlignerMessageNextOrderResponse() })
            {
                // A nonzero Status turns the reply into its ERROR form. The loop checks that the
                // concrete type, the device id and the error code all survive the round trip.
                reply.DeviceId = 12; reply.Status = (int)TruckAlignerErrorTypes.OrderNotFound;
                var back = (TruckAlignerMessageResponse)Reply(reply);
                Assert.Equal(reply.GetType(), back.GetType());
                Assert.Equal(new[] { 12, reply.Status }, new[] { back.DeviceId, back.Status });
            }
        }

        [Fact]
        public void UnansweredRequests_TimeOut_ConnectIsSentAgain_OthersReachTheSubscriber()
        {
            var stream = new StreamManager();
            stream.Start(); // no serial line here: the writes fail quietly
            var errors = new System.Collections.Generic.List<TruckAlignerMessageError>();
            // Timeouts surface as TruckAlignerMessageError messages on the stream's
            // MessageReceived event. The list is locked because the handler and the test read and
            // write it from different threads.
            stream.MessageReceived += (s, e) => { lock (errors) errors.Add((TruckAlignerMessageError)e.Message); };
            var watchDogs = new WatchDogManager(stream);
            // Polls up to 100 times at 20 ms intervals, then returns the final state of the
            // condition.
            Func<Func<bool>, bool> within = done => { for (int i = 0; i < 100 && !done(); i++) System.Threading.Thread.Sleep(20); return done(); };

            var connect = new TruckAlignerMessageConnect { ResponseTimeOutTime = 50 };
            watchDogs.Add(connect);
            // A timed-out connect is not reported. Instead its Repeat counter is expected to drop
            // from 1000, the value that Stop_EndsTheSession checks, to 999, which marks it as sent
            // again.
            Assert.True(within(() => connect.Repeat == 999));
            Assert.Empty(errors);

            var answered = new TruckAlignerMessagePutOrder { ResponseTimeOutTime = 300 };
            watchDogs.Add(answered);
            // A fresh PutOrder response, not tied to the request instance, is enough to end the
            // watch on the PutOrder request. Its 300 ms timeout therefore never fires.
            watchDogs.Remove(new TruckAlignerMessagePutOrderResponse());
            var info = new TruckAlignerMessageOrderInfo { ResponseTimeOutTime = 50 };
            watchDogs.Add(info);
            Assert.True(within(() => errors.Count == 1));
            Assert.Same(info, errors[0].Message);
            // The error text ends with the serialized request, here "ORDI\r".
            Assert.Equal("Time out in command response: ORDI\r", errors[0].ErrorMsg);
            // Sleeping 400 ms outlasts the 300 ms timeout of the answered PutOrder, proving that
            // it raised no error of its own.
            System.Threading.Thread.Sleep(400);
            Assert.Single(errors);
        }

        [Fact]
        public void TimeOuts_WhileAnEarlierOneIsStillReported_AreReportedToo()
        {
            var stream = new StreamManager();
            stream.Start();
            var errors = new System.Collections.Generic.List<TruckAlignerMessage>();
            // The handler holds each report for 300 ms, longer than the 100 ms between the two
            // timeouts. The second timeout therefore happens while the first is still being
            // reported.
            stream.MessageReceived += (s, e) => { System.Threading.Thread.Sleep(300); lock (errors) errors.Add(((TruckAlignerMessageError)e.Message).Message); };
            var watchDogs = new WatchDogManager(stream);
            var info = new TruckAlignerMessageOrderInfo { ResponseTimeOutTime = 50 };
            var count = new TruckAlignerMessageCountOrder { ResponseTimeOutTime = 150 };
            watchDogs.Add(info);
            watchDogs.Add(count);
            for (int i = 0; i < 100 && errors.Count < 2; i++) System.Threading.Thread.Sleep(20);
            // Both timeouts must arrive, in the order in which their deadlines expire.
            lock (errors) Assert.Equal(new TruckAlignerMessage[] { info, count }, errors);
        }

        [Fact]
        public void Stop_EndsTheSession_SoATimedOutConnectIsNotSentAgain()
        {
            var stream = new StreamManager();
            stream.Start();
            stream.Stop();
            Assert.False(stream.IsStarted);
            var connect = new TruckAlignerMessageConnect { ResponseTimeOutTime = 50 };
            new WatchDogManager(stream).Add(connect);
            Thread.Sleep(300);
            // After Stop, the timed-out connect keeps its Repeat of 1000, meaning it was not sent
            // again.
            Assert.Equal(1000u, connect.Repeat);
        }

        [Fact]
        public void Stop_AfterAnOrderTheDeviceHasNotReadYet_LeavesOrderAndDisconnectOnTheLine()
        {
            using (var pty = new Pty())
            {
                var stream = new StreamManager();
                // The pseudo-terminal gives StreamManager a real line to write to, and the test
                // reads that line on pty.Device.
                stream.Serialport.PortName = pty.PortName;
                stream.Serialport.Open();
                stream.Start();
                var put = new TruckAlignerMessagePutOrder(Order(5, 77));
                stream.SendMessage(put);
                stream.Stop(); // the device reads only after this
                // The expected bytes are a Connect written by Start, then the PutOrder, then a
                // Disconnect written by Stop, all in that order.
                string sent = TruckAlignerMessageHelper.Serialize(new TruckAlignerMessageConnect()) + TruckAlignerMessageHelper.Serialize(put) + TruckAlignerMessageHelper.Serialize(new TruckAlignerMessageDisconnect());
                var heard = new StringBuilder();
                // The reader runs on a background thread so it cannot keep the test process alive.
                // Its exception when the pty closes is swallowed.
                new Thread(() => { try { int b; while ((b = pty.Device.ReadByte()) >= 0) lock (heard) heard.Append((char)b); } catch (Exception) { } }) { IsBackground = true }.Start();
                // Waits up to about two seconds for at least as many bytes as expected before
                // comparing.
                for (int i = 0; i < 100 && heard.Length < sent.Length; i++) Thread.Sleep(20);
                lock (heard) Assert.Equal(sent, heard.ToString());
                stream.Serialport.Close();
            }
        }

        [Fact]
        public void RemoveFromString_TakesOutTheFirstOccurrence_AndLeavesATextWithoutItAsItIs()
        {
            // RemoveFromString is a non-public static method of StringParser, reached through
            // reflection.
            var remove = typeof(StreamManager).Assembly.GetType("CALVENIA.TAsync.StringParser").GetMethod("RemoveFromString", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Only the "GDID\r" between the two other frames is removed, and the text around it is
            // joined unchanged.
            Assert.Equal("CONN,OK,1\rEXIT\r", remove.Invoke(null, new object[] { "CONN,OK,1\rGDID\rEXIT\r", "GDID\r" }));
            Assert.Equal("CONN,OK,1\r", remove.Invoke(null, new object[] { "CONN,OK,1\r", "GDID\r" }));
        }

        [Fact]
        public void PartlyReceivedAnswers_WaitForTheirCarriageReturn()
        {
            // None of these ends with a carriage return, so each is incomplete and Deserialize is
            // expected to return null rather than throw.
            foreach (string part in new[] { "GDID,OK,1000", "PORD,OK,1000", "GORD,ERROR,10001,1", "ORDI,ERROR,10001,1" })
            {
                string s = part;
                Assert.Null(TruckAlignerMessageHelper.Deserialize(ref s));
            }
        }

        [Fact]
        public void MalformedFrames_AreRefused()
        {
            // Each of these frames is expected to give null: a non-numeric device id, a two-part
            // version, an unknown tag, an ORDS frame as written, and an XML body with no closing
            // Ctrl-Z.
            foreach (string frame in new[] { "CONN,OK,x1\r", "SVER,OK,1,2.1\r", "XXXX,OK,1\r", "ORDS,OK,1,2\r", "GORD,OK,1,<TAIIOrder>" })
            {
                string s = frame;
                Assert.Null(TruckAlignerMessageHelper.Deserialize(ref s));
            }
            // This frame is complete, but its XML holds a value that cannot be read. The test
            // expects it to throw InvalidOperationException instead of returning null.
            string broken = "GORD,OK,1,<TAIIOrder><Milage>many</Milage></TAIIOrder>\x1a";
            Assert.Throws<InvalidOperationException>(() => TruckAlignerMessageHelper.Deserialize(ref broken));
        }
    }
}
