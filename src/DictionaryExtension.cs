/*
 * Adds a dictionary lookup that returns the value type's default, such as null, for a missing key
 * instead of throwing.
 */
using System.Collections.Generic;

public static class DictionaryExtension
{
    /// <summary>
    /// 取得key对应的值,没有时返回默认值
    /// </summary>
    public static TValue GetValue<TKey, TValue>(this Dictionary<TKey, TValue> dict, TKey key)
    {
        TValue value;
        dict.TryGetValue(key, out value);
        return value;
    }
}
