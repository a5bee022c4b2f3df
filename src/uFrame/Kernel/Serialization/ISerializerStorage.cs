/*
 * Contract to load from and save to an ISerializerStream.
 */
namespace uFrame.Kernel.Serialization
{
    public interface ISerializerStorage
    {
        void Load(ISerializerStream stream);
        void Save(ISerializerStream stream);
    }
}
