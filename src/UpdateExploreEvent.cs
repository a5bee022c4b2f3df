/*
 * Plain data object with settable route and explore ids, two integer types and two DTOs, and no
 * behavior.
 */
using TaldeTec;
using UnityEngine;

public class UpdateExploreEvent
{
    public int RouteId { get; set; }
    public int ExploreId { get; set; }
    public int ExploreType { get; set; }
    public int ExploreSubType { get; set; }
    public ExploreDto ExploreDto { get; set; }
    public ExploreRoleDto ExploreRoleDto { get; set; }
}
