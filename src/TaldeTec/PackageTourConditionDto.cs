/*
 * Query parameters for package tours: city, scenic and category filters, a
 * PackageTourConditionSortType sort order, and limit and page for paging.
 */
namespace TaldeTec {
    public class PackageTourConditionDto {
        public string city { get; set; }
        public int scenic { get; set; }
        public int category_id { get; set; }
        public PackageTourConditionSortType sort { get; set; }
        public int limit { get; set; }
        public int page { get; set; }
        public int supplier { get; set; }
        public int theme { get; set; }
        public int crowd { get; set; }
        public int date { get; set; }
    }
}
