/*
 * Lets enum members carry a display label: RemarkAttribute stores the text, and GetRemark finds
 * the enum value's field by its name and returns that text, or the name itself when no label is
 * set.
 */
using System;
using System.Reflection;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
public class RemarkAttribute : Attribute
{
    public string Name { get; private set; }
    public RemarkAttribute(string name)
    {
        this.Name = name;
    }
}

public static class RemarkExtend
{
    public static string GetRemark(this Enum enumValue)
    {
        System.Reflection.FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
        if (field.IsDefined(typeof(RemarkAttribute), true))
        {
            return ((RemarkAttribute)field.GetCustomAttribute(typeof(RemarkAttribute))).Name;
        }
        return enumValue.ToString();
    }
}
