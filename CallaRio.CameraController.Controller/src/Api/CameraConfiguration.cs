/*
 * Records camera settings as an ordered list of steps and replays them later. Each step is a
 * closure that writes one setting to an ITCCamera and returns a short text naming what it set. The
 * nested Builder appends one closure per With call. Build freezes a copy of that list into a
 * CameraConfiguration, which internal code reads through ConfigurationList. The steps share the
 * camera as their only state: the CameraRule steps act on whatever rule object the camera holds
 * when they run, and the inclinometer axis steps build on the rule array left by earlier steps.
 */
using System.Collections.Generic;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Rules;

namespace CallaRio.CameraController.Controller.Api
{
    /// <summary>
    /// Only Builder.Build can create this type, since the constructor is private. An instance holds
    /// no camera values of its own, only the ordered steps.
    /// </summary>
    public class CameraConfiguration
    {
        /// <summary>
        /// Applies one setting to the camera and returns a text describing what was set.
        /// </summary>
        internal delegate string ApplyConfigurationDelegate(ITCCamera camera);

        /// <summary>
        /// Stores the list as given. Build always passes a read-only copy, so the steps cannot
        /// change after construction.
        /// </summary>
        private CameraConfiguration(IList<ApplyConfigurationDelegate> configurationList)
        {
            ConfigurationList = configurationList;
        }

        /// <summary>
        /// Comes from Build as a ReadOnlyCollection, so Add, Remove or setting an item through this
        /// IList throws NotSupportedException.
        /// </summary>
        internal IList<ApplyConfigurationDelegate> ConfigurationList { get; }

        /// <summary>
        /// Each With call records one step; nothing touches a camera until the steps run, and they
        /// run in the order they were added. Order matters: WithDefaultCameraRule after
        /// WithCameraRuleAlpha replaces the rule and drops the alpha range.
        /// </summary>
        public class Builder
        {
            /// <summary>
            /// Calls only ever append to this list and never remove from it. One builder can
            /// therefore be extended and built more than once.
            /// </summary>
            private readonly List<ApplyConfigurationDelegate> _configurationDelegates = new List<ApplyConfigurationDelegate>();

            /// <summary>
            /// Called without an argument, this turns the setting on.
            /// </summary>
            public Builder WithCCDOff(bool value = true)
            {
                // The value is captured when this method is called, not when the step runs.
                _configurationDelegates.Add(camera => {
                    camera.CCDOff = value;
                    // A bool prints as True or False, so WithCCDOff() yields the text "CCDOff =
                    // True".
                    return $"{nameof(camera.CCDOff)} = {value}";
                });
                // Returning the same builder lets calls be chained. Every With method follows this
                // pattern.
                return this;
            }

