/*
 * Reflection helpers that build model objects with their declared defaults, plus a wrapper that
 * turns a sequence into an ObservableCollection. New creates the instance and walks its public,
 * writable, non-indexed instance properties. For each one, a DefaultValue is converted to the
 * property type by ConvertTo and then set; otherwise a property marked UseReflectCreate(true) gets
 * an instance built by New in turn.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Reflection;
using ZALRIREN.Framework.Models.Attibutes;

namespace ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions
{
    public static class FCObjectEx
    {
        /// <summary>
        /// Creates an instance of type with its [DefaultValue] properties set, and its
        /// [UseReflectCreate(true)] properties filled with instances created the same way.
        /// </summary>
        public static object New(this Type type)
        {
            // Activator needs a public parameterless constructor and throws if the type lacks one.
            var obj = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // SetValue without index arguments can set neither read-only properties nor
                // indexers, so both are skipped.
                if (!property.CanWrite || property.GetIndexParameters().Length > 0)
                {
                    continue;
                }
                var defaultValue = property.GetCustomAttribute<DefaultValueAttribute>(true);
                // When a property carries both attributes, the default value wins and no nested
                // instance is created.
                if (defaultValue != null)
                {
                    property.SetValue(obj, ConvertTo(defaultValue.Value, property.PropertyType));
                }
                else if (property.GetCustomAttribute<UseReflectCreateAttribute>(true)?.UseReflectCreate == true)
                {
                    // The nested object is built by this same method, so its own defaults and
                    // marked properties are filled as well.
                    property.SetValue(obj, property.PropertyType.New());
                }
            }
            return obj;
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }

        private static object ConvertTo(object value, Type type)
        {
            // A target of int? becomes int, so a default of 5 converts to int and boxes as a valid
            // value for the int? property.
            type = Nullable.GetUnderlyingType(type) ?? type;
            // A null value is kept as null, and a value already of the target type needs no
            // conversion.
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            // Convert.ChangeType cannot produce an enum, so enums go through Enum.ToObject; a
            // default of 1 becomes the enum value 1, and an int default of 3 on a double property
            // becomes 3.0.
            return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type);
        }
    }
}
