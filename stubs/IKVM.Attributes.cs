// Stand-in for IKVM's IKVM.Attributes: the markers that IKVM puts on code it compiled from Java.
// Nothing reads them, so they keep only their constructors.

namespace IKVM.Attributes
{
    [global::System.Flags]
    public enum Modifiers
    {
        Private = 0x0002,
        Final = 0x0010
    }

    public sealed class ImplementsAttribute : global::System.Attribute
    {
        public ImplementsAttribute(string[] interfaces)
        {
        }
    }

    public sealed class LineNumberTableAttribute : global::System.Attribute
    {
        public LineNumberTableAttribute(byte[] table)
        {
        }

        public LineNumberTableAttribute(int line)
        {
        }
    }

    public sealed class ModifiersAttribute : global::System.Attribute
    {
        public ModifiersAttribute(Modifiers modifiers)
        {
        }
    }
}
