/*
 * Serializable contract: an identifier, plus writing to and reading from a stream.
 */
namespace uFrame.Kernel.Serialization
{
    public interface IUFSerializable
    {
        string Identifier { get; }
        void Write(ISerializerStream stream);
        void Read(ISerializerStream stream);
    }
}
