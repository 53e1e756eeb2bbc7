using System;
using System.ComponentModel;
using System.Reflection;

namespace Evvotix.Constant
{
    /// <summary>
    /// The text the user sees for an enum value, such as an ErrorEnum code: its [Description], else
    /// its name.
    /// </summary>
    public static class EnumDescriptionExtensions
    {
        public static string GetEnumDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : value.ToString();
        }
    }
}
