// Stand-in for the vendor data framework's types that 001's Common.Interfaces.cs names only as
// declarations (parameters, typed binary streams); no member of them is called.
namespace DevExpress.Data {
    public interface IParameter { }
}
namespace DevExpress.Data.IO {
    public class TypedBinaryWriter { }
    public class TypedBinaryReader { }
}
