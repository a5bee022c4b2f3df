/*
 * Links a public place id to a layer and a raw map-position string.
 */
namespace TaldeTec {
    public class PublicPlaceListDto {

        public int Id { get; set; }

        public int Layer { get; set; }

        public int PublicPlaceId { get; set; }

        public string PosInUnityMap { get; set; }
    }
}
