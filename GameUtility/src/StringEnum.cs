using System;
using System.Reflection;

/// <summary>
/// A custom attribute to allow a target to have a string value
/// Obviously this example is only allowing a string, but you could always
/// create an overloaded generic type to allow for other value types.
/// </summary>
public class StringValue : System.Attribute
{
    private string _value;

    /// <summary>
    /// Holds the text that StringEnum.GetStringValue reads back from an enum member.
    /// </summary>
    public StringValue(string value)
    {
        _value = value;
    }

    public string Value
    {
        get { return _value; }
    }
}

/// <summary>
/// The actual helper class to sit alongside our enum
/// </summary>
public static class StringEnum
{
    public static string GetStringValue(Enum value)
    {
        string output = null;
        Type type = value.GetType();
        // value must be a named member. An undefined number or a flag combination has no field,
        // and fi is then null.
        FieldInfo fi = type.GetField(value.ToString());
        StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
        // Members without the attribute give null. With several attributes, the first is used.
        if (attrs.Length > 0)
        {
            output = attrs[0].Value;
        }
        return output;
    }
}
