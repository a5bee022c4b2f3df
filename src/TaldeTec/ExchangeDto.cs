/*
 * Data record carrying only an exchange id.
 */
namespace TaldeTec
{
    public class ExchangeDto 
    {
        public int Id { get; set; }
    }
}