            /// <summary>
            /// Follows the same pattern as WithCCDOff: the value is fixed when this is called, and
            /// the default turns the mode on.
            /// </summary>
            public Builder WithReverseMode(bool value = true)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.ReverseMode = value;
                    return $"{nameof(camera.ReverseMode)} = {value}";
                });
                return this;
            }

            /// <summary>
            /// No range check is made here; the value reaches SetFlashGain unchanged. The
            /// description uses current-culture formatting, so 1.5 may read "1,5".
            /// </summary>
            public Builder WithFlashGain(double value)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.SetFlashGain(value);
                    return $"{nameof(camera.SetFlashGain)} = {value}";
                });
                return this;
            }

            /// <summary>
            /// The text is just the method name, with no value part. Its place in the chain decides
            /// which steps run before it and which after.
            /// </summary>
            public Builder WithDefault()
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.SetDefault();
                    return $"{nameof(camera.SetDefault)}";
                });
                return this;
            }

            public Builder WithFixedFlash()
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.SetFixedFlash();
                    return $"{nameof(camera.SetFixedFlash)}";
                });
                return this;
            }

            /// <summary>
            /// Its description is identical to the parameterless overload's, so the returned texts
            /// cannot tell the two apart.
            /// </summary>
            public Builder WithFixedFlash(int flash, byte density)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.SetFixedFlash(flash, density);
                    return $"{nameof(camera.SetFixedFlash)}";
                });
                return this;
            }

            public Builder WithReleasedFixFlash()
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.ReleaseFixedFlash();
                    return $"{nameof(camera.ReleaseFixedFlash)}";
                });
                return this;
            }

            /// <summary>
            /// Acts on the rule object the camera holds when the step runs. A later
            /// WithDefaultCameraRule step replaces that object and loses this setting.
            /// </summary>
            public Builder WithoutReflectionSupression()
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetReflectionSupression(false);
                    return $"{nameof(camera.CameraRule.SetReflectionSupression)} = false";
                });
                return this;
            }

            /// <summary>
            /// Passes min then max. For example, min 10 and max 20 give "CameraRule.SetAlpha = 10 -
            /// 20".
            /// </summary>
            public Builder WithCameraRuleAlpha(double min, double max)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetAlpha(min, max);
                    return $"{nameof(camera.CameraRule)}.{nameof(camera.CameraRule.SetAlpha)} = {min} - {max}";
                });
                return this;
            }

            /// <summary>
            /// Follows the alpha pattern, with min first. It is also lost if a default rule is set
            /// afterwards.
            /// </summary>
            public Builder WithCameraRuleBeta(double min, double max)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetBeta(min, max);
                    return $"{nameof(camera.CameraRule)}.{nameof(camera.CameraRule.SetBeta)} = {min} - {max}";
                });
                return this;
            }

            /// <summary>
            /// Follows the alpha pattern for the Z range of the camera rule, with min first.
            /// </summary>
            public Builder WithCameraRuleZ(double min, double max)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetZ(min, max);
                    return $"{nameof(camera.CameraRule)}.{nameof(camera.CameraRule.SetZ)} = {min} - {max}";
                });
                return this;
            }

            /// <summary>
            /// The description shows the enum member's name, for example the orientation passed in.
            /// </summary>
            public Builder WithCameraRuleOrientation(TargetOrientation orientation)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetOrientation(orientation);
                    return $"{nameof(camera.CameraRule)}.{nameof(camera.CameraRule.SetOrientation)} = {orientation}";
                });
                return this;
            }

            /// <summary>
            /// Like the orientation step, this writes to the camera's current rule object and
            /// prints the enum name.
            /// </summary>
            public Builder WithCameraRuleTarget(TargetType type)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetTarget(type);
                    return $"{nameof(camera.CameraRule)}.{nameof(camera.CameraRule.SetTarget)} = {type}";
                });
                return this;
            }

            /// <summary>
            /// The six flags reach SetTargetTypes in the same order: front, rear, left, right,
            /// over, under.
            /// </summary>
            public Builder WithCameraRuleTargets(bool acceptFront, bool acceptRear, bool acceptLeft, bool acceptRight, bool acceptOver, bool acceptUnder)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.CameraRule.SetTargetTypes(acceptFront, acceptRear, acceptLeft, acceptRight, acceptOver, acceptUnder);
                    return $"{nameof(camera.CameraRule)}.{nameof(camera.CameraRule.SetTargetTypes)} = {acceptFront}," +
                        $"{acceptRear}, {acceptLeft}, {acceptRight}, {acceptOver}, {acceptUnder},";
                });
                return this;
            }

            public Builder WithDefaultCameraRule()
            {
                _configurationDelegates.Add(camera =>
                {
                    // Replaces the whole rule, discarding every CameraRule step applied before it.
                    camera.CameraRule = new CameraRule();
                    return $"CameraRule = new {nameof(CameraRule)}";
                });
                return this;
            }

            public Builder WithRedLedState(RedLedBehaviour behaviour, int flashes = -1)
            {
                // -1 means no flash count was given. Both branches pass flashes to the camera;
                // only the returned description differs.
                if (flashes == -1)
                {
                    // The branch is chosen when the builder method runs, not when the step runs.
                    // WithRedLedState(b) gives "SetRedLedState = b".
                    _configurationDelegates.Add(camera =>
                    {
                        camera.SetRedLedState(behaviour, flashes);
                        return $"{nameof(camera.SetRedLedState)} = {behaviour}";
                    });
                }
                else
                {
                    // For example, flashes 3 gives "SetRedLedState = b, 3", and 3 is passed to the
                    // camera.
                    _configurationDelegates.Add(camera =>
                    {
                        camera.SetRedLedState(behaviour, flashes);
                        return $"{nameof(camera.SetRedLedState)} = {behaviour}, {flashes}";
                    });
                }

                return this;
            }

            /// <summary>
            /// The size reaches the camera unchanged; no bound is checked here.
            /// </summary>
            public Builder WithInclinometerFilterSize(int value)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.InclinometerFilterSize = value;
                    return $"{nameof(camera.InclinometerFilterSize)} = {value}";
                });
                return this;
            }

            /// <summary>
            /// Use this before the axis steps when no direction flags are wanted.
            /// </summary>
            public Builder WithNoInclinometerRules()
            {
                _configurationDelegates.Add(camera =>
                {
                    // Gives the following SetX, SetY and SetZ steps an empty base to build on.
                    camera.InclRule = new InclinometerRule[0];
                    return $"{nameof(camera.InclRule)} = empty array";
                });
                return this;
            }

            public Builder WithInclinometerRule(bool XUp, bool XDown, bool YUp, bool YDown, bool ZUp, bool ZDown)
            {
                _configurationDelegates.Add(camera =>
                {
                    // Replaces the whole rule array, so axis limits set by earlier steps are lost.
                    camera.InclRule = InclinometerRule.CreateRule(XUp, XDown, YUp, YDown, ZUp, ZDown);
                    // The flag order is X up and down, Y up and down, Z up and down, matching
                    // CreateRule's parameters.
                    return $"{nameof(camera.InclRule)} = {XUp}, {XDown}, {YUp}, {YDown}, {ZUp}, {ZDown}";
                });
                return this;
            }

            /// <summary>
            /// Takes max before min, unlike the CameraRule methods, which take min first.
            /// </summary>
            public Builder WithInclinometerRuleZ(double max, double min)
            {
                _configurationDelegates.Add(camera =>
                {
                    // Builds on the camera's rule array at the moment the step runs, so this must
                    // follow WithInclinometerRule or WithNoInclinometerRules to start from a known
                    // base.
                    camera.InclRule = InclinometerRule.SetZRule(camera.InclRule, max, min);
                    // The text keeps max before min. For example, max 5 and min -5 give "InclRule
                    // = SetZ 5 - -5".
                    return $"{nameof(camera.InclRule)} = SetZ {max} - {min}";
                });
                return this;
            }

            /// <summary>
            /// Like the Z step, this reads camera.InclRule when it runs, so its result depends on
            /// the earlier inclinometer steps. Arguments go max first.
            /// </summary>
            public Builder WithInclinometerRuleX(double max, double min)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.InclRule = InclinometerRule.SetXRule(camera.InclRule, max, min);
                    return $"{nameof(camera.InclRule)} = SetX {max} - {min}";
                });
                return this;
            }

            /// <summary>
            /// Works like the X and Z steps: it builds on the current array, max first.
            /// </summary>
            public Builder WithInclinometerRuleY(double max, double min)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.InclRule = InclinometerRule.SetYRule(camera.InclRule, max, min);
                    return $"{nameof(camera.InclRule)} = SetY {max} - {min}";
                });
                return this;
            }

            /// <summary>
            /// Both camera properties are written in one step, override flag first. With the
            /// defaults it only sets the flag, and the value goes to false.
            /// </summary>
            public Builder WithExternalGreenLedControl(bool externalControlActive, bool turnLedOn = false)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.GreenLedOverrideActive = externalControlActive;
                    // The value is written even when override is turned off.
                    camera.GreenLedOverrideValue = turnLedOn;
                    return $"{nameof(camera.GreenLedOverrideActive)} = {externalControlActive} with value {turnLedOn}";
                });
                return this;
            }

            /// <summary>
            /// The limit is written unchanged when the step runs.
            /// </summary>
            public Builder WithInclinometerStabilityLimit(double value)
            {
                _configurationDelegates.Add(camera =>
                {
                    camera.InclinometerStabilityLimit = value;
                    return $"{nameof(camera.InclinometerStabilityLimit)} = {value}";
                });
                return this;
            }


            /// <summary>
            /// An empty builder gives a configuration with no steps. Building twice gives two
            /// configurations with equal, independent step lists.
            /// </summary>
            public CameraConfiguration Build()
            {
                // The steps are copied, so With calls after Build do not change configurations
                // already built from this builder.
                return new CameraConfiguration(new List<ApplyConfigurationDelegate>(_configurationDelegates).AsReadOnly());
            }
        }
    }
}
