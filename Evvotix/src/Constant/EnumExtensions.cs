using System;
using System.ComponentModel;
using System.Reflection;

namespace Evvotix.Constant
{
    public static class EnumExtensions
    {
        /// <summary>
        /// The [Description] text of the value (the user's message for an ErrorEnum code); the
        /// member name when it has none, and the number when no member has that value.
        /// </summary>
        public static string GetEnumDescription(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute description = field?.GetCustomAttribute<DescriptionAttribute>();
            return description != null ? description.Description : value.ToString();
        }
    }
}
