// Stand-in for the Alnonex platform's enum helper (Alnonex.Framework.Utility).
using System;
using System.ComponentModel;
using System.Reflection;

namespace Alnonex.Framework.Utility
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Gives the text of the value's [Description], or the value's name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
