/*
 * Declares the attributes that mark a class as a described object and attach its metadata:
 * settings such as type id, name, singleton and construction, plus arrays of member names paired
 * with display names for data, function and event members, and a marker for methods.
 */
using System;

namespace CALVENIA.Metadata
{
    /// <summary>
    /// Has a single value, so Construction can only hold Parameterless, which is also its default.
    /// </summary>
    public enum ConstructionType
    {
        Parameterless
    }

    /// <summary>Marks a class as a described CALVENIA object.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CALVENIAAttribute : Attribute
    {
    }

    /// <summary>
    /// AllowMultiple is left at false, so a class carries at most one of these; the same holds for
    /// each class-level attribute below.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MetaAttribute : Attribute
    {
        public int ObjectTypeId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Singleton { get; set; }
        public ConstructionType Construction { get; set; }
    }

    /// <summary>Member names and their display names.</summary>
    public abstract class MembersAttribute : Attribute
    {
        protected MembersAttribute(string[] names, string[] displayNames)
        {
            Names = names;
            DisplayNames = displayNames;
        }

        public string[] Names { get; }
        public string[] DisplayNames { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DataMembersAttribute : MembersAttribute
    {
        public DataMembersAttribute(string[] names, string[] displayNames) : base(names, displayNames) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class FunctionMembersAttribute : MembersAttribute
    {
        public FunctionMembersAttribute(string[] names, string[] displayNames) : base(names, displayNames) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class EventMembersAttribute : MembersAttribute
    {
        public EventMembersAttribute(string[] names, string[] displayNames) : base(names, displayNames) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class FunctionMemberAttribute : Attribute
    {
    }
}
