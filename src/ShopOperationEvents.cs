/*
 * Shop message classes. Exchange requests carry an exchange id, detail requests pair an item or
 * material id with its type, and the refresh events pass a collect list or nothing.
 */
using System.Collections.Generic;

public class AllCollcetListRefreshEvent
{

}
public class ExchangeItemEvent
{
    public int CollectExchangeId;
}
public class ExchangeSucceedEvent
{
    
}
public class HotCollectListRefreshEvent
{

}
public class RefreshAllCollectItemsEvent
{
    public List<TaldeTec.CollectItemViewModel> Collcets;
}
public class ShowItemDetailEvent
{
    public int ItemId;
    public TaldeTec.ExchangeItemType ItemType;
}
public class ShowMaterialDetailEvent
{
    public int MaterialId;
    public TaldeTec.ExchangeMaterialType MaterialType;
}
