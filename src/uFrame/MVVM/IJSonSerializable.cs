/*
 * Contract for round-tripping an object through a JSON string.
 */
namespace uFrame.MVVM
{
    public interface IJSonSerializable
    {
        string Serialize();
        void Deserialize(string json);
    }
}
