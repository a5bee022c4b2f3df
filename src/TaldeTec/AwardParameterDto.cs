/*
 * Data record pairing an id with title and content text.
 */
namespace TaldeTec
{
    public class AwardParameterDto 
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
    }
}
