/*
 * Message classes; only RefreshSelfGuideOrderEvent carries data, an order type, and the rest are
 * empty.
 */
using TaldeTec;

public class CloseSelfGuideSureViewEvent
{
}
public class RefreshSelfGuideEntryEvent
{
}
public class RefreshSelfGuideRecordEvent
{
}
public class RefreshSelfGuideOrderEvent
{
    public SelfGuideOrderType OrderType { get; set; }
}

#region 订单

public class RefreshOrderFormEvent
{
}

#endregion
