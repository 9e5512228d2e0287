// Stand-in for the Anti-Cheat Toolkit's obscured value types (namespace CodeStage.AntiCheat.ObscuredTypes):
// ObscuredInt and ObscuredFloat keep their value in memory masked with a random key of their own, convert to and
// from int/float implicitly, and print the number.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        private int key;
        private int hidden;

        private ObscuredInt(int value)
        {
            key = Random.Shared.Next();
            hidden = value ^ key;
        }

        // default(ObscuredInt) has key 0 and hidden 0, so it reads as 0.
        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.hidden ^ value.key;

        public override string ToString() => ((int)this).ToString();
    }

    public struct ObscuredFloat
    {
        private int key;
        private int hidden;

        private ObscuredFloat(float value)
        {
            key = Random.Shared.Next();
            hidden = BitConverter.SingleToInt32Bits(value) ^ key;
        }

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => BitConverter.Int32BitsToSingle(value.hidden ^ value.key);

        public override string ToString() => ((float)this).ToString();
    }
}
