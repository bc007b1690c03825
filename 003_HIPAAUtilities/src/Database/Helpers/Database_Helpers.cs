/*
 * Turns a DataRow into a new object by matching each public instance property to the column whose
 * name equals it, ignoring case. Map trusts each column's DataType, ExplicitMap trusts it only for
 * listed types, and StringifyMap turns every value into a string. All three pass values through
 * the shared TypeSwitch instance. A property stays at its default when conversion or assignment
 * throws, and a string property becomes empty when its column is missing or DBNull. TypeSwitch is
 * a lazily built table of identity casts keyed by type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace HIPAAUtilities.Database.Helpers
{
    public static class Mapper
    {
        /// <summary>
        /// Example: a row whose "NAME" column holds "abc" and whose "Age" column holds DBNull gives
        /// Name = "abc", and an int Age property stays 0.
        /// </summary>
        public static T Map<T>(DataRow row) where T : class, new()
        {
            var obj = new T();
            // The column list is built once per call and searched in order for each property,
            // taking the first case-insensitive match.
            var columns = row.Table.Columns.Cast<DataColumn>().ToList();
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            for (var i = 0; i < props.Length; i++)
            {
                var property = props[i];
                var dataColumn = columns.FirstOrDefault(
                    col => string.Equals(property.Name, col.ColumnName, StringComparison.CurrentCultureIgnoreCase));

                if (dataColumn != null && row[dataColumn] != DBNull.Value)
                {
                    // A string property receives ToString of the result. Any other property
                    // receives the column's own object unchanged, so SetValue succeeds only if the
                    // property type accepts that value.
                    try
                    {
                        // Set the property value to the object
                        property.SetValue(obj, property.PropertyType == typeof(string) ?
                            TypeSwitch.Instance.Switch(dataColumn, row[dataColumn]).ToString() :
                            TypeSwitch.Instance.Switch(dataColumn, row[dataColumn])); // Set the mapped value
                    }
                    catch (Exception)
                    {
                        // Any failure here skips only this property, such as a column type missing
                        // from TypeSwitch or a value SetValue rejects.
                        continue;
                    }
                    
                }
                else if (property.PropertyType == typeof(string))
                {
                    // Set an empty value just for strings
                    property.SetValue(obj, string.Empty);
                }
            }

            return obj;
        }

        /// <summary>
        /// supportedTypes lists the column DataTypes whose values pass through unchanged. Values of
        /// every other column type are converted with ToString first.
        /// </summary>
        public static T ExplicitMap<T>(DataRow row, List<Type> supportedTypes) where T : class, new()
        {
            var obj = new T();
            var columns = row.Table.Columns.Cast<DataColumn>().ToList();
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            for (var i = 0; i < props.Length; i++)
            {
                var property = props[i];

                var dataColumn = columns.FirstOrDefault(
                    col => string.Equals(property.Name, col.ColumnName, StringComparison.CurrentCultureIgnoreCase));

                if (dataColumn != null && row[dataColumn] != DBNull.Value)
                {
                    try
                    {
                        // For a column type not in the list, a non-string property receives a
                        // string. SetValue accepts that only if the property type can hold a
                        // string; otherwise the catch leaves the property at its default.
                        if (supportedTypes.Contains(dataColumn.DataType))
                        {
                            // Set the property value to the object
                            property.SetValue(obj, property.PropertyType == typeof(string) ?
                                TypeSwitch.Instance.Switch(dataColumn, row[dataColumn]).ToString() :
                                TypeSwitch.Instance.Switch(dataColumn, row[dataColumn])); // Set the mapped value
                        }
                        else
                        {
                            // Set the property value to the object
                            property.SetValue(obj, property.PropertyType == typeof(string) ?
                                TypeSwitch.Instance.Switch(typeof(string), row[dataColumn]).ToString() :
                                TypeSwitch.Instance.Switch(typeof(string), row[dataColumn])); // Set the mapped value
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    
                }
                else if (property.PropertyType == typeof(string))
                {
                    // Set an empty value just for strings
                    property.SetValue(obj, string.Empty);
                }
            }

            return obj;
        }

        /// <summary>
        /// Every value goes through ToString regardless of its column type, so only properties that
        /// can hold a string get filled. For example, 42 in an int column gives "42" to a string
        /// property.
        /// </summary>
        public static T StringifyMap<T>(DataRow row) where T : class, new()
        {
            var obj = new T();
            var columns = row.Table.Columns.Cast<DataColumn>().ToList();
            var props = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);

            for (var i = 0; i < props.Length; i++)
            {
                var property = props[i];

                var dataColumn = columns.FirstOrDefault(
                    col => string.Equals(property.Name, col.ColumnName, StringComparison.CurrentCultureIgnoreCase));

                if (dataColumn != null && row[dataColumn] != DBNull.Value)
                {
                    try
                    {
                        // Set the property value to the object
                        property.SetValue(obj, property.PropertyType == typeof(string) ?
                            TypeSwitch.Instance.Switch(typeof(string), row[dataColumn]).ToString() :
                            TypeSwitch.Instance.Switch(typeof(string), row[dataColumn])); // Set the mapped value
                    }
                    catch (Exception)
                    {
                        continue;
                    }

                }
                else if (property.PropertyType == typeof(string))
                {
                    // Set an empty value just for strings
                    property.SetValue(obj, string.Empty);
                }
            }

            return obj;
        }
    }

    /// <summary>
    /// Maps a type to a function that casts an object to that type and returns it as it is; it
    /// converts nothing between types.
    /// </summary>
    public class TypeSwitch
    {
        /// <summary>
        /// Keyed by exact type. Looking up a type that was never registered throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Type, Func<object, object>> _matches = new Dictionary<Type, Func<object, object>>();
        private static volatile TypeSwitch ts;
        private static object syncRoot = new Object();

        public static TypeSwitch Instance
        {
            get
            {
                // The table is built on first access while holding syncRoot. It is assigned to ts
                // only after every case, byte[] last, has been added.
                if (ts == null)
                {
                    lock (syncRoot)
                    {
                        var typeswitch = new TypeSwitch()
                                            .Case((bool p) => p)
                                            .Case((byte p) => p)
                                            .Case((char p) => p)
                                            .Case((DateTime p) => p)
                                            .Case((decimal p) => p)
                                            .Case((double p) => p)
                                            .Case((float p) => p)
                                            .Case((short p) => p)
                                            .Case((int p) => p)
                                            .Case((long p) => p)
                                            .Case((sbyte p) => p)
                                            .Case((float p) => p)
                                            .Case((TimeSpan p) => p)
                                            .Case((ushort p) => p)
                                            .Case((uint p) => p)
                                            .Case((ulong p) => p)
                                            .Case((Guid p) => p)
                                            .Case((string p) => p)
                                            ;

                        ts = typeswitch.Case((byte[] p) => p);
                    }
                }

                return ts;
            }
        }

        /// <summary>
        /// Registers f for T only when T has no entry yet, so the first registration wins, and
        /// returns this so calls can be chained. The stored delegate casts with (T)o, which throws
        /// InvalidCastException when o cannot be cast to T.
        /// </summary>
        public TypeSwitch Case<T>(Func<T, T> f)
        {
            if (!_matches.ContainsKey(typeof(T)))
            {
                _matches.Add(typeof(T), o => f((T)o));
            }

            return this;
        }

        /// <summary>
        /// For a column type other than string, the value is looked up in _matches and returned
        /// unchanged; for example, an int column returns the boxed int as it is.
        /// </summary>
        public object Switch(DataColumn dc, object x)
        {
            // this is because we can't use DbNull as a key on a _matches, so we 
            // convert this to a STRING because we need a really strict CAST here, just
            // override the value to string, no matter how ugly this will be.
            return dc.DataType != typeof(string) ? _matches[dc.DataType](x) : x.ToString();
        }

        /// <summary>
        /// Works like the DataColumn overload but is keyed by a type passed in. Passing
        /// typeof(string) turns any value into its ToString form, which ExplicitMap and
        /// StringifyMap rely on.
        /// </summary>
        public object Switch(Type type, object x)
        {
            // this is because we can't use DbNull as a key on a _matches, so we 
            // convert this to a STRING because we need a really strict CAST here, just
            // override the value to string, no matter how ugly this will be.
            return type != typeof(string) ? _matches[type](x) : x.ToString();
        }
    }
}
