using System;
using System.ComponentModel;
using System.Reflection;


namespace CALVENIA.HomeBase.Services.Help;

/// <summary>
///     Used for managing the bookmark attribute of an enum
/// </summary>
public static class EnumDescription
{
    /// <summary>
    ///     Gets the description attached to the enum value specified
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static string Get<T>(this T enumerationValue) where T : struct
    {
        Type type = enumerationValue.GetType();

        // Gives an empty string for a non-enum struct rather than throwing an exception.
        if (!type.IsEnum)
            return String.Empty;

        // GetMember finds nothing when the value is not a named member, such as an undefined
        // number or a combination of flags. The ToString text is then returned in place of a
        // description.
        MemberInfo[] memberInfo = type.GetMember(enumerationValue.ToString());

        if (memberInfo is null || memberInfo.Length == 0)
            return enumerationValue.ToString();

        object[] attributes = memberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

        // A member without a Description attribute returns its own name, so the bookmark will
        // equal the enum name.
        if (attributes is null || attributes.Length == 0)
            return enumerationValue.ToString();

        DescriptionAttribute description = (DescriptionAttribute)attributes[0];

        return description.Description;
    }
}
