// Stand-in for CodeStage Anti-Cheat Toolkit's obscured types: plain values with the conversions and
// formats the scripts use. Nothing is encrypted.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    [Serializable]
    public struct ObscuredInt : IFormattable
    {
        /// <summary>
        /// The toolkit can report a value changed in memory to its cheating detector. This stub has
        /// nothing to compare the value against, so it never reports a change.
        /// </summary>
        readonly int value;
        ObscuredInt(int value) { this.value = value; }
        public static implicit operator ObscuredInt(int v) => new ObscuredInt(v);
        public static implicit operator int(ObscuredInt v) => v.value;
        public override string ToString() => value.ToString();
        public string ToString(string format) => value.ToString(format);
        public string ToString(string format, IFormatProvider provider) => value.ToString(format, provider);
    }

    [Serializable]
    public struct ObscuredLong : IFormattable
    {
        readonly long value;
        ObscuredLong(long value) { this.value = value; }
        public static implicit operator ObscuredLong(long v) => new ObscuredLong(v);
        public static implicit operator long(ObscuredLong v) => v.value;
        public override string ToString() => value.ToString();
        public string ToString(string format) => value.ToString(format);
        public string ToString(string format, IFormatProvider provider) => value.ToString(format, provider);
    }

    [Serializable]
    public struct ObscuredFloat : IFormattable
    {
        readonly float value;
        ObscuredFloat(float value) { this.value = value; }
        public static implicit operator ObscuredFloat(float v) => new ObscuredFloat(v);
        public static implicit operator float(ObscuredFloat v) => v.value;
        public override string ToString() => value.ToString();
        public string ToString(string format) => value.ToString(format);
        public string ToString(string format, IFormatProvider provider) => value.ToString(format, provider);
    }

    [Serializable]
    public struct ObscuredBool
    {
        readonly bool value;
        ObscuredBool(bool value) { this.value = value; }
        public static implicit operator ObscuredBool(bool v) => new ObscuredBool(v);
        public static implicit operator bool(ObscuredBool v) => v.value;
        public override string ToString() => value.ToString();
    }
}
