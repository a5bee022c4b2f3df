using System.Collections.Generic;

/// <summary>
/// 角色类
/// </summary>
namespace TaldeTec
{
	/// <summary>
	/// This struct holds lists, so copies share the same Pictures and AniIcons lists. Both lists
	/// are null in a default value.
	/// </summary>
	public struct RoleData
	{
		/// <summary>
		/// 照片列表
		/// </summary>
		public List<string> Pictures;

		/// <summary>
		/// 动图列表
		/// </summary>
		public List<string> AniIcons;

		/// <summary>
		/// 模型图
		/// </summary>
		public string ModelIcon;

		#region 角色物品
		/// <summary>
		/// 物品是否持有
		/// </summary>
		public bool IsHave;

		/// <summary>
		/// 角色物品ID（首先判断背包中的物品当前数量大于0，表示用户已经获得该角色）
		/// </summary>
		public int ExploreId;
		#endregion
	}
}
