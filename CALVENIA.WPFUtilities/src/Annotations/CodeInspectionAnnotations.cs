/*
 * Flag enums and a range attribute that carry metadata only; nothing here reads them at run time.
 */
namespace CALVENIA.WPFUtilities.Annotations
{
    using System;

    [Flags]
    public enum ImplicitUseKindFlags
    {
        Access = 1 << 0,
        Assign = 1 << 1,
        InstantiatedWithFixedConstructorSignature = 1 << 2,
        InstantiatedNoFixedConstructorSignature = 1 << 3,
        /// <summary>
        /// Default combines the first three bits, 1|2|4 = 7, and leaves out
        /// InstantiatedNoFixedConstructorSignature.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// Default is declared before Itself but still takes its value, 1; WithMembers below is 1|2
        /// = 3.
        /// </summary>
        Default = Itself,
        Itself = 1 << 0,
        Members = 1 << 1,
        WithInheritors = 1 << 2,
        WithMembers = Itself | Members
    }

    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    [Flags]
    public enum CollectionAccessType
    {
        None = 0,

        Read = 1,

        ModifyExistingContent = 2,

        /// <summary>
        /// 6 is 2|4, so a test for the ModifyExistingContent bit also matches UpdatedContent.
        /// </summary>
        UpdatedContent = 6
    }
}

namespace CALVENIA.WPFUtilities.Annotations
{
    using System;

    /// <summary>
    /// Marks the range a parameter, field or property must stay in (for code inspection only).
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
    public sealed class ValueRangeAttribute : Attribute
    {
        /// <summary>
        /// Stores both bounds unchanged; the constructor does not compare them.
        /// </summary>
        public ValueRangeAttribute(long minValue, long maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }

        public long MinValue { get; }
        public long MaxValue { get; }
    }
}
