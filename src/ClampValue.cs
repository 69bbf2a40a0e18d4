/*
 * Keeps a value with lower and upper bounds and clamps it only when the value is read. It comes in
 * a generic form and in two forms backed by SecureInt and SecureFloat. Setters store raw numbers,
 * so moving min or max later changes what value returns without rewriting the stored value. All
 * three forms compare with CompareTo, testing min before max.
 */
using UnityEngine;
using System;
using GameKernel;

public struct ClampValue <T> where T:IComparable<T>
{
    private T m_min;
    private T m_max;
    private T m_value;

    /// <summary>
    /// Nothing checks the bounds against each other or against the value here, so out-of-range or
    /// inverted input is accepted as given.
    /// </summary>
    public ClampValue(T i_value, T i_min, T i_max)
    {
        m_min = i_min;
        m_max = i_max;
        m_value = i_value;
    }

    public T min
    {
        get { return m_min; }
        set { m_min = value; }
    }

    public T max
    {
        get { return m_max; }
        set { m_max = value; }
    }

    public T value
    {
        get
        {
            // Min is tested first, so with min 10 and max 5 a stored 7 reads as 10 while a stored
            // 12 reads as 5.
            if (0 > m_value.CompareTo(m_min))
            {
                return m_min;
            }
            if (0 < m_value.CompareTo(m_max))
            {
                return m_max;
            }

            return m_value;
        }
        // Stores the value unclamped; every later read clamps it again.
        set { m_value = value; }
    }
}

public struct ClampSecureInt
{
    private SecureInt m_value;
    private SecureInt m_min;
    private SecureInt m_max;

    public ClampSecureInt(int i_iValue, int i_iMin, int i_iMax)
    {
        m_value = i_iValue;
        m_min = i_iMin;
        m_max = i_iMax;
    }

    public int min
    {
        get { return m_min; }
        set { m_min = value; }
    }

    public int max
    {
        get { return m_max; }
        set { m_max = value; }
    }

    public int value
    {
        get
        {
            if (0 > m_value.CompareTo(m_min))
            {
                return m_min;
            }
            if (0 < m_value.CompareTo(m_max))
            {
                return m_max;
            }

            return m_value;
        }
        // Writes through the SecureInt's Value property instead of replacing the field, as the
        // constructor does from a plain int.
        set { m_value.Value = value; }
    }
}

public struct ClampSecureFloat
{
    private SecureFloat m_value;
    private SecureFloat m_min;
    private SecureFloat m_max;

    public ClampSecureFloat(float i_fValue, float i_fMin, float i_fMax)
    {
        m_value = i_fValue;
        m_min = i_fMin;
        m_max = i_fMax;
    }

    public float min
    {
        get { return m_min; }
        set { m_min = value; }
    }

    public float max
    {
        get { return m_max; }
        set { m_max = value; }
    }

    public float value
    {
        get
        {
            if (0 > m_value.CompareTo(m_min))
            {
                return m_min;
            }
            if (0 < m_value.CompareTo(m_max))
            {
                return m_max;
            }

            return m_value;
        }
        // Same as the int form: the float is stored raw and clamped only by the getter above.
        set { m_value.Value = value; }
    }
}
