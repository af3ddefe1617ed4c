/*
 * Serves as a common data entity that carries paging fields, an error state and time stamps, and
 * fills its own public properties by reflection. WriteValue copies rows from an IDataReader by
 * matching column names to property names and converting each value by the property's type, and
 * the IDataReader constructor just runs it. The error state (Exception, ExceptionCode, ErrorCode,
 * ExceptionMessage) is set by the constructors, the SetException overloads, CheckData and
 * GetEntityByJson. Callers read Exception to tell a failed entity from a good one. TimeStamp is
 * filled lazily, and the date-stamp helpers derive DateStamp either from it or from Environ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace syneTia
{
    public class BaseDataEntity : IDisposable
    {
        public BaseDataEntity()
        {
        }

        /// <summary>
        /// The Exception flag is taken as given here, and no ExceptionCode is set.
        /// </summary>
        public BaseDataEntity(bool exception, String exceptionMessage)
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// This always marks failure, even when exceptionCode is blank, unlike SetException(string,
        /// string).
        /// </summary>
        public BaseDataEntity(string exceptionCode, string exceptionMessage)
        {
            Exception = true;
            ExceptionCode = exceptionCode;
            ExceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// GetType inside WriteValue returns the derived runtime type, so columns also fill derived
        /// properties; a derived constructor body runs after this and can overwrite them.
        /// </summary>
        public BaseDataEntity(IDataReader dataReader)
        {
            WriteValue(dataReader);
        }

        /// <summary>
        /// Empty; it is virtual so derived entities can release their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        public string Guid { set; get; }

        [JsonProperty("id")]
        public int Id { set; get; }

        [JsonProperty("pageNum")]
        public int PageNum { set; get; }

        [JsonProperty("pageSize")]
        public int PageSize { set; get; }

        [JsonProperty("pageCount")]
        public int PageCount { set; get; }

        [JsonProperty("totalCount")]
        public int TotalCount { set; get; }

        public bool ContainDisabled { set; get; }

        public bool IsDisabled { set; get; }

        public int ErrorCode { set; get; }

        public bool Exception { set; get; }

        public string ExceptionCode { set; get; }

        public string ExceptionMessage { set; get; }

        /// <summary>
        /// Backing field for TimeStamp; null or whitespace means the entity is not yet stamped.
        /// </summary>
        private string _timeStamp;

        [Description(@"时间戳")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        public string TimeStamp
        {
            set => _timeStamp = value;
            get
            {
                // The first read of a blank stamp fixes it to Environ.TimeStamp, so later reads
                // return the same value until it is set again; any reader, including a serializer,
                // triggers this.
                if (string.IsNullOrWhiteSpace(_timeStamp))
                {
                    _timeStamp = Environ.TimeStamp;
                }

                return _timeStamp;
            }
        }

        public string DateStamp { set; get; }

        public string Token { set; get; }

        public int Tag { set; get; }

        #region static

        /// <summary>
        /// 通过Json获取实体
        /// </summary>
        /// <returns></returns>
        public static BaseDataEntity GetEntityByJson(string json)
        {
            // Blank input returns an error entity carrying the ArgumentNullException message
            // instead of throwing.
            if (string.IsNullOrWhiteSpace(json))
                return new BaseDataEntity
                {
                    Exception = true,
                    ExceptionMessage =
                        new ArgumentNullException(nameof(json)).Message
                };
            try
            {
                // Only id, pageNum, pageSize, pageCount and totalCount use the JsonProperty names,
                // and other properties match by their own names; the JSON literal null yields a
                // null result rather than an error entity.
                return JsonConvert.DeserializeObject<BaseDataEntity>(json);
            }
            catch (Exception e)
            {
                // Malformed JSON is reported through the entity's own error fields, not thrown.
                return new BaseDataEntity
                {
                    Exception = true,
                    ExceptionMessage = e.Message
                };
            }
        }

        #endregion

        #region function

        /// <summary>
        /// 通过key-value数据检查necessary属性的有效性
        /// </summary>
        /// <returns></returns>
        public bool CheckData(Dictionary<string, object> propertyDict)
        {
            // An entity already in error fails straight away and keeps its existing message.
            if (Exception)
                return false;
            // Checking stops at the first bad pair, so only that key is reported; every failure
            // uses ErrorCode 24.
            foreach (var keyValuePair in propertyDict)
            {
                //为Null时引发异常
                if (keyValuePair.Value == null)
                {
                    SetException(24,
                        $"param: {keyValuePair.Key} is null.");
                    return false;
                }

                //对数据进行处理
                var valueType = keyValuePair.Value.GetType();
                switch (Type.GetTypeCode(valueType))
                {
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                        // Example: {"id": 0} ends here with "param: id is invalid."; negative
                        // values fail too, so only values of 1 or more pass.
                        if (Convert.ToInt64(keyValuePair.Value) <= 0)
                        {
                            SetException(24,
                                $"param: {keyValuePair.Key} is invalid.");
                            return false;
                        }
                        break;

                    case TypeCode.String:
                        if (string.IsNullOrWhiteSpace((string)keyValuePair.Value))
                        {
                            SetException(24,
                                $"param: {keyValuePair.Key} is null.");
                            return false;
                        }
                        break;

                    // Float values pass with no range check.
                    case TypeCode.Single:
                        break;

                    // Types with no case above, such as double, decimal, bool or DateTime, take
                    // the non-generic path and fail as unchecked.
                    default:
                        if (valueType.IsGenericType)
                        {
                            if (valueType == typeof(List<int>))
                            {
                                if ((List<int>)keyValuePair.Value == null || ((List<int>)keyValuePair.Value).Count == 0)
                                {
                                    SetException(24, $"param: {keyValuePair.Key} is null.");
                                    return false;
                                }
                            }
                            else if (valueType == typeof(List<string>))
                            {
                                if ((List<string>)keyValuePair.Value == null ||
                                    ((List<string>)keyValuePair.Value).Count == 0)
                                {
                                    SetException(24,
                                        $"param: {keyValuePair.Key} is null.");
                                    return false;
                                }
                            }
                            // Generic values other than List<int> and List<string> pass without
                            // any check.
                            break;
                        }
                        SetException(24,
                            $"param: {keyValuePair.Key} 未完成数据检查");
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 自动设置日期戳
        /// </summary>
        public void AutoSetDateStamp()
        {
            // Takes the first eight characters of TimeStamp, filling it first if it is blank;
            // Substring throws ArgumentOutOfRangeException if the stamp is shorter.
            DateStamp = TimeStamp.Substring(0, 8);
        }

        /// <summary>
        /// 获取本地时间的日期戳
        /// </summary>
        public void GetCurrentDateStamp()
        {
            DateStamp = Environ.DateStamp;
        }

        /// <summary>
        /// 刷新当前日期戳与时间戳
        /// </summary>
        public void RefreshCurrentDateTimeStamp()
        {
            // Both values come from Environ separately rather than one being derived from the
            // other.
            TimeStamp = Environ.TimeStamp;
            DateStamp = Environ.DateStamp;
        }

        /// <summary>
        /// 设置异常状态
        /// </summary>
        public void SetException(string exceptionMessage)
        {
            ExceptionMessage = exceptionMessage;
            // The flag follows the message, so a blank message clears the error state.
            Exception = !string.IsNullOrWhiteSpace(ExceptionMessage);
        }
        public void SetException(string exceptionCode, string exceptionMessage)
        {
            ExceptionCode = exceptionCode;
            ExceptionMessage = exceptionMessage;
            // Here the flag follows the code, so a message with a blank code does not set
            // Exception.
            Exception = !string.IsNullOrWhiteSpace(ExceptionCode);
        }

        /// <summary>
        /// 设置异常状态
        /// </summary>
        public void SetException(int errorCode, string exceptionMessage)
        {
            // ErrorCode is stored even when a blank message leaves Exception false.
            ErrorCode = errorCode;
            ExceptionMessage = exceptionMessage;
            Exception = !string.IsNullOrWhiteSpace(ExceptionMessage);
        }

        /// <summary>
        ///     获取属性字典
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetPropertyDictionary()
        {
            var ret = new Dictionary<string, string>();

            // Uses the runtime type, so derived properties are included; only properties with a
            // Description are returned, keyed by property name, e.g. TimeStamp maps to 时间戳.
            foreach (var prop in GetType().GetProperties())
            {
                var descriptions = prop.GetCustomAttributes(typeof(DescriptionAttribute), true);

                if (descriptions.Length != 0)
                {
                    // Only the first Description found is used; passing true for inherit lets
                    // attributes on overridden properties count.
                    if (descriptions[0] is DescriptionAttribute attributeDesc)
                    {
                        ret.Add(prop.Name, attributeDesc.Description);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// 读取当前实体属性之
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public object GetPropertyValue(string propertyName)
        {
            // The lookup is case-sensitive over public properties, and a missing name returns
            // null, the same as a property whose value is null.
            var propT = GetType().GetProperty(propertyName);
            if (propT != null)
                return propT.GetValue(this, null);
            return null;
        }

        /// <summary>
        /// 将值赋于当前实体属性
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public void SetPropertyValue(string propertyName, object value)
        {
            var propT = GetType().GetProperty(propertyName);
            // Unknown names are ignored silently; SetValue throws if the value cannot be assigned
            // to the property type.
            if (propT != null)
                propT.SetValue(this, value, null);
        }

        /// <summary>
        /// 将键值对数据线写入本实体
        /// 根据属性信息进行数据类型转换
        /// 有出现问题的空间
        /// </summary>
        public void WriteValue(IDataReader dataReader)
        {
            // Columns are matched to properties by exact name, and columns with no matching
            // property are skipped.
            for (var i = 0; i < dataReader.FieldCount; i++)
            {
                var propT = GetType().GetProperty(dataReader.GetName(i));
                if (propT != null)
                {
                    // A database null leaves the property at its current value.
                    if (dataReader.GetValue(i) == DBNull.Value)
                    {
                        continue;
                    }

                    if (propT.PropertyType.IsEnum)
                    {
                        // String values are parsed by enum member name, and numeric values are
                        // converted by underlying value.
                        if (dataReader.GetValue(i).GetType().IsEquivalentTo(typeof(string)))
                            propT.SetValue(this, Enum.Parse(propT.PropertyType, dataReader.GetValue(i).ToString()));
                        else
                            propT.SetValue(this, Enum.ToObject(propT.PropertyType, dataReader.GetValue(i)), null);
                    }
                    else if (propT.PropertyType == typeof(bool))
                    {
                        propT.SetValue(this, Convert.ToBoolean(dataReader.GetValue(i)), null);
                    }
                    else if (propT.PropertyType == typeof(float))
                    {
                        propT.SetValue(this, Convert.ToSingle(dataReader.GetValue(i)), null);
                    }
                    else if (propT.PropertyType.IsGenericType && Nullable.GetUnderlyingType(propT.PropertyType) == null)
                    {
                        // Comma-separated text becomes a list, and an empty string gives a list
                        // with one empty item.
                        if (propT.PropertyType == typeof(List<string>))
                            propT.SetValue(this, dataReader.GetValue(i).ToString().Split(',').ToList());
                        else if (propT.PropertyType == typeof(List<int>))
                        {
                            // Example: "1,2,3" becomes [1, 2, 3] and blank text becomes an empty
                            // list; a non-numeric item makes int.Parse throw.
                            var str = dataReader.GetValue(i).ToString();
                            propT.SetValue(this,
                                string.IsNullOrWhiteSpace(str)
                                    ? new List<int>()
                                    : str.Split(',').ToList().Select(int.Parse).ToList());
                        }
                        else if (propT.PropertyType == typeof(List<float>))
                        {
                            // Parsing with the invariant culture makes "1.5,2" read the same under
                            // any locale.
                            var str = dataReader.GetValue(i).ToString();
                            propT.SetValue(this,
                                string.IsNullOrWhiteSpace(str)
                                    ? new List<float>()
                                    : str.Split(',').ToList().Select(s => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture)).ToList());
                        }
                        else
                            propT.SetValue(this, dataReader.GetValue(i).ToString().Split(',').ToList());
                    }
                    else if (propT.PropertyType == typeof(Image))
                    {
                        // Image columns are not assigned to the Image property; the raw value goes
                        // to a companion property named column + "String", e.g. Photo goes to
                        // PhotoString, and is dropped if there is no such property.
                        propT = GetType().GetProperty(dataReader.GetName(i) + "String");
                        propT?.SetValue(this, dataReader.GetValue(i));
                    }
                    else
                    {
                        // Guid and DateTime values are stored as their default string text when
                        // the property is a string.
                        if ((dataReader.GetValue(i) is Guid || dataReader.GetValue(i) is DateTime) &&
                            propT.PropertyType == typeof(string))
                        {
                            propT.SetValue(this, Convert.ToString(dataReader.GetValue(i)), null);
                            continue;
                        }

                        // long and decimal values are narrowed with Convert.ToInt32, which rounds
                        // decimals to the nearest even integer and throws OverflowException
                        // outside the int range.
                        if (propT.PropertyType == typeof(int) && (dataReader.GetValue(i) is long || dataReader.GetValue(i) is decimal))
                        {
                            propT.SetValue(this, Convert.ToInt32(dataReader.GetValue(i)), null);
                            continue;
                        }

                        // Every other value is assigned as is, so the column's runtime type must
                        // already fit the property type.
                        propT.SetValue(this, dataReader.GetValue(i), null);
                    }
                }
            }
        }

        #endregion
    }
}
