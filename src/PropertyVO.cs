/*
 * Base stat value object: a base value, an optional per-level table and a fixed bonus form basics,
 * and equipment, buff and skill modifiers combine with it in value. An optional linked PropertyVO
 * contributes its own value as playerRate. Subclasses override value, bigBasics or bigValue to
 * change the formula, and Change adjusts any float modifier by field name through reflection.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Reflection;

public class PropertyVO
{
    public string id;
    /// <summary>
    /// When set, its value becomes playerRate; when null, playerRate is 0.
    /// </summary>
    public PropertyVO playerPropertyVO;
    public float equip;
    public float equipRate;
    public float buff;
    public float buffRate;
    public float skill;
    public float skillRate;
    /// <summary>
    /// Starts at zero; the base bigBasics and bigValue return it unchanged.
    /// </summary>
    public BigInteger bigBaseValue = BigInteger.Parse("0");
    public BigInteger bigEquip = (BigInteger)0;
    public float modulus = 1f;
    /// <summary>
    /// When non-empty, baseValue reads from this table by level and ignores any stored value.
    /// </summary>
    public List<float> baseValueLevelList = new List<float>();
    /// <summary>
    /// Clamp bounds apply only to values read from the level table.
    /// </summary>
    public float baseValueMax = float.MaxValue;
    public float baseValueMin = float.MinValue;
    public BigInteger bigFixedValue = (BigInteger)0;
    private float m_baseValue;
    public float fixedValue;

    public int level { get; set; } = 1;

    /// <summary>
    /// Settable only from inside PropertyVO.
    /// </summary>
    public int maxLevel { get; private set; } = 1000;

    public virtual float basics
    {
        get
        {
            return this.baseValue + this.fixedValue;
        }
    }

    public virtual BigInteger bigBasics
    {
        get
        {
            return this.bigBaseValue;
        }
    }

    public float playerRate
    {
        get
        {
            if (this.playerPropertyVO == null)
                return 0.0f;
            return this.playerPropertyVO.value;
        }
    }

    public virtual float value
    {
        get
        {
            // Example: basics 100, equipRate 0.1, buffRate 0.2, other rates 0 and equip 5 give 100
            // * 1.1 * 1.2 + 5 = 137.
            return this.basics * (1f + this.equipRate) * (1f + this.buffRate) * (1f + this.skillRate) * (1f + this.playerRate) + this.equip + this.buff + this.skill;
        }
    }

    public virtual BigInteger bigValue
    {
        get
        {
            return this.bigBasics;
        }
    }

    public int gold
    {
        get
        {
            // gold mirrors level exactly.
            return this.level;
        }
    }

    public float baseValue
    {
        get
        {
            if (this.baseValueLevelList.Count == 0)
                return this.m_baseValue;
            // Levels at or past the table length use the last entry and level 1 maps to index 0,
            // so level must be at least 1 while the table is used. With 3 entries, level 5 reads
            // entry 3.
            if (this.level >= this.baseValueLevelList.Count)
                this.m_baseValue = this.baseValueLevelList[this.baseValueLevelList.Count - 1];
            else
                this.m_baseValue = this.baseValueLevelList[this.level - 1];
            if (this.m_baseValue > this.baseValueMax)
                this.m_baseValue = this.baseValueMax;
            if (this.m_baseValue < this.baseValueMin)
                this.m_baseValue = this.baseValueMin;
            return this.m_baseValue;
        }
        set
        {
            // A set value is returned only while the level table is empty.
            this.m_baseValue = value;
        }
    }

    public PropertyVO(float baseValue = 0.0f)
    {
        this.baseValue = baseValue;
    }

    public virtual void Change(string p, float v, bool rate, bool add)
    {
        // The name is p with Rate appended when rate is true, e.g. p buff with rate true targets
        // buffRate. Non-public fields match too, and the field must hold a float for the unboxing
        // cast.
        FieldInfo field = GetType().GetField(p + (rate ? "Rate" : ""), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        float num = (float)field.GetValue(this);
        // add true adds v and add false subtracts it, so equal calls cancel out.
        field.SetValue(this, (float) ((double) v * (add ? 1.0 : -1.0) + (double) num));
    }
}
