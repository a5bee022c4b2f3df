/*
 * Message classes; only RefreshServeRecommendEvent carries data, a list of serve item view models.
 */
using System.Collections.Generic;
using TaldeTec;

public class RefreshServeRecommendEvent
{
    public List<ServeItemViewModel> Recommends;
}
public class RefreshServesGuiEvent
{
}

/// <summary>
/// 设置个人信息
/// </summary>
public class SetPersonalInfoEvent
{
    
}
