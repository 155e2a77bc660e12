using TalbeDex.Integrator.Core.Attributes;
using log4net;
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TalbeDex.Integrator.Core.Enums
{
    public static class EnumExtensions
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); 

        /// <summary>
        /// Valida se o valor em String faz a representação do enum.
        /// </summary>
        /// <param name="enumeration"></param>
        /// <param name="value"></param>
        public static bool EqualsToValue(this Enum enumeration, string value)
        {
            // Enum.Parse throws on a value that is not a member name or number, so an unknown
            // string throws instead of returning false.
            return enumeration.Equals(Enum.Parse(enumeration.GetType(), value));
        }

        /// <summary>
        /// Returns an attribute of the provided enumeration.
        /// </summary>
        /// <typeparam name="T">Attribute type</typeparam>
        /// <typeparam name="Expected">Attribute return</typeparam>
        /// <param name="enumeration">Enumeration</param>
        /// <param name="expression">Expected expression</param>
        /// <returns></returns>
        public static Expected GetAttributeValue<T, Expected>(this Enum enumeration, Func<T, Expected> expression) where T : Attribute
        {
            // GetMember uses ToString. A value that is not a single named member, such as a
            // combination of flags, gives an empty array, and [0] throws.
            T attribute = enumeration.GetType()
                .GetMember(enumeration.ToString())[0]
                .GetCustomAttributes(typeof(T), false)
                .Cast<T>()
                .SingleOrDefault();
            return attribute == null ? default(Expected) : expression(attribute);
        }

        /// <summary>
        /// Returns an attribute of the provided enumeration.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumeration">Enumeration</param>
        /// <returns></returns>
        public static T GetAttribute<T>(this Enum enumeration) where T : Attribute
        {
            // Returns null when the member lacks the attribute, so callers must check for null
            // before reading it.
            return enumeration.GetType()
                .GetMember(enumeration.ToString())[0]
                .GetCustomAttributes(typeof(T), false)
                .Cast<T>()
                .SingleOrDefault();
        }

        /// <summary>
        /// Returns an Enum matching the Pattern attribute passed in
        /// via TEnum.
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="value">The value to evaluate.</param>
        /// <returns>The TEnum matching, if any.</returns>
        public static bool TryGetEnumFromPattern<TEnum>(string value, out TEnum result) where TEnum : struct
        {
            Type type = typeof(TEnum);
            if (!type.IsEnum)
                throw new InvalidOperationException();

            // GetFields also returns the value__ field, but it has no PatternAttribute, so it is
            // skipped. The first match in declaration order wins, so overlapping patterns depend
            // on the order the members are declared.
            foreach (var field in type.GetFields())
            {
                PatternAttribute attribute = Attribute.GetCustomAttribute(field,
                    typeof(PatternAttribute)) as PatternAttribute;

                if (attribute != null)
                {
                    // The match is case-insensitive and not anchored, so a pattern matches
                    // anywhere in the value unless it uses ^ or $.
                    if (Regex.IsMatch(value, attribute.Pattern, RegexOptions.IgnoreCase))
                    {
                        result = (TEnum)field.GetValue(null);
                        log.Debug(result.ToString());
                        return true;
                    }
                }
            }

            result = default(TEnum);
            return false;
        }

        /// <summary>
        /// An exact, case-sensitive match on the description. With no match it returns
        /// default(TEnum), which cannot be told apart from a member whose value is 0.
        /// </summary>
        public static TEnum GetEnumFromDescription<TEnum>(string value) where TEnum : struct
        {
            return GetEnumFromAttribute<TEnum, DescriptionAttribute>(attribute => attribute.Description.Equals(value));
        }

        /// <summary>
        /// Returns an Enum matching the Pattern attribute passed in
        /// via TEnum.
        /// </summary>
        /// <typeparam name="TEnum"></typeparam>
        /// <param name="expression">The func expression.</param>
        /// <returns>The TEnum matching, if any.</returns>
        public static TEnum GetEnumFromAttribute<TEnum, TAttribute>(Func<TAttribute, bool> expression) where TEnum : struct
            where TAttribute : Attribute
        {
            Type type = typeof(TEnum);
            if (!type.IsEnum)
                throw new InvalidOperationException();

            foreach (var field in type.GetFields())
            {
                var attribute = Attribute.GetCustomAttribute(field, typeof(TAttribute)) as TAttribute;

                if (attribute != null)
                {
                    if (expression(attribute))
                    {
                        return (TEnum)field.GetValue(null);
                    }
                }
            }

            return default(TEnum);
        }

        /// <summary>
        /// Retorna o valor da descrição do enum.
        /// </summary>
        /// <param name="enumeration"></param>
        public static string GetDescription(this Enum enumeration)
        {
            // Returns null when the member has no DescriptionAttribute.
            return enumeration.GetAttributeValue((DescriptionAttribute prop) => prop.Description);
        }
    }
}
