// Stand-in for the Alnonex platform's object copy helpers (Alnonex.Framework.Utility).
using System;
using System.Linq;
using System.Reflection;

namespace Alnonex.Framework.Utility
{
    /// <summary>
    /// Copies the values of same-named public properties from one object into another.
    /// </summary>
    public static class ObjectCopyExtensions
    {
        /// <summary>
        /// Copies every readable property of source into the writable property of target that has
        /// the same name. Later copies overwrite what earlier ones set.
        /// </summary>
        public static void CopyFromDifferentTypeObj<T>(this T target, object source)
        {
            Copy(target, source, false);
        }

        /// <summary>
        /// Like CopyFromDifferentTypeObj, but names are matched without regard to case, so
        /// securityCode fills SecurityCode.
        /// </summary>
        public static void CopyFromDifferentTypeObjIgnore<T>(this T target, object source)
        {
            Copy(target, source, true);
        }

        /// <summary>
        /// Copies the property values of source into target, so target holds the same values in
        /// its own instance.
        /// </summary>
        public static void CopyFrom<T>(this T target, object source)
        {
            Copy(target, source, false);
        }

        private static void Copy(object target, object source, bool ignoreCase)
        {
            if (target == null || source == null)
            {
                return;
            }

            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            var sourceProps = source.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            foreach (var targetProp in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (targetProp.GetSetMethod() == null || targetProp.GetIndexParameters().Length > 0)
                {
                    continue;
                }

                var sourceProp = sourceProps.FirstOrDefault(p => string.Equals(p.Name, targetProp.Name, comparison));
                if (sourceProp == null)
                {
                    continue;
                }

                object value;
                if (TryConvert(sourceProp.GetValue(source), targetProp.PropertyType, out value))
                {
                    targetProp.SetValue(target, value);
                }
            }
        }

        /// <summary>
        /// Gives the value in the target's type: as it is when it fits, converted between number
        /// types (int to long?, double to decimal ...), and not at all when it can't be converted.
        /// </summary>
        private static bool TryConvert(object value, Type targetType, out object result)
        {
            result = value;
            var underlying = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (value == null)
            {
                return !targetType.IsValueType || underlying != targetType;
            }

            if (targetType.IsInstanceOfType(value) || underlying.IsInstanceOfType(value))
            {
                return true;
            }

            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(underlying) && !underlying.IsEnum)
            {
                try
                {
                    result = Convert.ChangeType(value, underlying, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                }
            }

            return false;
        }
    }
}
