/// <summary>
/// Keeps named values of any type in one dictionary, each wrapped in a ValueType&lt;T&gt; holder
/// with an optional change callback. SetValue creates or overwrites an entry together with its
/// callback. ChangeValue updates an existing entry and can fire the callback. GetValue reads the
/// value back, or returns a fallback. Once an entry exists, calls that use a different T only log a
/// warning.
/// </summary>
public class WhiteBoard
{
    public class ValueType<T>
    {
        public delegate void OnChangeValue(string i_stringName, T i_Value);

        public T value;
        /// <summary>
        /// Only ChangeValue calls this; SetValue never does.
        /// </summary>
        public OnChangeValue delegateOnChangeValue;
    };

    /// <summary>
    /// Values are stored as object so holders of different T can share one map, and each access
    /// casts back with 'as'.
    /// </summary>
    System.Collections.Generic.Dictionary<string, object> m_dictionaryWhiteBoard = new System.Collections.Generic.Dictionary<string, object>();

    public void Clear()
    {
        m_dictionaryWhiteBoard.Clear();
    }

    public void SetValue<T>(string i_stringName, T i_value, ValueType<T>.OnChangeValue i_delegateOnChangeValue = null)
    {
        object objectValue;

        if (m_dictionaryWhiteBoard.TryGetValue(i_stringName, out objectValue) == false)
        {
            ValueType<T> valueType = new ValueType<T>();

            valueType.value = i_value;
            valueType.delegateOnChangeValue = i_delegateOnChangeValue;

            m_dictionaryWhiteBoard[i_stringName] = valueType;
        }
        else
        {
            ValueType<T> valueType = objectValue as ValueType<T>;

            if (valueType == null)
            {
                UnityEngine.Debug.LogWarning("WhiteBoard:SetValue - defferent type!! " + i_stringName);
                return;
            }

            valueType.value = i_value;
            // The callback is replaced even when the new one is null, so a SetValue without a
            // delegate drops the earlier callback.
            valueType.delegateOnChangeValue = i_delegateOnChangeValue;
        }
    }

    public void ChangeValue<T>(string i_stringName, T i_value, bool i_isNotify = true)
    {
        object objectValue;

        if (m_dictionaryWhiteBoard.TryGetValue(i_stringName, out objectValue) == false)
        {
            UnityEngine.Debug.LogWarning("WhiteBoard:ChangeValue - find failed!! " + i_stringName);
            return;
        }

        // The 'as' cast needs the exact same T: an entry set as int is not found when requested as
        // long or object.
        ValueType<T> valueType = objectValue as ValueType<T>;

        if (valueType == null)
        {
            UnityEngine.Debug.LogWarning("WhiteBoard:SetValue2 - defferent type!! " + i_stringName);
            return;
        }
        valueType.value = i_value;
        // The callback runs after the value is stored and receives the new value; passing false
        // for i_isNotify updates the value silently.
        if (valueType.delegateOnChangeValue != null)
        {
            if (i_isNotify)
            {
                valueType.delegateOnChangeValue(i_stringName, valueType.value);
            }
        }
    }

    public T GetValue<T>(string i_stringName, T i_defaultValue)
    {
        object objectValue;

        if (m_dictionaryWhiteBoard.TryGetValue(i_stringName, out objectValue) == false)
        {
            UnityEngine.Debug.LogWarning("WhiteBoard:GetValue - Find failed!! " + i_stringName);

            return i_defaultValue;
        }

        ValueType<T> valueType = objectValue as ValueType<T>;

        if (valueType == null)
        {
            UnityEngine.Debug.LogWarning("WhiteBoard:GetValue - defferent type!! " + i_stringName);
            return i_defaultValue;
        }
        return valueType.value;
    }
}
