/*
 * Keeps camera messages captured during a multi-roll measurement, addressed by axle number, side
 * (true for right) and click type, plus a log of every save in call order. SaveMessage writes to
 * both stores and GetMessage reads the nested map. ClearData empties both, and nothing else
 * removes entries.
 */
using System.Collections.Generic;
using CALVENIA.CamAligner.Pages.MultiRoll.Models;
using CallaRio.CameraController.Adapter.Messages;
using VectorAxleList;

namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    public class MultiRollDataController
    {
        /// <summary>
        /// Nested map of axle number, then isRightSide, then click type; the inner maps are created
        /// on the first save for their key.
        /// </summary>
        private readonly Dictionary<int, Dictionary<bool, Dictionary<camAxleList.ClickType, CameraDataMessage>>> _resultDictionary = new Dictionary<int, Dictionary<bool, Dictionary<camAxleList.ClickType, CameraDataMessage>>>();
        /// <summary>
        /// Holds one entry per SaveMessage call, so saving the same key twice leaves two results
        /// while the map keeps only the latest message.
        /// </summary>
        private readonly List<MultiRollMeasurementResult> _results = new List<MultiRollMeasurementResult>();
        public IReadOnlyList<MultiRollMeasurementResult> Results => _results;

        public void ClearData()
        {
            _resultDictionary.Clear();
            _results.Clear();
        }

        public MultiRollMeasurementResult SaveMessage(CameraDataMessage message, int axleNo, bool isRightSide, camAxleList.ClickType clickType, bool isValid = true)
        {
            if (!_resultDictionary.TryGetValue(axleNo, out var axleDictionary))
            {
                axleDictionary = new Dictionary<bool, Dictionary<camAxleList.ClickType, CameraDataMessage>>();
                _resultDictionary[axleNo] = axleDictionary;
            }

            if (!axleDictionary.TryGetValue(isRightSide, out var sideDictionary))
            {
                sideDictionary = new Dictionary<camAxleList.ClickType, CameraDataMessage>();
                axleDictionary[isRightSide] = sideDictionary;
            }

            // An existing message for the same axle, side and click type is overwritten.
            sideDictionary[clickType] = message;

            // The result records the key and isValid, not the message itself.
            var result = new MultiRollMeasurementResult(isRightSide, clickType, axleNo, isValid);
            _results.Add(result);

            return result;
        }

        /// <summary>
        /// Returns null when any of the three keys has never been saved, or after ClearData.
        /// </summary>
        public CameraDataMessage GetMessage(int axleNumber, bool isRightSide, camAxleList.ClickType clickType)
        {
            if (!_resultDictionary.TryGetValue(axleNumber, out var axleDictionary))
            {
                return null;
            }

            if (!axleDictionary.TryGetValue(isRightSide, out var sideDictionary))
            {
                return null;
            }

            if (!sideDictionary.TryGetValue(clickType, out var message))
            {
                return null;
            }

            return message;
        }
    }
}
