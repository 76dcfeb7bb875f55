/*
 * Each setter overwrites its limits in the fields below, and Evaluate reads all of them on every
 * call, so a change applies from the next evaluation on. Nothing is validated when it is set.
 * Evaluate never reads ReflectionSupression; it is only stored and exposed.
 */
using System.Collections.Generic;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Rules
{
    /// <summary>
    /// Which targets a camera accepts: target types, ranges of alpha, beta and distance (Z), and
    /// the knob orientation. A new rule accepts every target and suppresses reflections.
    /// </summary>
    public class CameraRule
    {
        /// <summary>
        /// The double extremes leave an unset range open to every finite value, while NaN fails
        /// both comparisons in Evaluate and is always rejected.
        /// </summary>
        private double _alphaMin = double.MinValue, _alphaMax = double.MaxValue;
        private double _betaMin = double.MinValue, _betaMax = double.MaxValue;
        private double _zMin = double.MinValue, _zMax = double.MaxValue;
        private TargetOrientation _orientation = TargetOrientation.ANY;

        public TargetType AcceptedTargetTypes { get; private set; } = TargetType.ALL;

        public bool ReflectionSupression { get; private set; } = true;

        public void SetReflectionSupression(bool value) => ReflectionSupression = value;

        /// <summary>
        /// Both bounds are inclusive. If min is larger than max, no target passes on that axis.
        /// </summary>
        public void SetAlpha(double min, double max) { _alphaMin = min; _alphaMax = max; }

        public void SetBeta(double min, double max) { _betaMin = min; _betaMax = max; }

        public void SetZ(double min, double max) { _zMin = min; _zMax = max; }

        public void SetOrientation(TargetOrientation orientation) => _orientation = orientation;

        /// <summary>
        /// This replaces the whole accepted set; it does not add to it.
        /// </summary>
        public void SetTarget(TargetType type) => AcceptedTargetTypes = type;

        public void SetTargetTypes(bool acceptFront, bool acceptRear, bool acceptLeft, bool acceptRight, bool acceptOver, bool acceptUnder)
        {
            var types = TargetType.NONE;
            // A corner type is added only when its front/rear, left/right and over/under sides are
            // all accepted. For example, front, left, over and under set with the rest false gives
            // FRONT_LEFT_OVER | FRONT_LEFT_UNDER. All false gives NONE, and Evaluate then rejects
            // every target.
            foreach (TargetType t in new[] { TargetType.FRONT_LEFT_OVER, TargetType.FRONT_LEFT_UNDER, TargetType.FRONT_RIGHT_OVER, TargetType.FRONT_RIGHT_UNDER,
                         TargetType.REAR_LEFT_OVER, TargetType.REAR_LEFT_UNDER, TargetType.REAR_RIGHT_OVER, TargetType.REAR_RIGHT_UNDER })
            {
                // A type outside the front mask counts as rear, one outside the left mask as
                // right, and one outside the over mask as under.
                bool front = (t & (TargetType.FRONT_LEFT_OVER | TargetType.FRONT_LEFT_UNDER | TargetType.FRONT_RIGHT_OVER | TargetType.FRONT_RIGHT_UNDER)) != 0;
                bool left = (t & (TargetType.FRONT_LEFT_OVER | TargetType.FRONT_LEFT_UNDER | TargetType.REAR_LEFT_OVER | TargetType.REAR_LEFT_UNDER)) != 0;
                bool over = (t & (TargetType.FRONT_LEFT_OVER | TargetType.FRONT_RIGHT_OVER | TargetType.REAR_LEFT_OVER | TargetType.REAR_RIGHT_OVER)) != 0;
                if ((front ? acceptFront : acceptRear) && (left ? acceptLeft : acceptRight) && (over ? acceptOver : acceptUnder))
                    types |= t;
            }
            AcceptedTargetTypes = types;
        }

        /// <summary>
        /// Splits the targets into accepted and rejected ones and returns the number accepted.
        /// </summary>
        public int Evaluate(TargetData[] targets, bool knobUp, out TargetData[] approvedTargets, out TargetData[] rejectedTargets)
        {
            var approved = new List<TargetData>();
            var rejected = new List<TargetData>();
            // Orientation is decided once for the whole batch. ANY passes. KNOB_UP passes only
            // when knobUp is true, and any other setting passes only when it is false.
            bool orientationOk = _orientation == TargetOrientation.ANY || knobUp == (_orientation == TargetOrientation.KNOB_UP);
            foreach (var t in targets)
            {
                // Every flag of the target must be in the accepted set, so a combined flag passes
                // only if all its parts are accepted. Each target goes to exactly one list, in
                // input order.
                bool ok = orientationOk && t.Target != TargetType.NONE && (AcceptedTargetTypes & t.Target) == t.Target &&
                          t.Alfa >= _alphaMin && t.Alfa <= _alphaMax && t.Beta >= _betaMin && t.Beta <= _betaMax &&
                          t.Z >= _zMin && t.Z <= _zMax;
                (ok ? approved : rejected).Add(t);
            }
            approvedTargets = approved.ToArray();
            rejectedTargets = rejected.ToArray();
            return approvedTargets.Length;
        }
    }
}
